// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The hardware-configuration view scrolls by the mouse wheel; composing its plug-in needs the type to load.
namespace System.Windows.Input
{
    public class MouseWheelEventArgs : RoutedEventArgs
    {
    }
}
