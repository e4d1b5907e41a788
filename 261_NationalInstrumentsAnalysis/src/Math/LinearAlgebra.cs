using System;
using NationalInstruments;
using System.Security.Permissions;
using System.Security;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace  NationalInstruments.Analysis.Math
{
	/// <summary>
	/// Provides methods to perform linear algebra on vectors and matrices
	/// </summary>
	public sealed class LinearAlgebra
	{
		/// <summary>
		/// Matrix kind codes for the native creation routine. The Create methods pass the same
		/// codes as literals 0 to 4, so a change here must be matched in those calls.
		/// </summary>
		private const int IdentityMatrixKind = 0;
		private const int DiagonalMatrixKind = 1;
		private const int ToeplitzMatrixKind = 2;
		private const int VandermondeMatrixKind = 3;
		private const int CompanionMatrixKind = 4;

		// private constructor to prevent creation of an instance
		private LinearAlgebra() { }
		
		/// <summary>
		/// Runs once, before the first call into any static member, so the licenser is constructed
		/// before any native routine is reached.
		/// </summary>
		static LinearAlgebra() { AnalysisLicenser _l = new AnalysisLicenser(); }
		
		/// <summary>
		/// Performs the dot product of two vectors.
		/// </summary>
		/// <param name="vectorA">Specifies the first operand.</param>
		/// <param name="vectorB">Specifies the second operand.</param>
		/// <returns>The value of the dot product of vectorA and vectorB.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double DotProduct(double[] vectorA, double[] vectorB)
		{
			// Null checks come first so that Length is never read from a null array.
			if (vectorA == null)
				throw ExceptionBuilderBase.ArgumentNull("vectorA");

			if (vectorB == null)
				throw ExceptionBuilderBase.ArgumentNull("vectorB");

			// The native routine receives a single length, taken from vectorA. Both arrays must
			// hold that many elements, so a mismatch is rejected here.
			if ( vectorA.Length != vectorB.Length )
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

			double p_outputResult;		
			// Counts are passed as IntPtr to match the native pointer-sized length parameter.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaDotProductR64R64(vectorA, vectorB, new IntPtr(vectorA.Length), out p_outputResult));
			return p_outputResult;
		}
		
		/// <summary>
		/// Performs the dot product of two vectors.
		/// </summary>
		/// <param name="vectorA">Specifies the first operand.</param>
		/// <param name="vectorB">Specifies the second operand.</param>
		/// <returns>The value of the dot product of VectorA and VectorB.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble DotProduct(ComplexDouble[] vectorA, ComplexDouble[] vectorB)
		{
			if (vectorA == null)
				throw ExceptionBuilderBase.ArgumentNull("vectorA");

			if (vectorB == null)
				throw ExceptionBuilderBase.ArgumentNull("vectorB");

			// Only one length crosses to native code, so the two vectors must be the same size.
			if ( vectorA.Length != vectorB.Length )
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

			ComplexDouble p_outputResult;		
			NativeStatusChecker.Check(NativeAnalysisMethods.LaDotProductC64C64(vectorA, vectorB, new IntPtr(vectorA.Length), out p_outputResult));
			return p_outputResult;
		}

		/// <summary>
		/// Performs the multiplication of two matrices.
		/// </summary>
		/// <param name="matrixA">Specifies the first operand. This matrix has a size of m row by k column.</param>
		/// <param name="matrixB">Specifies the second operand This matrix has a size of k row by n column</param>
		/// <returns>Result of matrixA x matrixB.  This matrix has a size of m row by n column</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] Multiply(double[,] matrixA, double[,] matrixB)
		{
			if (matrixA == null)
				throw ExceptionBuilderBase.ArgumentNull("matrixA");

			if (matrixB == null)
				throw ExceptionBuilderBase.ArgumentNull("matrixB");

			// The inner dimensions must agree. An m by k times k by n product is reported here as
			// MatrixMultiplicationFailed instead of reaching the native routine.
			if (matrixA.GetLength(1) != matrixB.GetLength(0))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.MatrixMultiplicationFailed);

			// The caller allocates the m by n result and the native routine fills it. For example,
			// 2 by 3 times 3 by 4 gives a 2 by 4 result.
			double[,] p_outputMatrix = new double[matrixA.GetLength(0),matrixB.GetLength(1)];
			// The sizes go across in the order m, k, n. The shape check above guarantees that k
			// also equals matrixB's row count.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMultiplyR64M2xR64M2R64M2(matrixA, matrixB, new IntPtr(matrixA.GetLength(0)),
				new IntPtr(matrixA.GetLength(1)), new IntPtr(matrixB.GetLength(1)), p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Performs the multiplication of two matrices.
		/// </summary>
		/// <param name="matrixA">Specifies the first operand. This matrix has a size of m row by k column.</param>
		/// <param name="matrixB">Specifies the second operand This matrix has a size of k row by n column</param>
		/// <returns>Result of MatrixA x MatrixB. This matrix has a size of m row by n column</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] Multiply(ComplexDouble[,] matrixA, ComplexDouble[,] matrixB)
		{
			if (matrixA == null)
				throw ExceptionBuilderBase.ArgumentNull("matrixA");

			if (matrixB == null)
				throw ExceptionBuilderBase.ArgumentNull("matrixB");

			if (matrixA.GetLength(1) != matrixB.GetLength(0))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.MatrixMultiplicationFailed);

			// Result is m by n, allocated here and filled by native code.
			ComplexDouble[,] p_outputMatrix = new ComplexDouble[matrixA.GetLength(0),matrixB.GetLength(1)];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMultiplyC64M2xC64M2C64M2(matrixA, matrixB, new IntPtr(matrixA.GetLength(0)), 
				new IntPtr(matrixA.GetLength(1)), new IntPtr(matrixB.GetLength(1)), p_outputMatrix));
			return p_outputMatrix;
		}

		/// <summary>
		/// Performs the multiplication of a vector by a matrix.
		/// </summary>
		/// <param name="inputMatrix">Specifies a matrix. This matrix has a size of m row by n column.</param>
		/// <param name="inputVector">Specifies a vector of size n.</param>
		/// <returns>Result of inputMatrix x inputVector of size m.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] MultiplyMatrixByVector(double[,] inputMatrix, double[] inputVector)
		{
			if (inputMatrix == null)
				throw ExceptionBuilderBase.ArgumentNull("inputMatrix");

			if (inputVector == null)
				throw ExceptionBuilderBase.ArgumentNull("inputVector");

			// The vector length must equal the column count n. Otherwise the multiplication fails
			// here with MatrixMultiplicationFailed.
			if (inputMatrix.GetLength(1) != inputVector.Length)
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.MatrixMultiplicationFailed);

			// The result has one entry per matrix row, so a 3 by 5 matrix gives a vector of length
			// 3.
			double[] p_outputVector = new double[inputMatrix.GetLength(0)];	
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMultiplyR64M2byR64V1toR64V1(inputMatrix, inputVector, new IntPtr(inputMatrix.GetLength(0)), 
				new IntPtr(inputMatrix.GetLength(1)), p_outputVector));
			return p_outputVector;
		}
		
		/// <summary>
		/// Performs the multiplication of a vector by a matrix.
		/// </summary>
		/// <param name="inputMatrix">Specifies a matrix. This matrix has a size of m row by n column.</param>
		/// <param name="inputVector">Specifies a vector of size n.</param>
		/// <returns>Result of inputMatrix x inputVector of size m. </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] MultiplyMatrixByVector(ComplexDouble[,] inputMatrix, ComplexDouble[] inputVector)
		{
			if (inputMatrix == null)
				throw ExceptionBuilderBase.ArgumentNull("inputMatrix");

			if (inputVector == null)
				throw ExceptionBuilderBase.ArgumentNull("inputVector");

			if (inputMatrix.GetLength(1) != inputVector.Length)
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.MatrixMultiplicationFailed);

			// Length m, one entry per row of inputMatrix.
			ComplexDouble[] p_outputVector = new ComplexDouble[inputMatrix.GetLength(0)];	
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMultiplyC64M2byC64V1toC64V1(inputMatrix, inputVector, new IntPtr(inputMatrix.GetLength(0)), new IntPtr(inputMatrix.GetLength(1)), p_outputVector));
			return p_outputVector;
		}

		/// <summary>
		/// Returns the inverse of a square matrix using a direct method.
		/// </summary>
		/// <param name="matrix">Specifies a square matrix.</param>
		/// <returns>Contains a square matrix containing the inverse matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] Inverse(double[,] matrix)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			// The inverse needs a square matrix. After this check a single order is enough for the
			// native call.
			if (matrix.GetLength(0) != matrix.GetLength(1))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);

			// The inverse has the same shape as the input.
			double[,] p_inverseMatrix = new double[matrix.GetLength(0), matrix.GetLength(1)];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaInvertM2R64(matrix, new IntPtr(matrix.GetLength(0)), p_inverseMatrix));
			return p_inverseMatrix;
		}

		/// <summary>
		/// Returns the transpose of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the source matrix. This matrix has a size of m row by n column.</param>
		/// <returns>Contains the transposed matrix. This matrix has a size of n row by m column.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] Transpose(double[,] matrix)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			// The dimensions are swapped for the result, so a 2 by 3 input gives a 3 by 2 output.
			double[,] p_transposeMatrix = new double[matrix.GetLength(1), matrix.GetLength(0)];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaTransposeM2xPtrPtrR64(matrix, 
				new IntPtr(matrix.GetLength(0)), new IntPtr(matrix.GetLength(1)), p_transposeMatrix));
			return p_transposeMatrix;
		}
		
		/// <summary>
		/// Returns the transpose of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the source matrix. This matrix has a size of m row by n column.</param>
		/// <returns>Contains the transposed matrix. This matrix has a size of n row by m column.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] Transpose(ComplexDouble[,] matrix)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			// Dimensions swapped, as in the real overload.
			ComplexDouble[,] p_transposeMatrix = new ComplexDouble[matrix.GetLength(1), matrix.GetLength(0)];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaTransposeM2xPtrPtrC64(matrix, 
				new IntPtr(matrix.GetLength(0)), new IntPtr(matrix.GetLength(1)), p_transposeMatrix));
			return p_transposeMatrix;
		}

		/// <summary>
		/// Returns the determinant associated with a square matrix.
		/// </summary>
		/// <param name="matrix">Specifies the matrix. This matrix has a size of m row by m column.</param>
		/// <returns>Contains the determinant of inputMatrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Determinant(double[,] matrix)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			// Only the row count is passed on, which is valid only because the matrix was checked
			// to be square.
			if (matrix.GetLength(0) != matrix.GetLength(1))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);

			double p_outputResult;
			NativeStatusChecker.Check(NativeAnalysisMethods.LaDeterminantM2R64(matrix, new IntPtr(matrix.GetLength(0)), out p_outputResult));
			return p_outputResult;
		}
		
		/// <summary>
		/// Returns the determinant associated with a square matrix.
		/// </summary>
		/// <param name="matrix">Specifies the matrix. This matrix has a size of m row by m column.</param>
		/// <param name="matrixType">Specifies how matrix is stored:</param>
		/// <returns>Contains the determinant of matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Determinant(double[,] matrix, MatrixType matrixType)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			if (matrix.GetLength(0) != matrix.GetLength(1))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);
			// Enum.IsDefined rejects values cast from integers outside MatrixType before they
			// reach native code.
			if (!Enum.IsDefined(typeof(MatrixType), matrixType))
				throw ExceptionBuilderBase.InvalidEnumArgument("matrixType", (int)matrixType, typeof(MatrixType));

			double p_outputResult;
			NativeStatusChecker.Check(NativeAnalysisMethods.LaDeterminantWithStorageTypeM2xI32R64(matrix, 
				new IntPtr(matrix.GetLength(0)), matrixType, out p_outputResult));
			return p_outputResult;
		}
		
		/// <summary>
		/// Returns the determinant associated with a square matrix.
		/// </summary>
		/// <param name="matrix">Specifies the matrix. This matrix has a size of m row by m column.</param>
		/// <param name="matrixType">Specifies how matrix is stored:</param>
		/// <returns>Contains the determinant of inputMatrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble Determinant(ComplexDouble[,] matrix, MatrixType matrixType)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			if (matrix.GetLength(0) != matrix.GetLength(1))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);
			// Same guard against undefined MatrixType values as the real overload.
			if (!Enum.IsDefined(typeof(MatrixType), matrixType))
				throw ExceptionBuilderBase.InvalidEnumArgument("matrixType", (int)matrixType, typeof(MatrixType));

			ComplexDouble p_outputResult;
			NativeStatusChecker.Check(NativeAnalysisMethods.LaDeterminantWithStorageTypeM2xI32C64(matrix, 
				new IntPtr(matrix.GetLength(0)), matrixType, out p_outputResult));
			return p_outputResult;
		}

		/// <summary>
		/// Returns the trace of a matrix.
		/// </summary>
		/// <param name="inputSquareMatrix">Specifies a square matrix. This matrix has a size of m row by m column.</param>
		/// <returns>The scalar value that is the result of the trace operation.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Trace(double[,] inputSquareMatrix)
		{
			if (inputSquareMatrix == null)
				throw ExceptionBuilderBase.ArgumentNull("inputSquareMatrix");

			// The trace is defined only for square matrices. Only the order m is passed on.
			if (inputSquareMatrix.GetLength(0) != inputSquareMatrix.GetLength(1))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);

			double p_outputResult;
			NativeStatusChecker.Check(NativeAnalysisMethods.LaTraceM2R64(inputSquareMatrix, 
				new IntPtr(inputSquareMatrix.GetLength(0)), out p_outputResult));
			return p_outputResult;
		}
		
		/// <summary>
		/// Returns the trace of a matrix.
		/// </summary>
		/// <param name="inputSquareMatrix">Specifies a square matrix. This matrix has a size of m row by m column.</param>
		/// <returns>The scalar value that is the result of the trace operation.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble Trace(ComplexDouble[,] inputSquareMatrix)
		{
			if (inputSquareMatrix == null)
				throw ExceptionBuilderBase.ArgumentNull("inputSquareMatrix");

			if (inputSquareMatrix.GetLength(0) != inputSquareMatrix.GetLength(1))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);

			ComplexDouble p_outputResult;
			// The complex routine takes an extra pointer-sized argument, passed here as
			// IntPtr.Zero.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaTraceM2c64ZeroPtrC64(inputSquareMatrix, 
				new IntPtr(inputSquareMatrix.GetLength(0)), IntPtr.Zero, out p_outputResult));
			return p_outputResult;
		}

		/// <summary>
		/// Returns the outer product of two vectors.
		/// </summary>
		/// <param name="vectorA">Specifies the first operand.</param>
		/// <param name="vectorB">Specifies the second operand.</param>
		/// <returns>Contains the outer product of vectorA and vectorB.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] OuterProduct(double[] vectorA, double[] vectorB)
		{
			if (vectorA == null)
				throw ExceptionBuilderBase.ArgumentNull("vectorA");
			
			if (vectorB == null)
				throw ExceptionBuilderBase.ArgumentNull("vectorB");

			// The vector lengths need not match. Lengths 3 and 2 give a 3 by 2 result.
			double[,] p_outputMatrix = new double[vectorA.Length,vectorB.Length];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaOuterProductR64V1xPtrR64V1xPtrR64PtrX(vectorA, 
				new IntPtr(vectorA.Length),	vectorB, new IntPtr(vectorB.Length), p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Returns the outer product of two vectors.
		/// </summary>
		/// <param name="vectorA">Specifies the first operand.</param>
		/// <param name="vectorB">Specifies the second operand.</param>
		/// <returns>Contains the outer product of VectorA and VectorB.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] OuterProduct(ComplexDouble[] vectorA, ComplexDouble[] vectorB)
		{
			if (vectorA == null)
				throw ExceptionBuilderBase.ArgumentNull("vectorA");
			
			if (vectorB == null)
				throw ExceptionBuilderBase.ArgumentNull("vectorB");

			// Rows come from vectorA and columns from vectorB, as in the real overload.
			ComplexDouble[,] p_outputMatrix = new ComplexDouble[vectorA.Length,vectorB.Length];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaOuterProductC64V1xPtrC64V1xPtrC64PtrX(vectorA, 
				new IntPtr(vectorA.Length),	vectorB, new IntPtr(vectorB.Length), p_outputMatrix));
			return p_outputMatrix;
		}

		/// <summary>
		/// Returns the estimated rank of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the matrix on which you want to compute the rank. This matrix has a size of m row by n column.</param>
		/// <param name="tolerance">The tolerance below which a singular value is considered zero.</param>
		/// <returns>The estimated rank of the matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static int Rank(double[,] matrix, double tolerance)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");
			
			IntPtr p_outputResult;
			// No shape check is made. Rows and columns go across separately, and tolerance is
			// passed as given.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaRankM2xPtrPtrR64(matrix, new IntPtr(matrix.GetLength(0)),
				new IntPtr(matrix.GetLength(1)), tolerance, out p_outputResult));
			// The native routine reports the rank as a pointer-sized integer. Going through
			// ToInt64 reads it the same way in 32-bit and 64-bit processes. The narrowing to int
			// keeps the value because a rank cannot exceed the smaller array dimension, which is
			// itself an int.
			return (int)p_outputResult.ToInt64();
		}
		
		/// <summary>
		/// Returns the estimated rank of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the matrix on which you want to compute the rank. This matrix has a size of m row by n column.</param>
		/// <param name="tolerance">The tolerance below which a singular value is considered zero.</param>
		/// <returns>The estimated rank of the matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static int Rank(ComplexDouble[,] matrix, double tolerance)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");
			
			IntPtr p_outputResult;
			NativeStatusChecker.Check(NativeAnalysisMethods.LaRankM2xPtrPtrC64(matrix, new IntPtr(matrix.GetLength(0)),
				new IntPtr(matrix.GetLength(1)), tolerance, out p_outputResult));
			// Same pointer-sized to int conversion as the real overload.
			return (int)p_outputResult.ToInt64();
		}

		/// <summary>
		/// Returns the norm of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the matrix. This matrix has a size of m row by n column.</param>
		/// <param name="normType">Specifies the norm calculated on the matrix</param>
		/// <returns>Gets the norm value</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Norm(double[,] matrix, NormType normType)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");
			
			double p_outputResult;
			// Enum.IsDefined keeps NormType values cast from integers outside the enum from
			// reaching native code.
			if (!Enum.IsDefined(typeof(NormType), normType))
				throw ExceptionBuilderBase.InvalidEnumArgument("normType", (int)normType, typeof(NormType));
			NativeStatusChecker.Check(NativeAnalysisMethods.LaNormM2xPtrPtrI32R64(matrix, new IntPtr(matrix.GetLength(0)),
				new IntPtr(matrix.GetLength(1)), normType, out p_outputResult));
            return p_outputResult;
		}
		
		/// <summary>
		/// Returns the norm of a vector.
		/// </summary>
		/// <param name="vector">Specifies the vector to analyze.</param>
		/// <param name="normType">Specifies the norm to use.</param>
		/// <returns>Gets the norm of vector.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Norm(double[] vector, VectorNormType normType)
		{
			if (vector == null)
				throw ExceptionBuilderBase.ArgumentNull("vector");
			
			double p_outputResult;
			// The enum goes across as its integer value, and the user-defined norm slot gets 0
			// because only selector 4 uses it.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaNormV1xPtrI32R64R64(vector, new IntPtr(vector.Length),
				(int)normType, 0, out p_outputResult));
			return p_outputResult;
		}
		
		/// <summary>
		/// Returns the norm of a vector.
		/// </summary>
		/// <param name="vector">Specifies the vector to analyze.</param>
		/// <param name="usedDefinedNorm">Specifies the user defined norm to use a double value.</param>
		/// <returns>Gets the norm of vector.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Norm(double[] vector, double usedDefinedNorm)
		{
			if (vector == null)
				throw ExceptionBuilderBase.ArgumentNull("vector");
			
			double p_outputResult;
			// Code 4 asks the native routine to use usedDefinedNorm as the norm. The
			// VectorNormType overloads pass their enum value in this slot with 0 as the norm
			// value, so 4 must stay the user-defined selector for both.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaNormV1xPtrI32R64R64(vector, new IntPtr(vector.Length), 
				4, usedDefinedNorm, out p_outputResult));
			return p_outputResult;
		}
		
		/// <summary>
		/// Returns the norm of a vector.
		/// </summary>
		/// <param name="vector">Specifies the vector to analyze.</param>
		/// <param name="normType">Specifies the norm to use.</param>
		/// <returns>Gets the norm of vector.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Norm(ComplexDouble[] vector, VectorNormType normType)
		{
			if (vector == null)
				throw ExceptionBuilderBase.ArgumentNull("vector");
			
			double p_outputResult;
			// Enum as integer and 0 in the user-defined slot, matching the real overload.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaNormV1xPtrI32R64C64(vector, new IntPtr(vector.Length), 
				(int)normType, 0, out p_outputResult));
			return p_outputResult;
		}
		
		/// <summary>
		/// Returns the norm of a vector.
		/// </summary>
		/// <param name="vector">Specifies the vector to analyze.</param>
		/// <param name="usedDefinedNorm">Specifies the user defined norm to use a double value.</param>
		/// <returns>Gets the norm of vector.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Norm(ComplexDouble[] vector, double usedDefinedNorm)
		{
			if (vector == null)
				throw ExceptionBuilderBase.ArgumentNull("vector");
			
			double p_outputResult;
			// Same selector 4 as the real overload, with usedDefinedNorm passed as given.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaNormV1xPtrI32R64C64(vector, new IntPtr(vector.Length), 
				4, usedDefinedNorm, out p_outputResult));
			return p_outputResult;
		}
		
		/// <summary>
		/// Returns the norm of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the matrix. This matrix has a size of m row by n column.</param>
		/// <param name="normType">Specifies the norm calculated on the matrix.</param>
		/// <returns>Gets the matrix norm.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Norm(ComplexDouble[,] matrix, NormType normType)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			double p_outputResult;
			// Same NormType guard as the real matrix overload.
			if (!Enum.IsDefined(typeof(NormType), normType))
				throw ExceptionBuilderBase.InvalidEnumArgument("normType", (int)normType, typeof(NormType));
			NativeStatusChecker.Check(NativeAnalysisMethods.LaNormM2xPtrPtrI32R64C64(matrix,  new IntPtr(matrix.GetLength(0)),
				new IntPtr(matrix.GetLength(1)), normType, out p_outputResult));
            return p_outputResult;
		}

		/// <summary>
		/// Returns the condition number of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the matrix you want to compute the condition number of. This matrix has a size of m row by n column.</param>
		/// <param name="normType">Specifies the norm to be used in the condition number computation.</param>
		/// <returns>Gets the condition number of input matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double ConditionNumber(double[,] matrix, NormType normType)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			double p_outputResult;
			// No square check is made here. Rows and columns are passed separately, and the norm
			// type must be a defined NormType.
			if (!Enum.IsDefined(typeof(NormType), normType))
				throw ExceptionBuilderBase.InvalidEnumArgument("normType", (int)normType, typeof(NormType));
			NativeStatusChecker.Check(NativeAnalysisMethods.LaConditionM2xPtrPtrI32R64(matrix, new IntPtr(matrix.GetLength(0)),
				new IntPtr(matrix.GetLength(1)), normType, out p_outputResult));
            return p_outputResult;
		}
		
		/// <summary>
		/// Returns the condition number of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the matrix on which you want to compute the condition number. This matrix has a size of m row by n column.</param>
		/// <param name="normType">Specifies the norm to be used in the condition number computation.</param>
		/// <returns>Gets the condition number of matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double ConditionNumber(ComplexDouble[,] matrix, NormType normType)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			double p_outputResult;
			// Same NormType guard as the real overload.
			if (!Enum.IsDefined(typeof(NormType), normType))
				throw ExceptionBuilderBase.InvalidEnumArgument("normType", (int)normType, typeof(NormType));
			NativeStatusChecker.Check(NativeAnalysisMethods.LaConditionM2xPtrPtrI32C64(matrix, new IntPtr(matrix.GetLength(0)),
 		 		new IntPtr(matrix.GetLength(1)), normType, out p_outputResult));
            return p_outputResult;
		}

		/// <summary>
		/// Returns the identity matrix of the specified size.
		/// </summary>
		/// <param name="size">Specifies the total number of elements along each side of the square identity matrix.</param>
		/// <returns>Contains the identity matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] CreateIdentityMatrix(int size)
		{
			// Zero and negative sizes are rejected before allocation. A negative size would
			// otherwise make new double[size, size] throw OverflowException.
			if (size <= 0)
				throw ExceptionBuilderBase.ArgumentOutOfRange("size");

			double[,] p_outputMatrix = new double[size,size];
			// Identity needs only the size. This empty array fills both vector slots, with a
			// length of zero for each.
			double[] p_inputVector = new double[0];
			// Code 0 is IdentityMatrixKind. The size goes in the second argument, while the other
			// Create methods pass IntPtr.Zero there.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrR64V1xPtrR64V1xPtrR64P1xX(
				0, new IntPtr(size), p_inputVector, IntPtr.Zero, p_inputVector, IntPtr.Zero, p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Returns the identity matrix of the specified size.
		/// </summary>
		/// <param name="size">Specifies the total number of elements along each side of the square identity matrix.</param>
		/// <returns>Contains the identity matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] CreateIdentityMatrixComplex(int size)
		{
			if (size <= 0)
				throw ExceptionBuilderBase.ArgumentOutOfRange("size");

			ComplexDouble[,] p_outputMatrix = new ComplexDouble[size,size];
			ComplexDouble[] p_inputVector = new ComplexDouble[0];
			// Code 0 with the size in the second argument, as in the real overload.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrC64V1xPtrC64V1xPtrC64P1xX(
				0, new IntPtr(size), p_inputVector, IntPtr.Zero, p_inputVector, IntPtr.Zero, p_outputMatrix));
			return p_outputMatrix;
		}

		/// <summary>
		/// Returns a diagonal matrix.
		/// </summary>
		/// <param name="diagonalData">Specifies the elements on the diagonal of the matrix.</param>
		/// <returns>Contains the diagonal matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] CreateDiagonalMatrix(double[] diagonalData)
		{
			if (diagonalData == null)
				throw ExceptionBuilderBase.ArgumentNull("diagonalData");
			
			// n diagonal values give an n by n matrix. An empty array gives a 0 by 0 matrix.
			double[,] p_outputMatrix = new double[diagonalData.Length, diagonalData.Length];
			// Empty placeholder for the unused second vector, passed with a length of zero.
			double[] p_dummy = new double[0];
			// Code 1 is DiagonalMatrixKind. The size slot is zero because the order comes from the
			// vector length.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrR64V1xPtrR64V1xPtrR64P1xX(
				1, IntPtr.Zero, diagonalData, new IntPtr(diagonalData.Length), p_dummy, 
				IntPtr.Zero, p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Returns a diagonal matrix.
		/// </summary>
		/// <param name="diagonalData">Specifies the elements on the diagonal of the matrix.</param>
		/// <returns>Contains the diagonal matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] CreateDiagonalMatrix(ComplexDouble[] diagonalData)
		{
			if (diagonalData == null)
				throw ExceptionBuilderBase.ArgumentNull("diagonalData");
			
			ComplexDouble[,] p_outputMatrix = new ComplexDouble[diagonalData.Length, diagonalData.Length];
			ComplexDouble[] p_dummy = new ComplexDouble[0];
			// Code 1 with the order taken from diagonalData, as in the real overload.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrC64V1xPtrC64V1xPtrC64P1xX(
				1, IntPtr.Zero, diagonalData, new IntPtr(diagonalData.Length), p_dummy, 
				IntPtr.Zero, p_outputMatrix));
			return p_outputMatrix;
		}

		/// <summary>
		/// Returns a Toeplitz matrix.
		/// </summary>
		/// <param name="inputXData">Specifies the data from which are taken the elements along each column. This implies that ix is also equal to
		/// the number of rows in the resulting matrix.</param>
		/// <param name="inputYData">Specifies the data from which are taken the elements along each row. This implies that iy is also equal
		/// to the number of columns in the resulting matrix. inputYRow[0] must be equal to inputXColumn[0] or the result is undefined.</param>
		/// <returns>Contains the Toeplitz matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] CreateToeplitzMatrix(double[] inputXData, double[] inputYData)
		{
			if (inputXData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputXData");

			if (inputYData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputYData");
			
			// Rows come from inputXData and columns from inputYData. Lengths 3 and 4 give a 3 by 4
			// matrix.
			double[,] p_outputMatrix = new double[inputXData.Length, inputYData.Length];
			// Code 2 is ToeplitzMatrixKind, and it is the only kind that uses both vectors.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrR64V1xPtrR64V1xPtrR64P1xX(
				2, IntPtr.Zero, inputXData, new IntPtr(inputXData.Length), inputYData, 
				new IntPtr(inputYData.Length), p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Returns a Toeplitz matrix.
		/// </summary>
		/// <param name="inputXData">Specifies the data from which are taken the elements along each column. This implies that ix is also equal to
		/// the number of rows in the resulting matrix.</param>
		/// <param name="inputYData">Specifies the data from which are taken the elements along each row. This implies that iy is also equal
		/// to the number of columns in the resulting matrix. inputYRow[0] must be equal to inputXColumn[0] or the result is undefined.</param>
		/// <returns>Contains the Toeplitz matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] CreateToeplitzMatrix(ComplexDouble[] inputXData, ComplexDouble[] inputYData)
		{
			if (inputXData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputXData");

			if (inputYData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputYData");
			
			ComplexDouble[,] p_outputMatrix = new ComplexDouble[inputXData.Length, inputYData.Length];
			// Code 2, with both vectors and their lengths, as in the real overload.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrC64V1xPtrC64V1xPtrC64P1xX(
				2, IntPtr.Zero, inputXData, new IntPtr(inputXData.Length), inputYData, 
				new IntPtr(inputYData.Length), p_outputMatrix));
			return p_outputMatrix;
		}

		/// <summary>
		/// Generates a Vandermonde matrix given a set of base data.
		/// </summary>
		/// <param name="baseValues">Specifies the base data.</param>
		/// <returns>Contains the Vandermonde matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] CreateVandermondeMatrix(double[] baseValues)
		{
			if (baseValues == null)
				throw ExceptionBuilderBase.ArgumentNull("baseValues");

			// n base values give an n by n matrix.
			double[,] p_outputMatrix = new double[baseValues.Length,baseValues.Length];
			double[] p_dummy = new double[0];
			// Code 3 is VandermondeMatrixKind. Only the first vector is used, so the second is
			// empty with a length of zero.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrR64V1xPtrR64V1xPtrR64P1xX(3, 
				IntPtr.Zero, baseValues, new IntPtr(baseValues.Length), p_dummy, 
				IntPtr.Zero, p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Generates a Vandermonde matrix given a set of base data.
		/// </summary>
		/// <param name="baseValues">Specifies the base data.</param>
		/// <returns>Contains the Vandermonde matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] CreateVandermondeMatrix(ComplexDouble[] baseValues)
		{
			if (baseValues == null)
				throw ExceptionBuilderBase.ArgumentNull("baseValues");

			ComplexDouble[,] p_outputMatrix = new ComplexDouble[baseValues.Length,baseValues.Length];
			ComplexDouble[] p_dummy = new ComplexDouble[0];
			// Code 3 with an empty second vector, as in the real overload.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrC64V1xPtrC64V1xPtrC64P1xX(3, 
				IntPtr.Zero, baseValues, new IntPtr(baseValues.Length), p_dummy, 
				IntPtr.Zero, p_outputMatrix));
			return p_outputMatrix;
		}

		/// <summary>
		/// Returns a companion matrix from coefficients of a polynomial.
		/// </summary>
		/// <param name="polynomialCoefficients">Coefficients of a polynomial starting with the highest order.</param>
		/// <returns>Contains the resulting companion matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] CreateCompanionMatrix(double[] polynomialCoefficients)
		{
			if (polynomialCoefficients == null)
				throw ExceptionBuilderBase.ArgumentNull("polynomialCoefficients");

			// A polynomial with n coefficients yields an (n-1) by (n-1) matrix. For example, a
			// cubic with 4 coefficients gives 3 by 3. An empty array makes the size -1, so the
			// allocation throws OverflowException before the native call.
			double[,] p_outputMatrix = new double[polynomialCoefficients.Length - 1, polynomialCoefficients.Length - 1];
			double[] p_dummy = new double[0];
			// Code 4 is CompanionMatrixKind. The full coefficient count is passed, not the matrix
			// order n-1.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrR64V1xPtrR64V1xPtrR64P1xX(4, 
				IntPtr.Zero, polynomialCoefficients, new IntPtr(polynomialCoefficients.Length), p_dummy, 
				IntPtr.Zero, p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Returns a companion matrix from coefficients of a polynomial.
		/// </summary>
		/// <param name="polynomialCoefficients">Coefficients of a polynomial starting with the highest order.</param>
		/// <returns>Contains the resulting Companion Matrix.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] CreateCompanionMatrix(ComplexDouble[] polynomialCoefficients)
		{
			if (polynomialCoefficients == null)
				throw ExceptionBuilderBase.ArgumentNull("polynomialCoefficients");

			// As in the real overload, n coefficients give an (n-1) by (n-1) result, and an empty
			// array throws OverflowException at this allocation.
			ComplexDouble[,] p_outputMatrix = new ComplexDouble[polynomialCoefficients.Length - 1, polynomialCoefficients.Length - 1];
			ComplexDouble[] p_dummy = new ComplexDouble[0];
			// Code 4 with the full coefficient count, as in the real overload.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaMatrixCreationI32PtrC64V1xPtrC64V1xPtrC64P1xX(4, 
				IntPtr.Zero, polynomialCoefficients, new IntPtr(polynomialCoefficients.Length), p_dummy, 
				IntPtr.Zero, p_outputMatrix));
			return p_outputMatrix;
		}

		/// <summary>
		/// Determines whether or not the input matrix is a positive definite matrix.
		/// </summary>
		/// <param name="matrix">Specifies the input matrix you want to test.</param>
		/// <returns>Boolean value for the test</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static bool IsPositiveDefinite(double[,] matrix)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			// The positivity test is made only on square matrices. Only the order goes to native
			// code.
			if (matrix.GetLength(0) != matrix.GetLength(1))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);
			
			int p_isPositiveDefinite;
			NativeStatusChecker.Check(NativeAnalysisMethods.LaPositivityIndicatorM2xPtrI32R64(matrix, 
				new IntPtr(matrix.GetLength(0)), out p_isPositiveDefinite));

			// Only an indicator of exactly 1 counts as positive definite. Any other value the
			// native routine writes returns false.
			if (p_isPositiveDefinite == 1)
				return true;

			return false;
		}
		
		/// <summary>
		/// Determines whether or not the input matrix a positive define matrix.
		/// </summary>
		/// <param name="matrix">Specifies the input matrix to test.</param>
		/// <returns>Boolean value for the test.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static bool IsPositiveDefinite(ComplexDouble[,] matrix)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			if (matrix.GetLength(0) != matrix.GetLength(1))
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);
			
			int p_isPositiveDefinite;
			NativeStatusChecker.Check(NativeAnalysisMethods.LaPositivityIndicatorM2xPtrI32C64(matrix, 
				new IntPtr(matrix.GetLength(0)), out p_isPositiveDefinite));

			// Same mapping as the real overload: only 1 gives true.
			if (p_isPositiveDefinite == 1)
				return true;

			return false;
		}

		/// <summary>
		/// Returns the pseudo-inverse of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the source matrix. This matrix has a size of m row by n column.</param>
		/// <param name="tolerance">Specifies the tolerance so that elements of the diagonal matrix with values less than the tolerance are set to zero.</param>
		/// <returns>Contains the pseudo-inverse matrix. This result matrix has a size of n row by m column.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] PseudoInverse(double[,] matrix, double tolerance)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			// The pseudo-inverse of an m by n matrix is n by m. A 4 by 2 input gives a 2 by 4
			// result.
			double[,] p_outputMatrix = new double[matrix.GetLength(1), matrix.GetLength(0)];
			// Tolerance is passed as given. Rows and columns go across separately, so no shape
			// check is needed.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaPseudoinverseM2xPtrPtrR64(matrix, 
				new IntPtr(matrix.GetLength(0)), new IntPtr(matrix.GetLength(1)), tolerance, p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Returns the pseudo-inverse of a matrix.
		/// </summary>
		/// <param name="matrix">Specifies the source matrix. This matrix has a size of m row by n column.</param>
		/// <param name="tolerance">Specifies the tolerance so that elements of the diagonal matrix with values less than the tolerance are set to zero.</param>
		/// <returns>Contains the pseudo-inverse matrix. This result matrix has a size of n row by m column.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] PseudoInverse(ComplexDouble[,] matrix, double tolerance)
		{
			if (matrix == null)
				throw ExceptionBuilderBase.ArgumentNull("matrix");

			// n by m, as in the real overload.
			ComplexDouble[,] p_outputMatrix = new ComplexDouble[matrix.GetLength(1), matrix.GetLength(0)];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaPseudoinverseM2xPtrPtrC64(matrix, 
				new IntPtr(matrix.GetLength(0)), new IntPtr(matrix.GetLength(1)), tolerance, p_outputMatrix));
			return p_outputMatrix;
		}

		/// <summary>
		/// Returns the Kronecker product of two input matrices.
		/// </summary>
		/// <param name="matrixA">Specifies input matrix 1.</param>
		/// <param name="matrixB">Specifies input matrix 2.</param>
		/// <returns>Contains the Kronecker product of two input matrices.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] KroneckerProduct(double[,] matrixA, double[,] matrixB)
		{
			if (matrixA == null)
				throw ExceptionBuilderBase.ArgumentNull("matrixA");

			if (matrixB == null)
				throw ExceptionBuilderBase.ArgumentNull("matrixB");

			// The sizes multiply per axis. A 2 by 3 and a 4 by 5 matrix give 8 by 15. The products
			// are computed in int.
			double[,] p_outputMatrix = new double[matrixA.GetLength(0)*matrixB.GetLength(0),
				matrixA.GetLength(1)*matrixB.GetLength(1)];
			// The four sizes go across in the order A rows, A columns, B rows, B columns.
			NativeStatusChecker.Check(NativeAnalysisMethods.LaKroneckerProductR64M2xR64M2R64M2(matrixA, matrixB, 
				new IntPtr(matrixA.GetLength(0)), new IntPtr(matrixA.GetLength(1)), 
				new IntPtr(matrixB.GetLength(0)), new IntPtr(matrixB.GetLength(1)), p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Returns the Kronecker product of two input matrices.
		/// </summary>
		/// <param name="matrixA">Specifies input matrix 1.</param>
		/// <param name="matrixB">Specifies input matrix 2.</param>
		/// <returns>Contains the Kronecker product of two input matrices.</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] KroneckerProduct(ComplexDouble[,] matrixA, ComplexDouble[,] matrixB)
		{
			if (matrixA == null)
				throw ExceptionBuilderBase.ArgumentNull("matrixA");

			if (matrixB == null)
				throw ExceptionBuilderBase.ArgumentNull("matrixB");

			// Same per-axis product of sizes as the real overload.
			ComplexDouble[,] p_outputMatrix = new ComplexDouble[matrixA.GetLength(0)*matrixB.GetLength(0),
				matrixA.GetLength(1)*matrixB.GetLength(1)];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaKroneckerProductC64M2xC64M2C64M2(matrixA, matrixB, 
				new IntPtr(matrixA.GetLength(0)), new IntPtr(matrixA.GetLength(1)), 
				new IntPtr(matrixB.GetLength(0)), new IntPtr(matrixB.GetLength(1)), p_outputMatrix));
			return p_outputMatrix;
		}

		/// <summary>
		/// Computes an autocorrelation matrix from a sample from a wide-sense stationary time domain signal.
		/// </summary>
		/// <param name="inputVector">Specifies the input vector that contains the signal samples.</param>
		/// <param name="order">Specifies the order of the computed autocorrelation matrix.</param>
		/// <param name="method">Specifies the method to use to compute the autocorrelation matrix.</param>
		/// <returns>Contains the autocorrelation matrix</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] AutocorrelationMatrix(double[] inputVector, int order, AutocorrelationMatrixMethod method)
		{
			if (inputVector == null)
				throw ExceptionBuilderBase.ArgumentNull("inputVector");
			
			// An order of p gives a (p+1) by (p+1) matrix, so order 3 gives 4 by 4. An order below
			// -1 makes the allocation throw OverflowException before the native routine is
			// reached.
			double[,] p_outputMatrix = new double[order + 1,order + 1];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaAutocorrelationMatrixPtrV1R64PtrPtrI32PtrPtrI32R64M2(
				inputVector, new IntPtr(inputVector.Length), new IntPtr(order), method, p_outputMatrix));
			return p_outputMatrix;
		}
		
		/// <summary>
		/// Computes an autocorrelation matrix from a sample from a wide-sense stationary time domain signal.
		/// </summary>
		/// <param name="inputVector">Specifies the input vector that contains the signal samples.</param>
		/// <param name="order">Specifies the order of the computed autocorrelation matrix.</param>
		/// <param name="method">Specifies the method to use to compute the autocorrelation matrix.</param>
		/// <returns>Contains the autocorrelation matrix</returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] AutocorrelationMatrix(ComplexDouble[] inputVector, int order, AutocorrelationMatrixMethod method)
		{
			if (inputVector == null)
				throw ExceptionBuilderBase.ArgumentNull("inputVector");
			
			// Same sizing rule as the real overload: order + 1 on each side.
			ComplexDouble[,] p_outputMatrix = new ComplexDouble[order + 1,order + 1];
			NativeStatusChecker.Check(NativeAnalysisMethods.LaAutocorrelationMatrixPtrV1C64PtrPtrI32PtrPtrI32C64M2(
				inputVector, new IntPtr(inputVector.Length), new IntPtr(order), method, p_outputMatrix));
			return p_outputMatrix;
		}

		// Check input matrix
		private static bool CheckInputMat(ref double[,] A_0)
		{
			// Only square matrix is allowed
			if (A_0.GetLength(0) != A_0.GetLength(1) )
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);
			}
			// Never returns false. A non-square matrix throws above, so the result is always true
			// when the method returns.
			return true;
		}

		// Check output matrix
		private static void CheckOutputMat(ComplexDouble[,] A_0)
		{
			// Only square matrix is allowed
			if (A_0.GetLength(0) != A_0.GetLength(1))
			{
				// Output matrices are held to the same square rule and error code as the inputs.
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.NotSquareMatrix);
			}
		}
	}
}
