// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The menu document's edit control holds its preview panels in fields of this type; the menu commands name the edit
// control's type, so it must load.
namespace System.Windows.Controls
{
    public class DockPanel : FrameworkElement
    {
    }
}
