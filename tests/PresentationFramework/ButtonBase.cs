// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration plug-in's numeric control names its arrow buttons in an attribute; composing the plug-in reads it.
namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : Control
    {
    }
}
