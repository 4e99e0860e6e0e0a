using System;
using System.Windows;

namespace DraneZo.Wpf.Controls
{
    /// <summary>
    /// The resource dictionary that this library shares with its callers, loaded on first use.
    /// </summary>
    public static class SharedResources
    {
        private static ResourceDictionary _resources;

        /// <summary>
        /// The resource under the key, or null where the dictionary holds none.
        /// </summary>
        public static object GetResource(string key)
        {
            if (_resources == null)
            {
                _resources = new ResourceDictionary
                {
                    Source = new Uri("pack://application:,,,/DraneZo.Wpf.Controls;component/SharedResources.xaml")
                };
            }
            return _resources[key];
        }
    }
}
