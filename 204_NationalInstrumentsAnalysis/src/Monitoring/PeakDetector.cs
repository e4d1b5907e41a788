using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Conversion;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Analysis.SpectralMeasurements;
namespace NationalInstruments.Analysis.Monitoring {

	/// <summary>Represents a peak detector that accepts a series of signals, detects peaks in them, and produces an array of peaks that were detected.</summary>
	[DebuggerDisplay("\\{PeakPolarity={PeakPolarity} Threshold={Threshold} Width={Width}}")]
	[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
	public class PeakDetector : MarshalByRefObject, IDisposable {	
		/// <summary>Initializes a new instance of the PeakDetector class using the default peak polarity (PeakPolarity.Peaks), threshold (0.0), and width (3).</summary>
		public PeakDetector() : this(0.0, 3, PeakPolarity.Peaks) {
			
		}
		
		/// <summary>Initializes a new instance of the PeakDetector class to the specified threshold and the default width (3) and peak polarity (PeakPolarity.Peaks).</summary>
		public PeakDetector(double threshold) : this(threshold, 3, PeakPolarity.Peaks) {
			
		}
		/// <summary>Initializes a new instance of the PeakDetector class to the specified threshold, width, and peak polarity.</summary>
		public PeakDetector(double threshold, int width, PeakPolarity peakPolarity) { AnalysisLicenser createLicenseVariable = new AnalysisLicenser();
			// An undefined enum value is rejected because it reaches the native routine as a plain
			// int.
			if (!Enum.IsDefined(typeof(PeakPolarity), peakPolarity)) {
				throw ExceptionBuilderBase.InvalidEnumArgument("peakPolarity", (int)peakPolarity, typeof(PeakPolarity));
			}
			// A width below 3 is rejected here and in Reset, so the native call never receives a
			// smaller width.
			if (width < 3) {
				throw ExceptionBuilderBase.ArgumentOutOfRange("width", "Width is less than three.");
			}
			
			// Initialize state
			this.threshold = threshold;
			this.width = width;
			this.peakPolarity = peakPolarity;
			// Setting this to true makes the next Detect start a new analysis instead of
			// continuing from earlier chunks.
			this.firstAnalysis = true;
		}
		
		/// <summary>
		/// Finalizes an instance of the <see cref="PeakDetector"/> class.  Releases
		/// unmanaged resources and performs other cleanup operations before the
		/// <see cref="PeakDetector"/> is reclaimed by garbage collection.
		/// </summary>
		~PeakDetector() {
			// Simply call Dispose(false) to indicate a finalizer thread is doing the dispose.
			Dispose(false);
		}

		/// <summary>Gets the allowed polarity of peaks to detect. If <see cref="NationalInstruments.Analysis.Monitoring.PeakPolarity.Peaks"/>, all positive peaks are detected. If <see cref="NationalInstruments.Analysis.Monitoring.PeakPolarity.Valleys"/> is set, all negative peaks are detected.</summary>
		public PeakPolarity PeakPolarity {
			get {
				ThrowIfDisposed();
				return peakPolarity;
			}
		}

	/// <summary>Gets the threshold of values to be considered a peak.</summary>
		public double Threshold {
			get {
				ThrowIfDisposed();
				return threshold;
			}
		}

		/// <summary>Gets the minimum width used in searching for peaks.</summary>
		public int Width {
			get {
				ThrowIfDisposed();
				return width;
			}
		}
		/// <summary>This function resets the analysis state, reinitializing the detector with new configuration values.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public void Reset(double threshold, int width, PeakPolarity peakPolarity) {
			ThrowIfDisposed();
			
			if (!Enum.IsDefined(typeof(PeakPolarity), peakPolarity)) {
				throw ExceptionBuilderBase.InvalidEnumArgument("peakPolarity", (int)peakPolarity, typeof(PeakPolarity));
			}
			if (width < 3) {
				throw ExceptionBuilderBase.ArgumentOutOfRange("width", "Width is less than three.");
			}
			
			// Initialize state
			this.threshold = threshold;
			this.width = width;
			this.peakPolarity = peakPolarity;
			// These are the same checks as in the constructor. Setting firstAnalysis makes the
			// next Detect start over with the new settings.
			this.firstAnalysis = true;
		}

		/// <summary>Detects peaks in the given set of signals and returns the results.</summary>
		[SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
		public void Detect(double[] signalIn, bool endOfData, out double[] amplitudes, out double[] locations, out double[] secondDerivatives) {
			ThrowIfDisposed();
			if (signalIn == null) {
				throw ExceptionBuilderBase.ArgumentNull("signalIn");
			}
			
			IntPtr outputPeakCount;
			// The three native buffer pointers are passed by reference and kept in fields between
			// calls.
			AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc194(signalIn, (IntPtr)signalIn.Length, threshold, (IntPtr)width, (int)peakPolarity, firstAnalysis, endOfData,
				out outputPeakCount, ref peakIndexPointer, ref peakAmplitudePointer, ref peakSecondDerPointer));
			// Later calls continue the same analysis across chunks until Reset is called.
			firstAnalysis = false;
			// The count arrives as a pointer-sized value and is narrowed to int. It sets the
			// length of all three output arrays, and zero peaks give empty arrays.
			int numberOfPeaksDetected = (int) outputPeakCount.ToInt64();
			
			amplitudes = new double[numberOfPeaksDetected];
			locations = new double[numberOfPeaksDetected];
			secondDerivatives = new double[numberOfPeaksDetected];
			
			// Each native buffer is wrapped in a handle held in a field, so that Dispose(true) can
			// release it.
			peakAmplitudesBuffer = WrapBuffer(peakAmplitudesBuffer, peakAmplitudePointer);
			peakIndexBuffer = WrapBuffer(peakIndexBuffer, peakIndexPointer);
			peakSecondDerBuffer = WrapBuffer(peakSecondDerBuffer, peakSecondDerPointer);
			
			// need to move peak amplitudes from unmanaged memory into managed memory
			Marshal.Copy((IntPtr)(UnmanagedHandle)peakAmplitudesBuffer, amplitudes, 0, numberOfPeaksDetected);
			Marshal.Copy((IntPtr)(UnmanagedHandle)peakIndexBuffer, locations, 0, numberOfPeaksDetected);
			Marshal.Copy((IntPtr)(UnmanagedHandle)peakSecondDerBuffer, secondDerivatives, 0, numberOfPeaksDetected);
			// This keeps the detector reachable until the copies above finish, so its finalizer
			// cannot run while the native buffers are still being read.
			GC.KeepAlive(this);
		}

		private static NativeAnalysisHandle WrapBuffer(NativeAnalysisHandle buffer, IntPtr pointer) {
			if (buffer != null && (IntPtr)(UnmanagedHandle)buffer == pointer) {
				return buffer;
			}
			if (buffer != null) {
				buffer.Dispose();
			}
			return new NativeAnalysisHandle(pointer);
		}

		/// <summary>Returns a <see cref="System.String">String</see> that represents the current instance.</summary>
		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "{0}: Threshold={1},Width={2}", GetType().Name, Threshold, Width);
		}
		#region IDisposable Members
		/// <summary>
		/// Releases all unmanaged and managed resources and performs other cleanup operations before the <see cref="PeakDetector"/> is reclaimed by garbage collection.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			// Dispose(true) has already done the cleanup, so the finalizer is not needed.
			GC.SuppressFinalize(this);
		}
		#endregion /* IDisposable Members */
		#region Dispose Handling
		/// <summary>
		/// Performs the actual releasing of managed and unmanaged resources.
		/// </summary>
		/// <param name="disposing">Indicate whether the Dispose method was called, or the class is being finalized.
		/// <para>If <b>true</b>, <i>Dispose()</i> has been called, and both managed and unmanaged resources should be disposed.</para>
		/// <para>If <b>false</b> the Finalizer has been run and only unmanaged resources will be disposed.</para>
		/// </param>
		protected virtual void Dispose(bool disposing) {
			// The lock and the disposed flag make the cleanup run once, even if Dispose is called
			// from several threads or again after the finalizer.
			lock (syncLock) {
				if (!this.disposed) {
					// The handles are disposed only on an explicit Dispose. On the finalizer
					// thread they may already have been finalized.
					if (disposing) {
						// Dispose managed resources here...
						if (peakAmplitudesBuffer != null) {
							peakAmplitudesBuffer.Dispose();
						}
						if (peakIndexBuffer != null) {
							peakIndexBuffer.Dispose();
						}
						if (peakSecondDerBuffer != null) {
							peakSecondDerBuffer.Dispose();
						}
					}
					
					// Set state to Disposed
					this.disposed = true;
				}
			}
		}

		#endregion /* Dispose Handling */
		/// <summary>Checks the disposed state.</summary>
		internal void ThrowIfDisposed() {
			// The flag is read under the same lock that Dispose writes it under.
			lock (this.syncLock) {
				if (this.disposed) {
					throw ExceptionBuilderBase.ObjectDisposed(this);
				}
			}
		}
		
		// Default values for fields
		const PeakPolarity DefaultPeakPolarity = NationalInstruments.Analysis.Monitoring.PeakPolarity.Peaks;
		/// <summary>
		/// These match the values the shorter constructors pass: threshold 0.0, width 3 and
		/// PeakPolarity.Peaks.
		/// </summary>
		const double DefaultThreshold = 0.0;
		const int DefaultWidth = 3;
		const bool FirstAnalysisDefault = true;

		// Fields specifying behavior defaults
		PeakPolarity peakPolarity;
		double threshold;
		int width;

		// Fields maintaining state across analyses
		bool firstAnalysis;
		IntPtr peakIndexPointer;
		IntPtr peakAmplitudePointer;
		IntPtr peakSecondDerPointer;

		// Allocations for returning peak info
		NativeAnalysisHandle peakAmplitudesBuffer;
		NativeAnalysisHandle peakIndexBuffer;
		NativeAnalysisHandle peakSecondDerBuffer;
		
		// Variable to record wheather this class is disposed or not and a object for locking this class
		// when it's used by multiple threads.
		bool disposed;
		object syncLock = new object();
	}
}
