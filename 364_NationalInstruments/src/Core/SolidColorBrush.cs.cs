using System;
using SWM = System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// A class that represents an immutable Solid color brush
    /// </summary>
    public class SMSolidColorBrush : SMBrush, ICloneable
    {
        #region Constructors
        /// <summary>
        /// Create an SMSolidColorBrush with the passed ARGB values
        /// </summary>
        /// <param name="alpha">Alpha float value between 0 and 1</param>
        /// <param name="red">Red float value between 0 and 1</param>
        /// <param name="green">Green float value between 0 and 1</param>
        /// <param name="blue">Blue float value between 0 and 1</param>
        public SMSolidColorBrush(float alpha, float red, float green, float blue)
        {
            // Float channels are truncated to bytes, so 1.0 gives 255 and 0.5 gives 127.
            _color = new SMColor(alpha, red, green, blue);
        }

        /// <summary>
        /// Create an SMSolidColorBrush with the passed ARGB values
        /// </summary>
        /// <param name="alpha">Alpha byte value between 0 and 255</param>
        /// <param name="red">Red byte value between 0 and 255</param>
        /// <param name="green">Green byte value between 0 and 255</param>
        /// <param name="blue">Blue byte value between 0 and 255</param>
        public SMSolidColorBrush(byte alpha, byte red, byte green, byte blue)
        {
            _color = new SMColor(alpha, red, green, blue);
        }

        /// <summary>
        /// Create an SMSolidColorBrush to the passed SMColor instance.
        /// </summary>
        /// <param name="color">The color to create the brush from</param>
        public SMSolidColorBrush(SMColor color)
        {
            _color = color;
        }
        #endregion

        #region Properties

        /// <summary>
        /// The PlatformColor that describes this Brush
        /// </summary>
        public PlatformColor PlatformColor => NationalInstruments.Core.PlatformColor.FromArgb(_color.Alpha, _color.Red, _color.Green, _color.Blue);

        /// <summary>
        /// The SMColor that describes this Brush
        /// </summary>
        public SMColor Color { get { return _color; } }

        #endregion

        #region Operations

        /// <summary>
        /// Sets the color of the SMSolidColorBrush
        /// </summary>
        /// <param name="color">The new color for this SMSolidColorBrush</param>
        /// <returns>A new SMSolidColorBrush with the specified color.</returns>
        public SMSolidColorBrush SetColor(SMColor color)
        {
            // Returns a new brush and leaves this one unchanged.
            return new SMSolidColorBrush(color);
        }
        #endregion

        #region Public Members

        /// <summary>
        /// This method could only be used for debugging.
        /// </summary>
        /// <returns>Brush ARGB Values as a string</returns>
        public override string ToString()
        {
            // Convert this SM Brush to a string.
            return "{" + _color.Alpha + "," + _color.Red + "," + _color.Green + "," + _color.Blue + "}";
        }

        /// <summary>
        /// Deeply compare to another Brush object for equality.
        /// </summary>
        /// <remarks>
        /// Returns true if 
        /// 1. The other object is not null and is an SMSolidColorBrush object.
        /// 2. Another SMSolidColorBrush has the same SMColor as this SMSolidColorBrush.
        /// Otherwise, return false.
        /// </remarks>
        /// <param name="obj">The other object to compare.</param>
        /// <returns>True if the other object deep equal to this SMSolidColorBrush object.</returns>
        public override bool Equals(object obj)
        {
            SMSolidColorBrush other = obj as SMSolidColorBrush;
            if (other != null)
            {
                // Equal colours mean equal brushes; the type check means a subclass instance as
                // obj can still match.
                return other.Color.Equals(this.Color);
            }

            return false;
        }

        /// <summary>
        /// Calucalte hash code for this object
        /// </summary>
        /// <returns>returns the hashcode</returns>
        public override int GetHashCode()
        {
            // Uses only the colour, the same value Equals compares.
            return Color.GetHashCode();
        }

        /// <summary>
        /// Value comparison of structures.
        /// </summary>
        /// <param name="left">Left side of equality.</param>
        /// <param name="right">Right side of equality.</param>
        /// <returns>Whether or not object are equal.</returns>
        public static bool operator ==(SMSolidColorBrush left, SMSolidColorBrush right)
        {
            // Casts to object so the null checks do not recurse into this operator.
            if ((object)left != null && (object)right != null)
            {
                return left.Equals(right);
            }

            return ((object)left == null && (object)right == null);
        }

        /// <summary>
        /// Value comparison of structures.
        /// </summary>
        /// <param name="left">Left side of inequality.</param>
        /// <param name="right">Right side of inequality.</param>
        /// <returns>Whether or not object are like.</returns>
        public static bool operator !=(SMSolidColorBrush left, SMSolidColorBrush right)
        {
            return !(left == right);
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// Clone this SMSolidColorBrush
        /// </summary>
        /// <returns>A clone of this SMSolidColorBrush</returns>
        public virtual object Clone()
        {
            return new SMSolidColorBrush(_color);
        }

        #endregion

        #region SMBrush Members

        /// <inheritdoc />
        public override bool DeepEquals(object other)
        {
            return Equals(other);
        }

        /// <inheritdoc />
        public override SWM.Brush AsBrush
        {
            get
            {
                // A fresh platform brush each time, so callers may change it without affecting
                // this instance.
                return new SWM.SolidColorBrush(SWM.Color.FromArgb(_color.Alpha, _color.Red, _color.Green, _color.Blue));
            }
        }
        #endregion

        #region Private Fields

        private readonly SMColor _color;

        #endregion
    }
}
