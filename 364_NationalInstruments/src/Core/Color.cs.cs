using System;
using System.Diagnostics;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents an immutable RGB color
    /// </summary>
    [DebuggerDisplay("{System.Windows.Media.Color.FromArgb(Alpha, Red, Green, Blue)}")]
    public struct SMColor
    {
        #region Fields

        private readonly Byte _a;
        private readonly Byte _r;
        private readonly Byte _g;
        private readonly Byte _b;

        #endregion

        #region Constructors
        /// <summary>
        /// Creates a floating point color from the passed ARGB values.
        /// </summary>
        /// <param name="alpha">Alpha channel value between 0 and 1.</param>
        /// <param name="red">Red channel value between 0 and 1.</param>
        /// <param name="green">Green channel value between 0 and 1.</param>
        /// <param name="blue">Blue channel value between 0 and 1.</param>
        public SMColor(float alpha, float red, float green, float blue)
        {
            _a = ConvertToByte(alpha);
            _r = ConvertToByte(red);
            _g = ConvertToByte(green);
            _b = ConvertToByte(blue);
        }

        /// <summary>
        /// Creates a byte color from the passed ARGB values.
        /// </summary>
        /// <param name="alpha">Alpha channel value between 0 and 255.</param>
        /// <param name="red">Red channel value between 0 and 255.</param>
        /// <param name="green">Green channel value between 0 and 255.</param>
        /// <param name="blue">Blue channel value between 0 and 255.</param>
        public SMColor(byte alpha, byte red, byte green, byte blue)
        {
            _a = alpha;
            _r = red;
            _g = green;
            _b = blue;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the Alpha channel as a floating point value between 0 and 1
        /// </summary>
        public float SCAlpha { get { return ConvertToFloat(_a); } }
        /// <summary>
        /// Gets the Red channel as a floating point value between 0 and 1
        /// </summary>
        public float SCRed { get { return ConvertToFloat(_r); } }
        /// <summary>
        /// Gets the Green channel as a floating point value between 0 and 1
        /// </summary>
        public float SCGreen { get { return ConvertToFloat(_g); } }
        /// <summary>
        /// Gets the Blue channel as a floating point value between 0 and 1
        /// </summary>
        public float SCBlue { get { return ConvertToFloat(_b); } }

        /// <summary>
        /// Gets the Alpha channel as a byte between 0 and 255
        /// </summary>
        public Byte Alpha { get { return _a; } }
        /// <summary>
        /// Gets the Red channel as a byte between 0 and 255
        /// </summary>
        public Byte Red { get { return _r; } }
        /// <summary>
        /// Gets the Green channel as a byte between 0 and 255
        /// </summary>
        public Byte Green { get { return _g; } }
        /// <summary>
        /// Gets the Blue channel as a byte between 0 and 255
        /// </summary>
        public Byte Blue { get { return _b; } }

        #endregion

        #region Public Members
        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">obj</param>
        /// <returns>bool</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is SMColor)) { return false; }
            SMColor otherColor = (SMColor)obj;
            return Equals(otherColor);
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="otherColor">otherColor</param>
        /// <returns>bool</returns>
        public bool Equals(SMColor otherColor)
        {
            return otherColor._a == _a && otherColor._r == _r && otherColor._g == _g && otherColor._b == _b;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>int</returns>
        public override int GetHashCode()
        {
            // Summing channels makes colours with the same channel total, such as swapped red and
            // blue, share a hash; equality is still exact.
            return _a.GetHashCode() + _r.GetHashCode() + _g.GetHashCode() + _b.GetHashCode();
        }

        #endregion

        #region Private Members

        private static Byte ConvertToByte(float value)
        {
            // The cast truncates toward zero; values outside 0 to 1 or NaN have no defined byte
            // result here.
            return (Byte)(value * 255.0f);
        }

        #endregion

        #region Operator overloading

        /// <summary>
        /// Returns a value indicating whether 2 <see cref="SMColor" /> objects are equal.
        /// </summary>
        /// <param name="left">The <see cref="SMColor" /> on the left.</param>
        /// <param name="right">The <see cref="SMColor" /> on the right.</param>
        /// <returns>true if the values are equal, false otherwise.</returns>
        public static bool operator ==(SMColor left, SMColor right)
        {
            // Compares the stored bytes, so two float inputs that truncate to the same byte are
            // equal.
            return (left._a == right._a) && (left._r == right._r) && (left._g == right._g) && (left._b == right._b);
        }

        /// <summary>
        /// Returns a value indicating whether 2 <see cref="SMColor" /> objects are not equal.
        /// </summary>
        /// <param name="left">The <see cref="SMColor" /> on the left.</param>
        /// <param name="right">The <see cref="SMColor" /> on the right.</param>
        /// <returns>true if the values are not equal, false otherwise.</returns>
        public static bool operator !=(SMColor left, SMColor right)
        {
            return !(left == right);
        }

        #endregion Operator overloading

        #region Static Methods

        private static float ConvertToFloat(byte value)
        {
            // Round trip from float loses precision: 0.5 stores 127 and reads back as about 0.498.
            return (float)value / 255.0f;
        }

        /// <summary>
        /// Creates an SMColor from a 32-bit unsigned integer representing an argb value
        /// </summary>
        /// <param name="argb">The 32-bit unsigned integer to create an SMColor from</param>
        /// <returns>The new SMColor</returns>
        public static SMColor FromUInt32(uint argb)
        {
            // Channels are packed as alpha in the top byte down to blue in the low byte, e.g.
            // 0xFF102030 gives A=255, R=16, G=32, B=48.
            byte a = (byte)((argb & 0xff000000u) >> 24);
            byte r = (byte)((argb & 0x00ff0000u) >> 16);
            byte g = (byte)((argb & 0x0000ff00u) >> 8);
            byte b = (byte)((argb & 0x000000ffu) >> 0);
            return new SMColor(a, r, g, b);
        }

        /// <summary>
        /// Converts a PlatformColor to an instance of SMColor
        /// </summary>
        /// <param name="platformColor">The color to convert</param>
        /// <returns>The instance of SMColor</returns>
        public static SMColor FromPlatformColor(PlatformColor platformColor)
        {
            byte a, r, g, b;
            platformColor.GetArgbBytes(out a, out r, out g, out b);
            return new SMColor(a, r, g, b);
        }

        #endregion

        #region Conversions

        /// <summary>
        /// Conversion operator to convert a <see cref="SMColor"/> to a platform color.
        /// </summary>
        /// <param name="color">The <see cref="SMColor"/> to convert.</param>
        /// <returns>Platform color representation of the specified <paramref name="color"/>.</returns>
        public static implicit operator System.Windows.Media.Color(SMColor color)
        {
            return System.Windows.Media.Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue);
        }

        /// <summary>
        /// Conversion operator to convert platform types to a <see cref="SMColor"/>.
        /// </summary>
        /// <param name="color">Color class to convert to a <see cref="SMColor"/>.</param>
        /// <returns><see cref="SMColor"/> representation of the specified <paramref name="color"/>.</returns>
        public static implicit operator SMColor(System.Windows.Media.Color color)
        {
            return new SMColor(color.A, color.R, color.G, color.B);
        }
        #endregion
    }
}
