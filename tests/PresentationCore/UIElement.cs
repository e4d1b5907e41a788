// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The core's guideline layout has overloads over elements; looking its methods up needs the type to load.
namespace System.Windows
{
    public class UIElement
    {
        // A routed event raised on an element goes nowhere: with no elements shown here no handler listens.
        public void RaiseEvent(RoutedEventArgs e)
        {
        }

        // The panel's edit control listens for double-clicks as it is made; no click comes here.
        public event System.Windows.Input.MouseButtonEventHandler PreviewMouseLeftButtonDown { add { } remove { } }
    }
}
