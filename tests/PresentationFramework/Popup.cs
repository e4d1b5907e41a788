// Stand-in for the WPF runtime under Mono, which has no PresentationFramework (see DataTemplate.cs).
// The image editor's popup toggle button holds its popup in a field; the button's type has to load when composition scans it.
namespace System.Windows.Controls.Primitives
{
    public class Popup : FrameworkElement
    {
    }
}
