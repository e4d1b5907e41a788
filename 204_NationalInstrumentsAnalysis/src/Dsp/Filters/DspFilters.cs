/*
 * Defines IIR inverse Chebyshev filters, Kaiser-window FIR filters, a median filter and narrowband
 * FIR filters. Each one is a thin layer over NianlysNative calls, and every native status goes
 * through AnalysisResultCheck.ValidateAnalysisResult, which turns failures into exceptions. The
 * IIR classes get native handles from CreateContext and, for complex data, also from CreateResult.
 * They design those handles through AALFunc98 and publish them to their base class. Their Reset
 * methods build and design replacement handles before the old ones are released. The Kaiser
 * classes fill a coefficient array of the requested length through AALFunc109 to AALFunc112, while
 * the narrowband classes only store parameters and design the filter again inside every FilterData
 * call before sizing and filling the output.
 */
using System;
using System.Security.Permissions;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Creates an Iir Complex Inverse Chebyshev highpass filter.
    /// </summary>
    public class InverseChebyshevHighpassFilterComplex : IirFilterComplexBase
    {
        #region Private Members
        /// <summary>
        /// Stored copies of the design inputs, returned by the getters; Reset replaces them only
        /// after the new native design has passed its status check.
        /// </summary>
        private double cutoffFrequency = 0;
        private double stopbandAttenuation = 0;
        /// <summary>
        /// Native filter context from CreateContext with first argument 1. It is mirrored into the
        /// base class through IirFilterHandle, and Reset disposes and replaces it.
        /// </summary>
        private NativeSignalHandle iirFilterHandle;
        /// <summary>
        /// Native state handle from CreateResult with the same arguments as the context. It is
        /// always replaced together with iirFilterHandle, so the two keep the same filter order.
        /// </summary>
        private NativeHandle iirFilterStateHandle;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="InverseChebyshevHighpassFilterComplex"/> class.
        /// </summary>
        /// <param name="filterOrder">Filter order.</param>
        /// <param name="samplingFrequency">Sampling frequency.</param>
        /// <param name="cutoffFrequency">Cutoff frequency.</param>
        /// <param name="stopbandAttenuation">Stopband attenutation.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public InverseChebyshevHighpassFilterComplex(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandAttenuation) : base(filterOrder, samplingFrequency)
        {
            // A licenser is constructed before any native call is made; the local variable is not
            // read afterward.
            var lic = new AnalysisLicenser();
            this.cutoffFrequency = cutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;

            // Both handles are sized by filterOrder. This class passes 1 as the first argument
            // here and in Reset, while both lowpass classes pass 0.
            this.iirFilterHandle = NianlysNative.CreateContext(1, filterOrder);
            this.iirFilterStateHandle = NianlysNative.CreateResult(1, filterOrder);

            // A null from either factory call is reported as InvalidIirFilterInfo before anything
            // is handed to the base class.
            if (this.iirFilterHandle == null || this.iirFilterStateHandle == null)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);

            // The base class receives both handles before the design call, so it already holds
            // them if the status check below throws.
            IirFilterHandle = iirFilterHandle;
            IirFilterStateHandle = iirFilterStateHandle;
            // The context is passed to native code as an IntPtr through its UnmanagedHandle
            // conversion, and the third argument is fixed at 0. A failing status is raised as an
            // exception by ValidateAnalysisResult.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc98(samplingFrequency, cutoffFrequency, 0, stopbandAttenuation, (IntPtr)(UnmanagedHandle)this.iirFilterHandle));
        }

        /// <summary>
        /// Gets the cutoff frequency.
        /// </summary>
        public double CutoffFrequency
        {
            get
            {
                // A disposed filter rejects the read here instead of returning the stored value.
                EnsureNotDisposed();
                return cutoffFrequency;
            }
        }

        /// <summary>
        /// Gets the stopband attenuation.
        /// </summary>
        public double StopbandAttenuation
        {
            get
            {
                // Same disposal check as CutoffFrequency, so both getters behave alike after
                // Dispose.
                EnsureNotDisposed();
                return stopbandAttenuation;
            }
        }

        /// <summary>
        /// Design a new Iir Complex Inverse Chebyshev highpass filter after the object is created.
        /// </summary>
        /// <param name="filterOrder">Filter order.</param>
        /// <param name="samplingFrequency">Sampling frequency.</param>
        /// <param name="cutoffFrequency">Cutoff frequency.</param>
        /// <param name="stopbandAttenuation">Stopband attenuation.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandAttenuation)
        {
            // Checked first, so no replacement handle is ever created for a disposed object.
            EnsureNotDisposed();
            // The replacements use the new filterOrder while the current handles still back the
            // filter, so a failure below does not disturb ongoing use.
            NativeSignalHandle tempIirFilterHandle = NianlysNative.CreateContext(1, filterOrder);
            NativeHandle tempIirFilterStateHandle = NianlysNative.CreateResult(1, filterOrder);
            // A null replacement throws before the current handles or stored parameters are
            // touched.
            if (tempIirFilterHandle == null || tempIirFilterStateHandle == null)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);

            // Only the replacement context is designed. On failure both replacements are disposed
            // and the original exception is rethrown unchanged by the bare throw.
            try
            {
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc98(samplingFrequency, cutoffFrequency, 0, stopbandAttenuation, (IntPtr)(UnmanagedHandle)tempIirFilterHandle));
            }
            catch
            {
                tempIirFilterHandle.Dispose();
                tempIirFilterStateHandle.Dispose();
                throw;
            }

            // The new handles are created, checked and designed before the old ones are disposed. If
            // any step fails, the object still holds its previous, usable handles.
            this.iirFilterHandle.Dispose();
            this.iirFilterStateHandle.Dispose();
            this.iirFilterHandle = tempIirFilterHandle;
            this.iirFilterStateHandle = tempIirFilterStateHandle;
            // The base properties are pointed at the new handles right after the fields, so the
            // base class stops referring to the disposed ones before Reset returns.
            IirFilterHandle = iirFilterHandle;
            IirFilterStateHandle = iirFilterStateHandle;

            // The stored parameters are updated after the native design succeeds.
            this.FilterOrder = filterOrder;
            this.SamplingFrequency = samplingFrequency;
            this.cutoffFrequency = cutoffFrequency;
            this.stopbandAttenuation = stopbandAttenuation;
        }
    }

   /// <summary>
   /// Creates a double-precision, floating-point, Inverse Chebyshev lowpass IIR filter.
   /// </summary>
   [System.Diagnostics.DebuggerDisplay("\\{FilterOrder={FilterOrder} SamplingFrequency={SamplingFrequency}}")]
   public class InverseChebyshevLowpassFilter : IirFilterBase
   {
      #region Private Members
      /// <summary>
      /// Design inputs kept for the getters, updated by Reset only after the native design
      /// succeeds.
      /// </summary>
      private double cutoffFrequency = 0;
      private double stopbandAttenuation = 0;
      /// <summary>
      /// Only a filter context is held here. Unlike the two complex classes, this real-valued
      /// filter creates no CreateResult state handle.
      /// </summary>
      NativeSignalHandle iirFilterHandle;
      #endregion

      /// <summary>
      /// Initializes a new instance of the <see cref="InverseChebyshevLowpassFilter"/> class.
      /// </summary>
      /// <param name="filterOrder">Filter order.</param>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="cutoffFrequency">Cutoff frequency.</param>
      /// <param name="stopbandAttenuation">Stopband attenuation.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public InverseChebyshevLowpassFilter(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandAttenuation): base(filterOrder, samplingFrequency)
      {
         // The licenser is created before any native allocation; the variable itself is unused.
         var lic = new AnalysisLicenser();
         this.cutoffFrequency = cutoffFrequency;
         this.stopbandAttenuation = stopbandAttenuation;

         // First argument 0, the same value this class's Reset and the complex lowpass class pass.
         this.iirFilterHandle = NianlysNative.CreateContext(0, filterOrder);
         // A null context is reported as InvalidIirFilterInfo before the base class sees it.
         if (this.iirFilterHandle == null)
            throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);

         // Handed to the base class before the design call, so the base holds the context even if
         // validation throws.
         IirFilterHandle = iirFilterHandle;
         // Designs the new context from the sampling frequency, cutoff and stopband attenuation,
         // with the third argument fixed at 0; a bad status throws.
         AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc98(samplingFrequency, cutoffFrequency,0, stopbandAttenuation, (IntPtr)(UnmanagedHandle)this.iirFilterHandle));
      }

      /// <summary>
      /// Gets the cutoff frequency.
      /// </summary>
      public double CutoffFrequency
      {
         get
         {
            // Throws for a disposed filter instead of returning the last stored cutoff.
            EnsureNotDisposed();
            return cutoffFrequency;
         }
      }

      /// <summary>
      /// Gets the stopband attenuation.
      /// </summary>
      public double StopbandAttenuation
      {
         get
         {
            // Same disposal rule as CutoffFrequency.
            EnsureNotDisposed();
            return stopbandAttenuation;
         }
      }

      /// <summary>
      /// Design new Iir coefficients after the object is created.
      /// </summary>
      /// <param name="filterOrder">Filter order.</param>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="cutoffFrequency">Cutoff frequency.</param>
      /// <param name="stopbandAttenuation">Stopband attenuation.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandAttenuation)
      {
         // Rejects a disposed filter before anything native is allocated.
         EnsureNotDisposed();
         // The replacement uses the new order while the current context still backs the filter.
         NativeSignalHandle tempIirFilterHandle = NianlysNative.CreateContext(0, filterOrder);
           if (tempIirFilterHandle == null)
             throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);
         // If the design fails, only the replacement is disposed, and the caller sees the original
         // exception.
         try
         {
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc98(samplingFrequency, cutoffFrequency, 0, stopbandAttenuation, (IntPtr)(UnmanagedHandle)tempIirFilterHandle));
         }
         catch
         {
            tempIirFilterHandle.Dispose();
            throw;
         }
         // The old context is disposed only after its replacement was created and designed. A
         // failed step leaves the previous design and parameters in place.
         this.iirFilterHandle.Dispose();
         this.iirFilterHandle = tempIirFilterHandle;
         // IirFilterHandle is pointed at the new context so the base class never keeps the
         // disposed one.
         IirFilterHandle = iirFilterHandle;
         // Order and sampling frequency go through base-class properties, and cutoff and
         // attenuation into this class's fields, all after the design succeeded.
         this.FilterOrder = filterOrder;
         this.SamplingFrequency = samplingFrequency;
         this.cutoffFrequency = cutoffFrequency;
         this.stopbandAttenuation = stopbandAttenuation;
      }

   }

   /// <summary>
   /// Creates an Iir Complex Inverse Chebyshev lowpass filter.
   /// </summary>
   public class InverseChebyshevLowpassFilterComplex : IirFilterComplexBase 
   {
      #region Private Members
      /// <summary>
      /// Design inputs returned by the getters, replaced only after a successful Reset design.
      /// </summary>
      private double cutoffFrequency = 0;
      private double stopbandAttenuation = 0;
      /// <summary>
      /// Filter context from CreateContext with first argument 0, published to the base class as
      /// IirFilterHandle.
      /// </summary>
      NativeSignalHandle iirFilterHandle;
      /// <summary>
      /// State handle created with the same arguments as the context and always replaced together
      /// with it.
      /// </summary>
      NativeHandle iirFilterStateHandle;   
      #endregion

      /// <summary>
      /// Initializes a new instance of the <see cref="InverseChebyshevLowpassFilterComplex"/> class.
      /// </summary>
      /// <param name="filterOrder">Filter order.</param>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="cutoffFrequency">Cutoff frequency.</param>
      /// <param name="stopbandAttenuation">Stopband attenutation.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public InverseChebyshevLowpassFilterComplex(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandAttenuation) : base(filterOrder, samplingFrequency)
      {
         // The licenser is created before the native handles; the local is not read again.
         var lic = new AnalysisLicenser();
         this.cutoffFrequency = cutoffFrequency;
         this.stopbandAttenuation = stopbandAttenuation;

         // Both handles use first argument 0 and the requested filterOrder, matching this class's
         // Reset.
         this.iirFilterHandle = NianlysNative.CreateContext(0, filterOrder); 
         this.iirFilterStateHandle = NianlysNative.CreateResult(0, filterOrder);

         // Either factory returning null aborts construction with InvalidIirFilterInfo.
         if (this.iirFilterHandle == null || this.iirFilterStateHandle == null)
            throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);

         // Both base properties are set before the design call runs.
         IirFilterHandle = iirFilterHandle;
         IirFilterStateHandle = iirFilterStateHandle;
         IirFilterHandle = iirFilterHandle;
         // The design writes into the context passed as an IntPtr, and a failing status throws
         // from ValidateAnalysisResult.
         AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc98(samplingFrequency, cutoffFrequency, 0, stopbandAttenuation, (IntPtr)(UnmanagedHandle)this.iirFilterHandle));
      }

      /// <summary>
      /// Gets the cutoff frequency.
      /// </summary>
      public double CutoffFrequency
      {
         get
         {
            // A disposed filter throws here rather than reporting its last cutoff.
            EnsureNotDisposed();
            return cutoffFrequency;
         }
      }

      /// <summary>
      /// Gets the stopband attenuation.
      /// </summary>
      public double StopbandAttenuation
      {
         get
         {
            // Same disposal rule as CutoffFrequency.
            EnsureNotDisposed();
            return stopbandAttenuation;
         }
      }

      /// <summary>
      /// Design a new Iir Complex Inverse Chebyshev lowpass filter after the object is created.
      /// </summary>
      /// <param name="filterOrder">Filter order.</param>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="cutoffFrequency">Cutoff frequency.</param>
      /// <param name="stopbandAttenuation">Stopband attenuation.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public void Reset(int filterOrder, double samplingFrequency, double cutoffFrequency, double stopbandAttenuation)
      {
         // Runs before any allocation, so a disposed object allocates nothing.
         EnsureNotDisposed();
         // New handles sized by the new filterOrder are prepared alongside the ones still in use.
         NativeSignalHandle tempIirFilterHandle = NianlysNative.CreateContext(0, filterOrder);
         NativeHandle tempIirFilterStateHandle = NianlysNative.CreateResult(0, filterOrder);

         // A null replacement throws with the existing handles and parameters unchanged.
         if (tempIirFilterHandle == null || tempIirFilterStateHandle == null)
             throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidIirFilterInfo);

         // Only the new context is designed. On failure both new handles are released and the
         // exception is rethrown as it was.
         try
         {
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc98(samplingFrequency, cutoffFrequency, 0, stopbandAttenuation, (IntPtr)(UnmanagedHandle)tempIirFilterHandle));
         }
         catch
         {
            tempIirFilterHandle.Dispose();
            tempIirFilterStateHandle.Dispose();
            throw;
         }

         // The old handles are disposed only after both replacements exist and are designed.
         this.iirFilterHandle.Dispose();
         this.iirFilterStateHandle.Dispose();
         this.iirFilterHandle = tempIirFilterHandle;
         this.iirFilterStateHandle = tempIirFilterStateHandle;
         // The base-class references follow the fields, so neither side points at a disposed
         // handle after Reset.
         IirFilterHandle = iirFilterHandle;
         IirFilterStateHandle = iirFilterStateHandle;
         // Parameters are stored last, so the getters only ever report values the native design
         // accepted.
         this.FilterOrder = filterOrder;
         this.SamplingFrequency = samplingFrequency;
         this.cutoffFrequency = cutoffFrequency;
         this.stopbandAttenuation = stopbandAttenuation;
      }
   }

   
   /// <summary>
   /// Creates a double-precision bandpass FIR filter with a Kaiser window.
   /// </summary>
   [System.Diagnostics.DebuggerDisplay("\\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
   public class KaiserWindowFirBandpassFilter : FirFilterBase
   {
      #region Private Members
      /// <summary>
      /// Design inputs kept for the getters. These classes hold no native handle, so their getters
      /// need no disposal check.
      /// </summary>
      private double lowerCutoffFrequency = 0;
      private double upperCutoffFrequency = 0;
      private double beta = 0;
      #endregion

      /// <summary>
      /// Initializes a new instance of the KaiserWindowFirBandpassFilter class.
      /// </summary>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="lowerCutoffFrequency">Lower cutoff frequency.</param>
      /// <param name="upperCutoffFrequency">Upper cutoff frequency.</param>
      /// <param name="numberOfCoefficients">The number of coefficients.</param>
      /// <param name="beta">beta.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public KaiserWindowFirBandpassFilter(double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, int numberOfCoefficients, double beta) : base(samplingFrequency, numberOfCoefficients)
      {
         // The licenser is created before the coefficient call; the variable is unused afterward.
         var lic = new AnalysisLicenser();
         this.lowerCutoffFrequency = lowerCutoffFrequency;
         this.upperCutoffFrequency = upperCutoffFrequency;
         this.beta = beta;
         // A zeroed array of exactly numberOfCoefficients entries is stored first, so 25
         // coefficients give a 25-element array. The native call below receives the array read
         // back from Coefficients to fill.
         Coefficients = new double[numberOfCoefficients];
         // Both cutoffs, the coefficient count, the array and beta go to AALFunc109, and a bad
         // status throws after the fields above were set.
         AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc109(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients, Coefficients, beta));
      }

      /// <summary>
      /// Gets the beta.
      /// </summary>
      public double Beta
      {
         get 
         {
            return beta;
         }
      }

      /// <summary>
      /// Gets the lower cutoff frequency.
      /// </summary>
      public double LowerCutoffFrequency
      {
         get 
         {
            return lowerCutoffFrequency;
         }
      }

      /// <summary>
      /// Gets the upper cutoff frequency.
      /// </summary>
      public double UpperCutoffFrequency
      {
         get
         {
            return upperCutoffFrequency;
         }
      }

      /// <summary>
      /// Design a new Kaiser Window FIR bandpass filter after the object is created.
      /// </summary>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="lowerCutoffFrequency">Lower cutoff frequency.</param>
      /// <param name="upperCutoffFrequency">Upper cutoff frequency.</param>
      /// <param name="numberOfCoefficients">The number of coefficients.</param>
      /// <param name="beta">beta.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public void Reset(double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, int numberOfCoefficients, double beta)
      {
         // All parameters are written before the native call, so if ValidateAnalysisResult throws,
         // the object already reports the new values.
         NumberOfCoefficients = numberOfCoefficients;
         SamplingFrequency = samplingFrequency;
         this.beta = beta;
         this.lowerCutoffFrequency = lowerCutoffFrequency;
         this.upperCutoffFrequency = upperCutoffFrequency;
         // TemporaryFilterConditions is replaced by a zeroed array of the new length, discarding
         // what the base class held there before.
         this.TemporaryFilterConditions = new double[numberOfCoefficients];
         // A fresh zeroed coefficient array of the new length is stored, and the next line passes
         // it to AALFunc109 to fill.
         Coefficients = new double[numberOfCoefficients];
         // Same design call as the constructor, now with the new parameters.
         AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc109(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients, Coefficients, beta));
      }
   }

   /// <summary>
   /// Creates a double-precision, floating-point bandstop FIR filter with a Kaiser window.
   /// </summary>
   [System.Diagnostics.DebuggerDisplay("\\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
   public class KaiserWindowFirBandstopFilter : FirFilterBase
   {
      #region Private Members
      /// <summary>
      /// Design inputs returned by the getters; no native resource is held by this class.
      /// </summary>
      private double lowerCutoffFrequency = 0;
      private double upperCutoffFrequency = 0;
      private double beta = 0;
      #endregion

      /// <summary>
      /// Initializes a new instance of the KaiserWindowFirBandstopFilter class.
      /// </summary>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="lowerCutoffFrequency">Lower cutoff frequency.</param>
      /// <param name="upperCutoffFrequency">Upper cutoff frequency.</param>
      /// <param name="numberOfCoefficients">The number of coefficients.</param>
      /// <param name="beta">beta.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public KaiserWindowFirBandstopFilter(double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, int numberOfCoefficients, double beta) : base( samplingFrequency, numberOfCoefficients)
      {
         // The licenser is constructed before the native call; the local is not used.
         var lic = new AnalysisLicenser();
         this.lowerCutoffFrequency = lowerCutoffFrequency;
         this.upperCutoffFrequency = upperCutoffFrequency;
         this.beta = beta;
         // The coefficient array is sized to numberOfCoefficients and stored before the native
         // call fills it.
         Coefficients = new double[numberOfCoefficients];
         // AALFunc110 takes the same argument order as the bandpass AALFunc109 call, and a failing
         // status throws.
         AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc110(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients, Coefficients, beta));
      }

      /// <summary>
      /// Gets the beta.
      /// </summary>
      public double Beta
      {
         get 
         {
            return beta;
         }
      }

      /// <summary>
      /// Gets the lower cutoff frequency.
      /// </summary>
      public double LowerCutoffFrequency
      {
         get 
         {
            return lowerCutoffFrequency;
         }
      }

      /// <summary>
      /// Gets the upper cutoff frequency.
      /// </summary>
      public double UpperCutoffFrequency
      {
         get
         {
            return upperCutoffFrequency;
         }
      }

      /// <summary>
      /// Design a new Kaiser Window FIR bandstop filter after the object is created.
      /// </summary>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="lowerCutoffFrequency">Lower cutoff frequency.</param>
      /// <param name="upperCutoffFrequency">Upper cutoff frequency.</param>
      /// <param name="numberOfCoefficients">The number of coefficients.</param>
      /// <param name="beta">beta.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public void Reset(double samplingFrequency, double lowerCutoffFrequency, double upperCutoffFrequency, int numberOfCoefficients, double beta)
      { 
         // Base-class parameters and this class's fields are all updated before the native call,
         // so a failed design still leaves the new values in place.
         SamplingFrequency = samplingFrequency;
         NumberOfCoefficients = numberOfCoefficients;
         this.lowerCutoffFrequency = lowerCutoffFrequency;
         this.upperCutoffFrequency = upperCutoffFrequency;
         this.beta = beta;
         // TemporaryFilterConditions restarts as a zeroed array matching the new coefficient
         // count.
         this.TemporaryFilterConditions = new double[numberOfCoefficients];
         Coefficients = new double[numberOfCoefficients];
         // Fills the freshly stored coefficient array for the new band edges and beta.
         AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc110(samplingFrequency, lowerCutoffFrequency, upperCutoffFrequency, numberOfCoefficients, Coefficients, beta));
      }
   }

   /// <summary>
   /// Creates a double precision, floating point Highpass FIR filter with a Kaiser window.
   /// </summary>
   [System.Diagnostics.DebuggerDisplay("\\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
   public class KaiserWindowFirHighpassFilter : FirFilterBase 
   {
      #region Private Members
      /// <summary>
      /// Design inputs kept for the getters; only one cutoff is used in this class.
      /// </summary>
      private double cutoffFrequency = 0;
      private double beta = 0;
      #endregion

      /// <summary>
      /// Initializes a new instance of the KaiserWindowFirHighpassFilter class.
      /// </summary>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="cutoffFrequency">Cutoff frequency.</param>
      /// <param name="numberOfCoefficients">Number of coefficients.</param>
      /// <param name="beta">beta.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public KaiserWindowFirHighpassFilter(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, double beta) : base(samplingFrequency, numberOfCoefficients)
      {
         // The licenser is created before any native work; its variable is not read.
         var lic = new AnalysisLicenser();
         this.cutoffFrequency = cutoffFrequency;
         this.beta = beta;
         // Coefficients are filled in a local array first and stored only after the status check
         // passes, so a failed design never reaches the Coefficients property.
         double[] coefficients = new double[numberOfCoefficients];
         // AALFunc111 takes the sampling frequency, a single cutoff, the count, the array and
         // beta.
         AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc111(samplingFrequency, cutoffFrequency, numberOfCoefficients, coefficients, beta));
         Coefficients = coefficients;
      }

      /// <summary>
      /// Gets the beta.
      /// </summary>
      public double Beta
      {
         get 
         {
            return beta;
         }
      }

      /// <summary>
      /// Gets the cutoff frequency.
      /// </summary>
      public double CutoffFrequency
      {
         get 
         {
            return cutoffFrequency;
         }
      }
        /// <summary>
        /// Design a new Kaiser Window FIR highpass filter after the object is created.
        /// </summary>
        /// <param name="samplingFrequency">Sampling frequency.</param>
        /// <param name="cutoffFrequency">Cutoff frequency.</param>
        /// <param name="numberOfCoefficients">Number of coefficients.</param>
        /// <param name="beta">beta.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public void Reset(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, double beta)
        {
            // Parameters are updated before the native call, so they already hold the new values
            // if validation throws.
            SamplingFrequency = samplingFrequency;
            NumberOfCoefficients = numberOfCoefficients;
            this.cutoffFrequency = cutoffFrequency;
            this.beta = beta;
            // TemporaryFilterConditions restarts as a zeroed array of the new length.
            this.TemporaryFilterConditions = new double[numberOfCoefficients];
            // Unlike the constructor, the new array is stored before it is filled, so a failed
            // call leaves a zeroed array in Coefficients.
            Coefficients = new double[numberOfCoefficients];
            // Same design call as the constructor, writing into the array read back from
            // Coefficients.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc111(samplingFrequency, cutoffFrequency, numberOfCoefficients, Coefficients, beta));
        }
   }

   /// <summary>
   /// Creates a double precision, floating point Lowpass FIR filter with a Kaiser window.
   /// </summary>
   [System.Diagnostics.DebuggerDisplay("\\{NumberOfCoefficients={NumberOfCoefficients} SamplingFrequency={SamplingFrequency}}")]
   public class KaiserWindowFirLowpassFilter : FirFilterBase 
   {
      #region Private Members
      /// <summary>
      /// Design inputs kept for the getters; no native resource is held.
      /// </summary>
      private double cutoffFrequency = 0;
      private double beta = 0;
      #endregion

      /// <summary>
      /// Initializes a new instance of the KaiserWindowFirLowpassFilter class.
      /// </summary>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="cutoffFrequency">Cutoff frequency.</param>
      /// <param name="numberOfCoefficients">Number of coefficients.</param>
      /// <param name="beta">beta.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public KaiserWindowFirLowpassFilter(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, double beta) : base(samplingFrequency, numberOfCoefficients)
      {
         // The licenser is constructed before the native call; the local is unused.
         var lic = new AnalysisLicenser();
         this.cutoffFrequency = cutoffFrequency;
         this.beta = beta;
         // The array is stored at its final length before AALFunc112 fills it.
         Coefficients = new double[numberOfCoefficients];
         // AALFunc112 takes the sampling frequency, cutoff, count, coefficient array and beta.
         AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc112(samplingFrequency, cutoffFrequency, numberOfCoefficients, Coefficients, beta));
         }

      /// <summary>
      /// Gets the beta.
      /// </summary>
      public double Beta
      {
         get 
         {
            return beta;
         }
      }
      /// <summary>
      /// Gets the cutoff frequency.
      /// </summary>
      public double CutoffFrequency
      {
         get 
         {
            return cutoffFrequency;
         }
      }

      /// <summary>
      /// Design a new Kaiser Window FIR lowpass filter after the object is created.
      /// </summary>
      /// <param name="samplingFrequency">Sampling frequency.</param>
      /// <param name="cutoffFrequency">Cutoff frequency.</param>
      /// <param name="numberOfCoefficients">Number of coefficients.</param>
      /// <param name="beta">beta.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public void Reset(double samplingFrequency, double cutoffFrequency, int numberOfCoefficients, double beta)
      {
          // The four parameters and TemporaryFilterConditions change before the native call, even
          // though the coefficients below are stored only after it.
          SamplingFrequency = samplingFrequency;
          NumberOfCoefficients = numberOfCoefficients;
          this.cutoffFrequency = cutoffFrequency;
          this.beta = beta;
          // The new coefficients go into a local array, so a failed design keeps the previous
          // Coefficients.
          double[] tempCoefficients = new double[numberOfCoefficients];
          // TemporaryFilterConditions becomes a zeroed array of the new length.
          this.TemporaryFilterConditions = new double[numberOfCoefficients];
          // Fills the local array, and a bad status throws before the assignment below.
          AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc112(samplingFrequency, cutoffFrequency, numberOfCoefficients, tempCoefficients, beta));
          // Reached only when validation passed, so Coefficients always receives a filled array of
          // the new length.
          Coefficients = tempCoefficients;
      }
   }

   /// <summary>
   /// Performs median filtering.
   /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
   public sealed class MedianFilter
   {
      /// <summary>
      /// A private constructor means the class is used only through its static Filter methods.
      /// </summary>
      private MedianFilter()
      {
      }

       /// <summary>
       /// Runs once before the first use of the type, so one licenser is created for all later
       /// Filter calls.
       /// </summary>
       static MedianFilter()
       {
           var lic = new AnalysisLicenser();
       }

      /// <summary>
      /// Filters the data with different length of left and right neighbors.
      /// </summary>
      /// <returns>Array of doubles.</returns>
      /// <param name="inputData">Input data.</param>
      /// <param name="leftRank">Left rank.</param>
      /// <param name="rightRank">Right rank.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public static double[] Filter(double[] inputData, int leftRank, int rightRank)
      {
         // A null input throws before any allocation or native call.
         if (inputData == null)
            throw ExceptionBuilderBase.ArgumentNull("inputData");
         // Only a negative leftRank is rejected, so 0 passes; rightRank is forwarded without a
         // check.
         if (leftRank < 0)
            throw ExceptionBuilder.ArgumentLEZero("leftRank");
         
         // The output has the input's length, for example 1000 samples in give 1000 out, and an
         // empty input gives an empty array.
         double[] outputData = new double[inputData.Length];
         // The length and both ranks are converted to IntPtr for the native call, which writes its
         // results into outputData.
         AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc407(inputData, (IntPtr)inputData.Length, (IntPtr)leftRank, (IntPtr)rightRank,  outputData ));
         
         return outputData;
      }

      /// <summary>
      /// Filters the data with default rightrank.
      /// </summary>
      /// <returns>Array of doubles.</returns>
      /// <param name="inputData">Input data.</param>
      /// <param name="leftRank">Left rank.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
      public static double[] Filter(double[] inputData, int leftRank)
      {
         // Forwards -1 as rightRank. The managed code gives that value no meaning of its own, so
         // AALFunc407 decides how it is treated.
         return Filter(inputData, leftRank, -1);

      }
   }

    /// <summary>
    /// Selects the BandPass kind in both constructors; parameter storage, design and filtering all
    /// come from NarrowbandFirFilterBase.
    /// </summary>
    public class NarrowbandFirBandpassFilter : NarrowbandFirFilterBase
    {
        #region Public Methods
        /// <summary>
        /// Leaves ripple and attenuation at the base defaults.
        /// </summary>
        public NarrowbandFirBandpassFilter(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency)
            : base(samplingFrequency, passbandFrequency, stopbandFrequency, centerFrequency)
        {
            var lic = new AnalysisLicenser();
            // Set after the base constructor has run. That is early enough because the base reads
            // the kind only inside FilterData.
            FilterType = FilterType.BandPass;
        }

        /// <summary>
        /// Passes explicit ripple and attenuation through to the base instead of the defaults.
        /// </summary>
        public NarrowbandFirBandpassFilter(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency, double ripple, double attenuation)
            : base(samplingFrequency, passbandFrequency,
            stopbandFrequency, centerFrequency, ripple, attenuation)
        {
            var lic = new AnalysisLicenser();
            FilterType = FilterType.BandPass;
        }
        #endregion
    }

    /// <summary>
    /// Holds narrowband design parameters and designs the filter again on every FilterData call, so
    /// no native handle is kept between calls.
    /// </summary>
    public class NarrowbandFirFilterBase
    {
        #region Private Members
        /// <summary>
        /// Overwritten through ref by AALFunc409 in each GetFilter call. It is then read for the
        /// output size and passed to AALFunc410.
        /// </summary>
        private AnalysisParams critical;
        /// <summary>
        /// Set by the derived constructors through FilterType, so an instance of this class built
        /// directly keeps the enum's default value.
        /// </summary>
        internal FilterType filterKind;

        private double samplingFrequency;
        private double passbandFrequency;
        private double stopbandFrequency;
        private double centerFrequency;
        private double ripple;
        /// <summary>
        /// The four-argument constructor uses ripple 0.01 and attenuation 60.0.
        /// </summary>
        const double defaultRipple = 0.01;
        private double attenuation;
        const double defaultAttenuation = 60.0;
        #endregion

        #region Public Methods
        public NarrowbandFirFilterBase(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency)
        {
            // The licenser is constructed here and again in each derived constructor; neither
            // local is read.
            var lic = new AnalysisLicenser();
            this.samplingFrequency = samplingFrequency;
            this.passbandFrequency = passbandFrequency;
            this.stopbandFrequency = stopbandFrequency;
            this.centerFrequency = centerFrequency;
            // The defaults are stored as ordinary values, so the Ripple and Attenuation setters
            // can still change them later.
            this.ripple = defaultRipple;
            this.attenuation = defaultAttenuation;
        }

        public NarrowbandFirFilterBase(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency, double ripple, double attenuation)
        {
            var lic = new AnalysisLicenser();
            this.samplingFrequency = samplingFrequency;
            this.passbandFrequency = passbandFrequency;
            this.stopbandFrequency = stopbandFrequency;
            this.centerFrequency = centerFrequency;
            this.ripple = ripple;
            this.attenuation = attenuation;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Internal, so only this assembly can change the kind; the public derived classes fix it
        /// at construction.
        /// </summary>
        internal FilterType FilterType
        {
            get
            {
                return filterKind;
            }
            set
            {
                filterKind = value;
            }
        }

        /// <summary>
        /// None of these setters triggers a redesign. Because GetFilter rereads every property, a
        /// change takes effect on the next FilterData call.
        /// </summary>
        public double SamplingFrequency
        {
            get
            {
                return samplingFrequency;
            }
            set
            {
                samplingFrequency = value;
            }
        }

        public double PassbandFrequency
        {
            get
            {
                return passbandFrequency;
            }
            set
            {
                passbandFrequency = value;
            }
        }

        public double StopbandFrequency
        {
            get
            {
                return stopbandFrequency;
            }
            set
            {
                stopbandFrequency = value;
            }
        }

        public double CenterFrequency
        {
            get
            {
                return centerFrequency;
            }
            set
            {
                centerFrequency = value;
            }
        }

        public double Ripple
        {
            get
            {
                return ripple;
            }
            set
            {
                ripple = value;
            }
        }

        public double Attenuation
        {
            get
            {
                return attenuation;
            }
            set
            {
                attenuation = value;
            }
        }
        #endregion

        #region Private Methods
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private void GetFilter()
        {

            // Designs from the current properties and filterKind and overwrites critical. A bad
            // status throws before FilterData sizes anything.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc409(SamplingFrequency,
                PassbandFrequency, StopbandFrequency, CenterFrequency, Ripple, Attenuation, filterKind, ref critical));

        }
        #endregion

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public double[] FilterData(double[] inputData)
        {
            // Designed again on every call, so each call pays for one native design and always
            // sees the latest property values.
            GetFilter();
            
            // A null inputData throws NullReferenceException here, after the design call has
            // already run.
            int length = inputData.Length;
            double[] outputData;
            // With offsetStep 1, the output has full convolution length: 100 input samples and 31
            // coefficients give 100 + 31 - 1 = 130.
            if (critical.offsetStep == 1)
            {
                outputData = new double[length + critical.numberOfCoefficients - 1];
            }
            else
            {
                // Otherwise the coefficient span is stretched by offsetStep and a polyphase tail
                // is added: 100 samples, 5 coefficients, offsetStep 4 and polyphaseLength 8 give
                // 100 + 16 + 7 = 123.
                outputData = new double[length + (critical.numberOfCoefficients - 1) * critical.offsetStep + critical.polyphaseLength - 1];
            }
            // The freshly designed critical block and the real input length go to AALFunc410,
            // which writes into outputData.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc410(inputData, (IntPtr)length, critical, outputData));
            return outputData;
        }
    }


    /// <summary>
    /// Selects the BandPass kind for complex data. Everything else comes from
    /// NarrowbandFirFilterComplexBase.
    /// </summary>
    public class NarrowbandFirBandpassFilterComplex : NarrowbandFirFilterComplexBase
    {
        #region Public Methods

        /// <summary>
        /// Uses the base default ripple and attenuation.
        /// </summary>
        public NarrowbandFirBandpassFilterComplex(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency)
            : base(samplingFrequency, passbandFrequency, stopbandFrequency, centerFrequency)
        {
            var lic = new AnalysisLicenser();
            // Set after the base constructor, before any FilterData call can read it.
            FilterType = FilterType.BandPass;
        }

        /// <summary>
        /// Explicit ripple and attenuation replace the defaults.
        /// </summary>
        public NarrowbandFirBandpassFilterComplex(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency, double ripple, double attenuation)
            : base(samplingFrequency, passbandFrequency,
            stopbandFrequency, centerFrequency, ripple, attenuation)
        {
            var lic = new AnalysisLicenser();
            FilterType = FilterType.BandPass;
        }
        #endregion
    }

    /// <summary>
    /// Complex-data counterpart of NarrowbandFirFilterBase, with the same parameters, defaults and
    /// per-call design through AALFunc409. It filters ComplexDouble arrays through AALFunc411.
    /// </summary>
    public class NarrowbandFirFilterComplexBase
    {
        #region Private Members
        /// <summary>
        /// Refilled by AALFunc409 on each FilterData call, then used for sizing and passed to
        /// AALFunc411.
        /// </summary>
        private AnalysisParams critical;
        /// <summary>
        /// Chosen by the derived constructors, so a directly built instance keeps the enum's
        /// default value.
        /// </summary>
        internal FilterType complexFilterKind;

        private double samplingFrequency;
        private double passbandFrequency;
        private double stopbandFrequency;
        private double centerFrequency;
        private double ripple;
        /// <summary>
        /// The four-argument constructor uses ripple 0.01 and attenuation 60.0, the same as the
        /// real-valued base.
        /// </summary>
        const double defaultRipple = 0.01;
        private double attenuation;
        const double defaultAttenuation = 60.0;
        #endregion

        #region Public Methods
        public NarrowbandFirFilterComplexBase(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency)
        {
            var lic = new AnalysisLicenser();
            this.samplingFrequency = samplingFrequency;
            this.passbandFrequency = passbandFrequency;
            this.stopbandFrequency = stopbandFrequency;
            this.centerFrequency = centerFrequency;
            this.ripple = defaultRipple;
            this.attenuation = defaultAttenuation;
        }

        public NarrowbandFirFilterComplexBase(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency, double ripple, double attenuation)
        {
            var lic = new AnalysisLicenser();
            this.samplingFrequency = samplingFrequency;
            this.passbandFrequency = passbandFrequency;
            this.stopbandFrequency = stopbandFrequency;
            this.centerFrequency = centerFrequency;
            this.ripple = ripple;
            this.attenuation = attenuation;
        }
        #endregion

        #region Properties
        internal FilterType FilterType
        {
            get
            {
                return complexFilterKind;
            }
            set
            {
                complexFilterKind = value;
            }
        }

        public double SamplingFrequency
        {
            get
            {
                return samplingFrequency;
            }
            set
            {
                samplingFrequency = value;
            }
        }

        public double PassbandFrequency
        {
            get
            {
                return passbandFrequency;
            }
            set
            {
                passbandFrequency = value;
            }
        }

        public double StopbandFrequency
        {
            get
            {
                return stopbandFrequency;
            }
            set
            {
                stopbandFrequency = value;
            }
        }

        public double CenterFrequency
        {
            get
            {
                return centerFrequency;
            }
            set
            {
                centerFrequency = value;
            }
        }

        public double Ripple
        {
            get
            {
                return ripple;
            }
            set
            {
                ripple = value;
            }
        }

        public double Attenuation
        {
            get
            {
                return attenuation;
            }
            set
            {
                attenuation = value;
            }
        }
        #endregion

        #region Private Methods
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private void GetFilter()
        {
            // Uses the same design call as the real-valued base, so both produce the same critical
            // block for equal parameters and kind.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc409(SamplingFrequency,
                PassbandFrequency, StopbandFrequency, CenterFrequency, Ripple, Attenuation, complexFilterKind, ref critical));
        }
        #endregion

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public ComplexDouble[] FilterData(ComplexDouble[] inputData)
        {
            // The design runs before the input is read, so property changes apply, and a null
            // input fails only after this call.
            GetFilter();
            int length = inputData.Length;
            ComplexDouble[] outputData;
            // Sizing matches the real-valued version: with offsetStep 1, 50 samples and 11
            // coefficients give 60 outputs.
            if (critical.offsetStep == 1)
            {
                outputData = new ComplexDouble[length + critical.numberOfCoefficients - 1];
            }
            else
            {
                // For example, 50 samples, 11 coefficients, offsetStep 2 and polyphaseLength 4
                // give 50 + 20 + 3 = 73 outputs.
                outputData = new ComplexDouble[length + (critical.numberOfCoefficients - 1) * critical.offsetStep + critical.polyphaseLength - 1];
            }
            // Only the native entry point differs from the real-valued path, and it fills the
            // complex output array.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc411(inputData, (IntPtr)length, critical, outputData));
            return outputData;
        }
    }

    /// <summary>
    /// Selects the BandStop kind; behaviour otherwise comes from NarrowbandFirFilterBase.
    /// </summary>
    public class NarrowbandFirBandstopFilter : NarrowbandFirFilterBase
    {
        #region Public Methods
        public NarrowbandFirBandstopFilter(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency)
            : base(samplingFrequency, passbandFrequency, stopbandFrequency, centerFrequency)
        {
            var lic = new AnalysisLicenser();
            // Assigned after the base constructor, before FilterData can read it.
            FilterType = FilterType.BandStop;
        }

        public NarrowbandFirBandstopFilter(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency, double ripple, double attenuation)
            : base(samplingFrequency, passbandFrequency,
            stopbandFrequency, centerFrequency, ripple, attenuation)
        {
            var lic = new AnalysisLicenser();
            // Same kind as the four-argument constructor, with explicit ripple and attenuation.
            FilterType = FilterType.BandStop;
        }
        #endregion
    }

    /// <summary>
    /// Complex-data bandstop variant built on NarrowbandFirFilterComplexBase.
    /// </summary>
    public class NarrowbandFirBandstopFilterComplex : NarrowbandFirFilterComplexBase
    {
        #region Public Methods
        public NarrowbandFirBandstopFilterComplex(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency)
            : base(samplingFrequency, passbandFrequency, stopbandFrequency, centerFrequency)
        {
            var lic = new AnalysisLicenser();
            // Fixes the kind read by GetFilter on every FilterData call.
            FilterType = FilterType.BandStop;
        }

        public NarrowbandFirBandstopFilterComplex(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency, double ripple, double attenuation)
            : base(samplingFrequency, passbandFrequency,
            stopbandFrequency, centerFrequency, ripple, attenuation)
        {
            var lic = new AnalysisLicenser();
            FilterType = FilterType.BandStop;
        }
        #endregion
    }

    /// <summary>
    /// Selects the HighPass kind on the real-valued narrowband base.
    /// </summary>
    public class NarrowbandFirHighpassFilter : NarrowbandFirFilterBase
    {
        #region Public Methods
        public NarrowbandFirHighpassFilter(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency)
            : base(samplingFrequency, passbandFrequency,stopbandFrequency, centerFrequency)
        {
            var lic = new AnalysisLicenser();
            // The kind is set once here; the internal setter keeps it out of reach of outside
            // callers.
            FilterType = FilterType.HighPass;
        }

        public NarrowbandFirHighpassFilter(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency, double ripple, double attenuation)
            : base(samplingFrequency, passbandFrequency,
            stopbandFrequency, centerFrequency, ripple, attenuation)
        {
            var lic = new AnalysisLicenser();
            FilterType = FilterType.HighPass;
        }
        #endregion
    }

    /// <summary>
    /// Complex-data highpass variant on NarrowbandFirFilterComplexBase.
    /// </summary>
    public class NarrowbandFirHighpassFilterComplex : NarrowbandFirFilterComplexBase
    {
        #region Public Methods
        public NarrowbandFirHighpassFilterComplex(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency)
            : base(samplingFrequency, passbandFrequency, stopbandFrequency, centerFrequency)
        {
            var lic = new AnalysisLicenser();
            // Fixes the kind passed to AALFunc409 on every FilterData call.
            FilterType = FilterType.HighPass;
        }

        public NarrowbandFirHighpassFilterComplex(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency, double ripple, double attenuation)
            : base(samplingFrequency, passbandFrequency,
            stopbandFrequency, centerFrequency, ripple, attenuation)
        {
            var lic = new AnalysisLicenser();
            FilterType = FilterType.HighPass;
        }
        #endregion
    }

    /// <summary>
    /// Selects the LowPass kind on the real-valued narrowband base.
    /// </summary>
    public class NarrowbandFirLowpassFilter : NarrowbandFirFilterBase
    {
        #region Public Methods

        public NarrowbandFirLowpassFilter(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency)
            : base(samplingFrequency, passbandFrequency, stopbandFrequency, centerFrequency)
        {
            var lic = new AnalysisLicenser();
            // Both constructors set the same kind and differ only in whether ripple and
            // attenuation use the defaults.
            FilterType = FilterType.LowPass;
        }

        public NarrowbandFirLowpassFilter(double samplingFrequency,
            double passbandFrequency, double stopbandFrequency,
            double centerFrequency, double ripple, double attenuation)
            : base(samplingFrequency, passbandFrequency,
            stopbandFrequency, centerFrequency, ripple, attenuation)
        {
            var lic = new AnalysisLicenser();
            FilterType = FilterType.LowPass;
        }
        #endregion
    }
}
