using System.Windows.Controls;

namespace DraneZo.BimTreeCore.UI.Model
{
    /// <summary>
    /// Логика взаимодействия для NavigationTreeView.xaml
    /// </summary>
    public partial class NavigationTreeView : UserControl
    {
        public NavigationTreeView()
        {
            // Builds the tree and its SelectedItemChanged trigger from the XAML; skipping it
            // leaves the control empty.
            InitializeComponent();
        }
    }
}
