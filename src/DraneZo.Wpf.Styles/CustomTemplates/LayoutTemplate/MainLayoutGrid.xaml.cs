/*
 * WPF user control whose code-behind only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraneZo.Wpf.Styles.CustomTemplates.LayoutTemplate
{
    /// <summary>
    /// Interaction logic for MainLayoutGrid.xaml
    /// </summary>
    public partial class MainLayoutGrid : UserControl
    {
        public MainLayoutGrid()
        {
            // Without this call the control shows none of its markup.
            InitializeComponent();
        }
    }
}
