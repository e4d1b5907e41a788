namespace NationalInstruments.Controls.Internal
{
	#region Namespace Directives
	
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Windows;

	#endregion Namespace Directives
	
	#region PointF

	/// <summary>
	/// Represents a floating point pair.
	/// </summary>
	internal struct PointF : IEquatable<PointF>
	{
		/// <summary>
		/// Gets the x-coordinate of the point.
		/// </summary>
		public float X { get; }

		/// <summary>
		/// Gets the y-coordinate of the point.
		/// </summary>
		public float Y { get; }

		/// <summary>
		/// True if either X or Y isNaN
		/// </summary>
		public bool HasNaN
		{
			get
			{
				// True when either coordinate is NaN.
				return float.IsNaN(X) || float.IsNaN(Y);
			}
		}

		#region ToString
		/// <summary>
		/// Creates a string representation of this point.
		/// </summary>
		/// <returns>String representation of this point.</returns>
		public override string ToString()
		{
			// Invariant culture with a ", " separator, for example "1.5, 2".
			return String.Format(CultureInfo.InvariantCulture, "{0}, {1}", X, Y);
		}
		#endregion ToString

		#region Equals
		private bool EqualsCore(PointF other)
		{
			// Uses float ==, so a point with a NaN coordinate never equals itself, and 0 equals
			// -0.
			return X == other.X && Y == other.Y;
		}
		#endregion Equals

		/// <summary>
		/// Initializes a new instance of the <see cref="PointF"/> struct.
		/// </summary>
		/// <param name="x">The x-coordinate of the point.</param>
		/// <param name="y">The y-coordinate of the point.</param>
		public PointF(float x, float y)
		{
			this.X = x;
			this.Y = y;
		}

		#region Generated Code
		
		/// <summary>
		/// Implementations of IEquatable(Of T).Equals(T) in structs should check whether types
		/// match.  As per guidelines in this instance, we are presented the value as object,
		/// regardless of whether we're a class or struct type.
		/// </summary>
		public bool Equals(PointF other)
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
		public static bool operator ==(PointF left, PointF right)
		{
			// The default comparer ends in EqualsCore, so == follows the same NaN rule.
			return EqualityComparer<PointF>.Default.Equals(left, right);
		}

		/// <summary>
		/// Returns a value indiciating whether or not the two structures represent different locations.
		/// </summary>
		/// <param name="left">First value to compare.</param>
		/// <param name="right">Second value to compare.</param>
		/// <returns>
		/// True if values are different; otherwise, false.
		/// </returns>
		public static bool operator !=(PointF left, PointF right)
		{
			return !EqualityComparer<PointF>.Default.Equals(left, right);
		}

		/// <summary>
		/// Determines whether this instance is equal to the given object.
		/// </summary>
		/// <param name="obj">The other Point.</param>
		/// <returns>
		/// true if other and this instance are equal; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			return (obj is PointF) && Equals((PointF)obj);
		}

		/// <summary>
		/// Calculates the hash code for the point.
		/// </summary>
		public override int GetHashCode()
		{
			int hashCode = EqualityComparer<float>.Default.GetHashCode(X);
			// Same mixing as Int32Size: the X hash times 33, then XOR with the Y hash.
			hashCode = ((hashCode << 5) + hashCode) ^ EqualityComparer<float>.Default.GetHashCode(Y);
			return hashCode;
		}
		#endregion Generated Code
	}
	#endregion PointF
}
