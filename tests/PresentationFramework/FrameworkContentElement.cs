// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// 362's scale view models create their scale's view (a content element); the axis view models (219's HTML graphs) need
// the type to load.
namespace System.Windows
{
    public class FrameworkContentElement : DependencyObject, IInputElement
    {
    }
}
