// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The controls' scale host is a decorator; a graph axis's model names it through its divisions.
namespace System.Windows.Controls
{
    public class Decorator : FrameworkElement
    {
    }
}
