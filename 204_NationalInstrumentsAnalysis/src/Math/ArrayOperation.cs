using System;
using System.ComponentModel;
using System.Security.Permissions;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Math
{
	/// <summary>
	/// Contains operations for evaluating functions on an array.
	/// </summary>
	/// <example>
	/// The following example evaluates a waveform using the line equation:
	/// {y=mx+b}
	/// <code lang="CS">
	/// using NationalInstruments.Analysis.Dsp;
	/// using NationalInstruments.Analysis.Dsp.Filters;
	/// using NationalInstruments.Analysis.Math;
	/// using NationalInstruments.Analysis.Monitoring;
	/// using NationalInstruments.Analysis.SpectralMeasurements;
	/// using NationalInstruments.Analysis.Statistics;
	/// using System;
	///
	/// class Test
	/// {
	/// 	public static void main()
	/// 	{
	/// 		// Configure the slope constant, M.
	/// 		double slope = 1.567;
	/// 
	/// 		// Configure the offset constant, B.
	/// 		double offset = 0.453;
	///			
	/// 		// Create origin line data.
	/// 		double[] originLine = new double[500];
	/// 
	/// 		// Create a line with slope 1/10 and offset 0.
	/// 		for (int i = 0; i &lt; 500; i++)
	/// 		{
	/// 			originLine[i] = 0.10 * i;
	/// 		}
	/// 		
	/// 		// Create submit the derived waveform to the line function.
	/// 		// The returned result is the derived waveform evaluated using the
	/// 		// line equation.
	/// 		double[] result = ArrayOperation.LinearEvaluation1D(originLine, slope,
	/// 			offset);
	/// 
	/// 		Console.WriteLine("Success");
	/// 	}
	/// }
	/// </code>
	/// </example>
	public sealed class ArrayOperation
	{
		/// <summary>
		/// The private constructor keeps callers from creating instances; every member is static.
		/// </summary>
		private ArrayOperation(){}

		/// <summary>
		/// The static constructor runs before the first member is used, so the licenser is
		/// constructed before any native routine is called.
		/// </summary>
		static ArrayOperation()
		{
			// The instance is not kept; only the side effect of constructing it is needed.
			new AnalysisLicenser();
		}

		/// <summary>
		/// Performs a linear operation on a 1D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="slope">
		/// The slope contained in a double precision floating point
		/// variable.
		/// </param>
		/// <param name="offset">
		/// The offset contained in a double precision floating point
		/// variable.
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] LinearEvaluation1D(double[] inputData,
			double slope, double offset)
		{
			// The null check has to come before the length is read and the array is passed to
			// native code, so a null input surfaces as an argument exception.
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			double[] results;
			// The result buffer is allocated here with the input's length and filled by the native
			// routine, so input and result always have the same length; an empty input gives an
			// empty result.
			results = new double[inputData.Length];
			// The native routine returns a status code rather than throwing, and
			// ValidateAnalysisResult turns a failure status into an exception before the result is
			// returned.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc115(inputData, (IntPtr)inputData.Length, slope, offset, results));
			return results;
		}

		/// <summary>
		/// Performs a linear operation on a 2D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="slope">
		/// The slope contained in a double precision floating point
		/// variable.
		/// </param>
		/// <param name="offset">
		/// The offset contained in a double precision floating point
		/// variable.
		/// </param>
		/// <returns>
		/// A 1D or 2D resultant array
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] LinearEvaluation2D(double[,] inputData,
			double slope, double offset)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			double[,] results;
			// The result keeps the input's shape, and rows and columns are passed separately so
			// the native code can walk the row-major storage.
			results = new double[inputData.GetLength(0), inputData.GetLength(1)];
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc116(inputData, (IntPtr)inputData.GetLength(0),(IntPtr)inputData.GetLength(1), slope, offset, results));
			return results;
		}

		/// <summary>
		/// Performs a linear operation on a 1D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="slope">
		/// The slope contained in a double precision floating point
		/// variable.
		/// </param>
		/// <param name="offset">
		/// The offset contained in a double precision floating point
		/// variable.
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] LinearEvaluation1D(ComplexDouble[] inputData,
			ComplexDouble slope, ComplexDouble offset)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");

			double[] inputDataReal;
			double[] inputDataImaginary;
			// The native routine takes the real and imaginary parts as separate double arrays, so
			// the complex input is split here and the results are joined again below.
			ComplexDouble.DecomposeArray(inputData, out inputDataReal, out inputDataImaginary);


			// Unlike the other calls, this native routine takes the length as a plain int instead
			// of IntPtr.
			int inputLength = inputData.Length;
			double[] resultsReal = new double[inputLength];
			double[] resultsImaginary = new double[inputLength];
			// The slope and offset are passed as separate real and imaginary parts, in the same
			// split form as the data.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc43(inputDataReal, inputDataImaginary, inputLength, slope.Real, slope.Imaginary, offset.Real, offset.Imaginary, resultsReal, resultsImaginary));
			return ComplexDouble.ComposeArray(resultsReal, resultsImaginary);
		}

		/// <summary>
		/// Evaluates an array based on the following equation:
		/// {y = q + ax + bx^2 + cx^3 + dx^4 + ...}
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="coefficients">
		/// The polynomial coefficient values in a 1D double array.
		/// <br>The values are contained in the form of:</br>
		/// <br>{q, a, b, c, d, e, ... etc}</br>
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] PolynomialEvaluation1D(double[] inputData,
			double[] coefficients)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			// Both arrays are checked because the coefficient array's length is also passed and
			// tells the native code the polynomial's order; for example, {1, 2, 3} gives y = 1 +
			// 2x + 3x^2.
			if (coefficients == null)
				throw ExceptionBuilderBase.ArgumentNull("coefficients");
			double[] result;
			result = new double[inputData.Length];
			// The coefficient count is passed as int while the data length is passed as IntPtr,
			// matching the native signature.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc135(inputData, (IntPtr)inputData.Length, coefficients, coefficients.Length, result));
			return result;
		}

		/// <summary>
		/// Evaluates an array based on the following equation:
		/// {y = q + ax + bx^2 + cx^3 + dx^4 + ...}
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="coefficients">
		/// The polynomial coefficient values in a 1D double array.
		/// <br>The values are contained in the form of:</br>
		/// <br>{q, a, b, c, d, e, ... etc}</br>
		/// </param>
		/// <returns>
		/// A 1D or 2D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] PolynomialEvaluation2D(double[,] inputData,
			double[] coefficients)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			if (coefficients == null)
				throw ExceptionBuilderBase.ArgumentNull("coefficients");
			int rows = inputData.GetLength(0), columns = inputData.GetLength(1);
			double[,] result = new double[rows, columns];
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc136(inputData, (IntPtr)rows, (IntPtr)columns, coefficients, coefficients.Length, result));
			return result;
		}

		/// <summary>
		/// Determines the input data offset based on the following equation:
		/// <br>{y = (yin - O)/S}</br>
		/// Where, yin is the input sample.
		/// </summary>
		/// <param name="offset">
		/// The output offset value in a double precision floating point
		/// variable.
		/// </param>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="scale">
		/// The output scale value in a double precision floating point
		/// variable.
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] Scale1D(double[] inputData, out double offset,
			out double scale)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			double[] results;
			results = new double[inputData.Length];
			// Offset and scale are computed by the native routine from the data and returned
			// through out parameters, not supplied by the caller.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc153(inputData, (IntPtr)inputData.Length, results, out offset, out scale));
			return results;
		}

		/// <summary>
		/// Determines the input data offset based on the following equation:
		/// <br>{y = (yin - O)/S}</br>
		/// Where, yin is the input sample.
		/// </summary>
		/// <param name="offset">
		/// The output offset value in a double precision floating point
		/// variable.
		/// </param>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="scale">
		/// The output scale value in a double precision floating point
		/// variable.
		/// </param>
		/// <returns>
		/// A 1D or 2D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] Scale2D(double[,] inputData, out double offset,
			out double scale)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			int rows = inputData.GetLength(0), columns = inputData.GetLength(1);
			double[,] results = new double[rows, columns];
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc154(inputData, (IntPtr)rows, (IntPtr)columns, results, out offset, out scale));
			return results;
		}

		/// <summary>
		/// Scales the input data according to the following equation:
		/// <br> {y = x / S} </br>
		/// Where, S is scale factor.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="scale">
		/// The output scale value in a double precision floating point
		/// variable.
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] QuickScale1D(double[] inputData, out double scale)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			double[] results;
			results = new double[inputData.Length];
			// Only the scale factor is returned, because this form divides by S and subtracts no
			// offset.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc143(inputData, (IntPtr)inputData.Length, results, out scale));
			return results;
		}

		/// <summary>
		/// Scales the input data according to the following equation:
		/// <br> {y = x / S} </br>
		/// Where, S is scale factor.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="scale">
		/// The output scale value in a double precision floating point
		/// variable.
		/// </param>
		/// <returns>
		/// A 1D or 2D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] QuickScale2D(double[,] inputData, out double scale)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			int rows = inputData.GetLength(0), columns = inputData.GetLength(1);
			double[,] results = new double[rows, columns];
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc144(inputData, (IntPtr)rows, (IntPtr)columns, results, out scale));
			return results;
		}

		/// <summary>
		/// Determines the minimum and maximum data values in a 1D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="maximum">
		/// The maximum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="minimum">
		/// The minimum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void MaxMin1D(double[] inputData, out double maximum,
			out double minimum)
		{
			int indexOfMax;
			int indexOfMin;
			// The index outputs are required by the full overload and are then ignored.
			MaxMin1D(inputData, out maximum, out indexOfMax,
				out minimum, out indexOfMin);
		}

		/// <summary>
		/// Determines the minimum and maximum data values in a 1D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="maximum">
		/// The maximum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="indexOfMaximum">
		/// The index of the maximum sample in a signed integer variable.
		/// </param>
		/// <param name="minimum">
		/// The minimum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="indexOfMinimum">
		/// The index of the minimum sample in a signed integer variable.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void MaxMin1D(double[] inputData, out double maximum,
			out int indexOfMaximum, out double minimum, out int indexOfMinimum)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			IntPtr imin;
			IntPtr imax;
			// The native routine reports indices as pointer-sized values, which are narrowed to
			// int below.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc120(inputData, (IntPtr)inputData.Length, out maximum, out imax, out minimum, out imin ));
			// On a 64-bit process ToInt64 reads the whole value, and the cast to int then keeps
			// only the low 32 bits.
			indexOfMinimum = (int)imin.ToInt64();
			indexOfMaximum = (int)imax.ToInt64();
		}

		/// <summary>
		/// Determines the minimum and maximum data values in a 2D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="maximum">
		/// The maximum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="minimum">
		/// The minimum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void MaxMin2D(double[,] inputData, out double maximum,
			out double minimum)
		{
			// Only the values are wanted; the row and column outputs are discarded.
			int rowOfMax, rowMin, colMax, colMin;
			MaxMin2D(inputData, out maximum, out rowOfMax, out colMax,
				out minimum, out rowMin, out colMin);
		}

		/// <summary>
		/// Determines the minimum and maximum data values in a 2D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="maximum">
		/// The maximum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="rowOfMaximum">
		/// The row of the maximum sample in a signed integer variable.
		/// </param>
		/// <param name="columnOfMaximum">
		/// The column of the maximum sample in a signed integer variable.
		/// </param>
		/// <param name="minimum">
		/// The minimum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="rowOfMinimum">
		/// The row of the minimum sample in a signed integer variable.
		/// </param>
		/// <param name="columnOfMinimum">
		/// The column of the minimum sample in a signed integer variable.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void MaxMin2D(double[,] inputData, out double maximum,
			out int rowOfMaximum, out int columnOfMaximum, out double minimum,
			out int rowOfMinimum, out int columnOfMinimum)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			int rows = inputData.GetLength(0), columns = inputData.GetLength(1);
			IntPtr rowMax;
			IntPtr colMax;
			IntPtr rowMin;
			IntPtr colMin;
			// Both dimensions are passed so the native code can report a row and column, not a
			// flat index.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc121(inputData, (IntPtr)rows, (IntPtr)columns, out maximum, out rowMax, out colMax, out minimum, out rowMin, out colMin));
			rowOfMaximum = (int)rowMax.ToInt64();
			columnOfMaximum = (int)colMax.ToInt64();
			rowOfMinimum = (int)rowMin.ToInt64();
			columnOfMinimum = (int)colMin.ToInt64();
		}

		/// <summary>
		/// Determines the maximum data value in a 1D array.
		/// </summary>
		///	<param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <returns>
		/// The maximum static sample contained in a double precision
		/// floating point variable.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static  double GetMax(double[] inputData)
		{
			double minimum;
			double maximum;
			int indexOfMinimum;
			int indexOfMaximum;
			// The minimum, maximum and both indices are found in a single native pass, and only
			// one of them is kept.
			MaxMin1D(inputData, out maximum, out indexOfMaximum, out minimum, out indexOfMinimum);
			return maximum;
		}

		/// <summary>
		/// Determines the minimum data value in a 1D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <returns>
		/// The minimum static sample contained in a double precision
		/// floating point variable.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double GetMin(double[] inputData)
		{
			double minimum;
			double maximum;
			int indexOfMinimum;
			int indexOfMaximum;
			MaxMin1D(inputData, out maximum, out indexOfMaximum, out minimum, out indexOfMinimum);
			return minimum;
		}

		/// <summary>
		/// Determines the index location of the maximum vale in a 1D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <returns>
		/// The index of the maximum sample in a signed integer variable.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static int GetIndexOfMax(double[] inputData)
		{
			double minimum;
			double maximum;
			int indexOfMaximum;
			int indexOfMinimum;
			MaxMin1D(inputData, out maximum, out indexOfMaximum, out minimum, out indexOfMinimum);
			return indexOfMaximum;
		}

		/// <summary>
		/// Determines the index location of the minimum vale in a 1D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <returns>
		/// The index of the minimum sample in a signed integer variable.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static int GetIndexOfMin(double[] inputData)
		{
			double minimum;
			double maximum;
			int indexOfMaximum;
			int indexOfMinimum;
			MaxMin1D(inputData, out maximum, out indexOfMaximum, out minimum, out indexOfMinimum);
			return indexOfMinimum;
		}

		/// <summary>
		/// Moves the samples along the buffer a certain amount.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="numberOfShifts">
		/// The amount of shifts contained in a signed integer variable.
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] Shift(double[] inputData, int numberOfShifts)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			double[] results;
			results = new double[inputData.Length];
			// The shift count is widened to IntPtr; its sign and range are interpreted by the
			// native routine.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc156(inputData, (IntPtr)inputData.Length, (IntPtr)numberOfShifts, results));
			return results;
		}

		/// <summary>
		/// Saturates the values in the input waveform within the specified
		/// range. 
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="upperLimit">
		/// The upper limit that all points will be saturated to contained in a
		/// double precision floating point variable.
		/// </param>
		/// <param name="lowerLimit">
		/// The lower limit that all points will be saturated to contained in a
		/// double precision floating point variable.
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] Clip(double[] inputData, double upperLimit,
			double lowerLimit)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			double[] resultWaveform;
			resultWaveform = new double[inputData.Length];
			// The upper limit comes before the lower limit, in the same order as the method's
			// parameters.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc30(inputData, (IntPtr)inputData.Length, upperLimit, lowerLimit, resultWaveform));
			return resultWaveform;
		}

		/// <summary>
		/// Determines the sum of every point in an array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <returns>
		/// The sampled data value contained in a double precision
		/// floating point variable.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Sum1D(double[] inputData)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			double sampledData;
			// The sum is returned through an out parameter and is only valid after the status has
			// been validated.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc170(inputData, (IntPtr)inputData.Length, out sampledData));
			return sampledData;
		}

		/// <summary>
		/// Determines the sum of every point in an array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <returns>
		/// The sampled data value contained in a double precision
		/// floating point variable.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double Sum2D(double[,] inputData)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			double sampledData;
			// Both dimensions are passed, so the sum covers every element of the 2D array.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc171(inputData, (IntPtr)inputData.GetLength(0),(IntPtr)inputData. GetLength(1), out sampledData));
			return sampledData;
		}

		/// <summary>
		/// Concatenates two input arrays.
		/// </summary>
		/// <param name="inputDataX">
		/// The first input array.
		/// </param>
		/// <param name="inputDataY">
		/// The second input array.
		/// </param>
		/// <returns>
		/// A resultant array that contains the information from the first
		/// and second input arrays.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] Concatenate(double[] inputDataX, double[] inputDataY)
		{
			if (inputDataX == null)
				throw ExceptionBuilderBase.ArgumentNull("inputDataX");
			if (inputDataY == null)
				throw ExceptionBuilderBase.ArgumentNull("inputDataY");
			int xLength = inputDataX.Length;
			int yLength = inputDataY.Length;
			double[] concatenated = new double[xLength + yLength];
			// BlockCopy works in bytes, so element counts are multiplied by the size of a double;
			// with 3 elements in X, Y is written starting at byte 3 * 8 = 24.
			int doubleSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(double));
			System.Buffer.BlockCopy(inputDataX, 0, concatenated, 0,
										xLength * doubleSize);
			// The second array starts right after the first, at X's length in bytes.
			System.Buffer.BlockCopy(inputDataY, 0, concatenated, xLength * doubleSize,
										yLength * doubleSize);
			return concatenated;
		}

		/// <summary>
		/// Concatenates two input arrays.
		/// </summary>
		/// <param name="inputDataX">
		/// The first input array.
		/// </param>
		/// <param name="inputDataY">
		/// The second input array.
		/// </param>
		/// <returns>
		/// A resultant array that contains the information from the first
		/// and second input arrays.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] Concatenate(ComplexDouble[] inputDataX,
			ComplexDouble[] inputDataY)
		{
			if (inputDataX == null)
				throw ExceptionBuilderBase.ArgumentNull("inputDataX");
			if (inputDataY == null)
				throw ExceptionBuilderBase.ArgumentNull("inputDataY");
			int xLength = inputDataX.Length;
			int yLength = inputDataY.Length;
			// Array.Copy works in elements rather than bytes, so no size scaling is needed for the
			// complex type.
			ComplexDouble[] concatenated = new ComplexDouble[xLength + yLength];
			Array.Copy(inputDataX, 0, concatenated, 0, xLength);
			Array.Copy(inputDataY, 0, concatenated, xLength, yLength);
			return concatenated;
		}

		/// <summary>
		/// Normalizes the input data.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="mean">
		/// The mean value of all points in the array contained in a
		/// double precision floating pointvariable.
		/// </param>
		/// <param name="standardDeviation">
		/// The standard deviation value of all points in the array
		/// contained in a double precision floating point variable.
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] Normalize1D(double[] inputData, out double mean,
			out double standardDeviation)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			double[] results;
			results = new double[inputData.Length];
			// The mean and standard deviation used to normalize are computed by the native routine
			// and returned to the caller.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc132(inputData, (IntPtr)inputData.Length, results, out mean, out standardDeviation));
			return results;
		}

		/// <summary>
		/// Normalizes the input data.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="mean">
		/// The mean value of all points in the array contained in a
		/// double precision floating pointvariable.
		/// </param>
		/// <param name="standardDeviation">
		/// The standard deviation value of all points in the array
		/// contained in a double precision floating point variable.
		/// </param>
		/// <returns>
		/// A 1D or 2D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] Normalize2D(double[,] inputData, out double mean,
			out double standardDeviation)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			int rows = inputData.GetLength(0), columns = inputData.GetLength(1);
			double[,] results = new double[rows, columns];
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc133(inputData, (IntPtr)rows, (IntPtr)columns, results, out mean, out standardDeviation));
			return results;
		}

		/// <summary>
		/// Copies a row of the array specified by the caller.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="rowIndex">
		/// The index to the row to copy in a signed integer variable.
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] CopyRow(double[,] inputData, int rowIndex)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			// The row index is checked before the copy, because BlockCopy would otherwise read
			// bytes from another part of the array.
			if (rowIndex > inputData.GetLength(0)-1 || rowIndex < 0)
				throw Internal.ExceptionBuilder.InvalidIndex();
			int columns = inputData.GetLength(1);
			double[] copiedValues = new double[columns];
			int doubleSize = System.Runtime.InteropServices.Marshal.SizeOf(
										typeof(double));
			// A 2D .NET array is stored row-major, so row r starts at byte r * columns * 8; in a
			// 4-column array, row 2 starts at byte 64.
			System.Buffer.BlockCopy(inputData, rowIndex * columns * doubleSize,
									copiedValues, 0, columns * doubleSize);
			return copiedValues;
		}

		/// <summary>
		/// Copies a row of the waveform specified by the caller.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D complex waveform array.
		/// </param>
		/// <param name="rowIndex">
		/// The index to the row to copy in a signed integer variable.
		/// </param>
		/// <returns>
		/// A 1D resultant complex waveform array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] CopyRow(ComplexDouble[,] inputData, int rowIndex)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			if (rowIndex > inputData.GetLength(0) - 1 || rowIndex < 0)
				throw Internal.ExceptionBuilder.InvalidIndex();
			int columns = inputData.GetLength(1);
			ComplexDouble[] copiedValues = new ComplexDouble[columns];
			// BlockCopy accepts only primitive-element arrays, so the complex row is copied one
			// element at a time.
			for(int i = 0; i< columns; i++)
				copiedValues[i] = inputData[rowIndex, i];
			return copiedValues;
		}

		/// <summary>
		/// Copies a column of the array specified by the caller.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="columnIndex">
		/// The index to the column to copy in a signed integer variable.
		/// </param>
		/// <returns>
		/// A 1D resultant array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] CopyColumn(double[,] inputData, int columnIndex)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			// A non-short-circuit | is used here, but both operands are plain comparisons, so the
			// result is the same as with ||.
			if (columnIndex > inputData.GetLength(1)-1 | columnIndex < 0)
				throw Internal.ExceptionBuilder.InvalidIndex();
			int rows = inputData.GetLength(0);
			double[] copiedValues = new double[rows];
			// Column elements are not contiguous in row-major storage, so they are copied one at a
			// time.
			for(int i = 0; i< rows; i++)
				copiedValues[i] = inputData[i, columnIndex];
			return copiedValues;
		}

		/// <summary>
		/// Copies a column of the waveform specified by the caller.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D complex waveform array.
		/// </param>
		/// <param name="columnIndex">
		/// The index to the column to copy in a signed integer variable.
		/// </param>
		/// <returns>
		/// A 1D resultant complex waveform array.
		/// </returns>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] CopyColumn(ComplexDouble[,] inputData, int columnIndex)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			if (columnIndex > inputData.GetLength(1) - 1 | columnIndex < 0)
				throw Internal.ExceptionBuilder.InvalidIndex();
			int rows = inputData.GetLength(0);
			ComplexDouble[] copiedValues = new ComplexDouble[rows];
			for (int i = 0; i < rows; i++)
				copiedValues[i] = inputData[i, columnIndex];
			return copiedValues;
		}

		/// <summary>
		/// Determines the minimum and maximum data values in a 1D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D double array.
		/// </param>
		/// <param name="maximum">
		/// The maximum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="indexOfMaximum">
		/// The index of the maximum sample in a signed integer variable.
		/// </param>
		/// <param name="minimum">
		/// The minimum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="indexOfMinimum">
		/// The index of the minimum sample in a signed integer variable.
		/// </param>
		[Obsolete("Use the MaxMin1D method to achieve the same functionality."),
		 EditorBrowsable(EditorBrowsableState.Never),
		 SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void MaxMin(double[] inputData, out double maximum,
			out int indexOfMaximum, out double minimum, out int indexOfMinimum)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			IntPtr imin;
			IntPtr imax;
			// This obsolete overload repeats the body of MaxMin1D instead of delegating to it, so
			// any change has to be made in both places.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc120(inputData, (IntPtr)inputData.Length, out maximum, out imax, out minimum, out imin ));
			indexOfMinimum = (int)imin.ToInt64();
			indexOfMaximum = (int)imax.ToInt64();
		}

		/// <summary>
		/// Determines the minimum and maximum data values in a 2D array.
		/// </summary>
		/// <param name="inputData">
		/// The input data in a 1D or 2D double array.
		/// </param>
		/// <param name="maximum">
		/// The maximum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="rowOfMaximum">
		/// The row of the maximum sample in a signed integer variable.
		/// </param>
		/// <param name="columnOfMaximum">
		/// The column of the maximum sample in a signed integer variable.
		/// </param>
		/// <param name="minimum">
		/// The minimum static sample contained in a double precision
		/// floating point variable.
		/// </param>
		/// <param name="rowOfMinimum">
		/// The row of the minimum sample in a signed integer variable.
		/// </param>
		/// <param name="columnOfMinimum">
		/// The column of the minimum sample in a signed integer variable.
		/// </param>
		[Obsolete("Use the MaxMin2D method to achieve the same functionality."),
		 EditorBrowsable(EditorBrowsableState.Never),
		 SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void MaxMin(double[,] inputData, out double maximum,
			out int rowOfMaximum, out int columnOfMaximum, out double minimum,
			out int rowOfMinimum, out int columnOfMinimum)
		{
			if (inputData == null)
				throw ExceptionBuilderBase.ArgumentNull("inputData");
			int rows = inputData.GetLength(0), columns = inputData.GetLength(1);
			IntPtr rowMax;
			IntPtr colMax;
			IntPtr rowMin;
			IntPtr colMin;
			// This repeats the body of MaxMin2D, so the two have to be kept in step.
			Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc121(inputData, (IntPtr)rows, (IntPtr)columns, out maximum, out rowMax, out colMax, out minimum, out rowMin, out colMin));
			rowOfMaximum = (int)rowMax.ToInt64();
			columnOfMaximum = (int)colMax.ToInt64();
			rowOfMinimum = (int)rowMin.ToInt64();
			columnOfMinimum = (int)colMin.ToInt64();
		}
	}

}
