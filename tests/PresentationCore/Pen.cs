// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The core's UI helpers keep a frozen pen of the design grid, made when the shell first asks them for its main window;
// nothing draws with it here.
namespace System.Windows.Media
{
    public sealed class Pen : Freezable
    {
        public Pen(Brush brush, double thickness)
        {
            Brush = brush;
            Thickness = thickness;
        }

        public Brush Brush { get; }

        public double Thickness { get; }

        protected override Freezable CreateInstanceCore() => new Pen(Brush, Thickness);
    }
}
