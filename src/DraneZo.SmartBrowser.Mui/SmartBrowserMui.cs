/*
 * Looks up localized strings by code for this assembly, with a fallback default, and applies
 * localized text to a Windows Forms control container through Ac.Mui.
 */
using Ac.Mui;
using System.Text;
using System.Xaml;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;

using System.Windows.Forms;
using System.Reflection;

namespace DraneZo.SmartBrowser.Mui
{
    public static class SmartBrowserMui
    {
        /// <summary>
        /// NoInlining keeps GetExecutingAssembly returning this assembly; if the method were
        /// inlined into a caller in another assembly, it could return that caller's assembly
        /// instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static string GetString(string mlCode, string defaultValue = "")
        {
            return Ac.Mui.Localization.GetString(Assembly.GetExecutingAssembly(), mlCode, defaultValue, null, false, false);
        }

        public static void SetControlsText(System.Windows.Forms.Control container)
        {
            Ac.Mui.Localization.SetControlsText(container);
        }
    }

    public class SmartBrowserMuiHack
    {
    }
}
