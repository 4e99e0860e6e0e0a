// The types that the preloader constructs from libraries that this source holds no part of. Each
// stands in its library's namespace so that Preloader.Load runs as written.

namespace DraneZo.Wpf.Extensions
{
    public class WpfStylesPreload
    {
    }
}

namespace DraneZo.Wpf.Common
{
    public class Preload
    {
    }
}

namespace DraneZo.TreeListViewControl.TreeListViewCustom
{
    public class TextChangedBehavior
    {
    }
}

namespace DraneZo.HelpWindow.ToolTipModlessWindow
{
    public class HelpItem
    {
    }
}
