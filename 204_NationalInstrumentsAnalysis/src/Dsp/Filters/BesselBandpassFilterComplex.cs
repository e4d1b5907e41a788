using System;

using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Dsp;
using NationalInstruments.Analysis.Dsp.Filters;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;
using System.Security;
using System.Security.Permissions;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Filters complex values using bandpass Bessel filter   
    /// Filter is created with given filter order, sampling frequency, and lower/upper cutoff frequency
    /// 
    /// Examples 1: 
    /// Design Bessel Bandpass Filter, filter input data
    /// 
    /// Dim filter As New BesselBandpassFilterComplex(order, sampling, lowerCutoff, upperCutOff)
    /// filteredData = filter.FilterData(inputData)
    /// </summary> 
    public class BesselBandpassFilterComplex : IirFilterComplexBase
    {
        /// <summary>
        /// Constructor for Bessel filters.
        /// </summary>
        /// <param name="filterOrder">The filter order.</param>
        /// <param name="samplingFrequency">The sampling frequency of the input data.</param>
        /// <param name="lowerCutoffFrequency">The filter lower bandwidth cutoff frequency.</param>
        /// <param name="upperCutoffFrequency">The filter upper bandwidth cutoff frequency.</param>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public BesselBandpassFilterComplex(int filterOrder,
                                                 double samplingFrequency,
                                                 double lowerCutoffFrequency,
                                                 double upperCutoffFrequency)
            : base(filterOrder, samplingFrequency)
        {
            // The base constructor has already stored the order and sampling frequency.
            new AnalysisLicenser();
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;

            //Function to create a Complex Bessel Filter
            _iirFilterHandle = NianlysNative.CreateContext(2, filterOrder);

            //Function to create a Bessel Filter State
            //This state object is used internally in the analysis library algorithm, and should not be modified
            _iirFilterStateHandle = NianlysNative.CreateResult(2, filterOrder);

            // Both native objects must exist before continuing, and either missing one is reported
            // as invalid filter information.
            if (null == _iirFilterHandle || null == _iirFilterStateHandle)
            {
                if (null != _iirFilterHandle)
                    _iirFilterHandle.Dispose();
                if (null != _iirFilterStateHandle)
                    _iirFilterStateHandle.Dispose();
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            // The base class needs both handles to filter data and to keep filter state between
            // calls.
            IirFilterHandle = _iirFilterHandle;
            IirFilterStateHandle = _iirFilterStateHandle;

            //this function computes coefficients and must be called before a filter is called
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)(UnmanagedHandle)_iirFilterHandle));
        }

        /// <summary>Gets the filter lower bandwidth cutoff frequency.</summary>
        /// <value>A double value indicating the filter lower bandwidth cutoff frequency.</value>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        public double LowerCutoffFrequency
        {
            get
            {
                // Throws once the filter is disposed, even though the value is still held.
                EnsureNotDisposed();
                return _lowerCutoffFrequency;
            }
        }
        /// <summary>Gets the filter upper bandwidth cutoff frequency.</summary>
        /// <value>A double value indicating the filter upper bandwidth cutoff frequency.</value>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        public double UpperCutoffFrequency
        {
            get
            {
                EnsureNotDisposed();
                return _upperCutoffFrequency;
            }
        }

        /// <summary> Reinitializes the filter with different parameters.</summary>
        /// <param name="filterOrder">The filter order.</param>
        /// <param name="samplingFrequency">The sampling frequency of the input data.</param>
        /// <param name="lowerCutoffFrequency">The filter lower bandwidth cutoff frequency.</param>
        /// <param name="upperCutoffFrequency">The filter upper bandwidth cutoff frequency.</param>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(int filterOrder,
                                      double samplingFrequency,
                                      double lowerCutoffFrequency,
                                      double upperCutoffFrequency)
        {
            // The disposed check comes first, so a disposed filter changes no state.
            EnsureNotDisposed();
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;
            FilterOrder = filterOrder;
            SamplingFrequency = samplingFrequency;

            // Both replacements are created and checked before anything old is released.
            NativeSignalHandle newIirFilterHandle = NianlysNative.CreateContext(2, filterOrder);

            NativeHandle newIirFilterStateHandle = NianlysNative.CreateResult(2, filterOrder);

            if (null == newIirFilterHandle || null == newIirFilterStateHandle)
            {
                if (null != newIirFilterHandle)
                    newIirFilterHandle.Dispose();
                if (null != newIirFilterStateHandle)
                    newIirFilterStateHandle.Dispose();
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            // The old handles are released only after both replacements are valid, so the filter
            // never holds a released handle.
            _iirFilterHandle.Dispose();
            _iirFilterStateHandle.Dispose();
            _iirFilterHandle = newIirFilterHandle;
            _iirFilterStateHandle = newIirFilterStateHandle;

            // The base class must receive both new handles before coefficients are computed and
            // data is filtered.
            IirFilterHandle = _iirFilterHandle;
            IirFilterStateHandle = _iirFilterStateHandle;

            //this function computes coefficients and must be called before a filter is called
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)(UnmanagedHandle)_iirFilterHandle));
        }

        /// <summary> Private variables </summary>
        private double _lowerCutoffFrequency;
        private double _upperCutoffFrequency;
        private NativeSignalHandle _iirFilterHandle = null;
        /// <summary>
        /// Holds the running filter state, which is recreated on every Reset.
        /// </summary>
        private NativeHandle _iirFilterStateHandle = null;
    }
}
