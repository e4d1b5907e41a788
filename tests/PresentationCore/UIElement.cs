// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The core's guideline layout has overloads over elements; looking its methods up needs the type to load.
// An element is an input element that holds the command bindings its routed commands run (see RoutedCommand.cs).
// The core's platform visual names the element's visibility property as it loads (the VI's clipboard formats).
namespace System.Windows
{
    // As in WPF, an element is a visual (a dependency object), and its visibility is a dependency property.
    public class UIElement : System.Windows.Media.Visual, IInputElement
    {
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.Register("Visibility", typeof(Visibility), typeof(UIElement), new PropertyMetadata(Visibility.Visible));

        private System.Windows.Input.CommandBindingCollection _commandBindings;

        public System.Windows.Input.CommandBindingCollection CommandBindings => _commandBindings ?? (_commandBindings = new System.Windows.Input.CommandBindingCollection());

        // A routed event raised on an element goes nowhere: with no elements shown here no handler listens.
        // A separator in a popup menu is never enabled.
        public bool IsEnabled { get; set; } = true;

        public void RaiseEvent(RoutedEventArgs e)
        {
        }

        // The panel's edit control listens for double-clicks as it is made; no click comes here.
        public event System.Windows.Input.MouseButtonEventHandler PreviewMouseLeftButtonDown { add { } remove { } }

        // 405's text boxes commit their text when the keyboard focus leaves them; no focus moves here.
        public event System.Windows.Input.KeyboardFocusChangedEventHandler GotKeyboardFocus { add { } remove { } }

        public event System.Windows.Input.KeyboardFocusChangedEventHandler LostKeyboardFocus { add { } remove { } }
    }
}
