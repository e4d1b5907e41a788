// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The firmware dialog of the hardware-configuration plug-in handles mouse clicks; composing its plug-in needs the type to load.
namespace System.Windows.Input
{
    public class MouseButtonEventArgs : MouseEventArgs
    {
    }

    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
}
