// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The SCT window's column strategies (286) create grid columns and its value columns derive from the bound column; the
// strategies and the analog value cell's converter load only with these types. No grid is built here.
namespace System.Windows.Controls
{
    public abstract class DataGridColumn
    {
    }

    public abstract class DataGridBoundColumn : DataGridColumn
    {
    }

    public class DataGridCell : ContentControl
    {
    }
}
