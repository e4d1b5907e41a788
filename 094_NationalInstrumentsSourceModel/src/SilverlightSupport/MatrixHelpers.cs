using System;
using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
	/// <summary>
	/// Provides extension methods for Matrix.
	/// </summary>
	public static class MatrixHelpers
	{
		/// <summary>
		/// Mirrors the Matrix.Multiply method.
		/// </summary>
		/// <param name="a">The Matrix to multiply.</param>
		/// <param name="b">The Matrix multiply by which to multiply <paramref name="a"/>.</param>
		/// <returns>The product of multiplying <paramref name="a"/> and <paramref name="b"/>.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "a", Justification = "TODO")]
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "b", Justification = "TODO")]
		public static Matrix Multiply(Matrix a, Matrix b)
		{
			// Row-vector convention: the result applies a first, then b. Translation-only example:
			// a offset (1,0), b offset (0,2) gives offset (1,2).
			Matrix result = new Matrix((a.M11 * b.M11) + (a.M12 * b.M21),
				(a.M11 * b.M12) + (a.M12 * b.M22),
				(a.M21 * b.M11) + (a.M22 * b.M21),
				(a.M21 * b.M12) + (a.M22 * b.M22),
				(a.OffsetX * b.M11) + (a.OffsetY * b.M21) + b.OffsetX,
				(a.OffsetX * b.M12) + (a.OffsetY * b.M22) + b.OffsetY);
			return result;
		}

		/// <summary>
		/// Mirrors the Matrix.Invert method.
		/// </summary>
		/// <param name="a">The Matrix to invert.</param>
		/// <returns>The inverted Matrix.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "a", Justification = "TODO")]
		public static Matrix Invert(Matrix a)
		{
			// Affine determinant reduces to M11*M22 - M12*M21, since every term multiplied by 0
			// drops out. Example: scale 2 and 3 gives 6.
			double determinant = (((((a.M11 * a.M22) * 1) - ((a.M11 * a.OffsetY) * 0)) - ((a.M12 * a.M21) * 1)) + ((a.M12 * a.OffsetY) * 0)) + ((a.OffsetX * a.M21) * 0) - ((a.OffsetX * a.M22) * 0);
			// Exact zero test only; a nearly singular matrix passes and yields very large entries.
			if (determinant == 0)
			{
				throw new InvalidOperationException("Matrix not invertible.");
			}

			Matrix m = new Matrix
			{
				M11 = ((a.M22 * 1) - (a.OffsetY * 0)) / determinant,
				M12 = ((a.OffsetX * 0) - (a.M12 * 1)) / determinant,
				M21 = ((a.OffsetY * 0) - (a.M21 * 1)) / determinant,
				M22 = ((a.M11 * 1) - (a.OffsetX * 0)) / determinant,
				OffsetX = ((a.M21 * a.OffsetY) - (a.OffsetX * a.M22)) / determinant,
				OffsetY = ((a.OffsetX * a.M12) - (a.M11 * a.OffsetY)) / determinant,
			};
			return m;
		}
	}
}
