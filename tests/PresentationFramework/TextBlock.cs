// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The firmware dialog names its text blocks; composing its plug-in needs the type to load.
// The compare window's unplaced-item placeholder is a text block with its text and size set.
namespace System.Windows.Controls
{
    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; } = string.Empty;
    }
}
