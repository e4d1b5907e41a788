// Written for the build: the pixel and color values that the analysis assembly names and no part declares (only
// the members its callers use).
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.InteropServices;
using NationalInstruments.Vision.Internal;

namespace NationalInstruments.Vision
{
    /// <summary>A 32-bit RGB color: blue, green, red and alpha bytes, in the order of a 32-bit RGB pixel.</summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct Rgb32Value
    {
        private byte _blue;
        private byte _green;
        private byte _red;
        private byte _alpha;

        public static Rgb32Value RedColor { get { return new Rgb32Value(255, 0, 0); } }
        public static Rgb32Value GreenColor { get { return new Rgb32Value(0, 255, 0); } }
        public static Rgb32Value BlueColor { get { return new Rgb32Value(0, 0, 255); } }
        public static Rgb32Value YellowColor { get { return new Rgb32Value(255, 255, 0); } }

        public Rgb32Value(int red, int green, int blue)
            : this(red, green, blue, 0)
        {
        }

        public Rgb32Value(int red, int green, int blue, int alpha)
        {
            _red = (byte)red;
            _green = (byte)green;
            _blue = (byte)blue;
            _alpha = (byte)alpha;
        }

        public int Red { get { return _red; } set { _red = (byte)value; } }
        public int Green { get { return _green; } set { _green = (byte)value; } }
        public int Blue { get { return _blue; } set { _blue = (byte)value; } }
        public int Alpha { get { return _alpha; } set { _alpha = (byte)value; } }

        /// <summary>The color packed as a 32-bit pixel (alpha, red, green, blue from the high byte down).</summary>
        internal uint Packed
        {
            get { return ((uint)_alpha << 24) | ((uint)_red << 16) | ((uint)_green << 8) | _blue; }
        }

        public bool Equals(Rgb32Value other)
        {
            return _red == other._red && _green == other._green && _blue == other._blue && _alpha == other._alpha;
        }

        public override bool Equals(object obj)
        {
            return obj is Rgb32Value && Equals((Rgb32Value)obj);
        }

        public static bool operator ==(Rgb32Value left, Rgb32Value right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Rgb32Value left, Rgb32Value right)
        {
            return !left.Equals(right);
        }

        public override int GetHashCode()
        {
            return (int)Packed;
        }

        public override string ToString()
        {
            return "Rgb32Value: Red=" + Red.ToString(CultureInfo.CurrentCulture) + ", Green=" + Green.ToString(CultureInfo.CurrentCulture)
                + ", Blue=" + Blue.ToString(CultureInfo.CurrentCulture) + ", Alpha=" + Alpha.ToString(CultureInfo.CurrentCulture);
        }
    }

    /// <summary>A 32-bit HSL color: hue, saturation, luminance and alpha, each 0 to 255.</summary>
    [Serializable]
    public sealed class Hsl32Value
    {
        public Hsl32Value()
        {
        }

        public Hsl32Value(int hue, int saturation, int luminance)
        {
            Hue = hue;
            Saturation = saturation;
            Luminance = luminance;
        }

        public int Hue { get; set; }
        public int Saturation { get; set; }
        public int Luminance { get; set; }
        public int Alpha { get; set; }
    }

    /// <summary>A complex pixel: a real and an imaginary part.</summary>
    [Serializable]
    public sealed class ComplexValue
    {
        public ComplexValue()
        {
        }

        public ComplexValue(float real, float imaginary)
        {
            Real = real;
            Imaginary = imaginary;
        }

        public float Real { get; set; }
        public float Imaginary { get; set; }
    }

    /// <summary>The value of one pixel of an image of any type.</summary>
    [Serializable]
    public sealed class PixelValue
    {
        private readonly ImageType _type;
        private float _grayscale;
        private Rgb32Value _rgb;
        private Hsl32Value _hsl = new Hsl32Value();
        private ComplexValue _complex = new ComplexValue();

        /// <summary>Initializes a zero value for an image of the given type.</summary>
        public PixelValue(ImageType type)
        {
            _type = type;
        }

        /// <summary>Initializes a grayscale value.</summary>
        public PixelValue(float grayscale)
        {
            _type = ImageType.F32;
            _grayscale = grayscale;
        }

        /// <summary>Initializes an RGB value.</summary>
        public PixelValue(Rgb32Value rgb)
        {
            _type = ImageType.Rgb32;
            _rgb = rgb;
        }

        /// <summary>Initializes an HSL value.</summary>
        public PixelValue(Hsl32Value hsl)
        {
            if (hsl == null)
            {
                throw new ArgumentNullException("hsl");
            }
            _type = ImageType.Hsl32;
            _hsl = hsl;
        }

        /// <summary>Initializes a complex value.</summary>
        public PixelValue(ComplexValue complex)
        {
            if (complex == null)
            {
                throw new ArgumentNullException("complex");
            }
            _type = ImageType.ComplexF32;
            _complex = complex;
        }

        /// <summary>A grayscale value (the native interpolation returns grayscale floats).</summary>
        public static implicit operator PixelValue(float grayscale)
        {
            return new PixelValue(grayscale);
        }

        /// <summary>Gets the image type that this value was made for.</summary>
        public ImageType Type { get { return _type; } }

        public float Grayscale { get { return _grayscale; } set { _grayscale = value; } }
        public Rgb32Value Rgb32 { get { return _rgb; } set { _rgb = value; } }
        public Hsl32Value Hsl32 { get { return _hsl; } }
        public ComplexValue Complex { get { return _complex; } }

        /// <summary>Whether the value is a grayscale one (for U8, I16, U16 and F32 images).</summary>
        internal bool IsGrayscale
        {
            get { return IsGrayscaleType(_type); }
        }

        internal static bool IsGrayscaleType(ImageType type)
        {
            return type == ImageType.U8 || type == ImageType.I16 || type == ImageType.U16 || type == ImageType.F32;
        }

        /// <summary>The native form of this value.</summary>
        internal CVI_PixValue CVI_PixValue
        {
            get
            {
                CVI_PixValue value = new CVI_PixValue();
                value.ConvertFromExternal(this);
                return value;
            }
        }

        public override string ToString()
        {
            if (IsGrayscale)
            {
                return "PixelValue: Grayscale=" + _grayscale.ToString(CultureInfo.CurrentCulture);
            }
            return "PixelValue: Type=" + _type;
        }
    }

    /// <summary>A color in one of the color spaces of <see cref="ColorMode"/>: three components.</summary>
    [Serializable]
    public sealed class ColorValue
    {
        private ColorMode _colorMode;
        private double _first;
        private double _second;
        private double _third;

        public ColorValue()
        {
        }

        public ColorValue(double first, double second, double third, ColorMode colorMode)
        {
            _first = first;
            _second = second;
            _third = third;
            _colorMode = colorMode;
        }

        /// <summary>Builds a color from its native form, read in the given color space.</summary>
        internal ColorValue(CVI_Color2 color, ColorMode colorMode)
        {
            _colorMode = colorMode;
            _first = color.first;
            _second = color.second;
            _third = color.third;
        }

        public ColorMode ColorMode { get { return _colorMode; } set { _colorMode = value; } }
        public double First { get { return _first; } set { _first = value; } }
        public double Second { get { return _second; } set { _second = value; } }
        public double Third { get { return _third; } set { _third = value; } }

        /// <summary>The native form of this color.</summary>
        internal CVI_Color2 CVI_Color2
        {
            get
            {
                CVI_Color2 color = new CVI_Color2();
                color.first = _first;
                color.second = _second;
                color.third = _third;
                return color;
            }
        }

        public override string ToString()
        {
            return "ColorValue: " + _colorMode + " (" + _first.ToString(CultureInfo.CurrentCulture) + ", "
                + _second.ToString(CultureInfo.CurrentCulture) + ", " + _third.ToString(CultureInfo.CurrentCulture) + ")";
        }
    }

    /// <summary>A color in the CIE XYZ space.</summary>
    /// <remarks>The native calls take it by reference, so it is laid out as the native structure.</remarks>
    [Serializable]
    [StructLayout(LayoutKind.Sequential)]
    public struct CieXyzValue
    {
        private double _x;
        private double _y;
        private double _z;

        public CieXyzValue(double x, double y, double z)
        {
            _x = x;
            _y = y;
            _z = z;
        }

        public double X { get { return _x; } set { _x = value; } }
        public double Y { get { return _y; } set { _y = value; } }
        public double Z { get { return _z; } set { _z = value; } }
    }

    /// <summary>One color of a <see cref="Palette"/>.</summary>
    [Serializable]
    public sealed class PaletteEntry
    {
        public PaletteEntry(Rgb32Value rgb32Value)
        {
            Rgb32Value = rgb32Value;
        }

        public Rgb32Value Rgb32Value { get; set; }
    }

    /// <summary>The color table of an 8-bit image.</summary>
    [Serializable]
    public sealed class Palette
    {
        private readonly Collection<PaletteEntry> _entries = new Collection<PaletteEntry>();

        public Palette(Collection<Rgb32Value> colors)
        {
            if (colors == null)
            {
                throw new ArgumentNullException("colors");
            }
            foreach (Rgb32Value color in colors)
            {
                _entries.Add(new PaletteEntry(color));
            }
        }

        public Collection<PaletteEntry> Entries { get { return _entries; } }
    }
}
