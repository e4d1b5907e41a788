// Stand-in for WPF's PresentationFramework for the tests under Mono, which has no WPF (see DataTemplate.cs).
// The hardware-configuration plug-in's item tree derives from these; composing the plug-in needs the types to load.
namespace System.Windows.Controls
{
    public class TreeView : Control
    {
    }

    public class TreeViewItem : Control
    {
    }
}
