/*
 * WPF user control code-behind whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace DraneZo.BimTreeCore.UI.ParametersSelection;

public partial class AddRemoveItemsControlView: UserControl
{
  public AddRemoveItemsControlView()
  {
    InitializeComponent();
  }
}
