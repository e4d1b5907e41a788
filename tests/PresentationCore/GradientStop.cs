// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The shell controls' gradient stop data is made from a gradient stop; loading it needs the type.
namespace System.Windows.Media
{
    public class GradientStop
    {
        public Color Color { get; set; }

        public double Offset { get; set; }
    }
}
