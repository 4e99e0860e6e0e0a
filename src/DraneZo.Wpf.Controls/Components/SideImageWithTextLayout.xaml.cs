/*
 * Provides the code-behind for a user control that shows an image beside text, with an optional
 * notification marker, an optional obsolete-text line and two alternative menu layouts. Each
 * setting is a dependency property, so the XAML and callers can bind to it. The default image size
 * is 48 by 48. By default the notification and obsolete text are hidden, the horizontal menu is
 * visible and the vertical menu is collapsed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DraneZo.Wpf.Controls.Components
{
    /// <summary>
    /// Interaction logic for SideImageWithTextLayout.xaml
    /// </summary>
    public partial class SideImageWithTextLayout : UserControl
    {
        public SideImageWithTextLayout()
        {
            // Loads the XAML that defines the visual tree; the bindings to the properties below
            // only exist after this call.
            InitializeComponent();
        }

        /// <summary>
        /// The metadata has no default value, so ImageSource starts as null until a value is set or
        /// bound.
        /// </summary>
        public static readonly DependencyProperty ImageSourceProperty =
            DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(SideImageWithTextLayout), new PropertyMetadata());
        /// <summary>
        /// Width and height both default to 48 device-independent units and are registered
        /// separately, so a caller can set a non-square size.
        /// </summary>
        public static readonly DependencyProperty ImageWidthProperty =
            DependencyProperty.Register("ImageWidth", typeof(double), typeof(SideImageWithTextLayout), new PropertyMetadata(48d));
        public static readonly DependencyProperty ImageHeightProperty =
            DependencyProperty.Register("ImageHeight", typeof(double), typeof(SideImageWithTextLayout), new PropertyMetadata(48d));
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(SideImageWithTextLayout), new PropertyMetadata(string.Empty));
        /// <summary>
        /// ShowNotification defaults to false; NotificationToolTipText is a separate string, empty
        /// by default, so setting the text alone does not show the marker.
        /// </summary>
        public static readonly DependencyProperty ShowNotificationProperty =
            DependencyProperty.Register("ShowNotification", typeof(bool), typeof(SideImageWithTextLayout), new PropertyMetadata(false));
        public static readonly DependencyProperty NotificationToolTipTextProperty =
            DependencyProperty.Register("NotificationToolTipText", typeof(string), typeof(SideImageWithTextLayout), new PropertyMetadata(string.Empty));
        /// <summary>
        /// TextObsolete and ObsoleteTextVisibility are independent. Here the visibility is not
        /// derived from whether the text is empty, so a caller has to set both.
        /// </summary>
        public static readonly DependencyProperty TextObsoleteProperty =
            DependencyProperty.Register("TextObsolete", typeof(string), typeof(SideImageWithTextLayout), new PropertyMetadata(string.Empty));
        public static readonly DependencyProperty ObsoleteTextVisibilityProperty =
          DependencyProperty.Register("ObsoleteTextVisibility", typeof(Visibility), typeof(SideImageWithTextLayout), new PropertyMetadata(Visibility.Collapsed));
        /// <summary>
        /// The vertical menu defaults to Collapsed and the horizontal one to Visible. Nothing in
        /// this class keeps the two exclusive, so a caller switching layouts should set both.
        /// </summary>
        public static readonly DependencyProperty VisibilityVerticalMenuProperty =
          DependencyProperty.Register("VisibilityVerticalMenu", typeof(Visibility), typeof(SideImageWithTextLayout), new PropertyMetadata(Visibility.Collapsed));
        public static readonly DependencyProperty VisibilityHorizontalMenuProperty =
          DependencyProperty.Register("VisibilityHorizontalMenu", typeof(Visibility), typeof(SideImageWithTextLayout), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// The getter uses 'as', so an unset value comes back as null rather than throwing. Like
        /// every wrapper below, it only forwards to GetValue/SetValue. WPF bindings and styles call
        /// SetValue directly, so any logic added to these setters would not run for them.
        /// </summary>
        public ImageSource ImageSource { get => GetValue(ImageSourceProperty) as ImageSource; set => SetValue(ImageSourceProperty, value); }

        public double ImageWidth { get => (double)GetValue(ImageWidthProperty); set => SetValue(ImageWidthProperty, value); }

        public double ImageHeight { get => (double)GetValue(ImageHeightProperty); set => SetValue(ImageHeightProperty, value); }

        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public bool ShowNotification { get => (bool)GetValue(ShowNotificationProperty); set => SetValue(ShowNotificationProperty, value); }

        public string NotificationToolTipText { get => (string)GetValue(NotificationToolTipTextProperty); set => SetValue(NotificationToolTipTextProperty, value); }

        public string TextObsolete { get => (string)GetValue(TextObsoleteProperty); set => SetValue(TextObsoleteProperty, value); }
        public Visibility ObsoleteTextVisibility { get => (Visibility)GetValue(ObsoleteTextVisibilityProperty); set => SetValue(ObsoleteTextVisibilityProperty, value); }
        public Visibility VisibilityVerticalMenu { get => (Visibility)GetValue(VisibilityVerticalMenuProperty); set => SetValue(VisibilityVerticalMenuProperty, value); }
        public Visibility VisibilityHorizontalMenu { get => (Visibility)GetValue(VisibilityHorizontalMenuProperty); set => SetValue(VisibilityHorizontalMenuProperty, value); }
    }
}
