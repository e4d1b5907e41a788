// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The X3 editor's What's New views hold the box around their page in a field; composition scans their type.
namespace System.Windows.Controls
{
    public class Viewbox : FrameworkElement
    {
    }
}
