/*
 * WPF user control code-behind that passes key presses from two data grids to a shared
 * row-selection extension and discards any exception it throws.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using DraneZo.Common.ExtensionMethods;

namespace DraneZo.BimTreeCore.UI.ParametersSelection;

public partial class SelectedParameterView : UserControl
{
  public SelectedParameterView()
  {
    InitializeComponent();
  }

  private void AvailableParametersDatagrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
  {
    try
    {
      // Key events from senders that are not a DataGrid are ignored.
      if (sender is DataGrid dataGrid)
      {
        dataGrid.SelectRowByKeyPress(e.Key);
      }
    }
    catch (Exception)
    {
    }
  }

  private void SelectedParametersDatagrid_OnPreviewKeyDown(object sender, KeyEventArgs e)
  {
    try
    {
      if (sender is DataGrid dataGrid)
      {
        // Same logic as the available-parameters handler, and exceptions are likewise discarded.
        dataGrid.SelectRowByKeyPress(e.Key);
      }
    }
    catch (Exception)
    {
    }
  }
}
