// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration plug-in's progress display is a progress bar; composing the plug-in needs the type to load.
namespace System.Windows.Controls
{
    public class ProgressBar : Control
    {
    }
}
