// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The image editor's control overrides the element's mouse, stylus and text handlers; their argument types have to load.
namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
    }

    public class StylusSystemGestureEventArgs : RoutedEventArgs
    {
    }

    public class TextCompositionEventArgs : RoutedEventArgs
    {
    }
}
