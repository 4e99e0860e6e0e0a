using System.Windows.Controls;
using System.Windows.Input;

namespace DraneZo.Common.ExtensionMethods
{
    public static class DataGridExtensions
    {
        /// <summary>
        /// Selects the first row whose text starts with the letter or digit of the key, ignoring
        /// case, and scrolls it into view. Any other key, or no such row, leaves the selection.
        /// </summary>
        public static void SelectRowByKeyPress(this DataGrid dataGrid, Key key)
        {
            string typed = new KeyConverter().ConvertToInvariantString(key);
            if (typed == null)
            {
                return;
            }
            if (typed.Length == 2 && typed[0] == 'D' && char.IsDigit(typed[1]))
            {
                typed = typed.Substring(1);
            }
            else if (typed.StartsWith("NumPad"))
            {
                typed = typed.Substring("NumPad".Length);
            }
            if (typed.Length != 1)
            {
                return;
            }

            foreach (object item in dataGrid.Items)
            {
                if (item != null && (item.ToString() ?? "").StartsWith(typed, System.StringComparison.OrdinalIgnoreCase))
                {
                    dataGrid.SelectedItem = item;
                    dataGrid.ScrollIntoView(item);
                    return;
                }
            }
        }
    }
}
