using System;
using System.Security.Permissions;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// The Inverse Chebyshev bandpass filter is a symmetric IIR filter applied to a complex-valued input data array.
    /// Chebyshev filters have a sharper attenuation transition from the passband to the stopband, but unlike a Chebyshev I based filter,
    /// there are no ripples in the passband. The ripples are in the stopband.
    /// In this design, the design is based on a primitive Chebyshev lowpass transfer function.
    /// The passband edge frequency is scaled by the lowpass-to-bandpass transformation and the primitive Chebyshev lowpass poles-and-zeros 
    /// are transformed into the inverse Chebyshev bandpass coefficients. The designed filter will have the desired stopband characteristics.
    /// </summary>
    /// <seealso cref="InverseChebyshevBandpassFilter"/>
    public class InverseChebyshevBandpassFilterComplex : IirFilterComplexBase
    {
        // Lower cutoff (-3dB) filter frequency
        private double m_Flow;
        // Upper cutoff (-3dB) filter frequency
        private double m_Fhigh;
        // Stopband attenuation in decibels
        private double m_Attenuation;
        // Underlying unmanaged resource
        private NativeSignalHandle m_IirFilterHandle;
        // Underlying unmanaged resource
        private NativeHandle m_IirFilterStateHandle;
        /// <summary>
        /// Creates a Inverse Chebyshev bandpass filter.
        /// </summary>
        /// <exception cref="FilterOrderOutOfRangeException">Thrown when the IIR filter order is invalid.</exception>
        /// <param name="filterOrder"><para>IIR filter order</para></param>
        /// <param name="samplingFrequency"><para>Sampling frequency</para></param>
        /// <param name="lowerCutoffFrequency"><para>Lower cutoff (-3dB attenuation) frequency. Does not apply if windowType is
        /// 'none'. Specified in Hz.</para></param>
        /// <param name="upperCutoffFrequency"><para>Upper cutoff (-3dB attenuation) frequency. Does not apply if windowType is
        /// 'none'. Specified in Hz.</para></param>
        /// <param name="stopbandAttenuation"><para>Defines the attenuation of your filter at the cutoff frequency. Specified in dB
        /// (e.g. dB must be greater than or equal to 0). For example, if attenuation is -40 dB, it means that the
        /// filtered peak in this case will be 40 dB less than the unfiltered peak.</para></param>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public InverseChebyshevBandpassFilterComplex(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandAttenuation)
            :base(filterOrder,samplingFrequency)
        {
            // This line is present in all constructors to ensure LabVIEW Analysis Library development license is present or valid.
            AnalysisLicenser analysisLicenser = new AnalysisLicenser();
            // Stored before any native allocation, so the getters report the requested design.
            m_Flow = lowerCutoffFrequency;
            m_Fhigh = upperCutoffFrequency;
            m_Attenuation = stopbandAttenuation;
            m_IirFilterHandle = NianlysNative.CreateContext(2, filterOrder); // 2 is bandpass filter type
            // The complex variant needs a second native handle for filter state, created with the
            // same type and order as the context.
            m_IirFilterStateHandle = NianlysNative.CreateResult(2, filterOrder);
            // Both handles must exist. A failure of either one throws before the base class
            // receives them.
            if (m_IirFilterHandle == null || m_IirFilterStateHandle == null)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }
            // The base class receives both handles before the design call runs.
            IirFilterHandle = m_IirFilterHandle;
            IirFilterStateHandle = m_IirFilterStateHandle;
            // Only the context handle is passed to the design routine. Its status is checked and
            // turned into an exception.
            AnalysisResultCheck.ValidateAnalysisResult (NianlysNative.AALFunc98(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandAttenuation, (IntPtr)(UnmanagedHandle)m_IirFilterHandle));
        }
        /// <summary>
        /// Gets the lower cutoff (-3dB attenuation) frequency
        /// </summary>
        /// <include file='AnalysisDocs.xml' path='docs/filter_info_properties/lcfreq/*'/>
        public double LowerCutoffFrequency
        {
            get
            {
                // Getters throw after disposal.
                EnsureNotDisposed();
                return m_Flow;
            }
        }
        /// <summary>
        /// Gets the upper cutoff (-3dB attenuation) frequency
        /// </summary>
        /// <include file='AnalysisDocs.xml' path='docs/filter_info_properties/ucfreq/*'/>
        public double UpperCutoffFrequency
        {
            get
            {
                EnsureNotDisposed();
                return m_Fhigh;
            }
        }
        /// <summary>
        /// Gets the Stopband Attenuation value in dB
        /// </summary>
        /// <include file='AnalysisDocs.xml' path='docs/filter_info_properties/cheby_atten/*'/>
        public double StopbandAttenuation
        {
            get
            {
                EnsureNotDisposed();
                return m_Attenuation;
            }
        }
        /// <summary>
        /// Replaces current design specifications with these design specifications.
        /// </summary>
        /// <exception cref="FilterOrderOutOfRangeException">Thrown when the IIR filter order is invalid.</exception>
        /// <param name="filterOrder"><para>IIR filter order</para></param>
        /// <param name="samplingFrequency"><para>Sampling frequency</para></param>
        /// <param name="lowerCutoffFrequency"><para>Lower cutoff (-3dB attenuation) frequency. Does not apply if windowType is
        /// 'none'. Specified in Hz.</para></param>
        /// <param name="upperCutoffFrequency"><para>Upper cutoff (-3dB attenuation) frequency. Does not apply if windowType is
        /// 'none'. Specified in Hz.</para></param>
        /// <param name="stopbandAttenuation"><para>Defines the attenuation of your filter at the cutoff frequency. Specified in dB
        /// (e.g. dB must be greater than or equal to 0).</para></param>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandAttenuation)
        {
            // check for valid IirFilterHandle
            EnsureNotDisposed();
            // The managed properties change before the native handles are replaced.
            FilterOrder = filterOrder;
            SamplingFrequency = samplingFrequency;
            m_Flow = lowerCutoffFrequency;
            m_Fhigh = upperCutoffFrequency;
            m_Attenuation = stopbandAttenuation;
            // Both replacements are created before either old handle is released.
            NativeSignalHandle newFilterInfo = NianlysNative.CreateContext(2, filterOrder); // 2 is bandpass filter type
            NativeHandle newFilterState = NianlysNative.CreateResult(2, filterOrder) ;
            // If either new handle is missing, the call throws while the old handles are still in
            // place.
            if (newFilterInfo == null || newFilterState == null)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }
            // The old handles are disposed only after both replacements exist.
            m_IirFilterHandle.Dispose();
            m_IirFilterStateHandle.Dispose();
            m_IirFilterHandle = newFilterInfo;
            m_IirFilterStateHandle = newFilterState;
            // The base class is pointed at the new handles, so it never uses the disposed ones.
            IirFilterHandle = m_IirFilterHandle;
            IirFilterStateHandle = m_IirFilterStateHandle;
            // The design is applied to the new context. Its status is validated.
            AnalysisResultCheck.ValidateAnalysisResult (NianlysNative.AALFunc98(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandAttenuation, (IntPtr)(UnmanagedHandle)m_IirFilterHandle));
        }
    }
}
