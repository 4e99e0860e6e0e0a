/*
 * Holds the shared common theme resources and a lookup from theme type to resources, with Light
 * and Dark filled in on construction.
 */
using System.Collections.Generic;

namespace DraneZo.Wpf.Styles
{
    internal class AvailableThemeResources
    {
        public IThemeResources? CommonResources { get; set; } = null;
        public Dictionary<ThemeType, IThemeResources> ThemesResources { get; set; } = new();
        public AvailableThemeResources()
        {
            CommonResources = new CommonTheme();
            // Dictionary.Add throws on a repeated key, so each ThemeType maps to one resource set.
            ThemesResources.Add(ThemeType.Light, new LightTheme());
            ThemesResources.Add(ThemeType.Dark, new DarkTheme());
        }
    }
}
