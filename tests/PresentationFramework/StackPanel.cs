// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The options dialog names its layout panel; composing its plug-in needs the type to load.
// 219's collection editor stacks its rows, and each row's box, icon and name side by side.
namespace System.Windows.Controls
{
    public class StackPanel : Panel
    {
        public Orientation Orientation { get; set; } = Orientation.Vertical;
    }
}
