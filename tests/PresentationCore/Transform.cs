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

    // The view element view models keep their view's transforms in a group (ViewElementViewModel.VisualTransforms).
    public sealed class TransformGroup : Transform
    {
        public TransformCollection Children { get; set; } = new TransformCollection();
    }

    public sealed class TransformCollection : System.Collections.Generic.List<Transform>
    {
    }
}
