// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The X3 value display image takes its value bindings through methods that name the type; composition scans it.
namespace System.Windows.Data
{
    public class Binding
    {
    }
}
