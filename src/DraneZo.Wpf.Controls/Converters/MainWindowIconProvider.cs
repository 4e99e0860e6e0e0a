/*
 * Supplies the application's default icon. As a XAML markup extension it hands out one shared
 * instance; as a value converter it returns the icon and also assigns it to a Window passed in. A
 * static helper produces the same resource as a System.Drawing.Icon.
 */
using DraneZo.Utilities;
using System;
using System.Drawing;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Color = System.Drawing.Color;

namespace DraneZo.Wpf.Controls.Converters
{
    public class MainWindowIconProvider : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Each BitmapImage is loaded from a pack URI inside this assembly, so constructing the
        /// provider requires those resources to be embedded.
        /// </summary>
        public MainWindowIconProvider()
        {
            _default = new BitmapImage(new Uri("pack://application:,,,/DraneZo.Wpf.Controls;component/Resources/default_icon16.ico"));
            _modelingAndDesign = new BitmapImage(new Uri("pack://application:,,,/DraneZo.Wpf.Controls;component/Resources/3d_modeling_icon16.ico"));
            _draftingAndDocumentation = new BitmapImage(new Uri("pack://application:,,,/DraneZo.Wpf.Controls;component/Resources/2d_drafting_icon16.ico"));
            _designDataAndExchange = new BitmapImage(new Uri("pack://application:,,,/DraneZo.Wpf.Controls;component/Resources/data_managament_icon16.ico"));
            _platforms = new BitmapImage(new Uri("pack://application:,,,/DraneZo.Wpf.Controls;component/Resources/default_icon16.ico"));
        }

        private static MainWindowIconProvider _converter;
        private BitmapImage _default;
        private BitmapImage _modelingAndDesign;
        private BitmapImage _draftingAndDocumentation;
        private BitmapImage _designDataAndExchange;
        private BitmapImage _platforms;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // The instance is created lazily on the first call and stored in a static field. Every
            // later XAML use reuses it and does not load the images again.
            return _converter ?? (_converter = new MainWindowIconProvider());
        }

        public object Convert(object value = null, Type targetType = null, object parameter = null, CultureInfo culture = null)
        {
            try
            {
                BitmapImage icon = _default;
                // Has a side effect: when the bound value is a Window, its Icon is set to the
                // default image as well as being returned.
                if (value is Window w)
                {
                    w.Icon = icon;
                }
                return icon;
            }
            catch (Exception)
            {

            }
            // Reached only if the try block throws; the converter then returns the input value
            // unchanged.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way conversion is supported.
            throw new NotSupportedException();
        }



        public static Icon GetIcon()
        {
            // Builds a new BitmapImage on each call and converts it to a System.Drawing.Icon
            // through the ToIcon16 extension.
            return new BitmapImage(new Uri(("pack://application:,,,/DraneZo.Wpf.Controls;component/Resources/default_icon16.ico"))).ToIcon16();
        }


    }
}
