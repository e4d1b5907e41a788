// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The front panel's event record keeps the canvas of its control; the record's type needs it to load.
namespace System.Windows.Controls
{
    public class Canvas : FrameworkElement
    {
    }
}
