using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// An integer point in 2-space.
	/// </summary>
	internal struct Int32Point : IEquatable<Int32Point>
	{
		/// <summary>Gets or sets the x-coordinate of the point.</summary>
		public int X { get; set; }

		/// <summary>Gets or sets the y-coordinate of the point.</summary>
		public int Y { get; set; }

		/// <summary>Constructor.</summary>
		/// <param name="x">The X-coordinate.</param>
		/// <param name="y">The Y-coordinate.</param>
		public Int32Point(int x, int y) : this()
		{
			X = x;
			Y = y;
		}

		#region Conversion

		/// <summary>
		/// Converts a point, rounding coordinates up to the nearest integer.
		/// </summary>
		/// <param name="x">The x-coordinate to round up.</param>
		/// <param name="y">The y-coordinate to round up.</param>
		/// <returns>The converted Int32Point object.</returns>
		public static Int32Point FromCeiling(double x, double y)
		{
			// Ceiling rounds toward positive infinity, so -1.5 becomes -1 and 1.2 becomes 2;
			// values outside the Int32 range do not convert reliably.
			return new Int32Point((int)Math.Ceiling(x), (int)Math.Ceiling(y));
		}

		/// <summary>
		/// Converts a point, rounding coordinates up to the nearest integer.
		/// </summary>
		/// <param name="point">The Point object to convert.</param>
		/// <returns>A converted Int32Point object.</returns>
		public static Int32Point FromCeiling(Point point)
		{
			return FromCeiling(point.X, point.Y);
		}

		/// <summary>
		/// Converts a point, using the int type cast on both coordinates.
		/// </summary>
		/// <param name="point">The Point object to convert.</param>
		/// <returns>A converted Int32Point object.</returns>
		public static Int32Point FromIntCast(Point point)
		{
			// The cast truncates toward zero, so 1.9 gives 1 and -1.9 gives -1, unlike
			// FromCeiling.
			return new Int32Point((int)point.X, (int)point.Y);
		}

		/// <summary>
		/// Provides a cast from an instance of <see cref="Int32Point"/> to <see cref="Point"/>.
		/// </summary>
		/// <param name="point">The point to cast.</param>
		/// <returns>The casted value.</returns>
		[SuppressMessage(
			"Microsoft.Design",
			"CA2225:Provide a method named 'ToPoint' or 'FromPoint' as an alternate for operator op_Explicit.",
			Justification = "Covered by FromCeiling.")]
		public static explicit operator Point(Int32Point point)
		{
			return new Point(point.X, point.Y);
		}

		#endregion Conversion

		#region Object Overrides

		/// <summary>
		/// Returns a string version of this point suitable for debugging purposes.
		/// </summary>
		/// <returns>
		/// A ","-separated string of the form "X,Y".
		/// </returns>
		public override string ToString()
		{
			// Invariant culture keeps the "," separator from clashing with cultures that use a
			// comma as decimal mark.
			return string.Format(CultureInfo.InvariantCulture, "{0},{1}", X, Y);
		}

		#endregion Object Overrides

		#region IEquatable<T>

		/// <summary>
		/// Tests equality between two <see cref="Int32Point"/> structures.
		/// </summary>
		/// <param name="left">The first Int32Point to compare.</param>
		/// <param name="right">The second Int32Point to compare.</param>
		/// <returns>True if coordinates are equal, false otherwise.</returns>
		public static bool operator==(Int32Point left, Int32Point right)
		{
			return left.Equals(right);
		}

		/// <summary>
		/// Tests inequality between two <see cref="Int32Point"/> structures.
		/// </summary>
		/// <param name="left">The first Int32Point to compare.</param>
		/// <param name="right">The second Int32Point to compare.</param>
		/// <returns>True if any coordinates are not equal, false otherwise.</returns>
		public static bool operator!=(Int32Point left, Int32Point right)
		{
			return !left.Equals(right);
		}

		/// <summary>
		/// Indicates whether the current <see cref="Int32Point"/> struct is equal to another <see cref="Int32Point"/>.
		/// </summary>
		/// <param name="other">An <see cref="Int32Point"/> to compare with this point.</param>
		/// <returns>
		/// True if the current point is equal to the other <see cref="Int32Point" />; otherwise,
		/// false.
		/// </returns>
		public bool Equals(Int32Point other)
		{
			return X == other.X && Y == other.Y;
		}

		/// <summary>
		/// Indicates whether the current <see cref="Int32Point"/> struct is equal to another <see cref="Object"/>
		/// instance.
		/// </summary>
		/// <param name="obj">An object to compare with this point.</param>
		/// <returns>
		/// True if the object is an <see cref="Int32Point" /> equal to the current point; otherwise,
		/// false.
		/// </returns>
		public override bool Equals(object obj)
		{
			return (obj is Int32Point) && Equals((Int32Point)obj);
		}

		/// <summary>
		/// Obtains the hash code for the current point.
		/// </summary>
		/// <returns>The hash code for the current point.</returns>
		public override int GetHashCode()
		{
			// XOR makes (a,b) and (b,a), and every point with X equal to Y, share a hash code.
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		#endregion IEquatable<T>
	}
}
