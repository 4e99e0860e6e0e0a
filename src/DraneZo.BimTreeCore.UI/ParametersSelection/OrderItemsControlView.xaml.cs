/*
 * WPF user control code-behind whose constructor just loads its XAML layout.
 */
using System.Windows.Controls;

namespace DraneZo.BimTreeCore.UI.ParametersSelection;

public partial class OrderItemsControlView : UserControl
{
  public OrderItemsControlView()
  {
    InitializeComponent();
  }
}
