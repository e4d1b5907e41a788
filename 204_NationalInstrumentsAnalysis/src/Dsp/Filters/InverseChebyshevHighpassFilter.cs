using System;
using System.Diagnostics;
using System.Security.Permissions;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    [DebuggerDisplay("\\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
    /// <summary>
    /// The Inverse Chebyshev highpass filter is a symmetric IIR filter applied to real input values.
    /// Chebyshev filters have a sharper attenuation transition from the passband to the stopband, but unlike a Chebyshev I based filter, 
    /// there are no ripples in the passband. The ripples are in the stopband.
    /// In this design, the design is based on a primitive Chebyshev lowpass transfer function.
    /// The passband edge frequency is scaled by the lowpass-to-bandpass transformation and the primitive Chebyshev lowpass poles-and-zeros
    /// are transformed into the inverse Chebyshev bandpass coefficients. The designed filter will have the desired stopband characteristics.
    /// </summary>
    /// <seealso cref="InverseChebyshevHighpassFilterComplex"/>
    public class InverseChebyshevHighpassFilter : IirFilterBase
    {
        // Cutoff frequency
        private double m_Flow;
        // Stopband Attenuation in decibels.
        private double m_Attenuation;
        // Unmanaged resource
        private NativeSignalHandle m_IirFilterHandle;
        /// <summary>
        /// Creates a Inverse Chebyshev highpass filter.
        /// </summary>
        /// <exception cref="FilterOrderOutOfRangeException">Thrown when the IIR filter order is invalid.</exception>
        /// <param name="filterOrder"><para>IIR filter order</para></param>
        /// <param name="samplingFrequency"><para>Sampling frequency</para></param>
        /// <param name="cutoffFrequency"><para>Cutoff (-3dB attenuation) frequency. Does not apply if windowType is 'none'. Specified in Hz.</para></param>
        /// <param name="stopbandAttenuation"><para>Defines the attenuation of your filter at the cutoff frequency. Specified in dB
        /// (e.g. dB must be greater than or equal to 0). For example, if attenuation is -40 dB, it means that the
        /// filtered peak in this case will be 40 dB less than the unfiltered peak.</para></param>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public InverseChebyshevHighpassFilter(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandAttenuation)
            :base(filterOrder,samplingFrequency)
        {
            // This line is present in all constructors to ensure LabVIEW Analysis Library development license is present or valid.
            AnalysisLicenser analysisLicenser = new AnalysisLicenser();
            // Only one cutoff is stored, because a highpass design has a single edge.
            m_Flow = cutoffFrequency;
            m_Attenuation = stopbandAttenuation;
            // The native context is created for the highpass type and the given order.
            m_IirFilterHandle = NianlysNative.CreateContext(1, filterOrder); // 1 is highpass filter type
            // A null handle means the context could not be created. The error is raised before the
            // base class receives it.
            if (m_IirFilterHandle == null)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }
            IirFilterHandle = m_IirFilterHandle;
            // The design routine takes two band edges. A highpass filter uses only the first, so
            // 0.0 is passed as the upper edge.
            AnalysisResultCheck.ValidateAnalysisResult (NianlysNative.AALFunc98(samplingFrequency, cutoffFrequency, 0.0, stopbandAttenuation, (IntPtr)(UnmanagedHandle)m_IirFilterHandle));
        }
        /// <summary>
        /// Gets the cutoff (-3dB attenuation) frequency.
        /// </summary>
        /// <include file='AnalysisDocs.xml' path='docs/filter_info_properties/lcfreq/*'/>
        public double CutoffFrequency
        {
            get
            {
                // The getter throws once the filter is disposed.
                EnsureNotDisposed();
                return m_Flow;
            }
        }
        /// <summary>
        /// Gets the Inverse Chebyshev stopband attenuation value in dB.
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
        /// <param name="samplingFrequency"><para>Sampling Frequency</para></param>
        /// <param name="cutoffFrequency"><para>Cutoff (-3dB attenuation) frequency. Does not apply if windowType is
        /// 'none'. Specified in Hz.</para></param>
        /// <param name="stopbandAttenuation"><para>Defines the attenuation of your filter at the cutoff frequency. Specified in dB
        /// (e.g. dB must be greater than or equal to 0).</para></param>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandAttenuation)
        {
            // check for valid IirFilterHandle
            EnsureNotDisposed();
            // Managed properties are updated before the new native context is created.
            FilterOrder = filterOrder;
            SamplingFrequency = samplingFrequency;
            m_Flow = cutoffFrequency;
            m_Attenuation = stopbandAttenuation;
            // The replacement is created before the old handle is released.
            NativeSignalHandle newFilterInfo = NianlysNative.CreateContext(1, filterOrder); // 1 is highpass filter type
            if (newFilterInfo == null)
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }
            // The old handle is disposed only after a valid replacement exists.
            m_IirFilterHandle.Dispose();
            m_IirFilterHandle = newFilterInfo;
            IirFilterHandle = m_IirFilterHandle;
            // The upper edge is again passed as 0.0 to the shared design routine. Its status is
            // validated.
            AnalysisResultCheck.ValidateAnalysisResult (NianlysNative.AALFunc98(samplingFrequency, cutoffFrequency, 0.0, stopbandAttenuation, (IntPtr)(UnmanagedHandle)m_IirFilterHandle));
        }
    }
}
