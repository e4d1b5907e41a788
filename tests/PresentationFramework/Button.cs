// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration dialogs name their buttons; composing their plug-in needs the type to load.
namespace System.Windows.Controls
{
    public class Button : System.Windows.Controls.Primitives.ButtonBase
    {
    }
}
