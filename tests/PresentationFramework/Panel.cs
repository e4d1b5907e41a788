// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The visual definition edit control keeps the canvas of its panel (a panel); its editors' types need it to load.
namespace System.Windows.Controls
{
    public abstract class Panel : FrameworkElement
    {
    }
}
