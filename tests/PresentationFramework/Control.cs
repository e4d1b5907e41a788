// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// A lobby plug-in (ICreateLobby) creates its lobby as a control; composing the plug-in needs the type to load.
namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }
}
