// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The X3 editor's What's New views hold their "do not show again" box in a field; composition scans their type.
namespace System.Windows.Controls
{
    public class CheckBox : System.Windows.Controls.Primitives.ToggleButton
    {
    }
}
