// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The firmware dialog names its version list; composing its plug-in needs the type to load. 322's transaction logger
// fills one with its scope choices.
namespace System.Windows.Controls
{
    public class ComboBox : System.Windows.Controls.Primitives.Selector
    {
    }
}
