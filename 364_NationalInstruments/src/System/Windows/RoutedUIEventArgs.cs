namespace System.Windows
{
    /// <summary> Event Args, which contain a RoutedUIEvent</summary>
    public class RoutedUIEventArgs : RoutedEventArgs
    {
        private RoutedUIEvent _event;
        private DependencyObject _source;
        /// <summary>
        /// Kept separately from any base-class handled state; only this property reads or writes
        /// it.
        /// </summary>
        private bool _handled;

        /// <summary>Construct a RoutedUIEventArgs with the event and the originating object</summary>
        public RoutedUIEventArgs(RoutedUIEvent routedEvent, DependencyObject source)
        {
            _event = routedEvent;
            _source = source;
        }

        /// <summary>Originating object where event occured</summary>
        public DependencyObject Source
        {
            get { return _source; }
        }

        /// <summary>Route Event</summary>
        public RoutedUIEvent Event
        {
            get { return _event; }
            set{ _event = value; }
        }

        /// <summary>Handled property</summary>
        public bool Handled
        {
            get { return _handled; }
            set { _handled = value; }
        }
    }
}
