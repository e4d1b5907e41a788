// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// 405's text box factory and the controls follow an element's keyboard focus; with no elements shown here the focus
// never moves, so the handlers only have to load.
namespace System.Windows.Input
{
    public class KeyboardFocusChangedEventArgs : RoutedEventArgs
    {
    }

    public delegate void KeyboardFocusChangedEventHandler(object sender, KeyboardFocusChangedEventArgs e);
}
