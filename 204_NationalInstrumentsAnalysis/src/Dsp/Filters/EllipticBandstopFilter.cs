/*
 * Designs a real-valued elliptic IIR filter with a lower and upper cutoff. It follows the same
 * steps as the bandpass class, but passes leading code 3 to CreateContext. The constructor and
 * Reset each create one context handle, give it to the base class as IirFilterHandle and run
 * AALFunc61 on it with the sampling frequency, the cutoffs, the stopband ripple and the
 * attenuation. The properties return the stored parameters after EnsureNotDisposed. Reset works
 * only on an undisposed object and rebuilds the handle from scratch.
 */
using System;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Only base-class values appear in the debugger summary; the four design parameters are not
    /// shown.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("\\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
    public class EllipticBandstopFilter : IirFilterBase
    {
        private double lowerCutoffFrequency;
        private double upperCutoffFrequency;
        private double stopbandRipple;
        private double stopbandAttenuation;
        /// <summary>
        /// The single native handle; this real-valued variant keeps no state handle.
        /// </summary>
        private Internal.NativeSignalHandle filterHandle;
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EllipticBandstopFilter(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple, double stopbandAttenuation)
            : base(filterOrder, samplingFrequency)
        {
            NationalInstruments.Restricted.AnalysisLicenser licenser = new NationalInstruments.Restricted.AnalysisLicenser();
            this.lowerCutoffFrequency = lowerCutoffFrequency;
            this.upperCutoffFrequency = upperCutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            // Code 3 is passed here and in Reset, where the bandpass class passes 2; the rest of
            // the call pattern is identical.
            this.filterHandle = Internal.NianlysNative.CreateContext(3, filterOrder);
            if (this.filterHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            IirFilterHandle = this.filterHandle;
            // The native design status is passed to the result check here, so a design error
            // in this constructor throws.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }

        public double LowerCutoffFrequency
        {
            get
            {
                // The disposal check runs before the stored value is returned.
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
            // The order and sampling frequency go to the base class before the native handle is
            // rebuilt with the new order.
            this.FilterOrder = filterOrder;
            this.SamplingFrequency = samplingFrequency;
            this.lowerCutoffFrequency = lowerCutoffFrequency;
            this.upperCutoffFrequency = upperCutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            // The replacement is created first, so a null context throws while the current handle
            // is still assigned.
            Internal.NativeSignalHandle newFilterHandle = Internal.NianlysNative.CreateContext(3, filterOrder);
            if (newFilterHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            // The old context is disposed only once a usable replacement exists.
            this.filterHandle.Dispose();
            this.filterHandle = newFilterHandle;
            IirFilterHandle = this.filterHandle;
            // AALFunc61 receives the new parameters, and its status is checked the same way as in
            // the constructor.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }
    }
}
