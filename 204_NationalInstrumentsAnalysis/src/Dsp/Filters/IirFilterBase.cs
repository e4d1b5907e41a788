using System;
using System.Globalization;
using System.Security;
using System.Security.Permissions;

using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Abstract base class for IIR filters. It contains descriptions for the Filter Order and
    /// Sampling Frequency properties as well as the Reset method.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public class IirFilterBase : MarshalByRefObject, IFilter, IDisposable
    {
        /// <summary> Initializes a new instance of the IIR filter base class. </summary>
        /// <param name="filterOrder">The filter order.</param>
        /// <param name="samplingFrequency">The sampling frequency of the input data.</param>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public IirFilterBase(int filterOrder, double samplingFrequency)
        {
            // The licence check runs before any state is stored, so an unlicensed construction
            // leaves no object.
            new AnalysisLicenser();
            _samplingFrequency = samplingFrequency;
            _filterOrder = filterOrder;
        }

        /// <summary>
        /// The finalizer passes false, so the handle is not touched from the finalizer thread.
        /// </summary>
        ~IirFilterBase()
        {
            Dispose(false);
        }

        /// <summary>Gets or sets the filter order to use with the algorithm.</summary>
        /// <value>An integer value indicating the filter order to use.</value>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        public int FilterOrder
        {
            get
            {
                EnsureNotDisposed();
                return _filterOrder;
            }
            set
            {
                EnsureNotDisposed();
                _filterOrder = value;
            }
        }

        /// <summary>Gets or sets the sampling frequency of the input data.</summary>
        /// <value>A double value indicating the sampling frequency of the input data.</value>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        public double SamplingFrequency //the number of observations taken per second
        {
            get
            {
                EnsureNotDisposed();
                return _samplingFrequency;
            }
            set
            {
                EnsureNotDisposed();
                _samplingFrequency = value;
            }
        }
        /// <summary>
        /// Derived classes set this after creating their native context; both accessors throw once
        /// disposed.
        /// </summary>
        internal NativeSignalHandle IirFilterHandle { get { EnsureNotDisposed(); return _iirFilterHandle; } set { EnsureNotDisposed(); _iirFilterHandle = value; } }

        /// <summary> Resets this object's filtering state</summary>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void Reset()
        {
            // The disposed check comes before the native call, so a disposed filter never passes
            // its handle to native code.
            EnsureNotDisposed();
            NianlysNative.FreeContext((IntPtr)(UnmanagedHandle)IirFilterHandle);
        }

        /// <summary>
        /// Processes input data to filter it in one gulp.
        /// The source of the input data (the signal to be processed as well as its configuration information),
        /// is specified as an argument of the method, datain. Note: data should be evenly sampled,
        /// meaning that the sample rate is fixed. 
        /// </summary>
        /// <param name="inputData">The input data to be processed.</param>
        /// <returns>The filtered output data.</returns>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public Double[] FilterData(Double[] inputData)
        {
            EnsureNotDisposed();
            // Null input throws, but an empty array is passed on with length zero.
            if (inputData == null)
                throw ExceptionBuilderBase.ArgumentNull("inputData");

            // The output has the same length as the input; the native call fills it in place.
            double[] filteredData = new double[inputData.Length];
            // The handle carries the coefficients set up by the derived constructor or Reset,
            // which must have run first.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc91(inputData, (IntPtr)inputData.Length,
                                                                                    (IntPtr)(UnmanagedHandle)IirFilterHandle, filteredData));
            return filteredData;
        }

        /// <summary>
        /// Releases unmanaged resources for this object.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after an explicit dispose keeps the finalizer from running
            // Dispose(false) again.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Releases unmanaged resources owned by this object.
        /// </summary>
        /// <param name="disposing">Indicates whether the object is being disposed outside of the garbage collector's finalize process.</param>
        protected virtual void Dispose(bool disposing)
        {   
            // The lock makes concurrent Dispose calls run the release once, and EnsureNotDisposed
            // takes the same lock.
            lock(_syncObj)
            {
                if (!_disposed)
                {
                    // The handle object is released only on an explicit Dispose; on the finalizer
                    // path it may already have been finalized.
                    if (disposing)
                    {
                        _iirFilterHandle.Dispose();
                    }
                    // The flag is set on both paths, so later members throw
                    // ObjectDisposedException.
                    _disposed = true;
                }
            }
        }

        internal void EnsureNotDisposed()
        {
            // Takes the dispose lock so that a check cannot observe a half-finished dispose.
            lock(_syncObj)
            {
                if (_disposed)
                {
                    throw ExceptionBuilderBase.ObjectDisposed(this);
                }
            }
        }

        /// <summary> 
        /// Gets text that describes the current IIR filter base derived class.
        /// </summary>
        /// <returns>A concise description of this object instance.</returns>
        /// <example>
        ///     The following example shows the string returned by the <see cref="ToString"/> method for low pass Butterworth filter.
        /// 
        ///     filter.ToString() -> "LowpassButterworthFilter: FilterOrder=1,SamplingFrequency=15"
        /// </example>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        public override String ToString()
        {
            // Invariant culture keeps the text stable across locales. Because FilterOrder is read,
            // this throws on a disposed filter.
            return String.Format(
                CultureInfo.InvariantCulture,
                "{0}: FilterOrder={1},SamplingFrequency={2}",
                GetType().Name,
                FilterOrder, SamplingFrequency);
        }

        ///  <summary>Filters input data using the given filter coefficients.</summary>
        /// <param name="inputData">The input data to be processed.</param>
        /// <param name="reverseCoefficients">The reverse filter coefficients.</param>
        /// <param name="forwardCoefficients">The forward filter coefficients.</param>
        /// <example>
        ///     The following example shows how to filter data using a highpass filter:
        /// <code language="vb">
        ///     ' Usage: Dim filteredArray = IirFilterBase.ZeroPhaseFiltering(inputArray, highpassFilterCoefficients.ReverseCoefficients, highpassFilterCoefficients.ForwardCoefficients)
        /// 
        ///     Imports NationalInstruments.Analysis.Dsp.Filters
        ///     Module helper
        ///         Private Function FilterDataWithHighPassFilter(ByVal inputData() As Double, ByVal samplingFrequency As Double, 
        ///                         ByVal filterOrder As Integer, ByVal cutOffFrequency As Double) As Double()
        ///                                Dim highpassFilter As New HighpassButterworthFilter(filterOrder, samplingFrequency, cutOffFrequency)
        ///            Dim filteredData = IirFilterBase.ZeroPhaseFiltering(inputData, highpassFilter.ReverseCoefficients,
        ///                                  highpassFilter.ForwardCoefficients)
        ///            highpassFilter.Dispose()  
        ///            Return filteredData
        ///        End Function
        ///    End Module
        /// </code>
        /// </example>
        /// <returns>The filtered output data.</returns>
        public static Double[] ZeroPhaseFiltering(Double[] inputData, Double[] reverseCoefficients, Double[] forwardCoefficients)
        {
            // Static, needing no instance or handle; the coefficient arrays supply the whole
            // filter.
            if (inputData == null)
                throw ExceptionBuilderBase.ArgumentNull("inputData");

            // Empty input is rejected here, unlike FilterData.
            if (inputData.Length == 0)
                throw ExceptionBuilder.InputArrayEmpty("inputData");

            // The output matches the input length; the native call writes the filtered values into
            // it.
            double[] filteredData = new double[inputData.Length];
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc385(inputData, (IntPtr)inputData.Length, reverseCoefficients, reverseCoefficients.Length, forwardCoefficients, forwardCoefficients.Length, filteredData));
            return filteredData;
        }

        private NativeSignalHandle _iirFilterHandle= null;
        /// <summary>
        /// Guards _disposed across threads in Dispose and EnsureNotDisposed.
        /// </summary>
        private object _syncObj = new object(); //used for locking onto dispose to protect against multiple calls concurrently
        private bool _disposed = false;
        private double _samplingFrequency;
        private int _filterOrder;
    }
}
