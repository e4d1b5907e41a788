/*
 * Sets up a native IIR design for complex data. The constructor and Reset each get two handles
 * from NianlysNative: a context handle from CreateContext and a state handle from CreateResult,
 * both built from the same leading code and filter order. They pass the handles to the base class
 * through IirFilterHandle and IirFilterStateHandle, then run AALFunc24 on the context with the
 * sampling frequency, cutoff and passband ripple. The cutoff and ripple stay in managed fields,
 * and the properties read them back after EnsureNotDisposed. Reset builds fresh handles rather
 * than reusing the old ones.
 */
using System;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    public class ChebyshevLowpassFilterComplex : IirFilterComplexBase
    {
        /// <summary>
        /// The stored design input; the getter returns this field and never reads it back from the
        /// native context.
        /// </summary>
        private double cutoffFrequency;
        private double passbandRipple;
        private Internal.NativeSignalHandle filterHandle;
        private Internal.NativeHandle filterStateHandle;
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public ChebyshevLowpassFilterComplex(int filterOrder, double samplingFrequency, double cutoffFrequency, double passbandRipple)
            : base(filterOrder, samplingFrequency)
        {
            NationalInstruments.Restricted.AnalysisLicenser licenser = new NationalInstruments.Restricted.AnalysisLicenser();
            this.cutoffFrequency = cutoffFrequency;
            this.passbandRipple = passbandRipple;
            // Both handles are created before the single null test, so a null from either call
            // raises the same InvalidIirFilterInfo error.
            this.filterHandle = Internal.NianlysNative.CreateContext(0, filterOrder);
            this.filterStateHandle = Internal.NianlysNative.CreateResult(0, filterOrder);
            if (this.filterHandle == null || this.filterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            IirFilterHandle = this.filterHandle;
            IirFilterStateHandle = this.filterStateHandle;
            this.IirFilterHandle = this.filterHandle;
            // The design call runs last, after the base class already holds both handles, and its
            // status goes to ValidateAnalysisResult.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc24(samplingFrequency, cutoffFrequency, 0.0, passbandRipple, (IntPtr)this.filterHandle));
        }

        public double CutoffFrequency
        {
            get
            {
                // EnsureNotDisposed runs before the managed value is returned, so this read
                // depends on the object's disposed state like the native-backed members.
                this.EnsureNotDisposed();
                return this.cutoffFrequency;
            }
        }

        public double PassbandRipple
        {
            get
            {
                this.EnsureNotDisposed();
                return this.passbandRipple;
            }
        }

        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency, double passbandRipple)
        {
            // Reset starts with the disposal check, so it cannot bring a disposed instance back
            // into use.
            this.EnsureNotDisposed();
            this.FilterOrder = filterOrder;
            this.SamplingFrequency = samplingFrequency;
            this.cutoffFrequency = cutoffFrequency;
            this.passbandRipple = passbandRipple;
            // The new handles are made before the old ones are disposed, so if either is null the
            // method throws while the previous pair is still assigned and not disposed.
            Internal.NativeSignalHandle newFilterHandle = Internal.NianlysNative.CreateContext(0, filterOrder);
            Internal.NativeHandle newFilterStateHandle = Internal.NianlysNative.CreateResult(0, filterOrder);
            if (newFilterHandle == null || newFilterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            this.filterHandle.Dispose();
            this.filterStateHandle.Dispose();
            this.filterHandle = newFilterHandle;
            this.filterStateHandle = newFilterStateHandle;
            IirFilterHandle = this.filterHandle;
            IirFilterStateHandle = this.filterStateHandle;
            // The constructor's argument order is repeated here, including 0.0 as the third
            // argument, now against the new context handle.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc24(samplingFrequency, cutoffFrequency, 0.0, passbandRipple, (IntPtr)this.filterHandle));
        }
    }
}
