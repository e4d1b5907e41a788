// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The shell's data grid (405) derives from it; 223's C resources window and watch window hold one.
namespace System.Windows.Controls.Primitives
{
    public class MultiSelector : Selector
    {
    }
}

namespace System.Windows.Controls
{
    public class DataGrid : System.Windows.Controls.Primitives.MultiSelector
    {
    }
}
