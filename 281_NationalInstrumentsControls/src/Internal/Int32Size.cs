using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// An immutable structure containing the width and the height, each represented by <see cref="Int32"/>.
    /// </summary>
    internal struct Int32Size : IEquatable<Int32Size>
    {
        /// <summary>
        /// Creates a new <see cref="Int32Size"/> instance.
        /// </summary>
        /// <param name="width">The initial width.</param>
        /// <param name="height">The initial height.</param>
        public Int32Size(int width, int height) : this()
        {
            Width = width;
            Height = height;
        }

        /// <summary>
        /// Gets the width component of the size.
        /// </summary>
        public int Width { get; }

        /// <summary>
        /// Gets the height component of the size.
        /// </summary>
        public int Height { get; }

        /// <summary>
        /// Gets the area covered by the size.
        /// </summary>
        public int Area
        {
            get
            {
                // The product is computed with plain int multiplication, so very large sizes are
                // not promoted to a wider type. For example, 300 by 200 gives 60000.
                return Width * Height;
            }
        }

        /// <summary>
        /// Gets whether the width or the height is not positive.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // A size with zero or negative width or height counts as empty, even if the other
                // side is large. For example, 0 by 500 is empty.
                return Width <= 0 || Height <= 0;
            }
        }

        #region Static Methods

        /// <summary>
        /// Create a new Int32Size from another Size, rounding up the value of the real part.
        /// </summary>
        /// <param name="width">The width property.</param>
        /// <param name="height">The height property.</param>
        /// <returns>New instance of <see cref="Int32Size"/>.</returns>
        public static Int32Size FromCeiling(double width, double height)
        {
            // Math.Ceiling rounds toward positive infinity before the cast, so 10.01 becomes 11
            // and -2.5 becomes -2. The cast then just drops the fractional zero.
            return new Int32Size((int)Math.Ceiling(width), (int)Math.Ceiling(height));
        }

        /// <summary>
        /// Create a new Int32Size from a Size, rounding up the value of the real part.
        /// </summary>
        /// <param name="size">A size that stores real numbers.</param>
        /// <returns>New instance of <see cref="Int32Size"/>.</returns>
        public static Int32Size FromCeiling(Size size)
        {
            // Delegates to the double overload, so both conversions round the same way.
            return FromCeiling(size.Width, size.Height);
        }

        /// <summary>
        /// Create a new <see cref="Int32Size"/> from a Size, rounding the value of the real part.
        /// </summary>
        /// <param name="size">A size that stores real numbers.</param>
        /// <returns>New instance of <see cref="Int32Size"/>.</returns>
        public static Int32Size FromRounding(Size size)
        {
            // Using explicit cast to (int) will cause rounding down resulting in a loss of 1 pixel value
            // when comapred to what native functions would calculate.
            // For example (if we use the cast) -> var something = (int)(128.3333333 * 9.69999999 / 10); results in 12, but we need it to be 13!
            return new Int32Size((int)(size.Width + 0.5), (int)(size.Height + 0.5));
        }

        /// <summary>
        /// Converts a <see cref="Windows.Int32Rect"/> object to a <see cref="Int32Size"/> object.
        /// </summary>
        /// <param name="rect">The <see cref="Windows.Int32Rect"/> object.</param>
        /// <returns>The converted <see cref="Int32Size"/> object.</returns>
        [SuppressMessage("Microsoft.Design", "CA2225:Provide a method named 'ToInt32Rect' or 'FromInt32Rect' as an alternate for operator op_Explicit.", Justification = "Not necessary for internal type.")]
        public static explicit operator Int32Size(System.Windows.Int32Rect rect)
        {
            // Only the rectangle's extent is kept; its X and Y offsets are discarded.
            return new Int32Size(rect.Width, rect.Height);
        }

        /// <summary>
        /// Converts a <see cref="Int32Size"/> object to a <see cref="Windows.Int32Rect"/> object.
        /// </summary>
        /// <param name="size">The <see cref="Int32Size"/> object.</param>
        /// <returns>The converted <see cref="Windows.Int32Rect"/> object.</returns>
        [SuppressMessage("Microsoft.Design", "CA2225:Provide a method named 'ToInt32Rect' or 'FromInt32Rect' as an alternate for operator op_Explicit.", Justification = "Not necessary for internal type.")]
        public static explicit operator System.Windows.Int32Rect(Int32Size size)
        {
            // The resulting rectangle is always anchored at the origin, so converting a rectangle
            // to a size and back loses its position.
            return new System.Windows.Int32Rect(0, 0, size.Width, size.Height);
        }

        /// <summary>
        /// Converts a <see cref="Int32Size"/> object to a <see cref="Size"/> object.
        /// </summary>
        /// <param name="size">The <see cref="Int32Size"/> object.</param>
        /// <returns>The converted <see cref="Size"/> object.</returns>
        [SuppressMessage("Microsoft.Design", "CA2225:Provide a method named 'ToSize' or 'FromSize' as an alternate for operator op_Explicit.", Justification = "Not necessary for internal type.")]
        public static explicit operator System.Windows.Size(Int32Size size)
        {
            // Every int is exactly representable as a double, so this widening conversion never
            // rounds.
            return new System.Windows.Size(size.Width, size.Height);
        }

        /// <summary>
        /// Gets component wise maximum <see cref="Int32Size"/> from two <see cref="Int32Size"/> parameters.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Int32Size Max(Int32Size a, Int32Size b)
        {
            // Each component is chosen independently, so the result may match neither input. For
            // example, Max(3x9, 7x2) is 7x9.
            return new Int32Size(Math.Max(a.Width, b.Width), Math.Max(a.Height, b.Height));
        }

        /// <summary>
        /// Gets component wise minimum <see cref="Int32Size"/> from two <see cref="Int32Size"/> parameters.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static Int32Size Min(Int32Size a, Int32Size b)
        {
            // Each component is chosen independently. For example, Min(3x9, 7x2) is 3x2.
            return new Int32Size(Math.Min(a.Width, b.Width), Math.Min(a.Height, b.Height));
        }

        /// <summary>
        /// Clamps <see cref="Int32Size"/> value <paramref name="value"/> to acceptable range between <see cref="Int32Size"/> values <paramref name="minimum"/> and <paramref name="maximum"/>.
        /// </summary>
        /// <param name="value">Value to be clamped.</param>
        /// <param name="minimum">Lower bound of acceptable range.</param>
        /// <param name="maximum">Upper bound of acceptable range.</param>
        /// <returns></returns>
        public static Int32Size Clamp(Int32Size value, Int32Size minimum, Int32Size maximum)
        {
            // Min is applied first and Max last, so if minimum exceeds maximum in a component,
            // minimum wins. Per component, value 50 with bounds 10..40 gives 40.
            return Max(minimum, Min(maximum, value));
        }
        #endregion

        #region Base Class Overrides

        /// <summary>
        /// Display the size as a string.
        /// </summary>
        public override string ToString()
        {
            // The comma separator gives "W,H", for example "640,480".
            return ToString(",");
        }

        /// <summary>
        /// Display the size as a string with the given item separator.
        /// </summary>
        /// <param name="separator">The item separator to use.</param>
        public string ToString(string separator)
        {
            // The invariant culture keeps the digits free of culture-specific formatting, so the
            // text is stable across locales.
            return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", Width, separator, Height);
        }

        private bool EqualsCore(Int32Size other)
        {
            // Two sizes are equal only when both components match exactly; no tolerance is
            // involved.
            return Width == other.Width && Height == other.Height;
        }
        #endregion

        #region Operators
        /// <summary>
        /// Indicates whether this instance and a specified object are equal.
        /// </summary>
        /// <returns>
        /// true if <paramref name="other" /> and this instance are the same type and represent the same value; otherwise, false.
        /// </returns>
        /// <param name="other">Another object to compare to. </param>
        /// <filterpriority>2</filterpriority>
        public bool Equals(Int32Size other)
        {
            return EqualsCore(other);
        }

        /// <summary>
        /// Equality comparison operator.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>
        ///   <c>true</c> if the values are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(Int32Size left, Int32Size right)
        {
            // This is a value comparison of the components, not of references, because Int32Size
            // is a struct.
            return left.Equals(right);
        }

        /// <summary>
        /// Inequality comparison operator.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>
        ///   <c>false</c> if the values are equal; otherwise, <c>true</c>.
        /// </returns>
        public static bool operator !=(Int32Size left, Int32Size right)
        {
            // Defined through == so that the two operators can never disagree.
            return !(left == right);
        }

        /// <summary>
        /// Return a bool indicating whether or not an object is equal
        /// to this <see cref="Int32Size"/> instance.
        /// </summary>
        /// <param name="obj">System.Object instance to compare.</param>
        /// <returns>true if the objects are equal.</returns>
        public override bool Equals(object obj)
        {
            // The type check rejects null and boxed values of any other type before unboxing, so
            // the cast cannot throw.
            return (obj is Int32Size) && Equals((Int32Size)obj);
        }

        /// <summary>
        /// Returns a hash code combined from the width and the height.
        /// </summary>
        /// <returns>The hash code of this instance.</returns>
        public override int GetHashCode()
        {
            // The hash mixes both components so that equal sizes always hash alike, keeping it
            // consistent with Equals.
            int hash = Width.SafeGetHashCode();
            // (hash << 5) + hash multiplies by 33 before the XOR, so swapping width and height
            // usually changes the hash. For example, 2x3 gives 66^3=65, while 3x2 gives 99^2=97.
            hash = ((hash << 5) + hash) ^ Height.SafeGetHashCode();
            return hash;
        }
        #endregion
    }
}
