using System;
using System.Diagnostics;
using System.Security.Permissions;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Filters real values using bandpass Bessel filter  
    /// Filter is created with given filter order, sampling frequency, and lower/upper cutoff frequency 
    /// </summary>
    /// <example>
    ///     <para> The following example demonstrates the use of the <see cref="BesselBandpassFilter"/> class to create a band pass Bessel filter 
    ///     that filters signals from 300 Hz to 2500 Hz from a signal sampled at 100,000 Hz</para>
    ///     <code language="vb">
    ///        Imports NationalInstruments.Analysis.Dsp.Filters
    ///         
    ///        Module Module1
    ///        
    ///            Private Function DesignAndApplyBesselBandpassFilter(ByVal inputData As Double(), ByVal samplingFrequency As Double) 
    ///                      As Double()
    ///                Dim filter As New BesselBandpassFilter(3, samplingFrequency, 300, 2500)
    ///                Return filter.FilterData(inputData)
    ///            End Function
    ///        
    ///        End Module
    ///     </code>
    /// </example>
    [DebuggerDisplay("\\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
    public class BesselBandpassFilter : IirFilterBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BesselBandpassFilter"/> class.
        /// </summary>
        /// <param name="filterOrder">The filter order.</param>
        /// <param name="samplingFrequency">The sampling frequency of the input data.</param>
        /// <param name="lowerCutoffFrequency">The filter lower cutoff frequency.</param>
        /// <param name="upperCutoffFrequency">The filter upper cutoff frequency.</param>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public BesselBandpassFilter(int filterOrder, 
                                                 double samplingFrequency, 
                                                 double lowerCutoffFrequency, 
                                                 double upperCutoffFrequency)
            : base(filterOrder, samplingFrequency)
        {
            // The base constructor has already stored the order and sampling frequency, so only
            // the cutoffs are kept here.
            new AnalysisLicenser();
            _lowerCutoffFrequency = lowerCutoffFrequency;
            _upperCutoffFrequency = upperCutoffFrequency;

            // The native context is created before coefficients are computed, because the
            // coefficient call writes into it.
            _iirFilterHandle = NianlysNative.CreateContext(2,
                                                                        filterOrder);

            // A null handle means the native side could not create the context for this order, and
            // it is reported as invalid filter information.
            if (null == _iirFilterHandle)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            
            // The handle is passed to the base class so that FilterData and Reset in the base
            // operate on it.
            IirFilterHandle = _iirFilterHandle;

            //this function computes coefficients and must be called before a filter is called
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)(UnmanagedHandle)_iirFilterHandle));
        }

        /// <summary>Gets the filter lower cutoff frequency.</summary>
        /// <value>A double value indicating the filter lower cutoff frequency.</value>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        public double LowerCutoffFrequency
        {
            get
            {
                // Throws ObjectDisposedException once the filter is disposed, even though the
                // cutoff value is still held.
                EnsureNotDisposed();
                return _lowerCutoffFrequency;
            }
        }
        /// <summary>Gets the filter upper cutoff frequency.</summary>
        /// <value>A double value indicating the filter upper cutoff frequency.</value>
        /// <exception cref="ObjectDisposedException">This instance is disposed.</exception>
        public double UpperCutoffFrequency
        {
            get
            {
                EnsureNotDisposed();
                return _upperCutoffFrequency;
            }
        }

        /// <summary> Re-initializes this filter's parameters.</summary>
        /// <param name="filterOrder">The filter order.</param>
        /// <param name="samplingFrequency">The sampling frequency of the input data.</param>
        /// <param name="lowerCutoffFrequency">The filter lower cutoff frequency.</param>
        /// <param name="upperCutoffFrequency">The filter upper cutoff frequency.</param>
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
            // These setters also check for disposal and just store the values.
            FilterOrder = filterOrder;
            SamplingFrequency = samplingFrequency;

            // The new context is created and checked before the old one is disposed, so a failed
            // create leaves the previous handle in place.
            NativeSignalHandle newIirFilterHandle = NianlysNative.CreateContext(2,
                                                                                                                                        filterOrder);

            if (null == newIirFilterHandle)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);

            // The old handle is released only after a valid replacement exists, so the filter
            // always holds a handle.
            _iirFilterHandle.Dispose();
            _iirFilterHandle = newIirFilterHandle;

            // The base class must see the new handle, or later filtering would use the released
            // one.
            IirFilterHandle = _iirFilterHandle;

            //this function computes coefficients and must be called before a filter is called
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc471(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, (IntPtr)(UnmanagedHandle)_iirFilterHandle));
        }

        /// <summary> Private variables </summary>
        private double _lowerCutoffFrequency;
        private double _upperCutoffFrequency;
        /// <summary>
        /// This handle is owned by this instance and replaced on each reset.
        /// </summary>
        private NativeSignalHandle _iirFilterHandle = null;
    }
}
