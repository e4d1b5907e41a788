// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration progress display keeps its storyboard; composing its plug-in needs the type to load.
namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}
