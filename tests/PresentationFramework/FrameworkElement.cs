// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The execution framework's VI caller implements an interface whose Panel property is a FrameworkElement, so without it the caller does not load.
// The syntax editor's license provider adorns an element once it is loaded; no element is ever shown here.
namespace System.Windows
{
    // As in WPF, a framework element is an element (UIElement.cs).
    public class FrameworkElement : UIElement
    {
        public event RoutedEventHandler Loaded
        {
            add { }
            remove { }
        }

        public bool IsLoaded
        {
            get { return false; }
        }

        // The shell's document tool bar keeps its view model as its data context (the target selector reads it).
        public object DataContext { get; set; }

        // The handlers controls override (the image editor's control and buttons); nothing raises them here.
        public virtual void OnApplyTemplate()
        {
        }

        protected virtual void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        protected virtual void OnMouseLeftButtonUp(System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        protected virtual void OnMouseMove(System.Windows.Input.MouseEventArgs e)
        {
        }

        protected virtual void OnStylusSystemGesture(System.Windows.Input.StylusSystemGestureEventArgs e)
        {
        }

        protected virtual void OnTextInput(System.Windows.Input.TextCompositionEventArgs e)
        {
        }
    }
}
