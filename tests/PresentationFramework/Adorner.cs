// Stand-in for the WPF runtime under Mono, which has no PresentationFramework (see DataTemplate.cs).
// The designer's movement helper holds its reparenting preview adorner in a field; the VI model's flat-sequence rule reads
// the helper's transaction tag name, so the helper's type has to load.
namespace System.Windows.Documents
{
    public abstract class Adorner : FrameworkElement
    {
        protected Adorner(UIElement adornedElement)
        {
        }
    }
}
