/*
 * Designs a real-valued elliptic IIR filter with one cutoff, passing leading code 1 to
 * CreateContext. The constructor and Reset create a single context handle, assign it to
 * IirFilterHandle on the base, and call AALFunc61 with the sampling frequency, the cutoff, 0.0,
 * the stopband ripple, the attenuation and the handle. The parameters stay in managed fields for
 * the properties, which check EnsureNotDisposed first. Reset needs an undisposed object and swaps
 * in a new handle only after it has been created successfully.
 */
using System;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    [System.Diagnostics.DebuggerDisplay("\\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
    public class EllipticHighpassFilter : IirFilterBase
    {
        private double cutoffFrequency;
        private double stopbandRipple;
        private double stopbandAttenuation;
        /// <summary>
        /// Owned by this instance; Reset disposes the previous handle just before storing the
        /// replacement.
        /// </summary>
        private Internal.NativeSignalHandle filterHandle;
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EllipticHighpassFilter(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandRipple, double stopbandAttenuation)
            : base(filterOrder, samplingFrequency)
        {
            NationalInstruments.Restricted.AnalysisLicenser licenser = new NationalInstruments.Restricted.AnalysisLicenser();
            this.cutoffFrequency = cutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            // Code 1 here and in Reset must match; the lowpass class passes 0 with the same
            // pattern.
            this.filterHandle = Internal.NianlysNative.CreateContext(1, filterOrder);
            if (this.filterHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            IirFilterHandle = this.filterHandle;
            // 0.0 takes the position that the two-cutoff classes use for the upper cutoff.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, cutoffFrequency, 0.0, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }

        public double CutoffFrequency
        {
            get
            {
                // The read is gated by EnsureNotDisposed like all the other properties.
                this.EnsureNotDisposed();
                return this.cutoffFrequency;
            }
        }

        public double StopbandRipple
        {
            get
            {
                this.EnsureNotDisposed();
                return this.stopbandRipple;
            }
        }

        public double StopbandAttenuation
        {
            get
            {
                this.EnsureNotDisposed();
                return this.stopbandAttenuation;
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandRipple, double stopbandAttenuation)
        {
            this.EnsureNotDisposed();
            // The base order and sampling frequency are updated before the native context is
            // rebuilt with the new order.
            this.FilterOrder = filterOrder;
            this.SamplingFrequency = samplingFrequency;
            this.cutoffFrequency = cutoffFrequency;
            this.stopbandRipple = stopbandRipple;
            this.stopbandAttenuation = stopbandAttenuation;
            // Creating the replacement first means a null result throws while the current handle
            // is still assigned.
            Internal.NativeSignalHandle newFilterHandle = Internal.NianlysNative.CreateContext(1, filterOrder);
            if (newFilterHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            this.filterHandle.Dispose();
            this.filterHandle = newFilterHandle;
            IirFilterHandle = this.filterHandle;
            // The design call repeats the constructor's layout, including 0.0 in the third
            // position, on the new context.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, cutoffFrequency, 0.0, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }
    }
}
