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

        // The size asked for (not measured here); unset is NaN, as in WPF.
        public double Width { get; set; } = double.NaN;

        public double Height { get; set; } = double.NaN;

        // The collection editor's rows: a row's least width, its alignment, and the panel an icon was put in.
        public double MinWidth { get; set; }
        public double MinHeight { get; set; }
        public double ActualHeight => 0;
        public double ActualWidth => 0;

        public VerticalAlignment VerticalAlignment { get; set; } = VerticalAlignment.Stretch;

        public DependencyObject Parent { get; internal set; }

        // The shell's document tool bar keeps its view model as its data context (the target selector reads it).
        public object DataContext { get; set; }

        // Popup menu items bind their header, icon and check state to their command parameter. No binding engine runs
        // here: the binding is handed back, and the bound property keeps its own value.
        public System.Windows.Data.BindingExpressionBase SetBinding(DependencyProperty dp, System.Windows.Data.BindingBase binding)
            => new System.Windows.Data.BindingExpressionBase(this, dp, binding);

        // No template is applied here, so no template part is found.
        protected DependencyObject GetTemplateChild(string childName) => null;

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
