/*
 * Complex-data counterpart of the two-cutoff elliptic design. It creates a context handle and a
 * state handle, both from leading code 2 and the filter order, and assigns them to IirFilterHandle
 * and IirFilterStateHandle on the base. It then runs AALFunc61 on the context with the sampling
 * frequency, both cutoffs, the stopband ripple and the attenuation. Each design value is kept in a
 * field and returned by a property only after EnsureNotDisposed. Reset follows the constructor's
 * order but builds the new pair before disposing the old one.
 */
using System;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    public class EllipticBandpassFilterComplex : IirFilterComplexBase
    {
        private double lowerCutoffFrequency;
        private double upperCutoffFrequency;
        private double stopbandRipple;
        private double stopbandAttenuation;
        /// <summary>
        /// Owned together with filterStateHandle; the two are created, replaced and handed to the
        /// base class as a pair.
        /// </summary>
        private Internal.NativeSignalHandle filterHandle;
        private Internal.NativeHandle filterStateHandle;
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public EllipticBandpassFilterComplex(int filterOrder, double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, double stopbandRipple, double stopbandAttenuation)
            : base(filterOrder, samplingFrequency)
        {
            NationalInstruments.Restricted.AnalysisLicenser licenser = new NationalInstruments.Restricted.AnalysisLicenser();
            this.lowerCutoffFrequency = lowerCutoffFrequency;
            this.upperCutoffFrequency = upperCutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            this.filterHandle = Internal.NianlysNative.CreateContext(2, filterOrder);
            // CreateResult gets the same code and order as CreateContext, and Reset repeats this
            // exact pairing.
            this.filterStateHandle = Internal.NianlysNative.CreateResult(2, filterOrder);
            if (this.filterHandle == null || this.filterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            IirFilterHandle = this.filterHandle;
            // The state handle is assigned before the design call, so the base class holds both
            // handles even if AALFunc61 then reports an error.
            IirFilterStateHandle = this.filterStateHandle;
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }

        public double LowerCutoffFrequency
        {
            get
            {
                // The stored cutoff is returned only after the disposal check, even though it
                // lives in a managed field.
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
            // The base properties change first, and the new filterOrder is then passed to both
            // native creation calls.
            this.FilterOrder = filterOrder;
            this.SamplingFrequency = samplingFrequency;
            this.lowerCutoffFrequency = lowerCutoffFrequency;
            this.upperCutoffFrequency = upperCutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
            this.stopbandRipple = stopbandRipple;
            Internal.NativeSignalHandle newFilterHandle = Internal.NianlysNative.CreateContext(2, filterOrder);
            // Both replacements exist before either old handle is disposed, so a null result
            // throws while the original pair is still in use.
            Internal.NativeHandle newFilterStateHandle = Internal.NianlysNative.CreateResult(2, filterOrder);
            if (newFilterHandle == null || newFilterStateHandle == null)
            {
                throw Internal.ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
            }

            // The old handles are disposed only after the null check passes, and just before the
            // fields are overwritten with the new pair.
            this.filterHandle.Dispose();
            this.filterStateHandle.Dispose();
            this.filterHandle = newFilterHandle;
            this.filterStateHandle = newFilterStateHandle;
            IirFilterHandle = this.filterHandle;
            IirFilterStateHandle = this.filterStateHandle;
            // The design call repeats the constructor's arguments, now against the new context
            // handle.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc61(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, stopbandRipple, stopbandAttenuation, (IntPtr)this.filterHandle));
        }
    }
}
