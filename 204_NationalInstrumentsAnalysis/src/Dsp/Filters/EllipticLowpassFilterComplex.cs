/*
 * Complex-data version of the single-cutoff elliptic design with leading code 0. The constructor
 * and Reset create a context handle and a state handle from the same code and order, reject a null
 * in either one with InvalidIirFilterInfo, and assign both to the base properties. They then run
 * AALFunc61 on the context with the sampling frequency, cutoff, 0.0, ripple and attenuation. The
 * parameters are kept in fields, and each property reads one after EnsureNotDisposed. Reset swaps
 * in a new handle pair only after both handles have been created.
 */
using System;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    public class EllipticLowpassFilterComplex : IirFilterComplexBase
    {
        private double cutoffFrequency;
        private double stopbandRipple;
        private double stopbandAttenuation;
        private Internal.NativeSignalHandle filterHandle;
        /// <summary>
        /// Created, handed to the base and replaced together with filterHandle.
        /// </summary>
        private Internal.NativeHandle filterStateHandle;
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EllipticLowpassFilterComplex(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandRipple, double stopbandAttenuation)
            : base(filterOrder, samplingFrequency)
        {
            NationalInstruments.Restricted.AnalysisLicenser licenser = new NationalInstruments.Restricted.AnalysisLicenser();
            this.cutoffFrequency = cutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            this.filterHandle = Internal.NianlysNative.CreateContext(0, filterOrder);
            // The state handle is built from the same code 0 and order as the context.
            this.filterStateHandle = Internal.NianlysNative.CreateResult(0, filterOrder);
            if (this.filterHandle == null || this.filterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            IirFilterHandle = this.filterHandle;
            IirFilterStateHandle = this.filterStateHandle;
            this.IirFilterHandle = this.filterHandle;
            // This runs after both base assignments, so a failing design status is reported with
            // the handles already in place.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, cutoffFrequency, 0.0, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }

        public double CutoffFrequency
        {
            get
            {
                // The read is gated by the disposal check.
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
            this.FilterOrder = filterOrder;
            this.SamplingFrequency = samplingFrequency;
            this.cutoffFrequency = cutoffFrequency;
            this.stopbandRipple = stopbandRipple;
            this.stopbandAttenuation = stopbandAttenuation;
            Internal.NativeSignalHandle newFilterHandle = Internal.NianlysNative.CreateContext(0, filterOrder);
            // Both replacements are created before the old pair is touched, so a null from either
            // call throws while the old handles are still assigned.
            Internal.NativeHandle newFilterStateHandle = Internal.NianlysNative.CreateResult(0, filterOrder);
            if (newFilterHandle == null || newFilterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            // The old pair is disposed only after the null check passes.
            this.filterHandle.Dispose();
            this.filterStateHandle.Dispose();
            this.filterHandle = newFilterHandle;
            this.filterStateHandle = newFilterStateHandle;
            IirFilterHandle = this.filterHandle;
            IirFilterStateHandle = this.filterStateHandle;
            // AALFunc61 repeats the constructor's layout, with 0.0 third, on the new context.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, cutoffFrequency, 0.0, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }
    }
}
