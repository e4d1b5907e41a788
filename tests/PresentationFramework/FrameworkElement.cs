// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The execution framework's VI caller implements an interface whose Panel property is a FrameworkElement, so without it the caller does not load.
namespace System.Windows
{
    public class FrameworkElement
    {
    }
}
