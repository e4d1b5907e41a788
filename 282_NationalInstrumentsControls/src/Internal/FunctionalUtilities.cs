namespace NationalInstruments.Controls.Internal
{
	#region Namespace Directives

	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Windows;

	#endregion Namespace Directives

	#region Int32Point

	/// <summary>
	/// Represents a 32-bit signed integer x- and y-coordinate pair.
	/// </summary>
	internal struct Int32Point : IEquatable<Int32Point>
	{
		/// <summary>
		/// Creates a point from a System.Windows.Point by casting each value to an int using the (int) cast operator.
		/// </summary>
		public static Int32Point FromIntCast(Point point)
		{
			// The cast truncates toward zero: (2.7, -2.7) becomes (2, -2). NaN or values outside
			// the int range give an unspecified result in an unchecked context.
			return new Int32Point((int)point.X, (int)point.Y);
		}

		/// <summary>
		/// Converts an Int32Point to a Point.
		/// </summary>
		/// <param name="point">The Int32Point to convert.</param>
		/// <returns>A Point whose X and Y values come from the input.</returns>
		public static explicit operator Point(Int32Point point)
		{
			// Each int converts to double exactly, so converting back with FromIntCast gives the
			// same point.
			return new Point(point.X, point.Y);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Int32Point"/> struct.
		/// </summary>
		/// <param name="x">The x-coordinate of the point.</param>
		/// <param name="y">The y-coordinate of the point.</param>
		public Int32Point(int x, int y)
		{
			X = x;
			Y = y;
		}

		/// <summary>
		/// The x-coordinate of the point.
		/// </summary>
		public int X;

		/// <summary>
		/// The y-coordinate of the point.
		/// </summary>
		public int Y;

		/// <summary>
		/// Determines whether two Int32Point structures are equal.
		/// </summary>
		/// <param name="a">The Int32Point to compare with.</param>
		/// <param name="b">The Int32Point to compare to.</param>
		/// <returns>
		/// true if the values of the two structures are equal; otherwise, false.
		/// </returns>
		public static bool operator ==(Int32Point a, Int32Point b)
		{
			return a.Equals(b);
		}

		/// <summary>
		/// Determines whether two Int32Point structures are unequal.
		/// </summary>
		/// <param name="a">The Int32Point to compare with.</param>
		/// <param name="b">The Int32Point to compare to.</param>
		/// <returns>
		/// true if the values of the two structures are unequal; otherwise, false.
		/// </returns>
		public static bool operator !=(Int32Point a, Int32Point b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Determines whether one instance of Int32Point is equal to another.
		/// </summary>
		/// <param name="other">The other Int32Point.</param>
		/// <returns>
		/// true if other and this instance are equal; otherwise, false.
		/// </returns>
		public bool Equals(Int32Point other)
		{
			return (X) == (other.X) && (Y) == (other.Y);
		}

		/// <summary>
		/// Determines whether one instance of Int32Point is equal to another.
		/// </summary>
		/// <param name="obj">The other Int32Point.</param>
		/// <returns>
		/// true if other and this instance are equal; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			return obj is Int32Point && Equals((Int32Point)obj);
		}

		/// <summary>
		/// Calculates the hash code for the point.
		/// </summary>
		/// <returns>
		/// The calculated hash code.
		/// </returns>
		public override int GetHashCode()
		{
			unchecked
			{
				// Example: (3, 5) hashes to 3 ^ 5 = 6; equal points always give equal hashes.
				return (X.GetHashCode()) ^ (Y.GetHashCode());
			}
		}

		/// <summary>
		/// Returns the string representation of this point.
		/// </summary>
		/// <returns>
		/// The string representation of this point.
		/// </returns>
		public override string ToString()
		{
			// The invariant culture keeps the text the same under every locale, for example "3,5".
			return String.Format(CultureInfo.InvariantCulture, "{0},{1}", X, Y);
		}
	}
	#endregion Int32Point

	#region Int32Size

	/// <summary>
	/// Represents a 32-bit signed integer width and height pair.
	/// </summary>
	struct Int32Size : IEquatable<Int32Size>
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Int32Size"/> struct.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public Int32Size(int width, int height)
		{
			this.Width = width;
			this.Height = height;
		}

		#endregion Constructors

		#region Statics

		/// <summary>
		/// Creates an Int32Size from a Size using the Math.Ceiling function on each value.
		/// </summary>
		public static Int32Size FromCeiling(Size size)
		{
			return FromCeiling(size.Width, size.Height);
		}

		/// <summary>
		/// Creates an Int32Size from two doubles using the Math.Ceiling function on each value.
		/// </summary>
		public static Int32Size FromCeiling(double width, double height)
		{
			// Rounds up, so 10.1 becomes 11 and -0.5 becomes 0; NaN or out-of-range input gives an
			// unspecified int.
			return new Int32Size((int)Math.Ceiling(width), (int)Math.Ceiling(height));
		}

		/// <summary>
		/// Creates an Int32Size from a Size by rounding each value to the nearest int.  If you are
		/// converting for use with a Rectangle or a WPF layout/measure method, be sure to round up.
		/// This ensures that we will always allocate >= the requested amount.  Rounding down could
		/// cause real values in a float-based system to end up with a value slightly smaller than
		/// the requested size.
		/// </summary>
		public static Int32Size FromRounding(Size size)
		{
			// Adding 0.5 and truncating rounds to nearest only for non-negative values: 2.5 gives
			// 3, 2.4 gives 2, but -2.6 gives -2, because -2.1 truncates toward zero.
			return new Int32Size((int)(size.Width + 0.5), (int)(size.Height + 0.5));
		}

		/// <summary>
		/// Converts an Int32Size to a Size.
		/// </summary>
		public static explicit operator Size(Int32Size int32Size)
		{
			return new Size(int32Size.Width, int32Size.Height);
		}

		/// <summary>
		/// Clamps the value of Int32Size.Width and Int32Size.Height between min and max, independently (not as a group).
		/// </summary>
		public static Int32Size Clamp(Int32Size value, Int32Size min, Int32Size max)
		{
			// Min is applied first and Max last, so where min exceeds max, min wins: a width of 5
			// with min 10 and max 8 gives 10.
			return Max(min, Min(max, value));
		}

		/// <summary>
		/// Returns an Int32Size whose width and height values are, indepedently, the maximum between the corresponding values in the
		/// given structures.
		/// </summary>
		public static Int32Size Max(Int32Size a, Int32Size b)
		{
			return new Int32Size(Math.Max(a.Width, b.Width), Math.Max(a.Height, b.Height));
		}

		/// <summary>
		/// Returns an Int32Size whose width and height values are, indepedently, the minimum between the corresponding values in the
		/// given structures.
		/// </summary>
		public static Int32Size Min(Int32Size a, Int32Size b)
		{
			return new Int32Size(Math.Min(a.Width, b.Width), Math.Min(a.Height, b.Height));
		}

		/// <summary>
		/// Implementations of IEquatable(Of T).Equals(T) in structs should check whether types
		/// match.  As per guidelines in this instance, we are presented the value as object,
		/// regardless of whether we're a class or struct type.
		/// </summary>
		private bool EqualsCore(Int32Size other)
		{
			return this.Width == other.Width && this.Height == other.Height;
		}

		#endregion Statics

		#region Public Members

		/// <summary>
		/// Returns a string representation for this Int32Size using the string ",".
		/// </summary>
		public override string ToString()
		{
			return this.ToString(",");
		}

		/// <summary>
		/// Returns a string representation for this Int32Size using the string separator specified.
		/// </summary>
		public string ToString(string separator)
		{
			return string.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", Width, separator, Height);
		}

		public int Width { get; }

		public int Height { get; }

		#endregion Public Members

		#region Equals

		/// <summary>
		/// Compares this Int32Size with the passed in object.
		/// </summary>
		/// <param name="other">The object to compare.</param>
		/// <returns>
		/// True if this object is exactly equal to the passed in object or if the passed in object is
		/// equal in value.
		/// </returns>
		public bool Equals(Int32Size other)
		{
			return EqualsCore(other);
		}

		/// <summary>
		/// Returns a value indicating whether values of the specified structure are equal.
		/// </summary>
		/// <param name="left">First value to compare.</param>
		/// <param name="right">Second value to compare.</param>
		/// <returns>
		/// True if the two structures have equal coordinates; otherwise, false.
		/// </returns>
		public static bool operator ==(Int32Size left, Int32Size right)
		{
			// The default comparer calls the IEquatable Equals, so the struct is not boxed.
			return EqualityComparer<Int32Size>.Default.Equals(left, right);
		}

		/// <summary>
		/// Returns a value indiciating whether or not the two structures represent different locations.
		/// </summary>
		/// <param name="left">First value to compare.</param>
		/// <param name="right">Second value to compare.</param>
		/// <returns>
		/// True if values are different; otherwise, false.
		/// </returns>
		public static bool operator !=(Int32Size left, Int32Size right)
		{
			return !EqualityComparer<Int32Size>.Default.Equals(left, right);
		}

		/// <summary>
		/// Calculates the HashCode of this size.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = EqualityComparer<int>.Default.GetHashCode(Width);
			// Width times 33, then XOR with Height: (2, 3) gives 66 ^ 3 = 65. Overflow wraps in an
			// unchecked context.
			hashCode = ((hashCode << 5) + hashCode) ^ EqualityComparer<int>.Default.GetHashCode(Height);
			return hashCode;
		}

		/// <summary>
		/// Compares this Int32Size with the passed in object.
		/// </summary>
		/// <param name="obj">The object to compare.</param>
		/// <returns>
		/// True if this object is exactly equal to the passed in object or if the passed in object is
		/// equal in value.
		/// </returns>
		public override bool Equals(object obj)
		{
			return (obj is Int32Size) && Equals((Int32Size)obj);
		}
		#endregion Equals
	}

	#endregion Int32Size
}
