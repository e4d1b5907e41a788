// Stand-in for the WPF runtime under Mono, which has no PresentationFramework (see DataTemplate.cs).
// The image editor's view names a slider in its markup; the view's type has to load when composition scans it.
namespace System.Windows.Controls
{
    public class Slider : Control
    {
    }
}
