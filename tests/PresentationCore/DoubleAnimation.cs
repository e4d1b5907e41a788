// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The hardware-configuration progress display keeps its animation; composing its plug-in needs the type to load.
namespace System.Windows.Media.Animation
{
    public class DoubleAnimation
    {
    }
}
