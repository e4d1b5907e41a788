/*
 * Designs a real-valued elliptic IIR filter with two cutoffs through native calls. The constructor
 * and Reset each create one context handle with CreateContext, hand it to the base class through
 * IirFilterHandle and pass it to AALFunc61. AALFunc61 also receives the sampling frequency, both
 * cutoffs, the stopband ripple and the stopband attenuation, and its status goes to
 * ValidateAnalysisResult. Unlike the complex variants, no state handle is created. The design
 * parameters are kept in fields and returned by the properties after EnsureNotDisposed.
 */
using System;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// The debugger summary shows only the base-class order and sampling frequency, not the cutoffs
    /// or ripple values.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("\\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
    public class EllipticBandpassFilter : IirFilterBase
    {
        private double lowerCutoffFrequency;
        private double upperCutoffFrequency;
        private double stopbandRipple;
        private double stopbandAttenuation;
        /// <summary>
        /// Owned by this instance; Reset disposes the previous handle only after a replacement has
        /// been created.
        /// </summary>
        private Internal.NativeSignalHandle filterHandle;
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EllipticBandpassFilter(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple, double stopbandAttenuation)
            : base(filterOrder, samplingFrequency)
        {
            NationalInstruments.Restricted.AnalysisLicenser licenser = new NationalInstruments.Restricted.AnalysisLicenser();
            this.lowerCutoffFrequency = lowerCutoffFrequency;
            this.upperCutoffFrequency = upperCutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            // The constructor and Reset both pass leading code 2 with the filter order, so
            // changing it in one place and not the other would make Reset build a different
            // context than construction.
            this.filterHandle = Internal.NianlysNative.CreateContext(2, filterOrder);
            if (this.filterHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            IirFilterHandle = this.filterHandle;
            // The lower cutoff goes in the second position and the upper in the third; the
            // single-cutoff elliptic classes put 0.0 in that third position.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }

        public double LowerCutoffFrequency
        {
            get
            {
                // The disposal check comes before the plain field read, matching every other
                // property of this class.
                this.EnsureNotDisposed();
                return this.lowerCutoffFrequency;
            }
        }

        public double UpperCutoffFrequency
        {
            get
            {
                this.EnsureNotDisposed();
                return this.upperCutoffFrequency;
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
        public void Reset(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple, double stopbandAttenuation)
        {
            this.EnsureNotDisposed();
            // FilterOrder and SamplingFrequency are set on the base before any native call, and
            // CreateContext receives the new filterOrder argument.
            this.FilterOrder = filterOrder;
            this.SamplingFrequency = samplingFrequency;
            this.lowerCutoffFrequency = lowerCutoffFrequency;
            this.upperCutoffFrequency = upperCutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            // A null context throws before the current handle is disposed, so the object keeps its
            // previous native handle in that case.
            Internal.NativeSignalHandle newFilterHandle = Internal.NianlysNative.CreateContext(2, filterOrder);
            if (newFilterHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            this.filterHandle.Dispose();
            this.filterHandle = newFilterHandle;
            IirFilterHandle = this.filterHandle;
            // By this point the old handle is disposed and replaced, so the design call always
            // targets the new context.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }
    }
}
