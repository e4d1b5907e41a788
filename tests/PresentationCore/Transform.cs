// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The source model's view elements (094's Node, Diagram) expose their transform; its types have to load.
namespace System.Windows.Media
{
    public abstract class Transform
    {
    }

    public sealed class MatrixTransform : Transform
    {
        public Matrix Matrix { get; set; }
    }
}
