// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The shell's ribbon tabs are items controls, and the application feature set's ribbon methods name them: without this
// type the X3 feature set (139) does not load.
namespace System.Windows.Controls
{
    public class ItemsControl : Control
    {
    }
}
