using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Annotations;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
	/// <summary>
	/// A struct representing a 2-D world-based vector
	/// </summary>
	/// <seealso cref="NationalInstruments.Controls.LabVIEW.Design.Adorners.Vector2DExtensions"/>
	public struct Vector2D : IEquatable<Vector2D>
	{
		private const double Epsilon = 0.0001;
		private readonly double _x;
		private readonly double _y;
		/// <summary>
		/// Caches the computed length; NaN means it has not been computed yet, and the Length
		/// getter fills it in on first read.
		/// </summary>
		private double _length;

		public Vector2D(double x, double y)
		{
			_length = double.NaN;
			_x = x;
			_y = y;
		}

		public static Vector2D CreateFromPoints(Point a, Point b)
		{
			// The result points from b to a: a = (5, 3) and b = (2, 1) give (3, 2).
			return new Vector2D(a.X - b.X, a.Y - b.Y);
		}

		/// <summary>
		/// Gets the X component of the vector.
		/// </summary>
		/// <value>The X component of the vector.</value>
		public double X
		{
			get { return _x; }
		}

		/// <summary>
		/// Gets the Y component of the vector
		/// </summary>
		/// <value>The Y component of the vector.</value>
		public double Y
		{
			get { return _y; }
		}

		/// <summary>
		/// Gets the length of the vector.
		/// </summary>
		/// <value>The length of the vector.</value>
		public double Length
		{
			get
			{
				if (double.IsNaN(_length))
				{
					// Length is the square root of x*x + y*y, so (3, 4) gives 5.
					_length = Math.Sqrt(DotProduct(this));
				}

				return _length;
			}
		}

		/// <summary>
		/// Gets a bool indicating whether this vector is normalized.
		/// </summary>
		/// <value>A bool indicating whether this vector is normalized.</value>
		public bool IsNormalized
		{
			// Lengths within Epsilon of 1 count as normalized; 0.99995 passes, 0.9998 does not.
			get { return Math.Abs(1 - Length) < Epsilon; }
		}

		/// <summary>
		/// Gets a bool indicating whether this vector is degenerate (has an X and Y of 0.0 and 0.0).
		/// </summary>
		/// <value>A bool indicating whether this vector is degenerate.</value>
		public bool IsDegenerate
		{
			get { return Math.Abs(0 - Length) < Epsilon; }
		}

		public Vector2D Normalize()
		{
			// A near-zero vector returns (0, 0) instead of dividing by a length close to zero.
			if (IsDegenerate)
			{
				return new Vector2D(0, 0);
			}

			if (IsNormalized)
			{
				return this;
			}

			return new Vector2D(X / Length, Y / Length);
		}

		public double DotProduct(Vector2D v)
		{
			return X * v.X + Y * v.Y;
		}

		public bool Equals(Vector2D other)
		{
			// Exact component comparison, unlike IsNormalized and IsDegenerate, which allow
			// Epsilon.
			return X == other.X && Y == other.Y;
		}

		public override int GetHashCode()
		{
			return X.GetHashCode() ^ Y.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			return obj is Vector2D && Equals((Vector2D)obj);
		}

		public static bool operator ==(Vector2D a, Vector2D b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Vector2D a, Vector2D b)
		{
			return !a.Equals(b);
		}

		/// <summary>
		/// Gets a normalized vector representing the X-axis.
		/// </summary>
		public static readonly Vector2D XAxis = new Vector2D(1, 0);

		/// <summary>
		/// Gets a normalized vector representing the Y-axis.
		/// </summary>
		public static readonly Vector2D YXais = new Vector2D(0, 1);
	}

	/// <summary>
	/// A set of extension methods for the <see cref="NationalInstruments.Controls.LabVIEW.Design.Adorners.Vector2D" /> type.
	/// </summary>
	public static class Vector2DExtensions
	{
		/// <summary>
		/// Converts a 2D vector using the given <paramref name="transform"/>.
		/// </summary>
		/// <param name="transform">
		/// 	<para>The transform to apply.</para>
		/// 	<para>@@CannotBeNull()</para>
		/// </param>
		/// <param name="v">
		/// 	<para>The vector to convert.</para>
		/// </param>
		public static Vector2D TransformVector(this GeneralTransform transform, Vector2D v)
		{
			// Transforming both the origin and the vector's tip and subtracting cancels any
			// translation, so only scale, rotation and skew act on the vector.
			Point originalPoint = transform.Transform(new Point());
			Point transformedPoint = transform.Transform(new Point(v.X, v.Y));

			return Vector2D.CreateFromPoints(transformedPoint, originalPoint);
		}
	}
}
