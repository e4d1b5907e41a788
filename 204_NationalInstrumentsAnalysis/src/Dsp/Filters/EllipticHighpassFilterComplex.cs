/*
 * Complex-data version of the single-cutoff elliptic design with leading code 1. The constructor
 * and Reset create a context handle and a state handle from the same code and order, require both
 * to be non-null, and assign them to IirFilterHandle and IirFilterStateHandle. They then run
 * AALFunc61 on the context with the sampling frequency, cutoff, 0.0, stopband ripple and
 * attenuation. Stored parameters are returned by the properties after EnsureNotDisposed. Reset
 * replaces both handles, disposing the old pair only after the new pair exists.
 */
using System;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    public class EllipticHighpassFilterComplex : IirFilterComplexBase
    {
        private double cutoffFrequency;
        private double stopbandRipple;
        private double stopbandAttenuation;
        private Internal.NativeSignalHandle filterHandle;
        /// <summary>
        /// Owned alongside filterHandle; both are handed to the base class and replaced together.
        /// </summary>
        private Internal.NativeHandle filterStateHandle;
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EllipticHighpassFilterComplex(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandRipple, double stopbandAttenuation)
            : base(filterOrder, samplingFrequency)
        {
            NationalInstruments.Restricted.AnalysisLicenser licenser = new NationalInstruments.Restricted.AnalysisLicenser();
            this.cutoffFrequency = cutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            this.filterHandle = Internal.NianlysNative.CreateContext(1, filterOrder);
            // CreateResult uses the same code and order as CreateContext so the pair is built from
            // identical arguments.
            this.filterStateHandle = Internal.NianlysNative.CreateResult(1, filterOrder);
            if (this.filterHandle == null || this.filterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            IirFilterHandle = this.filterHandle;
            // The state handle is assigned before the design call, so the base holds both handles
            // when the status is checked.
            IirFilterStateHandle = this.filterStateHandle;
            // 0.0 occupies the third position, where the two-cutoff classes pass the upper cutoff.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, cutoffFrequency, 0.0, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }

        public double CutoffFrequency
        {
            get
            {
                // The stored cutoff is returned only after the disposal check.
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
            Internal.NativeSignalHandle newFilterHandle = Internal.NianlysNative.CreateContext(1, filterOrder);
            // Both new handles are created before any disposal, so a null from either one throws
            // while the old pair is still assigned.
            Internal.NativeHandle newFilterStateHandle = Internal.NianlysNative.CreateResult(1, filterOrder);
            if (newFilterHandle == null || newFilterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            // The old pair is disposed only after the null check, right before the fields take the
            // new handles.
            this.filterHandle.Dispose();
            this.filterStateHandle.Dispose();
            this.filterHandle = newFilterHandle;
            this.filterStateHandle = newFilterStateHandle;
            IirFilterHandle = this.filterHandle;
            IirFilterStateHandle = this.filterStateHandle;
            // The design call uses the new arguments on the new context.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, cutoffFrequency, 0.0, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }
    }
}
