using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Dsp
{
	/// <summary>
	/// Contains a collection of methods to perform harmonic and spectral analysis on numeric data.
	/// This class cannot be inherited.
	/// </summary>
	/// <version>Analysis 5.0</version>
	public sealed class Transforms
	{
		/// <summary>
		/// Initializes a new instance of this class.
		/// </summary>
		private Transforms()
		{
		}

		/// <summary>
		/// The static constructor runs once per application domain, before the first use of any
		/// static member. It therefore guards every transform in this class.
		/// </summary>
		static Transforms()
		{
			// The new object is discarded straight away. Constructing it is the whole effect.
			new NationalInstruments.Restricted.AnalysisLicenser();
		}

		//
		// Fft_Overload_EDD
		//

		/// <summary>
		/// Computes the the fast Fourier transform (FFT) of a signal. 
		/// <para>
		/// NIMathNet function: Signal Processing.Fft
		/// </para>
		/// </summary>
		/// <remarks>
		/// This method has been obsoleted. Use one of the other Fft overloads instead: 
		/// Transforms.Fft(ComplexDouble[] data)
		/// Transforms.Fft(ComplexDouble[] inputData, bool shiftDC)
		/// 
		/// <para>Computes the Fast Fourier Transform (FFT) of a tiem-domain signal. 
		/// The signal's size must be a power of two.</para>
		/// </remarks>
		/// <param name="realData">
		/// <para>Input signal to be transformed.</para>
		/// <para>Real or complex data set.</para>
		/// <para>The size must be power of two.</para>
		/// <para>If the signal is real, the first element should be the zero frequecny (DC).</para>
		/// <para>If the signal is complex, the data should be organized in the standard FFT format (that is 
		/// the zero frequency element is at data[0]).</para>
		/// </param>
		/// <param name="imaginaryData">
		/// <para>The same as realData in the real case, or can be null when the signal is real.</para>
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// <para>Thrown when one of the following conditions is met:</para>
		/// <para>- realData is a nullptr</para>
		/// <para>- imaginaryData is a nullptr</para>
		/// </exception>
		/// <exception cref="AnalysisException">
		/// <para>Thrown when one of the following conditions is met:</para>
		/// <para>- The size of the input data array is invalid.</para>
		/// </exception>
		/// <example>  
		/// This example demonstrates how to compute the FFT of a complex signal
		/// using Transforms.Fft() and computes the power spectrum from the result.
		/// <code title="Example">
		/// using NationalInstruments.Analysis.Dsp;
		/// 
		///	namespace NationalInstruments.Analysis.Examples
		/// {
		///		class FftDoubleArrays
		///		{
		///			static void Main(string[] args){
		///				double[] realData = { 1.0, 2.0, 2.0, 1.0, 1.0, 0.0, 0.0, 0.0 }; 
		///				double[] imagData = { 0.0, 2.0, -2.0, -1.0, 1.0, -2.0, 2.0, -1.0 }; 				
		///			
		///				// compute the fft
		///				Console.Out.WriteLine("The original complex data:");
		///				for (int i = 0; i &lt; realData.Length; ++i)
		///				Console.WriteLine("(" + realData[i] + "," + imagData[i] + ")");
		///				Transforms.Fft(realData, imagData);
		///				// compute the power spectrum
		///				Console.Out.WriteLine("The Fourier Transform of the data:");
		///				for (int i = 0; i &lt; realData.Length; ++i)
		///				Console.WriteLine("(" + realData[i] + "," + imagData[i] + ")");
		///			
		///				double[] powerSpectrum = Transforms.PowerSpectrum(new ComplexDouble[8] {realData[0] + imagData[0] * new ComplexDouble(0, 1), 
		///										  realData[1] + imagData[1] * new ComplexDouble(0, 1), 
		///										  realData[2] + imagData[2] * new ComplexDouble(0, 1), 
		///										  realData[3] + imagData[3] * new ComplexDouble(0, 1), 
		///										  realData[4] + imagData[4] * new ComplexDouble(0, 1), 
		///										  realData[5] + imagData[5] * new ComplexDouble(0, 1), 
		///										  realData[6] + imagData[6] * new ComplexDouble(0, 1), 
		///										  realData[7] + imagData[7] * new ComplexDouble(0, 1)});
		/// 
		/// 
		///				Console.Out.WriteLine("The Power Spectrum of the data:");
		///				for (int i = 0; i &lt; powerSpectrum.Length; i++)
		///				Console.WriteLine(powerSpectrum[i]);
		/// 
		///				Console.Read();
		///			} 			
		///		}
		/// }
		/// </code>
		/// </example>
		/// <version>Analysis 1.0</version>
		[Obsolete("Use an overload of this method to achieve the same functionality.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void Fft(double[] realData,
			double[] imaginaryData)
		{
			// Check input arguments
			if (realData == null)
			{
				// Each argument is checked before its Length is read, so a null gives an
				// ArgumentNull error rather than a NullReferenceException.
				throw Restricted.ExceptionBuilderBase.ArgumentNull("realData");
			}

			if (imaginaryData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("imaginaryData");
			}

			// The size of the input array - realData and imaginaryData - must be equal and realData.length must be power of two.
			if (realData.Length != imaginaryData.Length)
			{
				// Both arrays must be the same length because the native call receives a single
				// length that applies to both.
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
			}

			// In the legacy in-place form, the native routine overwrites realData and
			// imaginaryData with the spectrum.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc77(realData, imaginaryData, (IntPtr)realData.Length));
		}



		/// <summary>
		/// Computes the fast Fourier transform (FFT) of a signal. 
		/// </summary>
		/// <remarks>
		/// <para> Computes the Fast Fourier Transform (FFT) of a time-domain signal. 
		/// The size of the time domain signal (specified by data.length) must be power of two.</para>
		/// <note type="note">Unlike FFTW, in which FFT takes a pointer to input data and a pointer 
		/// to output data and modifies the output array in place, the Transforms.Fft methods
		/// modify the input data array in place with the results. To use the original 
		/// input data after calling a Transforms.Fft method, ensure that you 
		/// make a copy of your input data.</note>
		/// <para> You can get better performance in your code by reusing the output array, for
		/// example, by using a pool of arrays. This reduces the amount that the garbage collector
		/// must work, which means fewer Garbage Collection pauses in your code, which decreases the
		/// amount of jitter that your code experiences. For more information, see 
		/// "Using Arrays in .NET with nimathnet_net Functions" in the Analysis help.</para>
		/// </remarks>
		/// <param name="data">
		/// <para>The input data. </para>
		/// <para>Input signal to be transformed. </para>
		/// <para>The time domain signal. </para>
		/// <para>Size must be power of two. </para>
		/// <para>Modified to the FFT after the call. </para>
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <para>Thrown when following condition is met:</para>
		/// <para>- data is null.</para>
		/// </exception>
		/// <exception cref="AnalysisException">
		/// <para>Thrown when following condition is met:</para>
		/// <para>- nextPowerOfTwo(data.Length) is invalid.</para>
		/// </exception>
		/// <version>Analysis 5.0</version>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void Fft(ComplexDouble[] data)
		{
			// Check input arguments.
			if (data == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("data");
			}

			ComplexDouble[] outputData = new ComplexDouble[data.Length];

			// The same length goes in as both the input size and the transform size, so nothing is
			// zero-padded or truncated. shiftDC is fixed to false here, so DC stays at index 0 of
			// the result.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc263(data, (IntPtr)data.Length, (IntPtr)data.Length, IntPtr.Zero, false, outputData));

			// Copying over the caller's array keeps the contract that data holds the transform
			// after the call. If this line were removed, the method would compute a result and
			// then throw it away, leaving data unchanged.
			Array.Copy(outputData, data, data.Length);
		}




		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.Fft
		//

		/// <summary>
		/// <para>Computes the fast Fourier transform (FFT) of a signal. </para>
		/// </summary>
		/// <param name="inputData"><para>Input signal to be transformed. </para>
		/// <para>Size must be power of two. </para>
		/// <para>The time domain signal. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <returns>The fast Fourier transform of the input time-domain signal. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- inputData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] Fft(ComplexDouble[] inputData, bool shiftDC)
		{
			// Check input arguments.
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// Preallocate the output
			ComplexDouble[] outputData = new ComplexDouble[inputData.Length];

			// Equal input and transform lengths mean no padding and no truncation.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc263(inputData, (IntPtr)inputData.Length, (IntPtr)inputData.Length, IntPtr.Zero, shiftDC, outputData));
			return (outputData);
		}

		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.Fft
		//

		/// <summary>
		/// <para>Computes the fast Fourier transform (FFT) of a signal. </para>
		/// </summary>
		/// <param name="inputData"><para>Input signal to be transformed. </para>
		/// <para>Size must be power of two. </para>
		/// <para>The time domain signal. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <param name="fftSize"><para>The size of the FFT. </para>
		/// <para>This input must be a power of 2. </para>
		/// <para>If the specified FFT size is greater than the size of the input signal,
		/// the sequence is zero-padded to the FFT size; if it is smaller, the input sequence
		/// is truncated. </para>
		/// <para></para></param>
		/// <returns>The fast Fourier transform of the input time-domain signal. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- inputData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] Fft(ComplexDouble[] inputData, bool shiftDC, int fftSize)
		{
			// Check input arguments.
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// A zero or negative fftSize is not rejected here. It falls back to the input length,
			// so 8 samples with fftSize 0 give an 8-point transform.
			if (fftSize <= 0)
			{
				fftSize = inputData.Length;
			}

			// Preallocate the output
			ComplexDouble[] outputData = new ComplexDouble[fftSize];

			// The input length and the transform size are passed separately, so the native routine
			// can tell whether to pad or to truncate.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc263(inputData, (IntPtr)inputData.Length, (IntPtr)fftSize, IntPtr.Zero, shiftDC, outputData));
			return (outputData);
		}


		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.RealFft
		//

		/// <summary>
		/// <para>Computes the fast Fourier transform (FFT) of a real-valued signal. </para>
		/// </summary>
		/// <param name="realData"><para>The real-valued time-domain signal to be transformed. </para>
		/// <para></para></param>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- realData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] RealFft(double[] realData)
		{
			// Check input arguments.
			if (realData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("realData");
			}

			// The real input gives complex output of the same length, with both halves of the
			// spectrum present.
			ComplexDouble[] fft = new ComplexDouble[realData.Length];

			// Input length and transform size are equal and shiftDC is false, so this is the plain
			// unshifted transform.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc262(realData, (IntPtr)realData.Length, (IntPtr)realData.Length, IntPtr.Zero, false, fft));

			return (fft);
		}


		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.RealFft
		//

		/// <summary>
		/// <para>Computes the fast Fourier transform (FFT) of a real-valued signal. </para>
		/// </summary>
		/// <param name="realData"><para>The real-valued time-domain signal to be transformed. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <param name="fftSize"><para>This input must be a power of 2. </para>
		/// <para>If the specified FFT size is greater than the size of the input signal,
		/// the sequence is zero-padded to the FFT size; if it is smaller, the input sequence
		/// is truncated. </para>
		/// <para></para></param>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- realData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] RealFft(double[] realData, bool shiftDC, int fftSize)
		{
			// Check input arguments.
			if (realData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("realData");
			}

			// Unlike the complex Fft overload, this one throws for a zero or negative fftSize
			// instead of falling back to the input length.
			if (fftSize <= 0)
			{
				throw ExceptionBuilder.InvalidIndex("fftSize");
			}

			// The output holds fftSize complex bins whatever the input length is. For example, 5
			// real samples with fftSize 8 yield 8 bins.
			ComplexDouble[] fft = new ComplexDouble[fftSize];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc262(realData, (IntPtr)realData.Length, (IntPtr)fftSize, IntPtr.Zero, shiftDC, fft));

			return (fft);
		}


		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.RealFft
		//

		/// <summary>
		/// <para>Computes the fast Fourier transform (FFT) of a real-valued signal. </para>
		/// </summary>
		/// <param name="realData"><para>The real-valued time-domain signal to be transformed. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- realData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] RealFft(double[] realData, bool shiftDC)
		{
			// Check input arguments.
			if (realData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("realData");
			}

			// The output length equals the input length, and only the DC placement depends on
			// shiftDC.
			ComplexDouble[] fft = new ComplexDouble[realData.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc262(realData, (IntPtr)realData.Length,
				(IntPtr)realData.Length, IntPtr.Zero, shiftDC, fft));

			return (fft);
		}



		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.RealFft2D
		//

		/// <summary>
		/// <para>Computes the 2D fast Fourier transform (FFT) of a real-valued signal. </para>
		/// </summary>
		/// <param name="realData"><para>The real-valued time-domain signal to be transformed. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- realData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] RealFft2D(double[,] realData, bool shiftDC)
		{
			if (realData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("realData");
			}

			// Dimension 0 is read as rows and dimension 1 as columns, and the output keeps that
			// orientation.
			int rows = realData.GetLength(0);
			int columns = realData.GetLength(1);
			ComplexDouble[,] fft = new ComplexDouble[rows, columns];

			// The input size and the transform size are passed as the same values, so there is no
			// padding or truncation in this overload.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc266(realData, (IntPtr)rows, (IntPtr)columns, (IntPtr)rows, (IntPtr)columns,
				shiftDC, fft));

			return (fft);
		}

		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.RealFft2D
		//

		/// <summary>
		/// Computes the two-dimensional fast Fourier transform (FFT) for a two-dimensional real signal. 
		/// </summary>
		/// <param name="realData"> The two-dimensional input signal</param>
		/// <param name="shiftDC"> Indicates whether to move the DC component 
		/// to the center of the output matrix. Specify <b>false</b> to leave
		/// the DC component in the first row and first column.</param>
		/// <param name="rowsForFft"> The number of rows in the transform</param>
		/// <param name="columnsForFft"> The number of columns in the transform
		/// </param>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] RealFft2D(double[,] realData, bool shiftDC, int rowsForFft, int columnsForFft)
		{
			if (realData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("realData");
			}

			// The requested transform dimensions must be positive. There is no fallback to the
			// input dimensions here.
			if (rowsForFft <= 0)
			{
				throw ExceptionBuilder.InvalidIndex("rowsForFft");
			}

			if (columnsForFft <= 0)
			{
				throw ExceptionBuilder.InvalidIndex("columnsForFft");
			}

			// The input dimensions are passed separately from the requested ones, so the native
			// routine can pad or truncate each axis independently.
			int rows = realData.GetLength(0);
			int columns = realData.GetLength(1);
			// The output takes the requested shape. For example, a 3x5 input with 4x8 requested
			// returns 4x8.
			ComplexDouble[,] fft = new ComplexDouble[rowsForFft, columnsForFft];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc266(realData, (IntPtr)rows, (IntPtr)columns, (IntPtr)rowsForFft, (IntPtr)columnsForFft,
				shiftDC, fft));

			return (fft);
		}



		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.InverseFft
		//

		/// <summary>
		/// <para>Computes the inverse fast Fourier transform (FFT) of a complex signal. </para>
		/// </summary>
		/// <remarks>
		/// This method has been obsoleted. Use Transforms.InverseFft(ComplexDouble[] fft) or
		/// Transforms.InverseFft(ComplexDouble[] fft, bool shiftDC) instead.
		/// </remarks>
		/// <param name="realData"><para>The real part of the complex signal to be transformed. </para>
		/// <para></para></param>
		/// <param name="imaginaryData"><para>The imaginary part of the complex signal to be transformed. </para>
		/// <para></para></param>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- realData is a null reference (Nothing in Visual Basic).</para>
		/// <para>- imaginaryData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		/// <exception cref="NationalInstruments.Analysis.Dsp.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>- The input arrays is of different size.</para>
		/// </exception>
		[Obsolete("Use an overload of this method to achieve the same functionality.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void InverseFft(double[] realData,
			double[] imaginaryData)
		{
			// Check input arguments
			if (realData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("realData");
			}

			if (imaginaryData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("imaginaryData");
			}

			// The size of the input array - realData and imaginaryData - must be equal and realData.length must be power of two.
			if (realData.Length != imaginaryData.Length)
			{
				// Only matching lengths are checked here. Any size rule beyond that is left to the
				// native status check below.
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
			}

			// realData and imaginaryData are overwritten with the time-domain signal.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc102(realData, imaginaryData, (IntPtr)realData.Length));
		}

		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.InverseFft
		//

		/// <summary>
		/// <para>Computes the inverse fast Fourier transform (FFT) of a complex signal. </para>
		/// </summary>
		/// <remarks>
		/// <para>The length of the input FFT data (specified by fft.length) must be power
		/// of two. </para>
		/// <note type="note">Unlike FFTW, in which FFT takes a pointer to input data and a pointer 
		/// to output data and modifies the output array in place, the Transforms.Fft methods
		/// modify the input data array in place with the results. To use the original 
		/// input data after calling a Transforms.Fft method, ensure that you 
		/// make a copy of your input data.</note>
		/// <para> You can get better performance in your code by reusing the output array, for
		/// example, by using a pool of arrays. This reduces the amount that the garbage collector
		/// must work, which means fewer Garbage Collection pauses in your code, which decreases the
		/// amount of jitter that your code experiences. For more information, see 
		/// "Using Arrays in .NET with nimathnet_net Functions" in the Analysis help.</para>
		/// </remarks>
		/// <param name="fft"><para>The input data. </para>
		/// <para>The complex signal to be inverse transformed. </para>
		/// <para>The length must be power of two. </para>
		/// <para>Modified to be the time domain signal after the call. </para></param>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when following condition is met:
		/// <para>- fft is null.</para>
		/// </exception>
		/// <exception cref="NationalInstruments.Analysis.Dsp.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>- fft.length is not power of two.</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void InverseFft(ComplexDouble[] fft)
		{
			if (fft == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("fft");
			}

			// The native routine writes into a separate buffer, and the result is then copied back
			// so that fft holds the inverse on return.
			ComplexDouble[] outputData = new ComplexDouble[fft.Length];

			// shiftDC is fixed to false in this overload.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc265(fft, (IntPtr)fft.Length, IntPtr.Zero, false, outputData));

			// This copy is what gives the in-place contract. Without it the fft array would be
			// left unchanged.
			Array.Copy(outputData, fft, fft.Length);
		}

		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.InverseFft
		//

		/// <summary>
		/// <para>Computes the inverse fast Fourier transform (FFT) of a complex signal. </para>
		/// </summary>
		/// <param name="fft"><para>The complex signal to be inverse transformed. </para>
		/// <para>The length must be power of two. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <returns>The inverse fast Fourier transform of the input. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- fft is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] InverseFft(ComplexDouble[] fft, bool shiftDC)
		{
			if (fft == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("fft");
			}

			// A new output array is returned here, and the input fft array is not overwritten by
			// this method.
			ComplexDouble[] outputData = new ComplexDouble[fft.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc265(fft, (IntPtr)fft.Length, IntPtr.Zero, shiftDC, outputData));

			return (outputData);
		}




		/// <overloads>
		/// <summary>
		/// Computes the inverse fast Fourier transform (FFT) of a complex signal. 
		/// </summary>
		/// <version>Analysis 1.0</version>
		/// </overloads>
		//
		// Fft_Overload_EDD
		//

		/// <summary>
		/// Computes the inverse fast Fourier transform (FFT) of a complex signal. 
		/// </summary>
		/// <remarks>This method has been obsoleted. Use one of the other InverseFft overloads instead:
		/// <para>Transforms.InverseFft(ComplexDouble[] fft)</para>
		/// <para>Transforms.InverseFft(ComplexDouble[] fft, bool shiftDC)</para>
		/// <para>Computes the inverse fast Fourier transform (FFT) of a complex signal.
		/// The length of the input (specified by realData.length) must be power of two.</para>
		/// </remarks>
		/// <param name="realData">
		/// <para>The input signal to be inverse transformed.</para>
		/// <para>The size must be power of two.</para>
		/// <para>The real part of the signal, or null if the signal is real and imaginaryData contains all data.</para>
		/// </param>
		/// <param name="imaginaryData">
		/// <para>The imaginary part of the signal, or null if the signal is real and only imaginaryData contains all the data.</para>
		/// </param>
		/// <exception cref="System.ArgumentNullException">
		/// <para>Thrown when one of the following conditions is met:</para>
		/// <para>- realData is a nullptr</para>
		/// <para>- imaginaryData is a nullptr</para>
		/// </exception>
		/// <exception cref="AnalysisException">
		/// <para>Thrown when one of the following conditions is met:</para>
		/// <para>- nextPowerOfTwo(realData.Length) is invalid.</para>
		/// </exception>
		/// <example>  
		/// This example demonstrates how to compute the inverse FFT of a complex signal
		/// using InverseFft() and computes the power spectrum from the result.
		/// <code title="Example">
		/// using NationalInstruments.Analysis.Dsp;
		/// 
		///	namespace NationalInstruments.Analysis.Examples
		/// {
		///		class InverseFftDoubleArrays
		///		{
		///			static void Main(string[] args){
		///				double[] realData = { 11.25, -3.49916, -2.50084, -1.5836, -0.283604, -0.75, 0.533604, 1.5 }; 
		///				double[] imagData = { 0.0, -3.34877, 0.348772, 3.24179, 4.56771, 0.0, -4.56771, -3.24179 }; 				
		///			
		///				// compute the fft
		///				Console.Out.WriteLine("The original complex data:");
		///				for (int i = 0; i &lt; realData.Length; ++i)
		///				Console.WriteLine("(" + realData[i] + "," + imagData[i] + ")");
		///				Transforms.InverseFft(realData, imagData);
		///				// compute the power spectrum
		///				Console.Out.WriteLine("The inverse Fourier transform of the data:");
		///				for (int i = 0; i&lt; realData.Length; ++i)
		///				Console.WriteLine("(" + realData[i] + "," + imagData[i] + ")");
		///			
		///				double[] powerSpectrum = Transforms.PowerSpectrum(new ComplexDouble[8] {realData[0] + imagData[0] * new ComplexDouble(0, 1), 
		///										  realData[1] + imagData[1] * new ComplexDouble(0, 1), 
		///										  realData[2] + imagData[2] * new ComplexDouble(0, 1), 
		///										  realData[3] + imagData[3] * new ComplexDouble(0, 1), 
		///										  realData[4] + imagData[4] * new ComplexDouble(0, 1), 
		///										  realData[5] + imagData[5] * new ComplexDouble(0, 1), 
		///										  realData[6] + imagData[6] * new ComplexDouble(0, 1), 
		///										  realData[7] + imagData[7] * new ComplexDouble(0, 1)});
		/// 
		/// 
		///				Console.Out.WriteLine("The Power Spectrum of the data:");
		///				for (int i = 0; i &lt; powerSpectrum.Length; i++)
		///				Console.WriteLine(powerSpectrum[i]);
		/// 
		///				Console.Read();
		///			} 			
		///		}
		/// }
		/// </code>
		/// </example>
		/// <version>Analysis 1.0</version>
		[Obsolete("Use an overload of this method to achieve the same functionality.")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] InverseRealFft(double[] realData,
			double[] imaginaryData)
		{
			// Check input arguments
			if (realData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("realData");
			}

			if (imaginaryData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("imaginaryData");
			}

			// The size of the input array - realData and imaginaryData - must be equal and realData.length must be power of two.
			if (realData.Length != imaginaryData.Length)
			{
				// One length is passed for both parts, so they must match before the native call.
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
			}

			// The native call works on realData directly.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc148(realData, imaginaryData, (IntPtr)realData.Length));

			// The array returned is the caller's realData instance, not a copy. Changing it
			// afterwards also changes the caller's array.
			return realData;
		}

		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.InverseRealFft
		//

		/// <summary>
		/// <para>Computes the inverse fast Fourier transform (FFT) of a complex signal. </para>
		/// </summary>
		/// <param name="fft"><para>The complex signal to be inverse transformed. </para>
		/// <para>The length must be power of two. </para>
		/// <para></para></param>
		/// <returns>The inverse fast Fourier transform of the input. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- fft is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] InverseRealFft(ComplexDouble[] fft)
		{
			if (fft == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("fft");
			}

			// The inverse of a complex spectrum is returned as real samples, one per input bin, so
			// 8 bins give 8 samples.
			double[] outputData = new double[fft.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc264(fft, (IntPtr)fft.Length, IntPtr.Zero, false, outputData));

			return outputData;
		}


		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.InverseRealFft
		//

		/// <summary>
		/// <para>Computes the inverse fast Fourier transform (FFT) of a complex signal. </para>
		/// </summary>
		/// <param name="fft"><para>The complex signal to be inverse transformed. </para>
		/// <para>The length must be power of two. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <returns>The inverse fast Fourier transform of the input. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- fft is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] InverseRealFft(ComplexDouble[] fft, bool shiftDC)
		{
			if (fft == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("fft");
			}

			// The output length equals the input length whatever the value of shiftDC.
			double[] outputData = new double[fft.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc264(fft, (IntPtr)fft.Length, IntPtr.Zero, shiftDC, outputData));
		 
			return outputData;
		}


		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.PowerSpectrum
		//

		/// <summary>
		/// <para>Computes the power spectrum for complex and real waveforms. </para>
		/// </summary>
		/// <param name="data"><para>The input waveform.</para>
		/// <para>This array can represent real or complex signals. </para>
		/// <para>In the case of a real signal, the elements of this array are interleaved as series of  "Re Im" elements.</para>
		/// <para> The length of this array is N*2 where N is the number of time domain signals. </para>
		/// <para>In the case of a complex signal, the standard FFT output format is used. </para>
		/// <para> The length of this array is N where N is the length of the transform. </para>
		/// <para></para></param>
		/// <exception cref="Restricted.ArgumentNullException">
		/// <para>Thrown when one of the following conditions is met:</para>
		/// <para>- data is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">
		/// The size of the data is invalid.
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void PowerSpectrum(double[] data)
		{
			if (data == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("data");
			}

			// No output array is allocated, so the power spectrum replaces the contents of data in
			// place.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc161(data, (IntPtr)data.Length));
		}

		// Power Spectrum given a complex spectrum which is the output of the DFT on a real
		// input time sequence.  The input is an array of double complex numbers presumably
		// representing the DFT or FFT (both normal and inverse) of complex time sequence and
		// the output is an array representing the power spectrum of the time domain sequence.
		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.PowerSpectrum
		//

		/// <summary>
		/// <para>Computes the power spectrum for complex and real waveforms. </para>
		/// </summary>
		/// <param name="data"><para>Array containing the points of the FFT of the input signal. </para>
		/// <para></para></param>
		/// <returns>The single-sided spectrum (power spectrum) of the input signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- data is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] PowerSpectrum(ComplexDouble[] data)
		{
			// The data length is read once and used both for the allocation and for the length
			// passed to the native call, so the two cannot disagree.
			if (data == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("data");
			}

			int dataLength = data.Length;

			// The output has one value per input bin, so 8 complex bins give 8 power values.
			double[] powerSpectrum = new double[dataLength];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc467(data, (IntPtr)dataLength, powerSpectrum));

			return (powerSpectrum);
		}





		// *****************************************************
		// nimathnet_dsp_net.fasthartleytransform
		// Computes fast Hartley transform of given data.
		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.FastHartley
		//

		/// <summary>
		/// <para>Computes the fast Hartley transform (FHT) of an array of input data.</para>
		/// <para>The Fast Haritias Identity of a time domain signal is the real part minus the Imaginary part
		/// of its FFT</para>
		/// <para>The fast Hartley transform inputs real or complex data of N elements and outputs real data of N
		/// elements. The input and output arrays have the elements arranged as follows.</para>
		/// </summary>
		/// <param name="data"><para>The input data. </para>
		/// <para>Real or complex data set. </para>
		/// <para>The size must be power of 2. </para>
		/// <para>If the signal is real, the first element should be the zero frequency. </para>
		/// <para>If the signal is complex, the data should be organized in the standard FFT format (first
		/// element being DC). </para>
		/// <para>Modified to 'FHT' after the call. </para></param>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- data is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>- data.Length is not power of two.</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void FastHartley(double[] data)
		{
			if (data == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("data");
			}

			// The transform is done in place on data, and no new array is created.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc78(data, (IntPtr)data.Length));
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.inversefasthartley
		//

		/// <summary>
		/// <para>Computes the inverse fast Hartley transform (FHT) of an array of input data.</para>
		/// <para>The Fast Haritias Identity of a time domain signal is the real part minus the Imaginary part
		/// of its FFT</para>
		/// <para>The fast Hartley transform inputs real or complex data of N elements and outputs real data of N
		/// elements. The input and output arrays have the elements arranged as follows.</para>
		/// </summary>
		/// <param name="data"><para>The input data. </para>
		/// <para>Real or complex data set. </para>
		/// <para>The size must be power of 2. </para>
		/// <para>If the signal is real, the first element should be the zero frequency. </para>
		/// <para>If the signal is complex, the data should be organized in the standard FFT format (first
		/// element being DC). </para>
		/// <para>Modified to 'FHT' after the call. </para></param>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- data is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>- data.Length is not power of two.</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void InverseFastHartley(double[] data)
		{
			if (data == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("data");
			}

			// The inverse Hartley transform also overwrites data in place.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc103(data, (IntPtr)data.Length));
		}




		//
		// NIMATHNET_NET:  nid_dsp_net.fasthilbert
		//

		/// <overloads>
		/// <summary>
		/// <para>Computes the fast Hilbert transform (FFT) of an array of input data.</para>
		/// <para>The Hilbert Transform in Time Domain is 90 phase shifted version of the
		/// singal.</para>
		/// <para>The Hilbert Transform in Frequency Domain is a 90 degree anti-clockwise
		/// rotation of the complex data.</para>
		/// </summary>
		/// </overloads>
		/// <summary>
		/// <para>Computes the fast Hilbert transform (FFT) of an array of input data.</para>
		/// <para>The Hilbert Transform in Time Domain is 90 phase shifted version of the
		/// singal.</para>
		/// <para>The Hilbert Transform in Frequency Domain is a 90 degree anti-clockwise
		/// rotation of the complex data.</para>
		/// </summary>
		/// <param name="data"><para>The input data. </para>
		/// <para>Real or complex data set. </para>
		/// <para>The size must be power of 2. </para>
		/// <para>If the signal is real, the first element should be the zero frequency. </para>
		/// <para>If the signal is complex, the data should be organized in the standard FFT format (first
		/// element being DC). </para>
		/// <para>Modified to 'FHT' after the call. </para></param>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- data is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>- data.Length is not power of two.</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void FastHilbert(double[] data)
		{
			if (data == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("data");
			}

			// The Hilbert result replaces the contents of data.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc75(data, (IntPtr)data.Length));
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.inversefasthilbert
		//

		/// <summary>
		/// <para>Computes the inverse fast Hilbert transform (FFT) of an array of input data.</para>
		/// <para>The Hilbert Transform in Time Domain is 90 phase shifted version of the
		/// singal.</para>
		/// <para>The Hilbert Transform in Frequency Domain is a 90 degree anti-clockwise
		/// rotation of the complex data.</para>
		/// </summary>
		/// <param name="data"><para>The input data. </para>
		/// <para>Real or complex data set. </para>
		/// <para>The size must be power of 2. </para>
		/// <para>If the signal is real, the first element should be the zero frequency. </para>
		/// <para>If the signal is complex, the data should be organized in the standard FFT format (first
		/// element being DC). </para>
		/// <para>Modified to 'FHT' after the call. </para></param>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- data is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>- data.Length is not power of two.</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void InverseFastHilbert(double[] data)
		{
			if (data == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("data");
			}

			// The inverse Hilbert result replaces the contents of data.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc76(data, (IntPtr)data.Length));
		}





		//
		// NIMATHNET_NET:  nid_dsp_net.crossspectrum
		//

		/// <overloads>
		/// <summary>
		/// Computes the cross power spectrum of two arrays.
		/// </summary>
		/// <remarks>
		/// This function computes the cross power spectrum of the input signals:
		/// <c>CPS = CPS = 2 * fft(inputX)* (complex conjugate(fft(inputY))) / inputX.length.</c>
		/// There are three overloaded functions for CrossSpectrum.
		/// <para>One computes the cross power spectrum out of real data.</para>
		/// <para>Another computes the cross power spectrum out of complex data.</para>
		/// <para>The last one returns both real and imaginary part of the cross power spectrum giving the real data.</para>
		/// </remarks>
		/// <param name="inputYData">This is the magnitude response.</param>
		/// <param name="inputXData">This is the impulse response.</param>
		/// <version>Analysis 1.0</version>
		/// </overloads>
		/// <summary>
		/// <para>Computes the cross power spectrum of two arrays.</para>
		/// </summary>
		/// <param name="inputXData"><para>This is the impulse response. </para>
		/// <para></para></param>
		/// <param name="inputYData"><para>This is the magnitude response. </para>
		/// <para></para></param>
		/// <returns>The cross power spectrum of inputXData, inputYData. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- inputXData is a null reference (Nothing in Visual Basic).</para>
		/// <para>- inputYData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] CrossSpectrum(double[] inputXData, double[] inputYData)
		{
			// A null check precedes the length comparison, which reads both arrays.
			if (inputXData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputXData");
			}

			if (inputYData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputYData");
			}

			// Only the overlapping length is transformed. With 10 X samples and 8 Y samples, the
			// transform size is 8 and the last 2 X samples are ignored.
			int transformSize = System.Math.Min(inputXData.Length, inputYData.Length);

			// Both part arrays match the transform size so they can be combined element by element
			// afterwards.
			double[] realData = new double[transformSize];
			double[] imaginaryData = new double[transformSize];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc36(inputXData, inputYData, (IntPtr)transformSize, realData, imaginaryData));

			// Pairs realData[i] with imaginaryData[i] into one complex bin. Both arrays were
			// allocated with the same length above.
			return ComplexDouble.ComposeArray(realData, imaginaryData);
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.crossspectrum
		//

		/// <summary>
		/// <para>Computes the cross power spectrum of two arrays.</para>
		/// </summary>
		/// <param name="inputXData"><para>This is the impulse response. </para>
		/// <para></para></param>
		/// <param name="inputYData"><para>This is the magnitude response. </para>
		/// <para></para></param>
		/// <returns>The cross power spectrum of inputXData, inputYData. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- inputXData is a null reference (Nothing in Visual Basic).</para>
		/// <para>- inputYData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] CrossSpectrum(ComplexDouble[] inputXData, ComplexDouble[] inputYData)
		{
			if (inputXData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputXData");
			}

			if (inputYData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputYData");
			}

			// The length of the shorter input sets the size of the cross spectrum. An empty input
			// on either side gives a transform size of 0.
			int transformSize = System.Math.Min(inputXData.Length, inputYData.Length);


			// The result has the overlap length of the two inputs.
			ComplexDouble[] crossSpectrum = new ComplexDouble[transformSize];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc468(inputXData, inputYData, (IntPtr)transformSize, crossSpectrum));

			return (crossSpectrum);
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.crossspectrum
		//

		/// <summary>
		/// Computes the cross power spectrum of two arrays.
		/// </summary>
		/// <param name="inputXData">This is the impulse response.</param>
		/// <param name="inputYData">This is the magnitude response.</param>
		/// <param name="realData">This is the output real part.</param>
		/// <param name="imaginaryData">This is the output imaginary part.</param>
		/// <version>Analysis 1.0</version>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void CrossSpectrum(double[] inputXData,
			double[] inputYData,
			out double[] realData,
			out double[] imaginaryData)
		{
			if (inputXData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputXData");
			}

			if (inputYData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputYData");
			}

			// The same rule holds here. The out arrays get the overlap length, so 12 and 16
			// samples give 12 values each.
			int transformSize = System.Math.Min(inputXData.Length, inputYData.Length);

			// The out arrays are assigned before the native call. They are therefore always set if
			// the call throws past this point, but their contents are only meaningful when the
			// check passes.
			realData = new double[transformSize];
			imaginaryData = new double[transformSize];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc36(inputXData, inputYData, (IntPtr)transformSize, realData, imaginaryData));
		}



		//
		// NIMATHNET_NET:  nid_dsp_net.impulseresponse
		//

		/// <summary>
		/// Computes the impulse response of a stimulus and response.
		/// </summary>
		/// <remarks>
		/// This function computes the impulse response of the stimulus and response signals by
		/// the following procedure: compute the cross power spectrum of the
		/// two signals --&gt; contrust the point conjugate of the cross power
		/// spectrum--&gt; compute the inverse fft. If there is no delay between
		/// the stimulus and response, the output impulse response starts at
		/// t=0.
		/// </remarks>
		/// <param name="stimulus">This is the impulse response.</param>
		/// <param name="response">This is the magnitude response.</param>
		/// <returns>The impulse response of stimulus and response.</returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- response is a null reference (Nothing in Visual Basic).</para>
		/// <para>- stimulus is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		/// <exception cref="NationalInstruments.Analysis.Dsp.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>- response and stimulus do not have the same length.</para>
		/// </exception>
		/// <version>Analysis 1.0</version>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] ImpulseResponse(double[] stimulus, double[] response)
		{
			// Stimulus is checked first, so when both arguments are null the error names stimulus.
			if (stimulus == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("stimulus");
			}

			if (response == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("response");
			}

			// Stimulus and response must have equal length, even though the size below is computed
			// as a minimum.
			if (stimulus.Length != response.Length)
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
			}

			// After the equality check, this minimum always equals stimulus.Length.
			int impulseResponseSize = System.Math.Min(stimulus.Length, response.Length);

			double[] impResponse = new double[impulseResponseSize];

			// The native call fills impResponse, which has the shared input length.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc94(stimulus, response, (IntPtr)impulseResponseSize, impResponse));

			return (impResponse);
		}



		//
		// NIMATHNET_NET:  nid_dsp_net.networkfunctions
		//

		/// <summary>
		/// <para>Computes the system transfer function between two sets of data. 
		/// </para>
		/// </summary>
		/// <remarks>The NetworkFunctions function yields a cross power spectrum estimate.
		/// It will also yield a frequency response and the coherence function. This function averages successive
		/// computations of the spectra to over come noise and reduce the variance. If the user only passes in one
		/// respose set, then the cross power sepectrum will be laid out as a single dimension array.  
		/// If the user passes in multiple response sets the output cross power spectrum will be laid out in a two
		/// dimensional arrays in row major format where the number of rows corresponds to the number of
		/// responses and the number of columns corresponds to the size of frequency estimation generated by
		/// direct FFT based methods. The same holds true for frequency response. If the user only passes in
		/// one stimulus set the impulse response will be laid out as a single header the same length as the response
		/// header. If the user passes stimulus more than once the impulse response will be laid out in two dimensional
		/// arrays of size number of stimulus sets by the number of bins in the direct FFT.
		/// </remarks>
		/// <param name="stimulus"><para>Data set recorded by the user stimulus. Multiple stimuli may be passed in.</para>
		/// <para></para></param>
		/// <param name="response"><para>Data set recorded by the user response. Multiple responses may be passed in. The experimental
		/// data is aligned so that 0 Hz is in the first bin, the positive frequencies increase thereafter until the
		/// highest positive frequency is recorded in bin N/2, then the frequencies are negative increasing in
		/// absolute value until the smallest value is recorded in bin N-1. The data are recorded in a two
		/// dimensional array where the first dimension is the number of data collections and the second
		/// dimension is the data collected where the ordering descibed above pertains.</para>
		/// <para></para></param>
		/// <param name="dt"><para>Interval between successive points in the dependent variable, usually, time expressed
		/// in seconds.</para>
		/// <para></para></param>
		/// <param name="crossPowerSpectrumMagnitude"><para>Magnitude of cross.power.spectrum estimate.</para>
		/// <para></para></param>
		/// <param name="crossPowerSpectrumPhase"><para></para></param>
		/// <param name="frequencyResponseMagnitude"><para>Magntiude of frequency.response or transfer function.</para>
		/// <para></para></param>
		/// <param name="frequencyResponsePhase"><para></para></param>
		/// <param name="coherence"><para>Squared coherence function for transfer function.</para>
		/// <para></para></param>
		/// <param name="impulseResponse"><para></para></param>
		/// <param name="df"><para>Interval in frequency domain.</para>
		/// <para></para></param>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- response is a null reference (Nothing in Visual Basic).</para>
		/// <para>- stimulus is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		/// <exception cref="NationalInstruments.Analysis.Dsp.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>- response and stimulus are not the same size.</para>
		/// </exception>
		/// <version>Analysis 1.0</version>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static void NetworkFunctions(double[,] stimulus, double[,] response,
			double dt,
			out double[] crossPowerSpectrumMagnitude,
			out double[] crossPowerSpectrumPhase,
			out double[] frequencyResponseMagnitude,
			out double[] frequencyResponsePhase,
			out double[] coherence,
			out double[] impulseResponse,
			out double df)
		{
			// Both arrays are checked for null before GetLength is called on either one.
			if (stimulus == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("stimulus");
			}

			if (response == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("response");
			}

			// Both dimensions of each array are compared below, not just the total element count.
			int rowsStimulus = stimulus.GetLength(0);
			int columnsStimulus = stimulus.GetLength(1);
			int rowsResponse = response.GetLength(0);
			int columnsResponse = response.GetLength(1);

			// Both dimensions must match. Equal element counts arranged differently, such as 2x8
			// against 4x4, are still rejected.
			if ((rowsStimulus != rowsResponse) || (columnsStimulus != columnsResponse))
			{
				throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
			}

			// Columns are the samples per record and rows are the number of records, as the
			// argument order of the native call shows.
			int dataLengthOut = columnsStimulus;
			int rowsOut = rowsStimulus;

			// Every spectrum-type output holds half the columns, using integer division. For
			// example, 1024 columns give 512 bins, and 1023 columns give 511.
			crossPowerSpectrumMagnitude = new double[dataLengthOut / 2];
			crossPowerSpectrumPhase = new double[dataLengthOut / 2];
			frequencyResponseMagnitude = new double[dataLengthOut / 2];
			frequencyResponsePhase = new double[dataLengthOut / 2];
			coherence = new double[dataLengthOut / 2];
			// The impulse response keeps the full column count, so it is twice the length of the
			// spectrum outputs when the column count is even.
			impulseResponse = new double[dataLengthOut];

			// df comes only from the native call. If that call reports failure, the check throws
			// and the out values should not be used.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc129(stimulus, response, (IntPtr)dataLengthOut, (IntPtr)rowsOut, dt, crossPowerSpectrumMagnitude,
				crossPowerSpectrumPhase, frequencyResponseMagnitude, frequencyResponsePhase,
				coherence, impulseResponse, out df));
		}





		// *****************************************************
		// nimathnet_dsp_net.forwardtransform2d
		//
		// Performs two-dimensional Fast Fourier Transform on a 2D read like
		// spectrometer wavelength scans/ 2D spatial scans.
		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.Fft2D
		//

		/// <summary>
		/// <para>Computes the two-dimensional fast Fourier transform (FFT) of a two-dimensional signal.</para>
		/// <para>It works in place and returns data in the same input array.</para>
		/// <para>If the input array is rectangular, then the number of rows and the number of columns must
		/// be a power of 2.</para>
		/// </summary>
		/// <param name="inputData"><para>Two-dimensional input array data signal. </para>
		/// <para>Modified to 'FFT' after the call. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <param name="rowsForFft"><para>The number of rows in the transform. </para>
		/// <para></para></param>
		/// <param name="columnsForFft"><para>The number of columns in the transform. </para>
		/// <para></para></param>
		/// <returns>The fast Fourier transform of the input time-domain signal. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- inputData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] Fft2D(ComplexDouble[,] inputData, bool shiftDC, int rowsForFft,
			int columnsForFft)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// Both requested dimensions must be positive before any allocation is made.
			if (rowsForFft <= 0)
			{
				throw ExceptionBuilder.InvalidIndex("rowsForFft");
			}

			if (columnsForFft <= 0)
			{
				throw ExceptionBuilder.InvalidIndex("columnsForFft");
			}

			// The result is a new array of the requested shape. inputData itself is not written by
			// this method.
			ComplexDouble[,] result = new ComplexDouble[rowsForFft, columnsForFft];

			// Source dimensions and transform dimensions are both passed, so the input can differ
			// in size from the result.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc267(inputData, (IntPtr)inputData.GetLength(0), (IntPtr)inputData.GetLength(1),
				(IntPtr)rowsForFft, (IntPtr)columnsForFft,
				shiftDC, result));

			return (result);
		}

		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.Fft2D
		//

		/// <summary>
		/// <para>Computes the two-dimensional fast Fourier transform (FFT) of a two-dimensional signal.</para>
		/// <para>If the input array is rectangular, then the number of rows and the number of columns must
		/// be a power of 2.</para>
		/// </summary>
		/// <param name="inputData"><para>Two-dimensional input array data signal. </para>
		/// <para>Modified to 'FFT' after the call. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <returns>The fast Fourier transform of the input two-dimensional signal. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- inputData is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] Fft2D(ComplexDouble[,] inputData, bool shiftDC)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// The full dimensions of the input are used as the transform size, so this overload
			// never pads or truncates.
			return Fft2D(inputData, shiftDC, inputData.GetLength(0),
				inputData.GetLength(1));
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.inversetransform2d
		//

		/// <summary>
		/// <para>Computes the inverse two-dimensional fast Fourier transform (FFT) of a signal.</para>
		/// <para>The input array of data is modified in place and contains the output.</para>
		/// <para>The size of the input signal must be power of two.</para>
		/// </summary>
		/// <param name="fft"><para>Array to hold the two-dimensional FFT, or inverse FFT. </para>
		/// <para>Modified to 'inverseFft' after the call. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <returns>the inverse fast Fourier transform of the input signal. </returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- fft is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[,] InverseFft2D(ComplexDouble[,] fft, bool shiftDC)
		{
			if (fft == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("fft");
			}

			int rows = fft.GetLength(0);
			int columns = fft.GetLength(1);

			// The inverse keeps the input shape exactly.
			ComplexDouble[,] outputData = new ComplexDouble[rows, columns];

 			// The result goes into the new array, and fft is left as it was.
 			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc269(fft, (IntPtr)rows, (IntPtr)columns, shiftDC, outputData));
			return (outputData);
		}

		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.InverseFft2D
		//

		/// <summary>
		/// <para>Computes the inverse two-dimensional Fast Fourier Transform (FFT) of a signal.</para>
		/// </summary>
		/// <param name="fft"><para>Array to hold the two-dimensional FFT, or inverse FFT. </para>
		/// <para></para></param>
		/// <param name="shiftDC"><para>Indicates whether to move the 0 frequency component to the center of
		/// the output array. </para>
		/// <para>0 (FALSE) - Does not move the 0 frequency component. </para>
		/// <para>nonzero (TRUE) - (Default) Moves the 0 frequency component to the center of the output array. </para>
		/// <para></para></param>
		/// <returns>the inverse fast Fourier transform of the input.</returns>
		/// <exception cref="NationalInstruments.Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>- fft is a null reference (Nothing in Visual Basic).</para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] InverseRealFft2D(ComplexDouble[,] fft, bool shiftDC)
		{
			if (fft == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("fft");
			}

			int rows = fft.GetLength(0);
			int columns = fft.GetLength(1);

			// Real output with the same rows and columns as the complex input.
			double[,] outputData = new double[rows, columns];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc268(fft, (IntPtr)rows, (IntPtr)columns, shiftDC, outputData));
			return (outputData);
		}






		//
		// NIMATHNET_NET:  nid_dsp_net.discretecosinetransform1d
		//

		/// <summary>
		/// <para>Computes the discrete cosine transform (DCT-II) of a 1D signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input tdata to be transformed. </para>
		/// <para></para></param>
		/// <returns>The discrete cosine transform of the input signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputData is null, or InputData is NULL. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>inputData.Length is &lt;= 1 GetLastError code: AnalysisErrorSignalTooShort. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] DiscreteCosineTransform1D(double[] inputData)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// The output length equals the input length in this overload.
			double[] outputData = new double[inputData.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc270(inputData, (IntPtr)inputData.Length, (IntPtr)inputData.Length, outputData));

			return (outputData);
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.discretecosinetransform1d
		//

		/// <summary>
		/// <para>Computes the discrete cosine transform (DCT-II) of a 1D signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input tdata to be transformed. </para>
		/// <para></para></param>
		/// <param name="dctSize"><para>Contains size of the discrete cosine transform desired. 
		/// </para>
		/// <para></para></param>
		/// <returns>The discrete cosine transform of the input signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputMatrix is null. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>inputMatrix.Length is &lt;= 1 GetLastError code: AnalysisErrorSignalTooShort. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] DiscreteCosineTransform1D(double[] inputData, int dctSize)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			double[] outputData;

			// Only a positive dctSize chooses the output length. Zero or a negative value sizes
			// the output to the input length, so 10 samples with dctSize 0 give 10 outputs.
			if (dctSize > 0 
				&& !(Double.IsPositiveInfinity(dctSize) || Double.IsInfinity(dctSize)))
			{
				outputData = new double[dctSize];
			}
			else
			{
				outputData = new double[inputData.Length];
			}

			// dctSize reaches the native call exactly as the caller gave it, zero or negative
			// included. Only the output buffer falls back to the input length.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc270(inputData, (IntPtr)inputData.Length, (IntPtr)dctSize, outputData));

			return (outputData);
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.inversediscretecosinetransform1d
		//

		/// <summary>
		/// <para>Computes the inverse discrete cosine transform (IDCT-III) of a 1D signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input data to be transformed. </para>
		/// <para></para></param>
		/// <returns>The inverse discrete cosine transform of the input signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputData is null, or InputData is NULL. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>inputData.Length is &lt;= 1 GetLastError code: AnalysisErrorSignalTooShort. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] InverseDiscreteCosineTransform1D(double[] inputData)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// The inverse cosine transform keeps the input length.
			double[] outputData = new double[inputData.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc271(inputData, (IntPtr)inputData.Length, outputData));

			return (outputData);
		}







		//
		// NIMATHNET_NET:  nid_dsp_net.discretesinetransform1d
		//

		/// <summary>
		/// <para>Computes the discrete sine transform (DST-I) of a 1D signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input to be transformed. </para>
		/// <para></para></param>
		/// <returns>The discrete sine transform of the input signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputData is null. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>inputData.Length is &lt;= 1 GetLastError code: AnalysisErrorSignalTooShort. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] DiscreteSineTransform1D(double[] inputData)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// The sine transform output matches the input length.
			double[] outputData = new double[inputData.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc272(inputData, (IntPtr)inputData.Length, (IntPtr)inputData.Length, outputData));

			return (outputData);
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.discretesinetransform1d
		//

		/// <summary>
		/// <para>Computes the discrete sine transform (DST-I) of a 1D signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input data  to be transformed. </para>
		/// <para></para></param>
		/// <param name="dstSize"><para>Contains size of the discrete sine transform desired. 
		/// </para>
		/// <para></para></param>
		/// <returns>The discrete sine transform of the input signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputData is null. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>inputData.Length is &lt;= 1 GetLastError code: AnalysisErrorSignalTooShort. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] DiscreteSineTransform1D(double[] inputData, int dstSize)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			double[] outputData;

			// Only a positive dstSize chooses the output length. Any other value sizes the output
			// to the input length.
			if (dstSize > 0 
				&& !(Double.IsPositiveInfinity(dstSize) || Double.IsInfinity(dstSize)))
			{
				outputData = new double[dstSize];
			}
			else
			{
				outputData = new double[inputData.Length];
			}

			// dstSize is passed through unchanged, just as dctSize is in the cosine overload. The
			// output buffer alone reflects the fallback.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc272(inputData, (IntPtr)inputData.Length, (IntPtr)dstSize, outputData));

			return (outputData);
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.inversediscretesinetransform1d
		//

		/// <summary>
		/// <para>Computes the inverse discrete sine transform (IDST-I) of a 1D signal.</para>
		/// </summary>
		/// <param name="inputData"><para>The input to be transformed. </para>
		/// <para></para></param>
		/// <returns>The inverse discrete sine transform of the input signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputData is null. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>inputData.Length is &lt;= 1 GetLastError code: AnalysisErrorSignalTooShort. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[] InverseDiscreteSineTransform1D(double[] inputData)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// The inverse sine transform keeps the input length.
			double[] outputData = new double[inputData.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc273(inputData, (IntPtr)inputData.Length, outputData));

			return (outputData);
		}



		//
		// NIMATHNET_NET:  nid_dsp_net.discretecosinetransform2d
		//

		/// <summary>
		/// <para>Computes the two-dimensional discrete co-sinus transform (DCT-II) of a matrix.</para>
		/// </summary>
		/// <param name="inputMatrix"><para>The input matrix to be transformed. </para>
		/// <para></para></param>
		/// <returns>The two-dimensional discrete cosine transform of the input arry. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputMatrix or inputData is null. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>Dimensions of inputMatrix are less than 2; GetLastError code: AnalysisErrorTooFewDimensions. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] DiscreteCosineTransform2D(double[,] inputMatrix)
		{
			if (inputMatrix == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputMatrix");
			}

			int rows = inputMatrix.GetLength(0);
			int columns = inputMatrix.GetLength(1);
			// The 2D output always matches the input shape.
			double[,] outputData = new double[rows, columns];

			// Rows and columns are passed explicitly because the native routine receives a flat
			// rectangular block.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc274(inputMatrix, (IntPtr)rows, (IntPtr)columns, outputData));

			return (outputData);
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.inversediscretecosinetransform2d
		//

		/// <summary>
		/// <para>Computes the two-dimensional inverse discrete co-sinus transform (IDCT-III) of a matrix.</para>
		/// </summary>
		/// <param name="inputMatrix"><para>The input matrix to be transformed. </para>
		/// <para></para></param>
		/// <returns>The two-dimensional inverse discrete cosine transform of the input matrix. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputMatrix or inputData is null. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>Dimensions of inputMatrix are less than 2; GetLastError code: AnalysisErrorTooFewDimensions. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] InverseDiscreteCosineTransform2D(double[,] inputMatrix)
		{
			if (inputMatrix == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputMatrix");
			}

			int rows = inputMatrix.GetLength(0);
			int columns = inputMatrix.GetLength(1);
			// The inverse keeps the rows and columns of the input.
			double[,] outputData = new double[rows, columns];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc275(inputMatrix, (IntPtr)rows, (IntPtr)columns, outputData));

			return (outputData);
		}






		//
		// NIMATHNET_NET:  nid_dsp_net.discretesinetransform2d
		//

		/// <summary>
		/// <para>Computes the two-dimensional discrete sine transform (DST-I) of a matrix.</para>
		/// </summary>
		/// <param name="inputMatrix"><para>The input matrix to be transformed. </para>
		/// <para></para></param>
		/// <returns>The two-dimensional discrete sine transform of the input matrix. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputMatrix or inputData is null. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>Dimensions of inputMatrix are less than 2; GetLastError code: AnalysisErrorTooFewDimensions. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] DiscreteSineTransform2D(double[,] inputMatrix)
		{
			if (inputMatrix == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputMatrix");
			}

			int rows = inputMatrix.GetLength(0);
			int columns = inputMatrix.GetLength(1);
			// The output matches the input shape.
			double[,] outputData = new double[rows, columns];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc276(inputMatrix, (IntPtr)rows, (IntPtr)columns, outputData));

			return (outputData);
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.inversediscretesinetransform2d
		//

		/// <summary>
		/// <para>Computes the two-dimensional inverse discrete sine transform (IDST-I) of a matrix.</para>
		/// </summary>
		/// <param name="inputMatrix"><para>The input matrix to be transformed. </para>
		/// <para></para></param>
		/// <returns>The two-dimensional inverse discrete sine transform of the input matrix. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when one of the following conditions is met:
		/// <para>inputMatrix or inputData is null. </para>
		/// </exception>
		/// <exception cref="Restricted.AnalysisException">Thrown when one of the following conditions is met:
		/// <para>Dimensions of inputMatrix are less than 2; GetLastError code: AnalysisErrorTooFewDimensions. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static double[,] InverseDiscreteSineTransform2D(double[,] inputMatrix)
		{
			if (inputMatrix == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputMatrix");
			}

			int rows = inputMatrix.GetLength(0);
			int columns = inputMatrix.GetLength(1);
			// The output matches the input shape.
			double[,] outputData = new double[rows, columns];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc277(inputMatrix, (IntPtr)rows, (IntPtr)columns, outputData));

			return (outputData);
		}



		//
		// NIMATHNET_NET:  nid_dsp_net.chirpztransform
		//

		/// <overloads>
		/// <summary>
		/// <para>Computes the Chirp Z Transform given a time-domain signal.</para>
		/// </summary>
		/// <remarks>The chirp z-transform (CZT) implementation in this library is based on the Bluestein algorithm,
		/// which implements the transform as a convolution. The CZT can be computed with the length of the
		/// summation equal to or less than the length of the input signal. The desired summation length
		/// can be specified in this function, along with less commonly specified parameters that control the points on the
		/// Z-plane where the CZT argument is to be sampled.</remarks>
		/// </overloads>
		/// <summary>
		/// <para>Computes the Chirp Z Transform given a time-domain signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input to be transformed. </para>
		/// <para></para></param>
		/// <param name="startingPoint"><para>Represents starting point of the complex contour to be integrated. </para>
		/// <para>This corresponds to k = 0 in X given by X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>Default value = 1. </para>
		/// <para></para></param>
		/// <param name="increment"><para>Represents the increment from the startingPoint. </para>
		/// <para>It is attached with k, which is the index of the X in X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>It must be non-zero. </para>
		/// <para>Default value = exp(-j * 2 * pi / N) where N is the size of the input array. </para>
		/// <para></para></param>
		/// <param name="algorithm"><para>Specifies DSP or FFT algorithm to compute the chirp z-transform. </para>
		/// <para></para></param>
		/// <returns>The chirp z-transform of the input time-domain signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when following conditions is met:
		/// <para>inputMatrix is null. </para>
		/// </exception>
		/// <exception cref="Restricted.ArgumentOutOfRangeException">Thrown when following conditions is met:
		/// <para>algorithm is not a valid enumerator value. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] ChirpZTransform(ComplexDouble[] inputData, ComplexDouble startingPoint, ComplexDouble increment,
			ChirpZTransformAlgorithm algorithm)
		{
			// The null check runs before the enum check, so a null input is reported even when the
			// algorithm value is also invalid.
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// The enum is checked before the native call. An integer cast to
			// ChirpZTransformAlgorithm that names no defined member is rejected here instead of
			// being handed on.
			if (!Enum.IsDefined(typeof(ChirpZTransformAlgorithm), algorithm))
			{
				throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(ChirpZTransformAlgorithm));
			}

			// With no bin count given, the output has exactly as many points as the input.
			ComplexDouble[] outData = new ComplexDouble[inputData.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc342(inputData, (IntPtr)inputData.Length, startingPoint, increment, algorithm, (IntPtr)inputData.Length, outData));

			return outData;
		}


		//
		// NIMATHNET_NET:  nid_dsp_net.chirpztransform
		//

		/// <summary>
		/// <para>Computes the Chirp Z Transform given a time-domain signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input to be transformed. </para>
		/// <para></para></param>
		/// <param name="startingPoint"><para>Represents starting point of the complex contour to be integrated. </para>
		/// <para>This corresponds to k = 0 in X given by X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>Default value = 1. </para>
		/// <para></para></param>
		/// <param name="increment"><para>Represents the increment from the startingPoint. </para>
		/// <para>It is attached with k, which is the index of the X in X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>It must be non-zero. </para>
		/// <para>Default value = exp(-j * 2 * pi / N) where N is the size of the input array. </para>
		/// <para></para></param>
		/// <param name="algorithm"><para>Specifies DSP or FFT algorithm to compute the chirp z-transform. </para>
		/// <para></para></param>
		/// <param name="numberOfBins"><para>Number of points in the output CZT sequence. </para>
		/// <para></para></param>
		/// <returns>The chirp z-transform of the input time-domain signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when following conditions is met:
		/// <para>inputMatrix is null. </para>
		/// </exception>
		/// <exception cref="Restricted.ArgumentOutOfRangeException">Thrown when following conditions is met:
		/// <para>algorithm is not a valid enumerator value. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] ChirpZTransform(ComplexDouble[] inputData, ComplexDouble startingPoint, ComplexDouble increment,
			ChirpZTransformAlgorithm algorithm,
			int numberOfBins)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// Validation happens before the bin count defaults, so an invalid algorithm throws
			// even when the inputs would otherwise be accepted.
			if (!Enum.IsDefined(typeof(ChirpZTransformAlgorithm), algorithm))
			{
				throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(ChirpZTransformAlgorithm));
			}

			// A count below 1 falls back to the input length. There is no upper bound here, unlike
			// the inverse transform, so numberOfBins may exceed the input length. For example, 8
			// inputs with 32 bins return 32 points.
			if (numberOfBins < 1)
			{
				numberOfBins = inputData.Length;
			}

			// The output length follows numberOfBins, not the input length, and the same count is
			// handed to the native call so the two stay in step.
			ComplexDouble[] outData = new ComplexDouble[numberOfBins];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc342(inputData, (IntPtr)inputData.Length, startingPoint, increment, algorithm, (IntPtr)numberOfBins, outData));

			return outData;
		}

		//
		// NIMATHNET_NET:  nid_dsp_net.chirpztransform
		//

		/// <summary>
		/// <para>Computes the Chirp Z Transform given a time-domain signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input to be transformed. </para>
		/// <para></para></param>
		/// <param name="startingPoint"><para>Represents starting point of the complex contour to be integrated. </para>
		/// <para>This corresponds to k = 0 in X given by X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>Default value = 1. </para>
		/// <para></para></param>
		/// <param name="increment"><para>Represents the increment from the startingPoint. </para>
		/// <para>It is attached with k, which is the index of the X in X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>It must be non-zero. </para>
		/// <para>Default value = exp(-j * 2 * pi / N) where N is the size of the input array. </para>
		/// <para></para></param>
		/// <param name="algorithm"><para>Specifies DSP or FFT algorithm to compute the chirp z-transform. </para>
		/// <para></para></param>
		/// <returns>The chirp z-transform of the input time-domain signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when following conditions is met:
		/// <para>inputMatrix is null. </para>
		/// </exception>
		/// <exception cref="Restricted.ArgumentOutOfRangeException">Thrown when following conditions is met:
		/// <para>algorithm is not a valid enumerator value. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] ChirpZTransform(double[] inputData, ComplexDouble startingPoint, ComplexDouble increment,
			ChirpZTransformAlgorithm algorithm)
		{
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// This is the same enum check as in the complex overloads. The real-input overloads
			// use a different native entry point but accept the same algorithm values.
			if (!Enum.IsDefined(typeof(ChirpZTransformAlgorithm), algorithm))
			{
				throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(ChirpZTransformAlgorithm));
			}

			// Real input still produces complex output with one bin per input sample.
			ComplexDouble[] outData = new ComplexDouble[inputData.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc341(inputData, (IntPtr)inputData.Length, startingPoint, increment, algorithm, (IntPtr)inputData.Length, outData));

			return outData;
		}


		//
		// NIMATHNET_NET:  nid_dsp_net.chirpztransform
		//

		/// <summary>
		/// <para>Computes the Chirp Z Transform given a time-domain signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input to be transformed. </para>
		/// <para></para></param>
		/// <param name="startingPoint"><para>Represents starting point of the complex contour to be integrated. </para>
		/// <para>This corresponds to k = 0 in X given by X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>Default value = 1. </para>
		/// <para></para></param>
		/// <param name="increment"><para>Represents the increment from the startingPoint. </para>
		/// <para>It is attached with k, which is the index of the X in X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>It must be non-zero. </para>
		/// <para>Default value = exp(-j * 2 * pi / N) where N is the size of the input array. </para>
		/// <para></para></param>
		/// <param name="algorithm"><para>Specifies DSP or FFT algorithm to compute the chirp z-transform. </para>
		/// <para></para></param>
		/// <param name="numberOfBins"><para>Number of points in the output CZT sequence. </para>
		/// <para></para></param>
		/// <returns>The chirp z-transform of the input time-domain signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when following conditions is met:
		/// <para>inputMatrix is null. </para>
		/// </exception>
		/// <exception cref="Restricted.ArgumentOutOfRangeException">Thrown when following conditions is met:
		/// <para>algorithm is not a valid enumerator value. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] ChirpZTransform(double[] inputData, ComplexDouble startingPoint, ComplexDouble increment,
			ChirpZTransformAlgorithm algorithm,
			int numberOfBins)
		{
			// The null check comes first because the bin-count fallback below reads
			// inputData.Length.
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			if (!Enum.IsDefined(typeof(ChirpZTransformAlgorithm), algorithm))
			{
				throw Restricted.ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(ChirpZTransformAlgorithm));
			}

			// A count below 1 falls back to the input length. Larger counts than the input are
			// accepted and decide the output size.
			if (numberOfBins < 1)
			{
				numberOfBins = inputData.Length;
			}

			ComplexDouble[] outData = new ComplexDouble[numberOfBins];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc341(inputData, (IntPtr)inputData.Length, startingPoint, increment, algorithm, (IntPtr)numberOfBins, outData));

			return outData;
		}





		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.InverseChirpZTransform
		//

		/// <summary>
		/// <para>Computes the inverse Chirp Z Transform given a Chirp-Z transformed signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input to be transformed. </para>
		/// <para></para></param>
		/// <param name="startingPoint"><para>Represents starting point of the complex contour to be integrated. </para>
		/// <para>This corresponds to k = 0 in X given by X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>Default value = 1. </para>
		/// <para></para></param>
		/// <param name="increment"><para>Represents the increment from the startingPoint. </para>
		/// <para>It is attached with k, which is the index of the X in X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>It must be non-zero. </para>
		/// <para>Default value = exp(-j * 2 * pi / N) where N is the size of the input array. </para>
		/// <para></para></param>
		/// <returns>The inverse chirp z-transform of the input chirp z-transformed signal. </returns>
		/// <exception cref="td:NationalInstruments::Restricted::ArgumentNullException">Thrown when following conditions is met:
		/// <para>inputMatrix is null. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] InverseChirpZTransform(ComplexDouble[] inputData, ComplexDouble startingPoint,
			ComplexDouble increment)
		{
			// inputData must be non-null because its length sets both the output size and the bin
			// count.
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// With no bin count given, the output length equals the input length, and that same
			// length is passed as the bin count.
			ComplexDouble[] outputData = new ComplexDouble[inputData.Length];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc351(inputData, (IntPtr)inputData.Length, startingPoint, increment, outputData, (IntPtr)inputData.Length));

			return outputData;
		}





		//
		// NIMATHNET_NET:  NationalInstruments.Analysis.Dsp.Transforms.InverseChirpZTransform
		//

		/// <summary>
		/// <para>Computes the inverse Chirp Z Transform given a Chirp-Z transformed signal.</para>
		/// </summary>
		/// <param name="inputData"><para>Input to be transformed. </para>
		/// <para></para></param>
		/// <param name="startingPoint"><para>Represents starting point of the complex contour to be integrated. </para>
		/// <para>This corresponds to k = 0 in X given by X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>Default value = 1. </para>
		/// <para></para></param>
		/// <param name="increment"><para>Represents the increment from the startingPoint. </para>
		/// <para>It is attached with k, which is the index of the X in X(k) = Sum(x(n) . Zk^n). </para>
		/// <para>It must be non-zero. </para>
		/// <para>Default value = exp(-j * 2 * pi / N) where N is the size of the input array. </para>
		/// <para></para></param>
		/// <param name="numberOfBins"><para>Number of points in the output iCZT sequence. </para>
		/// <para></para></param>
		/// <returns>The inverse chirp z-transform of the input chirp z-transformed signal. </returns>
		/// <exception cref="Restricted.ArgumentNullException">Thrown when following conditions is met:
		/// <para>inputMatrix is null. </para>
		/// </exception>
		[SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public static ComplexDouble[] InverseChirpZTransform(ComplexDouble[] inputData, ComplexDouble startingPoint,
			ComplexDouble increment,
			int numberOfBins)
		{
			// The null check must come before the bin-count bound, which reads inputData.Length.
			if (inputData == null)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
			}

			// The upper bound is checked before the default below is applied. A negative count
			// therefore passes this test and is then replaced by the input length. With 8 inputs,
			// numberOfBins 10 throws, while 0 or -3 gives 8 outputs.
			if (numberOfBins > inputData.Length)
			{
				throw Restricted.ExceptionBuilderBase.ArgumentOutOfRange("numberOfBins", "The length of transform is greater than the number of element in inputData");
			}

			// Any count below 1 means "use the whole input", so the output length never exceeds
			// inputData.Length in this overload.
			if (numberOfBins < 1)
			{
				numberOfBins = inputData.Length;
			}

			// numberOfBins here lies between 1 and inputData.Length inclusive, because of the two
			// checks above.
			ComplexDouble[] outputData = new ComplexDouble[numberOfBins];

			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc351(inputData, (IntPtr)inputData.Length, startingPoint, increment, outputData, (IntPtr)numberOfBins));

			return outputData;
		}

	}
}
