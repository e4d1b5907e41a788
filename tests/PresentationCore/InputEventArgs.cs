// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The image editor's control overrides the element's mouse, stylus and text handlers; their argument types have to load.
namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
    }

    // The graph view models keep a mouse handler in a field (219's graph commands load them as the axes editor lists axes).
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);

    public class StylusSystemGestureEventArgs : RoutedEventArgs
    {
    }

    public class TextCompositionEventArgs : RoutedEventArgs
    {
    }
}
