// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The core's guideline layout has overloads over elements; looking its methods up needs the type to load.
// An element is an input element that holds the command bindings its routed commands run (see RoutedCommand.cs).
// The core's platform visual names the element's visibility property as it loads (the VI's clipboard formats).
namespace System.Windows
{
    // As in WPF, an element is a visual (a dependency object), and its visibility is a dependency property.
    public class UIElement : System.Windows.Media.Visual, IInputElement
    {
        public System.Windows.Size DesiredSize => default(System.Windows.Size);
        public void Measure(System.Windows.Size availableSize) { }
        // The docked palettes override it (their sub-palette follows their size); nothing lays out here, so nothing calls it.
        protected internal virtual void OnRenderSizeChanged(SizeChangedInfo sizeInfo) { }
        // The placement's designer point names it (the Mono JIT resolves it when the method is compiled); the stand-in lays
        // nothing out, so only positions given in the coordinates they are read in are read without it.
        public System.Windows.Point TranslatePoint(System.Windows.Point point, UIElement relativeTo) => throw new NotSupportedException("The WPF stand-in lays nothing out.");
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(UIElement), new PropertyMetadata(Visibility.Visible));

        private System.Windows.Input.CommandBindingCollection _commandBindings;

        public System.Windows.Input.CommandBindingCollection CommandBindings => _commandBindings ?? (_commandBindings = new System.Windows.Input.CommandBindingCollection());

        // The key bindings the shell's command content gives the active edit control (405's pushed content).
        public System.Windows.Input.InputBindingCollection InputBindings { get; } = new System.Windows.Input.InputBindingCollection();

        // A separator in a popup menu is never enabled.
        public bool IsEnabled { get; set; } = true;

        // 212's icon compare decorator fades an unchanged connector pane list.
        public double Opacity { get; set; } = 1.0;

        // A routed event raised on an element reaches the handlers added to that element (219's collection editor's
        // buttons); with no element tree here it goes no further.
        private readonly System.Collections.Generic.Dictionary<RoutedEvent, Delegate> _handlers = new System.Collections.Generic.Dictionary<RoutedEvent, Delegate>();

        public void AddHandler(RoutedEvent routedEvent, Delegate handler)
        {
            _handlers.TryGetValue(routedEvent, out var handlers);
            _handlers[routedEvent] = Delegate.Combine(handlers, handler);
        }

        public void RemoveHandler(RoutedEvent routedEvent, Delegate handler)
        {
            if (_handlers.TryGetValue(routedEvent, out var handlers))
            {
                _handlers[routedEvent] = Delegate.Remove(handlers, handler);
            }
        }

        public void RaiseEvent(RoutedEventArgs e)
        {
            if (e.RoutedEvent != null && _handlers.TryGetValue(e.RoutedEvent, out var handlers) && handlers != null)
            {
                e.Source = e.Source ?? this;
                handlers.DynamicInvoke(this, e);
            }
        }

        // The collection editor's name boxes rename and select their entry as the focus leaves or enters them.
        public static readonly RoutedEvent GotFocusEvent = EventManager.RegisterRoutedEvent("GotFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UIElement));

        public static readonly RoutedEvent LostFocusEvent = EventManager.RegisterRoutedEvent("LostFocus", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(UIElement));

        public event RoutedEventHandler GotFocus { add { AddHandler(GotFocusEvent, value); } remove { RemoveHandler(GotFocusEvent, value); } }

        public event RoutedEventHandler LostFocus { add { AddHandler(LostFocusEvent, value); } remove { RemoveHandler(LostFocusEvent, value); } }

        // The panel's edit control listens for double-clicks as it is made; no click comes here.
        public event System.Windows.Input.MouseButtonEventHandler PreviewMouseLeftButtonDown { add { } remove { } }

        // 405's text boxes commit their text when the keyboard focus leaves them; no focus moves here.
        public event System.Windows.Input.KeyboardFocusChangedEventHandler GotKeyboardFocus { add { } remove { } }

        public event System.Windows.Input.KeyboardFocusChangedEventHandler LostKeyboardFocus { add { } remove { } }
    }

    // What an element's render size change gives its handler (UIElement.OnRenderSizeChanged).
    public class SizeChangedInfo
    {
    }
}
