/*
 * Complex-data version of the elliptic design with two cutoffs, using leading code 3. The
 * constructor and Reset create a context handle with CreateContext and a state handle with
 * CreateResult from the same code and order, and both must be non-null. They assign the pair to
 * IirFilterHandle and IirFilterStateHandle and then run AALFunc61 on the context with the sampling
 * frequency, cutoffs, stopband ripple and attenuation. The design values are kept in fields, and
 * each property checks EnsureNotDisposed before returning one. Reset replaces the handle pair
 * without touching it until both new handles exist.
 */
using System;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    public class EllipticBandstopFilterComplex : IirFilterComplexBase
    {
        private double lowerCutoffFrequency;
        private double upperCutoffFrequency;
        private double stopbandRipple;
        private double stopbandAttenuation;
        private Internal.NativeSignalHandle filterHandle;
        /// <summary>
        /// Created and replaced together with filterHandle, from the same code and order.
        /// </summary>
        private Internal.NativeHandle filterStateHandle;
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EllipticBandstopFilterComplex(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple, double stopbandAttenuation)
            : base(filterOrder, samplingFrequency)
        {
            NationalInstruments.Restricted.AnalysisLicenser licenser = new NationalInstruments.Restricted.AnalysisLicenser();
            this.lowerCutoffFrequency = lowerCutoffFrequency;
            this.upperCutoffFrequency = upperCutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            // Both creation calls run before the check, so a null from either one raises the same
            // InvalidIirFilterInfo error.
            this.filterHandle = Internal.NianlysNative.CreateContext(3, filterOrder);
            this.filterStateHandle = Internal.NianlysNative.CreateResult(3, filterOrder);
            if (this.filterHandle == null || this.filterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            IirFilterHandle = this.filterHandle;
            // The base class receives the state handle before the design call, so both handles are
            // in place when the native status is checked.
            IirFilterStateHandle = this.filterStateHandle;
            // The native design status is checked here, so construction fails if the
            // design call reports an error.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }

        public double LowerCutoffFrequency
        {
            get
            {
                // The field is managed, but the read is still gated by the disposal check.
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
            // The new order is stored on the base and also passed to both creation calls below, so
            // the two stay in step.
            this.FilterOrder = filterOrder;
            this.SamplingFrequency = samplingFrequency;
            this.lowerCutoffFrequency = lowerCutoffFrequency;
            this.upperCutoffFrequency = upperCutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            Internal.NativeSignalHandle newFilterHandle = Internal.NianlysNative.CreateContext(3, filterOrder);
            // The state handle is built with the same code 3 and new order as the context; mixing
            // codes between the two calls would break that pairing.
            Internal.NativeHandle newFilterStateHandle = Internal.NianlysNative.CreateResult(3, filterOrder);
            if (newFilterHandle == null || newFilterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            // The old pair is disposed only after both replacements have passed the null check.
            this.filterHandle.Dispose();
            this.filterStateHandle.Dispose();
            this.filterHandle = newFilterHandle;
            this.filterStateHandle = newFilterStateHandle;
            IirFilterHandle = this.filterHandle;
            IirFilterStateHandle = this.filterStateHandle;
            // The design call uses the Reset arguments against the newly created context.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }
    }
}
