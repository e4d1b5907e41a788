using System;
using System.Diagnostics;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Represents an immutable gradient stop.
    /// </summary>
    [DebuggerDisplay("Stop: {(System.Windows.Media.Color)Color}, {Offset}")]
    public struct SMGradientStop
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SMGradientStop"/> structure.
        /// </summary>
        /// <param name="color">The stop color.</param>
        /// <param name="offset">The offset of the gradient stop.</param>
        public SMGradientStop(SMColor color, double offset)
        {
            _color = color;
            _offset = offset;
        }

        #region Properties

        /// <summary>
        /// Gets a value indicatinge the gradient stop color.
        /// </summary>
        public SMColor Color { get { return _color; } }

        /// <summary>
        /// Gets a value indicating the gradient stop offset.
        /// </summary>
        public double Offset { get { return _offset; } }

        #endregion

        #region Public Members

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="obj">obj</param>
        /// <returns>bool</returns>
        public override bool Equals(object obj)
        {
            if (!(obj is SMGradientStop)) { return false; }
            SMGradientStop otherStop = (SMGradientStop)obj;
            return Equals(otherStop);
        }

        /// <summary>
        /// Equals
        /// </summary>
        /// <param name="otherStop">otherStop</param>
        /// <returns>bool</returns>
        public bool Equals(SMGradientStop otherStop)
        {
            // Offsets compare exactly as doubles, so offsets that differ by rounding make stops
            // unequal.
            return _color == otherStop._color && _offset == otherStop._offset;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        /// <returns>int</returns>
        public override int GetHashCode()
        {
            // Uses the same fields as Equals so equal stops share a hash.
            return _color.GetHashCode() + _offset.GetHashCode();
        }

        #endregion

        #region Operators

        /// <summary>
        /// Equality operator.
        /// </summary>
        /// <param name="left">Left-side operand.</param>
        /// <param name="right">Right-side operand.</param>
        /// <returns>True if the objects are equal, false otherwise.</returns>
        public static bool operator ==(SMGradientStop left, SMGradientStop right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Not-equal operator.
        /// </summary>
        /// <param name="left">Left-side operand.</param>
        /// <param name="right">Right-side operand.</param>
        /// <returns>True if the objects are not equal, false otherwise.</returns>
        public static bool operator !=(SMGradientStop left, SMGradientStop right)
        {
            return !left.Equals(right);
        }

        #endregion

        #region Private fields

        private readonly SMColor _color;
        private readonly double _offset;

        #endregion
    }
}
