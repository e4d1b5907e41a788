// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The nine-grid render data of the palette items and icons keep how their image is stretched.
namespace System.Windows.Media
{
    public enum Stretch
    {
        None,
        Fill,
        Uniform,
        UniformToFill,
    }
}

namespace System.Windows.Media
{
    // What render data draw into (nothing is drawn under the tests).
    public abstract class DrawingContext
    {
    }
}
