/*
 * Provides the code-behind for a user control that exposes a label text and a checked state as
 * dependency properties for its XAML to bind to.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraneZo.Wpf.Controls.Components
{
    /// <summary>
    /// Interaction logic for ToggleCheckboxWithBorder.xaml
    /// </summary>
    public partial class ToggleCheckboxWithBorder : UserControl
    {
        public ToggleCheckboxWithBorder()
        {
            InitializeComponent();
        }


        public static readonly DependencyProperty TextProperty =
             DependencyProperty.Register("Text", typeof(string), typeof(ToggleCheckboxWithBorder), new PropertyMetadata(string.Empty));

        /// <summary>
        /// IsChecked defaults to false, and AffectsRender redraws the control on each change. It is
        /// not registered to bind two-way by default, so a binding that must write back has to
        /// request Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register("IsChecked", typeof(bool), typeof(ToggleCheckboxWithBorder), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender));

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }

        public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
    }
}
