using System;
using System.Windows;
using System.Windows.Markup;

namespace DraneZo.Wpf.Controls.Converters
{
    /// <summary>
    /// A MarkupExtension that retrieves a resource (e.g. a brush) from the shared resource dictionary.
    /// </summary>
    public class ResourceProviderExtension : MarkupExtension
    {
        /// <summary>
        /// The key used to look up the resource.
        /// </summary>
        public string ResourceKey { get; set; }

        /// <summary>
        /// Default parameterless constructor (allows property syntax in XAML).
        /// </summary>
        public ResourceProviderExtension() { }

        /// <summary>
        /// Constructor that takes the key directly.
        /// </summary>
        /// <param name="resourceKey">The resource key.</param>
        public ResourceProviderExtension(string resourceKey)
        {
            ResourceKey = resourceKey;
        }

        /// <summary>
        /// Provides the actual resource (e.g. the brush).
        /// </summary>
        /// <param name="serviceProvider">Service provider (unused here).</param>
        /// <returns>The resource associated with the specified key.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // An empty key is rejected as well as a null one. Both raise ArgumentNullException
            // while the XAML is loading.
            if (string.IsNullOrEmpty(ResourceKey))
                throw new ArgumentNullException(nameof(ResourceKey));

            // What happens for an unknown key is decided by SharedResources.GetResource.
            return SharedResources.GetResource(ResourceKey);
        }
    }

}
