// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The syntax editor's license provider waits for an element's Loaded event; with no elements shown here it never fires.
namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
        public RoutedEventArgs()
        {
        }
        // A test raises an element's routed event on it (a name box losing the focus).
        public RoutedEventArgs(RoutedEvent routedEvent)
        {
            RoutedEvent = routedEvent;
        }

        // The find panes raise their routed events on the edit control when they show or start a search.
        public RoutedEventArgs(RoutedEvent routedEvent, object source)
        {
            RoutedEvent = routedEvent;
            Source = source;
        }
        public RoutedEvent RoutedEvent { get; set; }
        public object Source { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);
}
