/*
 * One-way WPF converter that turns a value into a localized label by key; it can be used inline in
 * XAML because ProvideValue returns the instance itself.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace DraneZo.QualeRia.UI.Converter
{
    public class AhuTypeConverter : MarkupExtension,
                                                IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The key is "label" plus the value's text, so a value printing as Foo looks up
            // labelFoo. The value must be non-null because ToString is called on it.
            return Ac.Mui.Localization.GetString("label" + value.ToString());
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
