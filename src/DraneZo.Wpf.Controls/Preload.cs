namespace DraneZo.Wpf.Controls
{
    /// <summary>
    /// Constructed by the preloader so that this library and its compiled XAML are loaded before
    /// the first window.
    /// </summary>
    public class Preload
    {
    }
}
