// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// A lobby plug-in (ICreateLobby) creates its lobby as a control; composing the plug-in needs the type to load.
// The event type menu's section headers are set bold and black.
namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public FontWeight FontWeight { get; set; } = FontWeights.Normal;

        public System.Windows.Media.Brush Foreground { get; set; }

        // 405's studio window sets its own; nothing applies a template here.
        public ControlTemplate Template { get; set; }
    }
}
