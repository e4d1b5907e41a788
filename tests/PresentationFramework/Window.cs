// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration plug-in's dialogs are windows; composing the plug-in needs the type to load.
namespace System.Windows
{
    public class Window : FrameworkElement
    {
    }
}
