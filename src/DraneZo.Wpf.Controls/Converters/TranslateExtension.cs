/*
 * Provides two XAML markup extensions. TooltipConverter passes values through unchanged.
 * TranslateExtension resolves a localized string by key when the XAML is loaded, then applies an
 * optional suffix and uppercasing.
 */
using Ac.Mui;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;



namespace DraneZo.Wpf.Controls.Converters
{
    public class TooltipConverter : MarkupExtension, IValueConverter
    {
        public TooltipConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is returned unchanged; the type, parameter and culture are ignored.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns itself, so each XAML use gets the instance that the parser created for that
            // markup.
            return this;
        }
    }

    public class TranslateExtension : MarkupExtension
    {
        private string _key;
        [ConstructorArgument("defaultValue")]
        public string DefaultValue { get => _defaultValue; set => _defaultValue = value; }
        private string _postfix = "";

        public TranslateExtension() : base()
        {
        }

        public TranslateExtension(string key, string defaultValue) : base()
        {
            _key = key;
            _defaultValue = defaultValue;
        }

        [ConstructorArgument("key")]
        public string Key { get => _key; set => _key = value; }

        [ConstructorArgument("postfix")]
        public string Postfix { get => _postfix; set => _postfix = value; }
        private string _defaultValue;
        public bool ToUpper { get; set; }

        /// <summary>
        /// Returns a plain string rather than a binding, so the target keeps the text resolved at
        /// load time.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // When DefaultValue is set, it is passed to the lookup together with the key;
            // otherwise only the key is used. Postfix is appended after the lookup, so with a
            // postfix of ":" the result is the looked-up text followed by ":".
            string translatedText = _defaultValue != null ?
                Localization.GetString(_key, _defaultValue) + _postfix :
                Localization.GetString(_key) + _postfix;

            // Uppercasing runs after the postfix is added, so the suffix is uppercased too. The
            // parameterless ToUpper uses the current culture.
            if (ToUpper)
                translatedText = translatedText.ToUpper();

            return translatedText;
        }
    }
}
