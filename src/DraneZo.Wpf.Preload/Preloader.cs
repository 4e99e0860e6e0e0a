/*
 * Load creates one instance each of eight types and keeps none, so any effect comes from
 * constructing them; it holds no state and needs no call order.
 */
using DraneZo.Wpf.Common;
using DraneZo.Wpf.Controls;
using DraneZo.Wpf.Extensions;
using DraneZo.Wpf.Styles;
using DraneZo.HelpWindow.ToolTipModlessWindow;
using DraneZo.TreeListViewControl.TreeListViewCustom;
using Microsoft.Xaml.Behaviors.Media;

namespace DraneZo.Wpf.Preload
{
    public static class Preloader
    {
        /// <summary>
        /// Loads all the XAML/BAML.
        /// </summary>
        public static void Load()
        {
            // Two of these types share the name WpfStylesPreload, so each is qualified by its
            // namespace.
            new Extensions.WpfStylesPreload();
            new Styles.WpfStylesPreload();
            new Controls.Preload();
            new Common.Preload();

            new Ac.WpfControls.IntegerUpDown();
            new TextChangedBehavior();
            new HelpItem();
            new PlaySoundAction();
        }
    }
}
