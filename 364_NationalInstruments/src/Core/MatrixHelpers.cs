/*
 * Affine-matrix helpers map an SMPoint through a WPF Matrix, multiply two matrices and invert one.
 * They use the row-vector convention, in which the offsets act as a third row.
 */
using System.Windows.Media;
namespace NationalInstruments.Core
{
	public static class MatrixHelpers
	{
		/// <summary>
		/// x' = M11·x + M21·y + OffsetX and y' = M12·x + M22·y + OffsetY, computed in double and
		/// cast back to float. With scale 2 and 3 and offsets 10 and 20, point (1, 2) maps to (12,
		/// 26).
		/// </summary>
		public static SMPoint PlatformTransform(this Matrix matrix, SMPoint point)
		{
			return new SMPoint((float)(matrix.M11 * (double)point.X + matrix.M21 * (double)point.Y + matrix.OffsetX), (float)(matrix.M12 * (double)point.X + matrix.M22 * (double)point.Y + matrix.OffsetY));
		}
		public static Matrix Multiply(Matrix lhs, Matrix rhs)
		{
			// Each element is computed by hand. The offsets use lhs's offset transformed by rhs's
			// linear part plus rhs's offset, so the argument order matters.
			return PlatformSupport.PlatformCreateMatrix(lhs.M11 * rhs.M11 + lhs.M12 * rhs.M21, lhs.M11 * rhs.M12 + lhs.M12 * rhs.M22, lhs.M21 * rhs.M11 + lhs.M22 * rhs.M21, lhs.M21 * rhs.M12 + lhs.M22 * rhs.M22, lhs.OffsetX * rhs.M11 + lhs.OffsetY * rhs.M21 + rhs.OffsetX, lhs.OffsetX * rhs.M12 + lhs.OffsetY * rhs.M22 + rhs.OffsetY);
		}
		public static Matrix Invert(Matrix matrix)
		{
			// Every term multiplied by 0.0 or 1.0 reduces, so the determinant is M11·M22 −
			// M12·M21. For a uniform scale of 2 with offsets 3 and 3, num is 4 and the inverse has
			// scale 0.5 and offsets −1.5 and −1.5.
			double num = (double)matrix.M11 * (double)matrix.M22 * 1.0 - (double)matrix.M11 * (double)matrix.OffsetY * 0.0 - (double)matrix.M12 * (double)matrix.M21 * 1.0 + (double)matrix.M12 * (double)matrix.OffsetY * 0.0 + (double)matrix.OffsetX * (double)matrix.M21 * 0.0 - (double)matrix.OffsetX * (double)matrix.M22 * 0.0;
			if (num == 0.0)
			{
				throw new System.InvalidOperationException("Matrix not invertible.");
			}
			return new Matrix
			{
				M11 = ((double)matrix.M22 * 1.0 - (double)matrix.OffsetY * 0.0) / num,
				M12 = ((double)matrix.OffsetX * 0.0 - (double)matrix.M12 * 1.0) / num,
				M21 = ((double)matrix.OffsetY * 0.0 - (double)matrix.M21 * 1.0) / num,
				M22 = ((double)matrix.M11 * 1.0 - (double)matrix.OffsetX * 0.0) / num,
				OffsetX = ((double)matrix.M21 * (double)matrix.OffsetY - (double)matrix.OffsetX * (double)matrix.M22) / num,
				OffsetY = ((double)matrix.OffsetX * (double)matrix.M12 - (double)matrix.M11 * (double)matrix.OffsetY) / num
			};
		}
	}
}
