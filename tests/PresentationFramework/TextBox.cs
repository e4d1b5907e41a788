// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration view keeps the text box being edited; composing its plug-in needs the type to load.
namespace System.Windows.Controls
{
    public class TextBox : Control
    {
        // The collection editor's name boxes hold an entry's name.
        public string Text { get; set; } = string.Empty;
    }
}
