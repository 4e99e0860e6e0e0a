using System.Runtime.CompilerServices;

namespace DraneZo.Revit.Extentions.Utilities
{
    public static class TranslationUtilities
    {
        /// <summary>
        /// The caption under key in this assembly's strings, else the fallback. Not inlined, so that
        /// the lookup sees this assembly as its caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetText(string key, string fallback)
        {
            return Ac.Mui.Localization.GetString(key, fallback);
        }
    }
}
