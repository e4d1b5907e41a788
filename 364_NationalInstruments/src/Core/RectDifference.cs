using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591
namespace NationalInstruments.Core
{
	/// <summary>
	/// Stores the x, y, width, height difference for a captured object
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct RectDifference
	{
		/// <summary>
		/// Fields are set only in the constructor, so an instance is immutable. Values are deltas
		/// and may be negative. default(RectDifference) is all zeros.
		/// </summary>
		private float _x;
		private float _y;
		private float _width;
		private float _height;

		/// <summary>
		/// Constructs a RectDifference
		/// </summary>
		/// <param name="x">Specified x</param>
		/// <param name="y">Specified y</param>
		/// <param name="width">Specified width</param>
		/// <param name="height">Specified height</param>
		public RectDifference(Single x, Single y, Single width, Single height)
		{
			_x = x;
			_y = y;
			_width = width;
			_height = height;
		}

		/// <summary>Specified x</summary>
		public float X
		{
			get { return _x; }
		}

		/// <summary>Specified y</summary>
		public float Y
		{
			get { return _y; }
		}

		/// <summary>Specified width</summary>
		public float Width
		{
			get { return _width; }
		}

		/// <summary>Specified height</summary>
		public float Height
		{
			get { return _height; }
		}

		/// <summary>
		/// A method to compare two structs for equality
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is RectDifference)
			{
				RectDifference other = (RectDifference)obj;
				// Exact float comparison. Deltas computed by different arithmetic paths may differ
				// slightly and compare unequal.
				return X == other.X
					&& Y == other.Y
					&& Width == other.Width
					&& Height == other.Height;
			}
			// Returns false for null or for any other type.
			return base.Equals(obj);
		}

		/// <summary>
		/// Returns true if the given RectDifferences are equal, false otherwise.
		/// </summary>
		/// <param name="lhs">Left hand side RectDifference</param>
		/// <param name="rhs">Right hand side RectDifference</param>
		/// <returns>True if the given RectDifferences are equal, false otherwise.</returns>
		public static bool operator ==(RectDifference lhs, RectDifference rhs)
		{
			return lhs.Equals(rhs);
		}

		/// <summary>
		/// Returns true if the given RectDifferences are not equal, false otherwise.
		/// </summary>
		/// <param name="lhs">Left hand side RectDifference</param>
		/// <param name="rhs">Right hand side RectDifference</param>
		/// <returns>True if the given RectDifferences are not equal, false otherwise.</returns>
		public static bool operator !=(RectDifference lhs, RectDifference rhs)
		{
			return !lhs.Equals(rhs);
		}

		/// <summary>
		/// Overridden method that returns a hash code for the RectDifference.
		/// </summary>
		/// <returns>The hash code of the RectDifference.</returns>
		public override int GetHashCode()
		{
			// ValueType's field-based hash keeps equal instances hashing alike, apart from NaN
			// fields.
			return base.GetHashCode();
		}
	}
}
