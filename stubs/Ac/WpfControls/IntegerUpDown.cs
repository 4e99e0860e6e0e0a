// Stand-in for Ac.WpfControls.IntegerUpDown of the maker's framework (not served by any
// registry): a WPF control; the project only constructs it (Preloader).
namespace Ac.WpfControls
{
    public class IntegerUpDown : System.Windows.Controls.Control
    {
    }
}
