// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The options dialog names its choices; composing its plug-in needs the type to load.
namespace System.Windows.Controls
{
    public class RadioButton : Control
    {
    }
}
