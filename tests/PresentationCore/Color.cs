// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The image editor's grids keep colours and turn them into premultiplied pixels; the named colours have WPF's values.
namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }

        public byte R { get; set; }

        public byte G { get; set; }

        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
        // The shell controls' colour model compares colours, as WPF's Color does, channel by channel.
        public static bool operator ==(Color x, Color y)
        {
            return x.A == y.A && x.R == y.R && x.G == y.G && x.B == y.B;
        }
        public static bool operator !=(Color x, Color y)
        {
            return !(x == y);
        }
        public override bool Equals(object obj)
        {
            return obj is Color && this == (Color)obj;
        }
        public override int GetHashCode()
        {
            return (A << 24) | (R << 16) | (G << 8) | B;
        }
    }

    public static class Colors
    {
        public static Color Black { get { return Color.FromArgb(0xFF, 0x00, 0x00, 0x00); } }

        public static Color White { get { return Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF); } }

        public static Color Gray { get { return Color.FromArgb(0xFF, 0x80, 0x80, 0x80); } }

        public static Color LightGray { get { return Color.FromArgb(0xFF, 0xD3, 0xD3, 0xD3); } }

        public static Color Transparent { get { return Color.FromArgb(0x00, 0xFF, 0xFF, 0xFF); } }

        public static Color Blue { get { return Color.FromArgb(0xFF, 0x00, 0x00, 0xFF); } }

        public static Color Red { get { return Color.FromArgb(0xFF, 0xFF, 0x00, 0x00); } }

        public static Color Orange { get { return Color.FromArgb(0xFF, 0xFF, 0xA5, 0x00); } }

        public static Color Yellow { get { return Color.FromArgb(0xFF, 0xFF, 0xFF, 0x00); } }
    }
}
