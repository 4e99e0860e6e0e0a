/*
 * Defines the scroll directions and item spacing modes used to configure a wrap panel.
 */
using System.Windows;
using System.Windows.Controls;

namespace DraneZo.Wpf.Controls.CustomControls.Panels
{
    public enum ScrollDirection
    {
        Vertical,
        Horizontal
    }

    public enum SpacingMode
    {
        None,
        Uniform,
        BetweenItemsOnly,
        StartAndEndOnly
    }
}
