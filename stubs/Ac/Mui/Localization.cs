// Stand-in for Ac.Mui.Localization of the maker's framework (not served by any registry): the
// lookup of an assembly's localized strings, written from the project's calls.
// Convention: an assembly ships its strings as the manifest resource whose name ends with
// "<AssemblyName>.MuiResource.resources", that is a resx named <AssemblyName>.MuiResource.resx
// (the add-in: DraneZo.QualeRia.MuiResource.resx); other cultures sit beside it as
// <AssemblyName>.MuiResource.<culture>.resx and are read through a ResourceManager in Language.
using System.Collections.Concurrent;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Ac.Mui
{
    public static class Localization
    {
        private static readonly ConcurrentDictionary<Assembly, ResourceManager> Managers = new ConcurrentDictionary<Assembly, ResourceManager>();

        /// <summary>
        /// Culture name the strings are looked up in ("en-US", "it"); blank or unknown gives the
        /// neutral strings. Starts as the current UI culture.
        /// </summary>
        public static string Language { get; set; } = CultureInfo.CurrentUICulture.Name;

        /// <summary>The calling assembly's string under key, else the key.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key)
        {
            return GetString(Assembly.GetCallingAssembly(), key, key, null, false, false);
        }

        /// <summary>The calling assembly's string under key, else defaultValue (the key when null).</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetString(string key, string defaultValue)
        {
            return GetString(Assembly.GetCallingAssembly(), key, defaultValue, null, false, false);
        }

        /// <summary>
        /// The string that assembly holds under key in language (null: Language), else
        /// defaultValue, or the key when that is null. The project's one caller passes false for
        /// both flags and shows nothing of what they mean; they are not used.
        /// </summary>
        public static string GetString(Assembly assembly, string key, string defaultValue, string language, bool flag1, bool flag2)
        {
            return Find(assembly, key, language ?? Language) ?? defaultValue ?? key;
        }

        /// <summary>
        /// Sets the Text of the container and of every control below it whose Name has a string
        /// in the container's assembly; the others keep their Text.
        /// </summary>
        public static void SetControlsText(Control container)
        {
            SetControlsText(container, container.GetType().Assembly);
        }

        private static void SetControlsText(Control control, Assembly assembly)
        {
            string text = Find(assembly, control.Name, Language);
            if (text != null)
                control.Text = text;

            foreach (Control child in control.Controls)
                SetControlsText(child, assembly);
        }

        private static string Find(Assembly assembly, string key, string language)
        {
            if (assembly == null || string.IsNullOrEmpty(key))
                return null;

            ResourceManager manager = Managers.GetOrAdd(assembly, CreateManager);
            return manager?.GetString(key, GetCulture(language));
        }

        private static ResourceManager CreateManager(Assembly assembly)
        {
            string suffix = "." + assembly.GetName().Name + ".MuiResource.resources";
            string name = assembly.GetManifestResourceNames().FirstOrDefault(n => ("." + n).EndsWith(suffix));
            return name == null ? null : new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
        }

        private static CultureInfo GetCulture(string language)
        {
            try
            {
                return CultureInfo.GetCultureInfo(language ?? "");
            }
            catch (CultureNotFoundException)
            {
                return CultureInfo.InvariantCulture;
            }
        }
    }
}
