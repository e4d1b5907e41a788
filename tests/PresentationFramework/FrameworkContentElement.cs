// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// 362's scale view models create their scale's view (a content element); the axis view models (219's HTML graphs) need
// the type to load.
// The graphs' axes and plots (content elements) name their own type as their default style key as their types load.
namespace System.Windows
{
    public class FrameworkContentElement : DependencyObject, IInputElement
    {
        protected internal static readonly DependencyProperty DefaultStyleKeyProperty =
            DependencyProperty.Register("DefaultStyleKey", typeof(object), typeof(FrameworkContentElement), new FrameworkPropertyMetadata(null));
    }
}
