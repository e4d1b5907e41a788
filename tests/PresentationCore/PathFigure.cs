// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The controls' point shapes draw into a figure or a geometry context; a graph's model names them through its
// default plot renderers, so their types have to load.
namespace System.Windows.Media
{
    public sealed class PathFigure
    {
    }

    public abstract class StreamGeometryContext
    {
    }
}
