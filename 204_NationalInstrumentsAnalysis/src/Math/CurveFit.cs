/*
 * Static wrappers that check managed arguments, allocate result buffers sized from the input, and
 * pass the work to NianlysNative routines. The routines cover linear, exponential, polynomial,
 * Gaussian, logarithmic, power, cubic-spline and general least-squares fits, plus goodness of fit,
 * confidence and prediction intervals, outlier removal, interpolation and fits against a
 * caller-supplied model. Most public overloads fill in defaults such as FitMethod.LeastSquare, a
 * null weight, tolerance 0.0, NaN initial guesses or LogarithmType.Natural, then forward to one
 * fully parameterized overload per family, and that overload does all the validation. Each native
 * status goes through AnalysisResultCheck.ValidateAnalysisResult before any output is returned.
 * Array-returning variants allocate fresh output buffers, while InPlace variants pass null for
 * that buffer. No state is shared between calls apart from the one-time licensing step in the
 * static constructor.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Math
{
    #region CurveFit
    /// <summary>
    /// CurveFit provides various methods for the data fitting with different models. 
    /// </summary>
    public sealed class CurveFit
    {
        /// <summary>
        /// Private, so the type cannot be instantiated; every member is static and is called on the
        /// type itself.
        /// </summary>
        private CurveFit()
        {
        }

        /// <summary>
        /// Runs once, before the first static member of CurveFit is used, and constructs an
        /// AnalysisLicenser. The instance is not stored, so any effect it has happens during its
        /// construction. If that construction throws, the type initializer fails and every later
        /// use of CurveFit raises TypeInitializationException.
        /// </summary>
        static CurveFit()
        {
            AnalysisLicenser analysisLicenser = new AnalysisLicenser();
        }

        /// <overloads>
        /// <summary>
        /// Computes a linear fit through an array of x values and an array of y values, with the least squares method.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFit(System.Double[],System.Double[],System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use an overload of this method that accepts a FitMethod argument to achieve the same functionality.")]
        public static double[] LinearFit(double[] inputXData, double[] inputYData, out double meanSquaredError)
        {
            // slope and intercept are received only because the five-argument overload requires
            // them. This obsolete form exposes just the returned array and the mean squared error.
            double slope, intercept;
            // Forwards to the other obsolete overload, so validation and the AALFunc117 call
            // happen there and not through the FitMethod-based path.
            return LinearFit(inputXData, inputYData, out slope, out intercept, out meanSquaredError);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFit(System.Double[],System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use an overload of this method that accepts a FitMethod argument to achieve the same functionality.")]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LinearFit(double[] inputXData, double[] inputYData, out double slope, out double intercept, out double meanSquaredError)
        {
            // Both arrays must be non-null, because one count taken from inputXData tells the
            // native routine how many elements to read from each. This older form accepts no
            // weight, fit method or tolerance.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // Unequal lengths are rejected before allocation. For example, six x values against
            // five y values throw ArraySizeIncorrect rather than letting the native code read past
            // the shorter array.
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // One slot per input point: five x,y pairs give a five-element buffer for AALFunc117
            // to fill. It is returned unchanged after the status check.
            double[] residue = new double[inputXData.Length];
            
            // The count is cast to IntPtr so it travels at native pointer width in both 32- and
            // 64-bit processes. slope, intercept and meanSquaredError are written directly by the
            // native call through the out parameters.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc117(inputXData, inputYData, (IntPtr)inputXData.Length, residue, out slope, out intercept, out meanSquaredError));
            return residue;
        }

        /// <overloads>
        /// <summary>
        /// Performs a linear fit on a set of X and Y data.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFit(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LinearFit(double[] inputXData, double[] inputYData)
        {
            // Defaults used here are the least-squares method, no weight (null) and tolerance 0.0.
            // Slope, intercept and the residue value are computed by the full overload and then
            // dropped, leaving only the fitted array.
            double slope, intercept, mse;
            return LinearFit(inputXData, inputYData, FitMethod.LeastSquare, null, 0.0, out slope, out intercept, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LinearFit(double[] inputXData, double[] inputYData, FitMethod fitMethod)
        {
            // Only the fit method is chosen by the caller. Weight stays null, tolerance stays 0.0,
            // and the three scalar results are discarded.
            double slope, intercept, mse;
            return LinearFit(inputXData, inputYData, fitMethod, null, 0.0, out slope, out intercept, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LinearFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight)
        {
            // Caller-supplied weights are forwarded with tolerance 0.0. A null weight is allowed
            // and behaves like the unweighted overloads, because the full overload passes it to
            // the native routine as given.
            double slope, intercept, mse;
            return LinearFit(inputXData, inputYData, fitMethod, weight, 0.0, out slope, out intercept, out mse);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LinearFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, double tolerance)
        {
            // Everything except the scalar outputs is caller-chosen. slope, intercept and mse are
            // received only to satisfy the full overload's signature.
            double slope, intercept, mse;
            return LinearFit(inputXData, inputYData, fitMethod, weight, tolerance, out slope, out intercept, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LinearFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, out double slope, out double intercept, out double residue)
        {
            // Returns the fitted array and exposes the scalars, with weight fixed at null and
            // tolerance at 0.0. The last out value is named residue here, while other overloads
            // call it mse.
            return LinearFit(inputXData, inputYData, fitMethod, null, 0.0, out slope, out intercept, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LinearFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, out double slope, out double intercept, out double residue)
        {
            // Same as the previous overload but with caller weights. Tolerance is still fixed at
            // 0.0.
            return LinearFit(inputXData, inputYData, fitMethod, weight, 0.0, out slope, out intercept, out residue);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LinearFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, double tolerance, out double slope, out double intercept, out double residue)
        {
            // Every FitMethod-based LinearFit overload ends here, so this is the one place their
            // arguments are checked. Null x or y throws. Weight may be null, but when present it
            // must match the y length.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // For example, x and y of length 8 with a weight of length 7 fail here with
            // ArraySizeIncorrect before any native call. The same x and y with a null weight pass
            // this check.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Enum.IsDefined rejects integers cast to FitMethod that match no declared member,
            // such as (FitMethod)99. The native routine therefore receives only declared method
            // values.
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));

            // yFit holds one fitted value per input point and is what this overload returns. It is
            // distinct from the buffer that the obsolete path gets back from AALFunc117.
            double[] yFit = new double[inputXData.Length];
            // AALFunc288 is shared with LinearFitInPlace, which passes null in the yFit position.
            // Here a real buffer is supplied, so the fit comes back as a new array and the
            // caller's y data is only read as input.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc288(inputXData, inputYData, weight, (IntPtr)inputXData.Length, fitMethod, tolerance, yFit, out slope, out intercept, out residue));
            // The array is returned only after ValidateAnalysisResult has accepted the native
            // status.
            return yFit;
        }

        /// <overloads>
        /// <summary>
        /// Computes an exponential fit through an array of X values and an array of Y values, with the least squares method.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(System.Double[],System.Double[],System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use an overload of this method that accepts a FitMethod argument to achieve the same functionality.")]
        public static double[] ExponentialFit(double[] inputXData, double[] inputYData, out double meanSquaredError)
        {
            // The amplitude and damping outputs are dropped. Callers of this obsolete form see
            // only the returned buffer and meanSquaredError.
            double amplitude, damping;
            // Stays on the obsolete AALFunc73 path rather than the FitMethod-based AALFunc286
            // path.
            return ExponentialFit(inputXData, inputYData, out amplitude, out damping, out meanSquaredError);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(System.Double[],System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use an overload of this method that accepts a FitMethod argument to achieve the same functionality.")]
        public static double[] ExponentialFit(double[] inputXData, double[] inputYData, out double amplitude, out double damping, out double meanSquaredError)
        {
            // Same checks as the other obsolete fits: two non-null arrays whose common length is
            // taken from inputXData. No weight or tolerance is accepted.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // Sized to the input point count, for example ten pairs give ten slots, and filled by
            // AALFunc73.
            double[] residue = new double[inputXData.Length];
            // amplitude, damping and meanSquaredError are written by the native routine through
            // the out parameters. The length is passed as IntPtr, as in every native call in this
            // class.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc73(inputXData, inputYData, (IntPtr)inputXData.Length, residue, out amplitude, out damping, out meanSquaredError));
            return residue;
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] ExponentialFit(double[] inputXData, double[] inputYData)
        {
            // The simplest exponential form: least squares, no weight, tolerance 0.0. Only the
            // fitted curve is kept.
            double amplitude, damping, mse;
            return ExponentialFit(inputXData, inputYData, FitMethod.LeastSquare, null, 0.0, out amplitude, out damping, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] ExponentialFit(double[] inputXData, double[] inputYData, FitMethod fitMethod)
        {
            // The caller picks the method, and the remaining parameters take the same defaults as
            // the two-argument form.
            double amplitude, damping, mse;
            return ExponentialFit(inputXData, inputYData, fitMethod, null, 0.0, out amplitude, out damping, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] ExponentialFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight)
        {
            // Weights are forwarded as given. A null weight is accepted and reaches the native
            // routine as null.
            double amplitude, damping, mse;
            return ExponentialFit(inputXData, inputYData, fitMethod, weight, 0.0, out amplitude, out damping, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] ExponentialFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, double tolerance)
        {
            // All inputs come from the caller. amplitude, damping and mse exist only to satisfy
            // the full overload's out parameters.
            double amplitude, damping, mse;
            return ExponentialFit(inputXData, inputYData, fitMethod, weight, tolerance, out amplitude, out damping, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] ExponentialFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, out double amplitude, out double damping, out double residue)
        {
            // Exposes amplitude, damping and the residue value while keeping weight null and
            // tolerance 0.0.
            return ExponentialFit(inputXData, inputYData, fitMethod, null, 0.0, out amplitude, out damping, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] ExponentialFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, out double amplitude, out double damping, out double residue)
        {
            // Same as the previous overload with caller weights added; tolerance remains 0.0.
            return ExponentialFit(inputXData, inputYData, fitMethod, weight, 0.0, out amplitude, out damping, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] ExponentialFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, double tolerance, out double amplitude, out double damping, out double residue)
        {
            // The single validation point for FitMethod-based ExponentialFit. x and y must be
            // non-null and of equal length, and a non-null weight must match the y length.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // Example: x and y of length 12 with a 12-element weight pass. A 10-element weight
            // fails with ArraySizeIncorrect before any buffer is allocated.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // An undefined FitMethod, such as an out-of-range integer cast to the enum, is
            // rejected before it can reach native code.
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));

            // One output slot per point. The returned array is new, so the caller's inputYData is
            // left as input only.
            double[] yFit = new double[inputXData.Length];
            // AALFunc286 is also called by ExponentialFitInPlace with null in the output position;
            // here the real yFit buffer is supplied. Tolerance is forwarded unchanged, so 0.0 from
            // the shorter overloads reaches the native code as 0.0.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc286(inputXData, inputYData, weight, (IntPtr)inputXData.Length, fitMethod, tolerance, yFit, out amplitude, out damping, out residue));
            return yFit;
        }

        /// <overloads>
        /// <summary>
        /// Computes a polynomial fit through an array of x values and an array of y values, with the least squares method.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(System.Double[],System.Double[],System.Int32,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use an overload of this method that accepts a PolynomialFitAlgorithm argument to achieve the same functionality.")]
        public static double[] PolynomialFit(double[] inputXData, double[] inputYData, int order, out double meanSquaredError)
        {
            // coefficientsOut is filled by the five-argument overload and then discarded. This
            // form returns only the buffer and meanSquaredError.
            double[] coefficientsOut;
            return PolynomialFit(inputXData, inputYData, order, out coefficientsOut, out meanSquaredError);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(System.Double[],System.Double[],System.Int32,System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use an overload of this method that accepts a PolynomialFitAlgorithm argument to achieve the same functionality.")]
        public static double[] PolynomialFit(double[] inputXData, double[] inputYData, int order, out double[] coefficients, out double meanSquaredError)
        {
            // Obsolete polynomial path. It checks nulls and equal lengths but, unlike the newer
            // overloads, applies no check on order.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // A length mismatch throws before any allocation, so order never affects the outcome
            // for mismatched arrays.
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // Buffer with one slot per point, filled by AALFunc137 and returned.
            double[] residue = new double[inputXData.Length];
            // A polynomial of order n has n+1 coefficients, so order 3 allocates four slots. Order
            // -1 gives an empty array, and any smaller order makes the allocation itself throw
            // OverflowException.
            coefficients = new double[order + 1];
            // order is passed both to size the work, through the coefficient array length, and as
            // an explicit argument. The two must agree, which the previous line ensures.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc137(inputXData, inputYData, (IntPtr)inputXData.Length, order, residue, coefficients, out meanSquaredError));
            return residue;
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PolynomialFit(double[] inputXData, double[] inputYData, int order, PolynomialFitAlgorithm fitAlgorithm)
        {
            // Unweighted polynomial fit with a chosen algorithm. The checks run in this order:
            // nulls, lengths, order, then the algorithm value.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Order must be at least 1 on this AALFunc298 path. Order 0 is rejected here but
            // accepted by the weighted AALFunc361 overloads, which only reject negative values.
            if (order <= 0)
                throw ExceptionBuilderBase.InvalidArgument("order", "Order must be greater than zero.");
            // Rejects any integer cast to PolynomialFitAlgorithm that matches no declared member.
            if (!Enum.IsDefined(typeof(PolynomialFitAlgorithm), fitAlgorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitAlgorithm", (int)fitAlgorithm, typeof(PolynomialFitAlgorithm));
                
            // Per-point buffer returned to the caller. Its contents come from AALFunc298 after
            // validation.
            double[] residue = new double[inputXData.Length];
            // Filled by the native call but not returned from this overload. It must still be
            // order+1 long, e.g. order 2 gives three slots, because the native routine writes that
            // many coefficients.
            double[] coefficientsOut = new double[order + 1];
            double mse;
            // The null, null, 0 arguments mean no coefficients are specified in advance. The same
            // routine with real arrays is used by the overloads that take specifiedOrder and
            // specifiedCoefficients.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc298(inputXData, inputYData, (IntPtr)inputXData.Length, order, null, null, 0, fitAlgorithm, residue, coefficientsOut, out mse));
            return residue;
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm,System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PolynomialFit(double[] inputXData, double[] inputYData, int order, PolynomialFitAlgorithm fitAlgorithm, out double[] coefficients, out double mse)
        {
            // Same checks as the preceding overload. It differs only in exposing the coefficients
            // and the mse.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            if (order <= 0)
                throw ExceptionBuilderBase.InvalidArgument("order", "Order must be greater than zero.");
            if (!Enum.IsDefined(typeof(PolynomialFitAlgorithm), fitAlgorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitAlgorithm", (int)fitAlgorithm, typeof(PolynomialFitAlgorithm));

            double[] residue = new double[inputXData.Length];
            // Caller receives the order+1 coefficients directly; for order 4 that is five values.
            coefficients = new double[order + 1];
            // No specified coefficients: null arrays and a count of 0. mse is written through the
            // out parameter by the native call.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc298(inputXData, inputYData, (IntPtr)inputXData.Length, order, null, null, 0, fitAlgorithm, residue, coefficients, out mse));
            return residue;
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm,System.Int32[],System.Double[],System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PolynomialFit(double[] inputXData, double[] inputYData, int order, PolynomialFitAlgorithm fitAlgorithm, int[] specifiedOrder, double[] specifiedCoefficients, out double[] coefficients, out double mse)
        {
            // Fit with some coefficients fixed in advance. specifiedOrder and
            // specifiedCoefficients are passed through as given and are not length-checked against
            // each other here.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Order below 1 is rejected, as on the other AALFunc298 overloads.
            if (order <= 0)
                throw ExceptionBuilderBase.InvalidArgument("order", "Order must be greater than zero.");
            if (!Enum.IsDefined(typeof(PolynomialFitAlgorithm), fitAlgorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitAlgorithm", (int)fitAlgorithm, typeof(PolynomialFitAlgorithm));

            double[] residue = new double[inputXData.Length];
            // Sized from order alone, whatever is specified: order 3 with one specified
            // coefficient still allocates four slots.
            coefficients = new double[order + 1];
            // specifiedCoefficients.Length is read directly, so that array must be non-null here.
            // The weighted overload maps null to a count of 0 instead.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc298(inputXData, inputYData, (IntPtr)inputXData.Length, order, specifiedOrder, specifiedCoefficients, specifiedCoefficients.Length, fitAlgorithm, residue, coefficients, out mse));
            return residue;
        }

        /// <overloads>
        /// <summary>
        /// Computes a polynomial fit through an array of x values and an array of Y values, with the least squares method, by adjusting the original x and Y data in-place.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFitInPlace(System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PolynomialFitInPlace(double[] xData, double[] inputYData, int order, PolynomialFitAlgorithm fitAlgorithm)
        {
            // In-place form. The parameter is named xData rather than inputXData, and both arrays
            // go to the native routine as the only data arrays.
            if (null == xData)
                throw ExceptionBuilderBase.ArgumentNull("xData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (xData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Same order rule as the other AALFunc298 overloads: order must be 1 or more.
            if (order <= 0)
                throw ExceptionBuilderBase.InvalidArgument("order", "Order must be greater than zero.");
            if (!Enum.IsDefined(typeof(PolynomialFitAlgorithm), fitAlgorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitAlgorithm", (int)fitAlgorithm, typeof(PolynomialFitAlgorithm));
                
            // Coefficients are computed and dropped. This form returns nothing, so any fitted data
            // can only come back through the caller's arrays.
            double[] coefficientsOut = new double[order + 1];
            double mse;
            // null in the output-buffer position is what distinguishes the in-place call from
            // PolynomialFit. No fitted array is allocated, and the native routine works with xData
            // and inputYData themselves.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc298(xData, inputYData, (IntPtr)xData.Length, order, null, null, 0, fitAlgorithm, null, coefficientsOut, out mse));
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFitInPlace(System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm,System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PolynomialFitInPlace(double[] xData, double[] inputYData, int order, PolynomialFitAlgorithm fitAlgorithm, out double[] coefficients, out double mse)
        {
            // In-place fit that also exposes the coefficients and mse. The checks mirror the other
            // AALFunc298 overloads.
            if (null == xData)
                throw ExceptionBuilderBase.ArgumentNull("xData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (xData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            if (order <= 0)
                throw ExceptionBuilderBase.InvalidArgument("order", "Order must be greater than zero.");
            if (!Enum.IsDefined(typeof(PolynomialFitAlgorithm), fitAlgorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitAlgorithm", (int)fitAlgorithm, typeof(PolynomialFitAlgorithm));

            // order+1 slots for the native routine to fill; order 1 gives two coefficients.
            coefficients = new double[order + 1];
            // The output buffer is null, so only xData, inputYData, coefficients and mse carry
            // results back.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc298(xData, inputYData, (IntPtr)xData.Length, order, null, null, 0, fitAlgorithm, null, coefficients, out mse));
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFitInPlace(System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm,System.Int32[],System.Double[],System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PolynomialFitInPlace(double[] xData, double[] inputYData, int order, PolynomialFitAlgorithm fitAlgorithm, int[] specifiedOrder, double[] specifiedCoefficients, out double[] coefficients, out double mse)
        {
            // In-place fit with specified coefficients. Validation matches the other unweighted
            // polynomial overloads.
            if (null == xData)
                throw ExceptionBuilderBase.ArgumentNull("xData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (xData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            if (order <= 0)
                throw ExceptionBuilderBase.InvalidArgument("order", "Order must be greater than zero.");
            if (!Enum.IsDefined(typeof(PolynomialFitAlgorithm), fitAlgorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitAlgorithm", (int)fitAlgorithm, typeof(PolynomialFitAlgorithm));

            // Coefficient count depends only on order, not on how many coefficients were
            // specified.
            coefficients = new double[order + 1];
            // As in the returning variant, specifiedCoefficients must be non-null because its
            // Length is read here. The output buffer is null, as in the other in-place calls.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc298(xData, inputYData, (IntPtr)xData.Length, order, specifiedOrder, specifiedCoefficients, specifiedCoefficients.Length, fitAlgorithm, null, coefficients, out mse));
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(System.Double[],System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PolynomialFit(double[] inputXData, double[] inputYData, double[] weight, int order, PolynomialFitAlgorithm fitAlgorithm)
        {
            // Weighted fit with no specified coefficients. Null arrays are passed for both and
            // translated to a count of 0 in the full overload.
            double[] coefficients;
            double mse;
            return PolynomialFit(inputXData, inputYData, weight, order, fitAlgorithm, null, null, out coefficients, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(System.Double[],System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm,System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PolynomialFit(double[] inputXData, double[] inputYData, double[] weight, int order, PolynomialFitAlgorithm fitAlgorithm, out double[] coefficients, out double mse)
        {
            // Same as above, but the coefficients and mse reach the caller.
            return PolynomialFit(inputXData, inputYData, weight, order, fitAlgorithm, null, null, out coefficients, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFit(System.Double[],System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm,System.Int32[],System.Double[],System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PolynomialFit(double[] inputXData, double[] inputYData, double[] weight, int order, PolynomialFitAlgorithm fitAlgorithm, int[] specifiedOrder, double[] specifiedCoefficients, out double[] coefficients, out double mse)
        {
            // Weighted polynomial entry point. It is reached by every overload that places a
            // weight before order, and it calls AALFunc361 rather than AALFunc298.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // A null weight is allowed. A non-null weight must match the y length, so 20 points
            // with 19 weights throws.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Only negative orders are rejected, so order 0 is valid here and yields a single
            // coefficient.
            if (order < 0)
                throw ExceptionBuilderBase.InvalidArgument("order", "Order must be greater than or equal to zero.");
            if (!Enum.IsDefined(typeof(PolynomialFitAlgorithm), fitAlgorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitAlgorithm", (int)fitAlgorithm, typeof(PolynomialFitAlgorithm));

            // Converting a null specifiedCoefficients to a count of 0 lets the forwarding
            // overloads pass null safely. Three specified values give a count of 3.
            int specifiedCoefficientCount;
            if (specifiedCoefficients == null)
                specifiedCoefficientCount = 0;
            else
                specifiedCoefficientCount = specifiedCoefficients.Length;

            // Per-point buffer for the fitted result, returned after validation.
            double[] residue = new double[inputXData.Length];
            // Order 0 allocates one slot and order 5 allocates six.
            coefficients = new double[order + 1];
            // specifiedOrder goes through as given, possibly null, alongside the computed
            // specifiedCoefficientCount.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc361(inputXData, inputYData, weight, (IntPtr)inputXData.Length, order, specifiedOrder, specifiedCoefficients, specifiedCoefficientCount, fitAlgorithm, residue, coefficients, out mse));
            return residue;
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFitInPlace(System.Double[],System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PolynomialFitInPlace(double[] xData, double[] inputYData, double[] weight, int order, PolynomialFitAlgorithm fitAlgorithm)
        {
            // Weighted in-place fit with no specified coefficients. The results arrive only
            // through the caller's arrays.
            double[] coefficients;
            double mse;
            PolynomialFitInPlace(xData, inputYData, weight, order, fitAlgorithm, null, null, out coefficients, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFitInPlace(System.Double[],System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm,System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PolynomialFitInPlace(double[] xData, double[] inputYData, double[] weight, int order, PolynomialFitAlgorithm fitAlgorithm, out double[] coefficients, out double mse)
        {
            // Exposes the coefficients and mse while keeping both specification arrays null.
            PolynomialFitInPlace(xData, inputYData, weight, order, fitAlgorithm, null, null, out coefficients, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialFitInPlace(System.Double[],System.Double[],System.Double[],System.Int32,NationalInstruments.Analysis.Math.PolynomialFitAlgorithm,System.Int32[],System.Double[],System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PolynomialFitInPlace(double[] xData, double[] inputYData, double[] weight, int order, PolynomialFitAlgorithm fitAlgorithm, int[] specifiedOrder, double[] specifiedCoefficients, out double[] coefficients, out double mse)
        {
            // Weighted in-place entry point, with the same checks as the weighted returning
            // variant.
            if (null == xData)
                throw ExceptionBuilderBase.ArgumentNull("xData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (xData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Order 0 is allowed, as in the weighted returning variant.
            if (order < 0)
                throw ExceptionBuilderBase.InvalidArgument("order", "Order must be greater than or equal to zero.");
            if (!Enum.IsDefined(typeof(PolynomialFitAlgorithm), fitAlgorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitAlgorithm", (int)fitAlgorithm, typeof(PolynomialFitAlgorithm));

            // A null specifiedCoefficients becomes a count of 0, so the forwarding overloads can
            // omit it.
            int specifiedCoefficientCount;
            if (specifiedCoefficients == null)
                specifiedCoefficientCount = 0;
            else
                specifiedCoefficientCount = specifiedCoefficients.Length;

            // order+1 coefficients, e.g. seven for order 6.
            coefficients = new double[order + 1];
            // The output-buffer position is null, which makes this the in-place form of
            // AALFunc361.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc361(xData, inputYData, weight, (IntPtr)xData.Length, order, specifiedOrder, specifiedCoefficients, specifiedCoefficientCount, fitAlgorithm, null, coefficients, out mse));
        }

        /// <overloads>
        /// <summary>
        /// Estimates parameters for any linear function specified by H.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GeneralLeastSquaresFit(System.Double[,],System.Double[],NationalInstruments.Analysis.Math.BestFitAlgorithm,System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GeneralLeastSquaresFit(double[,] hMatrix, double[] inputYData, BestFitAlgorithm algorithm, out double[] coefficients, out double meanSquaredError)
        {
            // Unweighted general fit without covariance. A null standardDeviation is forwarded to
            // the helper that passes null for covariance.
            return ComputeGeneralLeastSquaresFit(hMatrix, inputYData, null, algorithm, out coefficients, out meanSquaredError);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GeneralLeastSquaresFit(System.Double[,],System.Double[],NationalInstruments.Analysis.Math.BestFitAlgorithm,System.Double[]@,System.Double[,]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GeneralLeastSquaresFit(double[,] hMatrix, double[] inputYData, BestFitAlgorithm algorithm, out double[] coefficients, out double[,] covariance, out double meanSquaredError)
        {
            // Same as above, but routed to the helper that also allocates and returns the
            // covariance matrix.
            return ComputeGeneralLeastSquaresFit(hMatrix, inputYData, null, algorithm, out coefficients, out covariance, out meanSquaredError);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GeneralLeastSquaresFit(System.Double[,],System.Double[],System.Double[],NationalInstruments.Analysis.Math.BestFitAlgorithm,System.Double[]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GeneralLeastSquaresFit(double[,] hMatrix, double[] inputYData, double[] standardDeviation, BestFitAlgorithm algorithm, out double[] coefficients, out double meanSquaredError)
        {
            // Caller-supplied standardDeviation is forwarded as given; this helper call does not
            // check its length.
            return ComputeGeneralLeastSquaresFit(hMatrix, inputYData, standardDeviation, algorithm, out coefficients, out meanSquaredError);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GeneralLeastSquaresFit(System.Double[,],System.Double[],System.Double[],NationalInstruments.Analysis.Math.BestFitAlgorithm,System.Double[]@,System.Double[,]@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GeneralLeastSquaresFit(double[,] hMatrix, double[] inputYData, double[] standardDeviation, BestFitAlgorithm algorithm, out double[] coefficients, out double[,] covariance, out double meanSquaredError)
        {
            // Fullest public form: standard deviations plus a covariance result.
            return ComputeGeneralLeastSquaresFit(hMatrix, inputYData, standardDeviation, algorithm, out coefficients, out covariance, out meanSquaredError);
        }

        /// <summary>
        /// Each row of hMatrix is one observation and each column one coefficient. The helper
        /// derives every buffer size from those two dimensions.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private static double[] ComputeGeneralLeastSquaresFit(double[,] hMatrix, double[] inputYData, double[] standardDeviation, BestFitAlgorithm algorithm, out double[] coefficients, out double meanSquaredError)
        {
            if (null == hMatrix)
                throw ExceptionBuilderBase.ArgumentNull("hMatrix");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (!Enum.IsDefined(typeof(BestFitAlgorithm), algorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(BestFitAlgorithm));
            
            // GetLength(0) counts rows (observations) and GetLength(1) counts columns
            // (coefficients). A 10x3 matrix means ten observations and three coefficients.
            int observationsLength = hMatrix.GetLength(0);
            int coefficientsNumber = hMatrix.GetLength(1);
                
            // inputYData needs one value per row. With a 10x3 matrix, a y array of length 9 throws
            // ArraySizeIncorrect.
            if (inputYData.Length != observationsLength)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // Fitted values have one entry per observation and are returned.
            double[] fittedData = new double[observationsLength];
            // One coefficient per column of hMatrix.
            coefficients = new double[coefficientsNumber];
            // null in the covariance position means no covariance is requested. The other helper
            // passes a real matrix to the same AALFunc86.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc86(hMatrix, (IntPtr)observationsLength, (IntPtr)coefficientsNumber, inputYData, standardDeviation, algorithm, fittedData, coefficients, null, out meanSquaredError));
            return fittedData;
        }

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        private static double[] ComputeGeneralLeastSquaresFit(double[,] hMatrix, double[] inputYData, double[] standardDeviation, BestFitAlgorithm algorithm, out double[] coefficients, out double[,] covariance, out double meanSquaredError)
        {
            // Same checks as the helper without covariance.
            if (null == hMatrix)
                throw ExceptionBuilderBase.ArgumentNull("hMatrix");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (!Enum.IsDefined(typeof(BestFitAlgorithm), algorithm))
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(BestFitAlgorithm));
            
            // The row count gives the observation count and the column count gives the number of
            // coefficients.
            int observationsLength = hMatrix.GetLength(0);
            int coefficientsNumber = hMatrix.GetLength(1);
                
            // y length must equal the row count of hMatrix.
            if (inputYData.Length != observationsLength)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // One fitted value per observation.
            double[] fittedData = new double[observationsLength];
            coefficients = new double[coefficientsNumber];
            // Square, with one row and one column per coefficient: a 10x3 design matrix gives a
            // 3x3 covariance matrix.
            covariance = new double[coefficientsNumber, coefficientsNumber];
            // Same native routine as the other helper, now with a real covariance buffer to fill.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc86(hMatrix, (IntPtr)observationsLength, (IntPtr)coefficientsNumber, inputYData, standardDeviation, algorithm, fittedData, coefficients, covariance, out meanSquaredError));
            return fittedData;
        }

        /// <overloads>
        /// Calculates how well a regression line fits a set of observations.
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GoodnessOfFit(System.Double[],System.Double[],System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GoodnessOfFit(double[] inputObservations, double[] fittedData, double[] weight, out double sse, out double rSquare, out double rmsError)
        {
            // Passes -1 as degreeOfFreedom and relies on the native routine's handling of that
            // value.
            GoodnessOfFit(inputObservations, fittedData, weight, -1, out sse, out rSquare, out rmsError);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GoodnessOfFit(System.Double[],System.Double[],System.Double[],System.Int32,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GoodnessOfFit(double[] inputObservations, double[] fittedData, double[] weight, int degreeOfFreedom, out double sse, out double rSquare, out double rmsError)
        {
            // Unlike the fitting methods, this method requires weight to be non-null.
            if (null == inputObservations)
                throw ExceptionBuilderBase.ArgumentNull("inputObservations");
            if (null == fittedData)
                throw ExceptionBuilderBase.ArgumentNull("fittedData");
            if (null == weight)
                throw ExceptionBuilderBase.ArgumentNull("weight");
            // All three arrays must share a length; 50 observations need 50 fitted values and 50
            // weights.
            if (inputObservations.Length != fittedData.Length || (null != weight && weight.Length != inputObservations.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // degreeOfFreedom is cast to IntPtr, so -1 from the shorter overload arrives as a
            // pointer-width -1. sse, rSquare and rmsError are written by the native routine.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc284(inputObservations, fittedData, weight, (IntPtr)inputObservations.Length, (IntPtr)degreeOfFreedom, out sse, out rSquare, out rmsError));
        }

        /// <overloads>
        /// <summary>
        /// Computes the cubic spline points passing through the specified set of "X" and "Y" data points.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.CubicSplineFit(System.Double[],System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] CubicSplineFit(double[] inputXData, double[] inputYData, double balance)
        {
            // No smoothness and no weight: both are passed as null.
            return CubicSplineFit(inputXData, inputYData, balance, null, null);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.CubicSplineFit(System.Double[],System.Double[],System.Double,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] CubicSplineFit(double[] inputXData, double[] inputYData, double balance, double[] smoothness)
        {
            // Smoothness is supplied and weight stays null.
            return CubicSplineFit(inputXData, inputYData, balance, smoothness, null);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.CubicSplineFit(System.Double[],System.Double[],System.Double,System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] CubicSplineFit(double[] inputXData, double[] inputYData, double balance, double[] smoothness, double[] weight)
        {
            // The cubic spline entry point. It checks x, y and an optional weight. balance and
            // smoothness are passed through unchecked.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // A non-null weight must match the y length. smoothness is not length-checked here.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // Buffer sized to the input, e.g. 30 points give 30 slots, filled by AALFunc285 and
            // returned.
            double[] residue = new double[inputXData.Length];
            
            // The same routine backs CubicSplineFitInPlace, which passes null for this buffer.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc285(inputXData, inputYData, weight, (IntPtr)inputXData.Length, balance, smoothness, residue));
            return residue;
        }
        
        /// <overloads>
        /// <summary>
        /// Computes the cubic spline points passing through the specified set of "X" and "Y" data points, by adjusting the original Y data in-place.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.CubicSplineFitInPlace(System.Double[],System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void CubicSplineFitInPlace(double[] inputXData, double[] yData, double balance)
        {
            // In-place spline with no smoothness and no weight.
            CubicSplineFitInPlace(inputXData, yData, balance, null, null);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.CubicSplineFitInPlace(System.Double[],System.Double[],System.Double,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void CubicSplineFitInPlace(double[] inputXData, double[] yData, double balance, double[] smoothness)
        {
            // In-place spline with caller smoothness and no weight.
            CubicSplineFitInPlace(inputXData, yData, balance, smoothness, null);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.CubicSplineFitInPlace(System.Double[],System.Double[],System.Double,System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void CubicSplineFitInPlace(double[] inputXData, double[] yData, double balance, double[] smoothness, double[] weight)
        {
            // In-place spline entry point. The y array is named yData because it is the only array
            // that can receive fitted values.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == yData)
                throw ExceptionBuilderBase.ArgumentNull("yData");
            // Same length rule as the returning variant: yData and any weight must match
            // inputXData.
            if (inputXData.Length != yData.Length || (null != weight && weight.Length != yData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // null in the output position tells AALFunc285 that no separate fitted buffer is
            // supplied.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc285(inputXData, yData, weight, (IntPtr)inputXData.Length, balance, smoothness, null));
        }
        
        /// <overloads>
        /// <summary>
        /// Computes an exponential fit through an array of x values and an array of y values, by adjusting the original y data in-place.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitInPlace(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitInPlace(double[] inputXData, double[] yData)
        {
            // In-place exponential fit with all defaults. The scalar results are dropped.
            double amplitude, damping, rss;
            ExponentialFitInPlace(inputXData, yData, FitMethod.LeastSquare, null, 0.0, out amplitude, out damping, out rss);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod)
        {
            // Caller picks the method. Weight stays null and tolerance 0.0.
            double amplitude, damping, rss;
            ExponentialFitInPlace(inputXData, yData, fitMethod, null, 0.0, out amplitude, out damping, out rss);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight)
        {
            // Caller weights, tolerance 0.0.
            double amplitude, damping, rss;
            ExponentialFitInPlace(inputXData, yData, fitMethod, weight, 0.0, out amplitude, out damping, out rss);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double tolerance)
        {
            // All inputs from the caller; amplitude, damping and rss are discarded.
            double amplitude, damping, rss;
            ExponentialFitInPlace(inputXData, yData, fitMethod, weight, tolerance, out amplitude, out damping, out rss);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, out double amplitude, out double damping, out double residue)
        {
            // Exposes the scalar results with no weight and tolerance 0.0.
            ExponentialFitInPlace(inputXData, yData, fitMethod, null, 0.0, out amplitude, out damping, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, out double amplitude, out double damping, out double residue)
        {
            // Exposes the scalar results with caller weights and tolerance 0.0.
            ExponentialFitInPlace(inputXData, yData, fitMethod, weight, 0.0, out amplitude, out damping, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double tolerance, out double amplitude, out double damping, out double residue)
        {
            // Single validation point for in-place exponential fits, with the same rules as
            // ExponentialFit.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == yData)
                throw ExceptionBuilderBase.ArgumentNull("yData");
            if (inputXData.Length != yData.Length || (null != weight && weight.Length != yData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Undefined FitMethod values are rejected before the native call.
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));

            // The same AALFunc286 as ExponentialFit, but null where the fitted buffer would go.
            // amplitude, damping and residue are still written through the out parameters.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc286(inputXData, yData, weight, (IntPtr)inputXData.Length, fitMethod, tolerance, null, out amplitude, out damping, out residue));
        }

        /// <overloads>
        /// <summary>
        /// Computes a Gaussian fit through an array of X values and an array of Y values, with the least squares method.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFit(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussianFit(double[] inputXData, double[] inputYData)
        {
            // NaN is passed for all three initial guesses, which the full overload turns into a
            // null initial-values array.
            double amplitude, center, standardDeviation, mse;
            return GaussianFit(inputXData, inputYData, FitMethod.LeastSquare, null, 0.0, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussianFit(double[] inputXData, double[] inputYData, FitMethod fitMethod)
        {
            // Caller picks the method. Initial guesses stay NaN, weight null and tolerance 0.0.
            double amplitude, center, standardDeviation, mse;
            return GaussianFit(inputXData, inputYData, fitMethod, null, 0.0, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussianFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight)
        {
            // Caller weights, with the same NaN initial guesses.
            double amplitude, center, standardDeviation, mse;
            return GaussianFit(inputXData, inputYData, fitMethod, weight, 0.0, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussianFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, double tolerance)
        {
            // Caller weights and tolerance, initial guesses still NaN.
            double amplitude, center, standardDeviation, mse;
            return GaussianFit(inputXData, inputYData, fitMethod, weight, tolerance, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussianFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, double tolerance, out double amplitude, out double center, out double standardDeviation, out double residue)
        {
            // Exposes the scalar results. Initial guesses remain NaN, so none are sent.
            return GaussianFit(inputXData, inputYData, fitMethod, weight, tolerance, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double,System.Double,System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussianFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double initialAmplitude, double initialCenter, double initialStandardDeviation, out double amplitude, out double center, out double standardDeviation, out double residue)
        {
            // The caller gives initial guesses but no weight, and tolerance is 0.0.
            return GaussianFit(inputXData, inputYData, fitMethod, null, 0.0, initialAmplitude, initialCenter, initialStandardDeviation, out amplitude, out center, out standardDeviation, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double,System.Double,System.Double,System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussianFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double tolerance, double initialAmplitude, double initialCenter, double initialStandardDeviation, out double amplitude, out double center, out double standardDeviation, out double residue)
        {
            // Initial guesses and tolerance from the caller; weight is null.
            return GaussianFit(inputXData, inputYData, fitMethod, null, tolerance, initialAmplitude, initialCenter, initialStandardDeviation, out amplitude, out center, out standardDeviation, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double,System.Double,System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] GaussianFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, double tolerance, double initialAmplitude, double initialCenter, double initialStandardDeviation, out double amplitude, out double center, out double standardDeviation, out double residue)
        {
            // Full Gaussian fit. Every other GaussianFit overload reaches this one and its checks.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // For example, 40 points with a 40-element weight pass, while 40 points with 39
            // weights throw ArraySizeIncorrect.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Rejects FitMethod values that are not declared members.
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));

            // Fitted curve buffer, one entry per point, returned after the status check.
            double[] yFit = new double[inputXData.Length];
            double[] initialValues;
            // NaN marks an initial guess as absent. If any of the three is NaN, all three are
            // dropped: amplitude 2, center NaN and deviation 1 sends null, while 2, 0 and 1 send
            // {2, 0, 1}.
            if (Double.IsNaN(initialAmplitude) || Double.IsNaN(initialCenter) || Double.IsNaN(initialStandardDeviation))
                initialValues = null;
            else
                initialValues = new double[] { initialAmplitude, initialCenter, initialStandardDeviation };
            // initialValues, when present, is always three elements in amplitude, center,
            // standard-deviation order. amplitude, center, standardDeviation and residue are
            // written by the native routine.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc287(inputXData, inputYData, weight, (IntPtr)inputXData.Length, fitMethod, tolerance, initialValues, yFit, out amplitude, out center, out standardDeviation, out residue));
            return yFit;
        }

        /// <overloads>
        /// <summary>
        /// Computes a Gaussian fit through an array of x values and an array of y values, by adjusting the original y data in-place.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitInPlace(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitInPlace(double[] inputXData, double[] yData)
        {
            // In-place Gaussian with defaults and no initial guesses (all NaN).
            double amplitude, center, standardDeviation, mse;
            GaussianFitInPlace(inputXData, yData, FitMethod.LeastSquare, null, 0.0, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod)
        {
            // Caller picks the method; the other defaults apply.
            double amplitude, center, standardDeviation, mse;
            GaussianFitInPlace(inputXData, yData, fitMethod, null, 0.0, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight)
        {
            // Caller weights, tolerance 0.0, NaN guesses.
            double amplitude, center, standardDeviation, mse;
            GaussianFitInPlace(inputXData, yData, fitMethod, weight, 0.0, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double tolerance)
        {
            // Caller weights and tolerance, NaN guesses.
            double amplitude, center, standardDeviation, mse;
            GaussianFitInPlace(inputXData, yData, fitMethod, weight, tolerance, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double tolerance, out double amplitude, out double center, out double standardDeviation, out double residue)
        {
            // Exposes the scalar results without initial guesses.
            GaussianFitInPlace(inputXData, yData, fitMethod, weight, tolerance, Double.NaN, Double.NaN, Double.NaN, out amplitude, out center, out standardDeviation, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double,System.Double,System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double initialAmplitude, double initialCenter, double initialStandardDeviation, out double amplitude, out double center, out double standardDeviation, out double residue)
        {
            // Initial guesses with no weight and tolerance 0.0.
            GaussianFitInPlace(inputXData, yData, fitMethod, null, 0.0, initialAmplitude, initialCenter, initialStandardDeviation, out amplitude, out center, out standardDeviation, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double,System.Double,System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double tolerance, double initialAmplitude, double initialCenter, double initialStandardDeviation, out double amplitude, out double center, out double standardDeviation, out double residue)
        {
            // In-place Gaussian entry point, with the same checks as GaussianFit.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == yData)
                throw ExceptionBuilderBase.ArgumentNull("yData");
            if (inputXData.Length != yData.Length || (null != weight && weight.Length != yData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Rejects undefined FitMethod values.
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));

            // Same all-or-nothing rule as GaussianFit: one NaN among the three guesses means no
            // initial values are sent.
            double[] initialValues;
            if (Double.IsNaN(initialAmplitude) || Double.IsNaN(initialCenter) || Double.IsNaN(initialStandardDeviation))
                initialValues = null;
            else
                initialValues = new double[] { initialAmplitude, initialCenter, initialStandardDeviation };
            // The same AALFunc287 as GaussianFit, with null in the fitted-buffer position.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc287(inputXData, yData, weight, (IntPtr)inputXData.Length, fitMethod, tolerance, initialValues, null, out amplitude, out center, out standardDeviation, out residue));
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double,System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double initialAmplitude, double initialCenter, double initialStandardDeviation, out double amplitude, out double center, out double standardDeviation, out double residue)
        {
            // This overload has no tolerance parameter and forwards 0.0.
            GaussianFitInPlace(inputXData, yData, fitMethod, weight, 0.0, initialAmplitude, initialCenter, initialStandardDeviation, out amplitude, out center, out standardDeviation, out residue);
        }
        
        /// <overloads>
        /// <summary>
        /// Computes a linear fit through an array of x values and an array of y values, by adjusting the original y data in-place. 
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitInPlace(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitInPlace(double[] inputXData, double[] yData)
        {
            // In-place linear fit with least squares, no weight and tolerance 0.0.
            double slope, intercept, residue;
            LinearFitInPlace(inputXData, yData, FitMethod.LeastSquare, null, 0.0, out slope, out intercept, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod)
        {
            // Caller picks the method; the other defaults apply.
            double slope, intercept, residue;
            LinearFitInPlace(inputXData, yData, fitMethod, null, 0.0, out slope, out intercept, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight)
        {
            // Caller weights, tolerance 0.0.
            double slope, intercept, residue;
            LinearFitInPlace(inputXData, yData, fitMethod, weight, 0.0, out slope, out intercept, out residue);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double tolerance)
        {
            // All inputs from the caller; slope, intercept and residue are discarded.
            double slope, intercept, residue;
            LinearFitInPlace(inputXData, yData, fitMethod, weight, tolerance, out slope, out intercept, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, out double slope, out double intercept, out double residue)
        {
            // Exposes slope, intercept and residue with no weight.
            LinearFitInPlace(inputXData, yData, fitMethod, null, 0.0, out slope, out intercept, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, out double slope, out double intercept, out double residue)
        {
            // Exposes the scalar results with caller weights and tolerance 0.0.
            LinearFitInPlace(inputXData, yData, fitMethod, weight, 0.0, out slope, out intercept, out residue);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double tolerance, out double slope, out double intercept, out double residue)
        {
            // In-place linear entry point. yData and any weight must match the length of
            // inputXData.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == yData)
                throw ExceptionBuilderBase.ArgumentNull("yData");
            if (inputXData.Length != yData.Length || (null != weight && weight.Length != yData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Undefined FitMethod values throw before the native call.
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));

            // The same AALFunc288 as LinearFit, with null in the fitted-buffer position.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc288(inputXData, yData, weight, (IntPtr)inputXData.Length, fitMethod, tolerance, null, out slope, out intercept, out residue));
        }

        /// <overloads>
        /// <summary>
        /// Computes a logarithmic fit through an array of X values and an array of Y values, with the least squares method.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFit(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LogarithmFit(double[] inputXData, double[] inputYData)
        {
            // Defaults are least squares, natural logarithm (base e), no weight and tolerance 0.0.
            double amplitude, scale, mse;
            return LogarithmFit(inputXData, inputYData, FitMethod.LeastSquare, LogarithmType.Natural, null, 0.0, out amplitude, out scale, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LogarithmFit(double[] inputXData, double[] inputYData, FitMethod fitMethod)
        {
            // Caller picks the method; the base stays natural.
            double amplitude, scale, mse;
            return LogarithmFit(inputXData, inputYData, fitMethod, LogarithmType.Natural, null, 0.0, out amplitude, out scale, out mse);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LogarithmFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, LogarithmType logBase)
        {
            // Caller picks method and base; weight is null and tolerance 0.0.
            double amplitude, scale, mse;
            return LogarithmFit(inputXData, inputYData, fitMethod, logBase, null, 0.0, out amplitude, out scale, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LogarithmFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, LogarithmType logBase, double[] weight)
        {
            // Caller weights added; tolerance 0.0.
            double amplitude, scale, mse;
            return LogarithmFit(inputXData, inputYData, fitMethod, logBase, weight, 0.0, out amplitude, out scale, out mse);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LogarithmFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, LogarithmType logBase, double[] weight, double tolerance)
        {
            // All inputs from the caller; the scalar results are discarded.
            double amplitude, scale, mse;
            return LogarithmFit(inputXData, inputYData, fitMethod, logBase, weight, tolerance, out amplitude, out scale, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LogarithmFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, out double amplitude, out double scale, out double residue)
        {
            // Exposes the scalar results with a natural base and no weight.
            return LogarithmFit(inputXData, inputYData, fitMethod, LogarithmType.Natural, null, 0.0, out amplitude, out scale, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LogarithmFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, LogarithmType logBase, out double amplitude, out double scale, out double residue)
        {
            // Caller base, no weight, tolerance 0.0.
            return LogarithmFit(inputXData, inputYData, fitMethod, logBase, null, 0.0, out amplitude, out scale, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LogarithmFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, LogarithmType logBase, double[] weight, out double amplitude, out double scale, out double residue)
        {
            // Caller base and weights, tolerance 0.0.
            return LogarithmFit(inputXData, inputYData, fitMethod, logBase, weight, 0.0, out amplitude, out scale, out residue);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double[],System.Double,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] LogarithmFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, LogarithmType logBase, double[] weight, double tolerance, out double amplitude, out double scale, out double residue)
        {
            // Full logarithm fit. After the usual array checks it validates the base, then the
            // method, and converts the enum to a numeric base.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Compares the enum's underlying integer with zero, so zero or negative values are
            // rejected. Unlike fitMethod, logBase is not checked with Enum.IsDefined, so an
            // undeclared positive value passes.
            if (logBase <= 0)
                throw ExceptionBuilderBase.InvalidArgument("logbase", "logBase must be greater than or equal to zero");
            // Rejects undefined FitMethod values.
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));
            
            double realBase;
            // Maps the enum to the numeric base that the native routine expects.
            switch (logBase)
            {
                case LogarithmType.Natural:
                    // Natural log uses e, about 2.71828.
                    realBase = System.Math.E;
                    break;
                case LogarithmType.Base2:
                    realBase = 2;
                    break;
                case LogarithmType.Base10:
                    realBase = 10;
                    break;
                default:
                    // Any other value uses its own underlying integer as the base, so a value of 5
                    // cast to LogarithmType becomes base 5.0.
                    realBase = (int)logBase;
                    break;
            }

            // Per-point fitted buffer returned to the caller.
            double[] yFit = new double[inputXData.Length];
            // The numeric base goes before fitMethod in this call. amplitude, scale and residue
            // are written by the native routine.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc289(inputXData, inputYData, weight, (IntPtr)inputXData.Length, realBase, fitMethod, tolerance, yFit, out amplitude, out scale, out residue));
            return yFit;
        }

        /// <overloads>
        /// <summary>
        /// Computes a logarithmic fit through an array of x values and an array of y values, by adjusting the original y data in-place.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitInPlace(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitInPlace(double[] inputXData, double[] yData)
        {
            // In-place logarithm fit with the natural base and other defaults.
            double amplitude, scale, rss;
            LogarithmFitInPlace(inputXData, yData, FitMethod.LeastSquare, LogarithmType.Natural, null, 0.0, out amplitude, out scale, out rss);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod)
        {
            // Caller picks the method; the base stays natural.
            double amplitude, scale, rss;
            LogarithmFitInPlace(inputXData, yData, fitMethod, LogarithmType.Natural, null, 0.0, out amplitude, out scale, out rss);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, LogarithmType logBase)
        {
            // Caller method and base, no weight.
            double amplitude, scale, rss;
            LogarithmFitInPlace(inputXData, yData, fitMethod, logBase, null, 0.0, out amplitude, out scale, out rss);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, LogarithmType logBase, double[] weight)
        {
            // Caller weights, tolerance 0.0.
            double amplitude, scale, rss;
            LogarithmFitInPlace(inputXData, yData, fitMethod, logBase, weight, 0.0, out amplitude, out scale, out rss);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, LogarithmType logBase, double[] weight, double tolerance)
        {
            // All inputs from the caller; the scalar results are discarded.
            double amplitude, scale, rss;
            LogarithmFitInPlace(inputXData, yData, fitMethod, logBase, weight, tolerance, out amplitude, out scale, out rss);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, out double amplitude, out double scale, out double residue)
        {
            // Exposes the scalar results with a natural base.
            LogarithmFitInPlace(inputXData, yData, fitMethod, LogarithmType.Natural, null, 0.0, out amplitude, out scale, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, LogarithmType logBase, out double amplitude, out double scale, out double residue)
        {
            // Exposes the scalar results with a caller base and no weight.
            LogarithmFitInPlace(inputXData, yData, fitMethod, logBase, null, 0.0, out amplitude, out scale, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, LogarithmType logBase, double[] weight, out double amplitude, out double scale, out double residue)
        {
            // Caller base and weights, tolerance 0.0.
            LogarithmFitInPlace(inputXData, yData, fitMethod, logBase, weight, 0.0, out amplitude, out scale, out residue);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double[],System.Double,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, LogarithmType logBase, double[] weight, double tolerance, out double amplitude, out double scale, out double residue)
        {
            // In-place logarithm entry point, with the same checks and base mapping as
            // LogarithmFit.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == yData)
                throw ExceptionBuilderBase.ArgumentNull("yData");
            if (inputXData.Length != yData.Length || (null != weight && weight.Length != yData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Zero or negative underlying values are rejected. Undeclared positive values fall
            // through to the default case below.
            if (logBase <= 0)
                throw ExceptionBuilderBase.InvalidArgument("logbase", "logBase must be greater than or equal to zero");
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));
            
            // Same mapping as LogarithmFit: Natural gives e, Base2 gives 2, Base10 gives 10, and
            // any other value gives its integer.
            double realBase;
            switch (logBase)
            {
                case LogarithmType.Natural:
                    realBase = System.Math.E;
                    break;
                case LogarithmType.Base2:
                    realBase = 2;
                    break;
                case LogarithmType.Base10:
                    realBase = 10;
                    break;
                default:
                    // An undeclared value such as 3 is used directly as base 3.0.
                    realBase = (int)logBase;
                    break;
            }

            // The same AALFunc289 as LogarithmFit, with null in the fitted-buffer position.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc289(inputXData, yData, weight, (IntPtr)inputXData.Length, realBase, fitMethod, tolerance, null, out amplitude, out scale, out residue));
        }

        /// <overloads> 
        /// <summary> 
        /// Computes a power fit through an array of X values and an array of Y values, with the least squares method.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFit(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PowerFit(double[] inputXData, double[] inputYData)
        {
            // Power fit with least squares, no weight and tolerance 0.0. amplitude, power and mse
            // are dropped.
            double amplitude, power, mse;
            return PowerFit(inputXData, inputYData, FitMethod.LeastSquare, null, 0.0, out amplitude, out power, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PowerFit(double[] inputXData, double[] inputYData, FitMethod fitMethod)
        {
            // Caller picks the method; the other defaults apply.
            double amplitude, power, mse;
            return PowerFit(inputXData, inputYData, fitMethod, null, 0.0, out amplitude, out power, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PowerFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight)
        {
            // Caller weights, tolerance 0.0.
            double amplitude, power, mse;
            return PowerFit(inputXData, inputYData, fitMethod, weight, 0.0, out amplitude, out power, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PowerFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, double tolerance)
        {
            // All inputs from the caller; only the fitted array is kept.
            double amplitude, power, mse;
            return PowerFit(inputXData, inputYData, fitMethod, weight, tolerance, out amplitude, out power, out mse);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PowerFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, out double amplitude, out double power, out double residue)
        {
            // Exposes amplitude, power and residue with no weight.
            return PowerFit(inputXData, inputYData, fitMethod, null, 0.0, out amplitude, out power, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PowerFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, out double amplitude, out double power, out double residue)
        {
            // Caller weights, tolerance 0.0, scalar results exposed.
            return PowerFit(inputXData, inputYData, fitMethod, weight, 0.0, out amplitude, out power, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] PowerFit(double[] inputXData, double[] inputYData, FitMethod fitMethod, double[] weight, double tolerance, out double amplitude, out double power, out double residue)
        {
            // Full power fit, reached by every PowerFit overload.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // For example, 16 points need 16 weights when a weight is given. A null weight skips
            // that part of the check.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Rejects undeclared FitMethod values.
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));
            // One fitted value per point, returned after validation.
            double[] yFit = new double[inputXData.Length];
            
            // AALFunc290 also serves PowerFitInPlace, which passes null here instead of yFit.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc290(inputXData, inputYData, weight, (IntPtr)inputXData.Length, fitMethod, tolerance, yFit, out amplitude, out power, out residue));
            return yFit;
        }

        /// <overloads>
        /// <summary>
        /// Computes a power fit through an array of x values and an array of y values, by adjusting the original y data in-place.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitInPlace(System.Double[],System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitInPlace(double[] inputXData, double[] yData)
        {
            // In-place power fit with all defaults.
            double amplitude, power, residue;
            PowerFitInPlace(inputXData, yData, FitMethod.LeastSquare, null, 0.0, out amplitude, out power, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod)
        {
            // Caller picks the method.
            double amplitude, power, residue;
            PowerFitInPlace(inputXData, yData, fitMethod, null, 0.0, out amplitude, out power, out residue);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[])"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight)
        {
            // Caller weights, tolerance 0.0.
            double amplitude, power, residue;
            PowerFitInPlace(inputXData, yData, fitMethod, weight, 0.0, out amplitude, out power, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double tolerance)
        {
            // All inputs from the caller; the scalar results are discarded.
            double amplitude, power, residue;
            PowerFitInPlace(inputXData, yData, fitMethod, weight, tolerance, out amplitude, out power, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, out double amplitude, out double power, out double residue)
        {
            // Exposes the scalar results with no weight.
            PowerFitInPlace(inputXData, yData, fitMethod, null, 0.0, out amplitude, out power, out residue);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, out double amplitude, out double power, out double residue)
        {
            // Exposes the scalar results with caller weights.
            PowerFitInPlace(inputXData, yData, fitMethod, weight, 0.0, out amplitude, out power, out residue);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitInPlace(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double[],System.Double,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitInPlace(double[] inputXData, double[] yData, FitMethod fitMethod, double[] weight, double tolerance, out double amplitude, out double power, out double residue)
        {
            // In-place power entry point, with the same checks as PowerFit.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == yData)
                throw ExceptionBuilderBase.ArgumentNull("yData");
            if (inputXData.Length != yData.Length || (null != weight && weight.Length != yData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Undefined FitMethod values are rejected.
            if (!Enum.IsDefined(typeof(FitMethod), fitMethod))
                throw ExceptionBuilderBase.InvalidEnumArgument("fitMethod", (int)fitMethod, typeof(FitMethod));

            // Passes null for the fitted buffer, so results come back only through yData and the
            // out parameters.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc290(inputXData, yData, weight, (IntPtr)inputXData.Length, fitMethod, tolerance, null, out amplitude, out power, out residue));
        }

        /// <overloads>
        /// <summary>
        /// Computes an exponential confidence interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>ExponentialFitConfidenceInterval</b> assumes that the input amplitude and damping are the parameters returned from the <see cref="ExponentialFit(System.Double[],System.Double[],System.Double@,System.Double@,System.Double@)"/> using the least squares method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitConfidenceInterval(System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitConfidenceInterval(double[] inputXData, double[] inputYData, double confidenceLevel, double amplitude, double damping, out double[] upperBound, out double[] lowerBound, out double deltaAmplitude, out double deltaDamping)
        {
            // The unweighted form forwards a null weight to the weighted overload.
            ExponentialFitConfidenceInterval(inputXData, inputYData, null, confidenceLevel, amplitude, damping,
                out upperBound, out lowerBound, out deltaAmplitude, out deltaDamping);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitConfidenceInterval(System.Double[],System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitConfidenceInterval(double[] inputXData, double[] inputYData, double[] weight, double confidenceLevel, double amplitude, double damping, out double[] upperBound, out double[] lowerBound, out double deltaAmplitude, out double deltaDamping)
        {
            // Both arrays are required and must match in length. A non-null weight must match as
            // well. confidenceLevel, amplitude and damping are passed through unchecked.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // For example, 25 points with 25 weights pass, while 25 points with 24 weights throw
            // ArraySizeIncorrect.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // Both bound arrays have one entry per input point and are filled by the native
            // routine.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];

            // IntervalType.Confidence selects the confidence form of this native routine.
            // amplitude and damping are used as given rather than being refitted.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc291(inputXData, inputYData, weight, (IntPtr)inputXData.Length, IntervalType.Confidence, confidenceLevel, amplitude, damping, upperBound, lowerBound, out deltaAmplitude, out deltaDamping));
        }

        /// <overloads>
        /// <summary>
        /// Computes an exponential prediction interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>ExponentialFitPredictionInterval</b> assumes that the input amplitude and damping are the parameters returned from the <see cref="ExponentialFit(System.Double[],System.Double[],System.Double@,System.Double@,System.Double@)"/> using the least squares method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitPredictionInterval(System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitPredictionInterval(double[] inputXData, double[] inputYData, double confidenceLevel, double amplitude, double damping, out double[] upperBound, out double[] lowerBound)
        {
            // Forwards a null weight to the weighted prediction-interval overload.
            ExponentialFitPredictionInterval(inputXData, inputYData, null, confidenceLevel, amplitude, damping,
                out upperBound, out lowerBound);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.ExponentialFitPredictionInterval(System.Double[],System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void ExponentialFitPredictionInterval(double[] inputXData, double[] inputYData, double[] weight, double confidenceLevel, double amplitude, double damping, out double[] upperBound, out double[] lowerBound)
        {
            // Same checks as the confidence-interval method.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // Upper and lower bounds, one per point.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];

            // The native routine fills two trailing outputs that the confidence form exposes as
            // deltas. This prediction form receives them in locals and discards them.
            double s, dof;
            // The same AALFunc291 as the confidence form, selected to prediction by
            // IntervalType.Prediction.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc291(inputXData, inputYData, weight, (IntPtr)inputXData.Length, IntervalType.Prediction, confidenceLevel, amplitude, damping, upperBound, lowerBound, out s, out dof));
        }

        /// <overloads>
        /// <summary>
        /// Computes a Gaussian confidence interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>GaussianFitConfidenceInterval</b> assumes that the input amplitude, center and standard deviation are the parameters returned from the <see cref="GaussianFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double,System.Double,System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"/> using the nonlinear Marquardt-Levenberg method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitConfidenceInterval(System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitConfidenceInterval(double[] inputXData, double[] inputYData, double confidenceLevel, double amplitude, double center, double standardDeviation, out double[] upperBound, out double[] lowerBound, out double deltaAmplitude, out double deltaCenter, out double deltaStandardDeviation)
        {
            // Forwards a null weight to the weighted Gaussian confidence overload.
            GaussianFitConfidenceInterval(inputXData, inputYData, null, confidenceLevel, amplitude, center, standardDeviation, out upperBound, out lowerBound, out deltaAmplitude, out deltaCenter, out deltaStandardDeviation);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitConfidenceInterval(System.Double[],System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitConfidenceInterval(double[] inputXData, double[] inputYData, double[] weight, double confidenceLevel, double amplitude, double center, double standardDeviation, out double[] upperBound, out double[] lowerBound, out double deltaAmplitude, out double deltaCenter, out double deltaStandardDeviation)
        {
            // Array checks only. The three Gaussian parameters and confidenceLevel are forwarded
            // unchanged.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // A non-null weight must match the y length.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // One upper and one lower bound per point.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];
            
            // The Gaussian parameters are used as given. IntervalType selects the confidence interval,
            // which also returns a delta for each parameter.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc292(inputXData, inputYData, weight, (IntPtr)inputXData.Length, IntervalType.Confidence, confidenceLevel, amplitude, center, standardDeviation, upperBound, lowerBound, out deltaAmplitude, out deltaCenter, out deltaStandardDeviation));
        }

        /// <overloads>
        /// <summary>
        /// Computes a Gaussian prediction interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>GaussianFitPredictionInterval</b> assumes that the input amplitude, center and standard deviation are the parameters returned from the <see cref="GaussianFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double,System.Double,System.Double,System.Double@,System.Double@,System.Double@,System.Double@)"/> using the nonlinear Marquardt-Levenberg method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitPredictionInterval(System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitPredictionInterval(double[] inputXData, double[] inputYData, double confidenceLevel, double amplitude, double center, double standardDeviation, out double[] upperBound, out double[] lowerBound)
        {
            // Forwards a null weight to the weighted Gaussian prediction overload.
            GaussianFitPredictionInterval(inputXData, inputYData, null, confidenceLevel, amplitude, center, standardDeviation, out upperBound, out lowerBound);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.GaussianFitPredictionInterval(System.Double[],System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GaussianFitPredictionInterval(double[] inputXData, double[] inputYData, double[] weight, double confidenceLevel, double amplitude, double center, double standardDeviation, out double[] upperBound, out double[] lowerBound)
        {
            // Same array checks as the confidence form.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // Per-point bound buffers filled by AALFunc292.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];

            // Three trailing outputs, exposed as parameter deltas in the confidence form, are
            // received here and discarded.
            double s, dof, g;
            // IntervalType.Prediction selects the prediction form of the shared native routine.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc292(inputXData, inputYData, weight, (IntPtr)inputXData.Length, IntervalType.Prediction, confidenceLevel, amplitude, center, standardDeviation, upperBound, lowerBound, out s, out dof, out g));
        }

        /// <overloads>
        /// <summary>
        /// Computes a linear confidence interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>LinearFitConfidenceInterval</b> assumes that the input slope and intercept are the parameters returned from  <see cref="LinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"/> using the least squares method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitConfidenceInterval(System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitConfidenceInterval(double[] inputXData, double[] inputYData, double confidenceLevel, double slope, double intercept, out double[] upperBound, out double[] lowerBound, out double deltaSlope, out double deltaIntercept)
        {
            // Forwards a null weight to the weighted linear confidence overload.
            LinearFitConfidenceInterval(inputXData, inputYData, null, confidenceLevel, slope, intercept, out upperBound, out lowerBound, out deltaSlope, out deltaIntercept);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitConfidenceInterval(System.Double[],System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitConfidenceInterval(double[] inputXData, double[] inputYData, double[] weight, double confidenceLevel, double slope, double intercept, out double[] upperBound, out double[] lowerBound, out double deltaSlope, out double deltaIntercept)
        {
            // Array checks only. slope, intercept and confidenceLevel are not range-checked here.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // For example, 30 points with a 30-element weight pass, while any other weight length
            // throws.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // Bounds arrays sized to the input and filled by AALFunc293.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];

            // slope and intercept are used as given. IntervalType selects the confidence interval with
            // per-parameter deltas.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc293(inputXData, inputYData, weight, (IntPtr)inputXData.Length, IntervalType.Confidence, confidenceLevel, slope, intercept, upperBound, lowerBound, out deltaSlope, out deltaIntercept));
        }

        /// <overloads>
        /// <summary>
        /// Computes a linear prediction interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>LinearFitPredictionInterval</b> assumes that the input slope and intercept are the parameters returned from  <see cref="LinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"/> using the least squares method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitPredictionInterval(System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitPredictionInterval(double[] inputXData, double[] inputYData, double confidenceLevel, double slope, double intercept, out double[] upperBound, out double[] lowerBound)
        {
            // Forwards a null weight to the weighted linear prediction overload.
            LinearFitPredictionInterval(inputXData, inputYData, null, confidenceLevel, slope, intercept, out upperBound, out lowerBound);
        }
        
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LinearFitPredictionInterval(System.Double[],System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LinearFitPredictionInterval(double[] inputXData, double[] inputYData, double[] weight, double confidenceLevel, double slope, double intercept, out double[] upperBound, out double[] lowerBound)
        {
            // Same checks as the linear confidence interval.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // One upper and one lower bound per point.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];
            
            // The two trailing outputs of AALFunc293 are needed for the call but are not returned
            // by this prediction form.
            double s, dof;
            // IntervalType.Prediction makes the shared routine produce prediction bounds.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc293(inputXData, inputYData, weight, (IntPtr)inputXData.Length, IntervalType.Prediction, confidenceLevel, slope, intercept, upperBound, lowerBound, out s, out dof));
        }

        /// <overloads>
        /// <summary>
        /// Computes a logarithmic confidence interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>LogarithmFitConfidenceInterval</b> assumes that the input amplitude and scale are the parameters returned from the <see cref="LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double@,System.Double@,System.Double@)"/> using the least squares method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitConfidenceInterval(System.Double[],System.Double[],NationalInstruments.Analysis.Math.LogarithmType,System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitConfidenceInterval(double[] inputXData, double[] inputYData, LogarithmType logBase, double confidenceLevel, double amplitude, double scale, out double[] upperBound, out double[] lowerBound, out double deltaAmplitude, out double deltaScale)
        {
            // Forwards a null weight to the weighted logarithm confidence overload.
            LogarithmFitConfidenceInterval(inputXData, inputYData, null, logBase, confidenceLevel, amplitude, scale, out upperBound, out lowerBound, out deltaAmplitude, out deltaScale);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitConfidenceInterval(System.Double[],System.Double[],System.Double[],NationalInstruments.Analysis.Math.LogarithmType,System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitConfidenceInterval(double[] inputXData, double[] inputYData, double[] weight, LogarithmType logBase, double confidenceLevel, double amplitude, double scale, out double[] upperBound, out double[] lowerBound, out double deltaAmplitude, out double deltaScale)
        {
            // Array checks, then the same base validation and mapping as LogarithmFit, so both use
            // the same numeric base.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Zero or negative underlying values are rejected. Undeclared positive values reach
            // the default case.
            if (logBase <= 0)
                throw ExceptionBuilderBase.InvalidArgument("logbase", "logBase must be greater than or equal to zero");
            
            // Natural gives e, Base2 gives 2, Base10 gives 10; any other value uses its integer,
            // so 7 becomes base 7.0.
            double realBase;
            switch (logBase)
            {
                case LogarithmType.Natural:
                    realBase = System.Math.E;
                    break;
                case LogarithmType.Base2:
                    realBase = 2;
                    break;
                case LogarithmType.Base10:
                    realBase = 10;
                    break;
                default:
                    realBase = (int)logBase;
                    break;
            }
            
            // Bounds are allocated only after the base is validated, so an invalid base allocates
            // nothing.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];

            // The base is passed before IntervalType in this native call, unlike the argument order of
            // the linear and power routines.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc294(inputXData, inputYData, weight, (IntPtr)inputXData.Length, realBase, IntervalType.Confidence, confidenceLevel, amplitude, scale, upperBound, lowerBound, out deltaAmplitude, out deltaScale));
        }

        /// <overloads>
        /// <summary>
        /// Computes a logarithmic prediction interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>LogarithmFitPredictionInterval</b> assumes that the input amplitude and scale are the parameters returned from the <see cref="LogarithmFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,NationalInstruments.Analysis.Math.LogarithmType,System.Double@,System.Double@,System.Double@)"/> using the least squares method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitPredictionInterval(System.Double[],System.Double[],NationalInstruments.Analysis.Math.LogarithmType,System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitPredictionInterval(double[] inputXData, double[] inputYData, LogarithmType logBase, double confidenceLevel, double amplitude, double scale, out double[] upperBound, out double[] lowerBound)
        {
            // Forwards a null weight to the weighted logarithm prediction overload.
            LogarithmFitPredictionInterval(inputXData, inputYData, null, logBase, confidenceLevel, amplitude, scale, out upperBound, out lowerBound);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.LogarithmFitPredictionInterval(System.Double[],System.Double[],System.Double[],NationalInstruments.Analysis.Math.LogarithmType,System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void LogarithmFitPredictionInterval(double[] inputXData, double[] inputYData, double[] weight, LogarithmType logBase, double confidenceLevel, double amplitude, double scale, out double[] upperBound, out double[] lowerBound)
        {
            // Same checks and base handling as the logarithm confidence interval.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Zero or negative underlying values throw here.
            if (logBase <= 0)
                throw ExceptionBuilderBase.InvalidArgument("logbase", "logBase must be greater than or equal to zero");
            
            // Maps the enum to the numeric base, as in the other logarithm methods.
            double realBase;
            switch (logBase)
            {
                case LogarithmType.Natural:
                    realBase = System.Math.E;
                    break;
                case LogarithmType.Base2:
                    realBase = 2;
                    break;
                case LogarithmType.Base10:
                    realBase = 10;
                    break;
                default:
                    realBase = (int)logBase;
                    break;
            }

            // One upper and one lower bound per point.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];

            // The two trailing outputs are received and discarded.
            double s, dof;
            // The base again comes before IntervalType, here Prediction, in the AALFunc294 call.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc294(inputXData, inputYData, weight, (IntPtr)inputXData.Length, realBase, IntervalType.Prediction, confidenceLevel, amplitude, scale, upperBound, lowerBound, out s, out dof));
        }

        /// <overloads>
        /// <summary>
        /// Computes a power confidence interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>PowerFitConfidenceInterval</b> assumes that the input amplitude and power are the parameters returned from <see cref="PowerFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"/> using the least squares method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitConfidenceInterval(System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitConfidenceInterval(double[] inputXData, double[] inputYData, double confidenceLevel, double amplitude, double power, out double[] upperBound, out double[] lowerBound, out double deltaAmplitude, out double deltaPower)
        {
            // Forwards a null weight to the weighted power confidence overload.
            PowerFitConfidenceInterval(inputXData, inputYData, null, confidenceLevel, amplitude, power, out upperBound, out lowerBound, out deltaAmplitude, out deltaPower);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitConfidenceInterval(System.Double[],System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@,System.Double@,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitConfidenceInterval(double[] inputXData, double[] inputYData, double[] weight, double confidenceLevel, double amplitude, double power, out double[] upperBound, out double[] lowerBound, out double deltaAmplitude, out double deltaPower)
        {
            // Array checks only; amplitude, power and confidenceLevel are passed through.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            // A non-null weight must match the y length, e.g. 18 points need 18 weights.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // Bound buffers sized to the input.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];

            // IntervalType.Confidence selects the confidence form of AALFunc295, whose trailing
            // outputs become deltaAmplitude and deltaPower.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc295(inputXData, inputYData, weight, (IntPtr)inputXData.Length, IntervalType.Confidence, confidenceLevel, amplitude, power, upperBound, lowerBound, out deltaAmplitude, out deltaPower));
        }

        /// <overloads>
        /// <summary>
        /// Computes a power prediction interval for the given X and Y data sets.
        /// </summary>
        /// <remarks>
        /// Note that <b>PowerFitPredictionInterval</b> assumes that the input amplitude and power are the parameters returned from <see cref="PowerFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.FitMethod,System.Double@,System.Double@,System.Double@)"/> using the least squares method provided by <B>GaltaRel</B>.
        /// So, the property <b>FitMethod</b> will not be used in this function.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitPredictionInterval(System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitPredictionInterval(double[] inputXData, double[] inputYData, double confidenceLevel, double amplitude, double power, out double[] upperBound, out double[] lowerBound)
        {
            // Forwards a null weight to the weighted power prediction overload.
            PowerFitPredictionInterval(inputXData, inputYData, null, confidenceLevel, amplitude, power, out upperBound, out lowerBound);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PowerFitPredictionInterval(System.Double[],System.Double[],System.Double[],System.Double,System.Double,System.Double,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void PowerFitPredictionInterval(double[] inputXData, double[] inputYData, double[] weight, double confidenceLevel, double amplitude, double power, out double[] upperBound, out double[] lowerBound)
        {
            // Same array checks as the power confidence interval.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // One upper and one lower bound per point.
            upperBound = new double[inputXData.Length];
            lowerBound = new double[inputXData.Length];

            // The trailing outputs are received and dropped.
            double s, dof;
            // IntervalType.Prediction selects prediction bounds from the shared routine.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc295(inputXData, inputYData, weight, (IntPtr)inputXData.Length, IntervalType.Prediction, confidenceLevel, amplitude, power, upperBound, lowerBound, out s, out dof));
        }

        /// <overloads>
        /// <summary>
        /// Removes all the points equal to the points in the input array identifying outliers.
        /// </summary>
        /// <remarks>
        /// Note that <b>RemoveOutliersUsingIndex</b> will not change the input arrays.
        /// Rather it will create new arrays, in which the outliers have been removed.
        ///
        /// The indices specified in the IndexesOfOutliers array identify the points in the X and Y arrays to remove.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.RemoveOutliersUsingIndex(System.Double[],System.Double[],System.Int32[],System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void RemoveOutliersUsingIndex(double[] inputXData, double[] inputYData, int[] indexesOfOutliers, out double[] xDataWithoutOutliers, out double[] yDataWithoutOutliers)
        {
            // The unweighted form passes a null weight and discards the resulting null
            // weightWithoutOutliers.
            double[] weightWithoutOutliers;
            RemoveOutliersUsingIndex(inputXData, inputYData, null, indexesOfOutliers, out xDataWithoutOutliers, out yDataWithoutOutliers, out weightWithoutOutliers);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.RemoveOutliersUsingIndex(System.Double[],System.Double[],System.Double[],System.Int32[],System.Double[]@,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void RemoveOutliersUsingIndex(double[] inputXData, double[] inputYData, double[] weight, int[] indexesOfOutliers, out double[] xDataWithoutOutliers, out double[] yDataWithoutOutliers, out double[] weightWithoutOutliers)
        {
            // x and y are required and must match in length. indexesOfOutliers must be non-null,
            // because its Length is read below.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
                
            // size starts as the full point count and, being passed by reference, comes back from
            // the native call as the number of points kept.
            int size = inputXData.Length;
            // Working copies let the native routine rearrange the data without touching the
            // caller's x and y arrays.
            double[] copyX = new double[size];
            double[] copyY = new double[size];
            Array.Copy(inputXData, copyX, inputXData.Length);
            Array.Copy(inputYData, copyY, inputYData.Length);
            
            double[] copyWeight;
            // The weight length check happens only when a weight is given, and only after x and y
            // have been copied.
            if (weight != null)
            {
                if (inputYData.Length != weight.Length)
                    throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
                // The weight is copied for the same reason as x and y: the native routine works on
                // the copy.
                copyWeight = new double[size];
                Array.Copy(weight, copyWeight, size);
            }
            else
                copyWeight = null;
                                
            // On 64-bit, the native routine takes 64-bit indexes and a 64-bit size, so both are
            // converted before and after the call.
            if (NianlysNative.Is64Bit)
            {
                // Each Int32 index is widened into a parallel long array of the same length.
                long[] tempIndexesOfOutliers = new long[indexesOfOutliers.Length];
                AnalysisDataConverter.CopyInt32ArrayToInt64Array(indexesOfOutliers, tempIndexesOfOutliers);
                // size is widened so it can be passed by reference as a long. The native routine
                // overwrites it with the retained count.
                long tempCopiedSize = size;
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc296(copyX, copyY, copyWeight, ref tempCopiedSize, tempIndexesOfOutliers, indexesOfOutliers.LongLength));
                // Narrowing back is safe in range because the retained count cannot exceed the
                // original int length.
                size = (int)tempCopiedSize;
                // The long indexes are copied back into the caller's indexesOfOutliers array, so
                // any change the native routine made to them becomes visible to the caller.
                AnalysisDataConverter.CopyInt64ArrayToInt32Array(tempIndexesOfOutliers, indexesOfOutliers);
            }
            else
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc296(copyX, copyY, copyWeight, ref size, indexesOfOutliers, indexesOfOutliers.Length));
            // Output arrays take the retained count: 10 points with indexes {2, 5}, if the native
            // routine reports 8, give 8-element outputs.
            xDataWithoutOutliers = new double[size];
            yDataWithoutOutliers = new double[size];
            // Only the first size elements of each working copy are kept, which assumes the native
            // routine packs the retained points at the front.
            Array.Copy(copyX, xDataWithoutOutliers, size);
            Array.Copy(copyY, yDataWithoutOutliers, size);
            // weightWithoutOutliers mirrors the x and y outputs when a weight was given, and is
            // null otherwise.
            if (weight != null)
            {
                weightWithoutOutliers = new double[size];
                Array.Copy(copyWeight, weightWithoutOutliers, size);
            }
            else
                weightWithoutOutliers = null;
        }

        /// <overloads>
        /// <summary>
        /// Removes the points which are outside the specified range identifying outliers.
        /// </summary>
        /// <remarks>
        /// Note that <b>RemoveOutliersUsingRange</b> will not change the input arrays.  It will create new arrays in which the outliers have been removed.
        /// </remarks>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.RemoveOutliersUsingRange(System.Double[],System.Double[],NationalInstruments.Analysis.Math.RangeType,System.Double[],System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static int[] RemoveOutliersUsingRange(double[] inputXData, double[] inputYData, RangeType rangeType, double[] range, out double[] xDataWithoutOutliers, out double[] yDataWithoutOutliers)
        {
            // The unweighted form passes a null weight and drops the null weight output.
            double[] weightWithoutOutliers;
            return RemoveOutliersUsingRange(inputXData, inputYData, null, rangeType, range, out xDataWithoutOutliers, out yDataWithoutOutliers, out weightWithoutOutliers);
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.RemoveOutliersUsingRange(System.Double[],System.Double[],System.Double[],NationalInstruments.Analysis.Math.RangeType,System.Double[],System.Double[]@,System.Double[]@,System.Double[]@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static int[] RemoveOutliersUsingRange(double[] inputXData, double[] inputYData, double[] weight, RangeType rangeType, double[] range, out double[] xDataWithoutOutliers, out double[] yDataWithoutOutliers, out double[] weightWithoutOutliers)
        {
            // x and y must be non-null and equal in length. range must be non-null, because its
            // Length is read.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // Rejects undeclared RangeType values before the length checks that depend on them.
            if (!Enum.IsDefined(typeof(RangeType), rangeType))
                throw ExceptionBuilderBase.InvalidEnumArgument("rangeType", (int)rangeType, typeof(RangeType));
            // XAndYRange needs four bounds; a two-element range throws ArraySizeIncorrect.
            if (rangeType == RangeType.XAndYRange && range.Length != 4)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            // XOrYRange and XRange need exactly two bounds. Any other declared RangeType skips
            // this length check.
            if (rangeType == RangeType.XOrYRange || rangeType == RangeType.XRange)
            {
                if (range.Length != 2)
                    throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            }

            // size starts at the full count and comes back as the number of points kept.
            int size = inputXData.Length;
            // validItem starts at the full count and comes back as the number of outlier indexes
            // written.
            int validItem = inputXData.Length;
            double[] copyWeight;
            
            if (weight != null)
            {
                // The weight length is checked only when a weight is given; 10 points with 9
                // weights throws.
                if (inputYData.Length != weight.Length)
                    throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
                copyWeight = new double[size];
                Array.Copy(weight, copyWeight, size);
            }
            else
                copyWeight = null;
                
            // Sized to every point, since in the worst case every point is an outlier.
            int[] indexesOfOutliers = new int[size];
            long[] tempIndexesOfOutliers = null;
            // The 64-bit native routine writes long indexes, so a parallel long buffer of the same
            // size is used.
            if (NianlysNative.Is64Bit)
            {
                tempIndexesOfOutliers = new long[size];
            }
            // Working copies keep the caller's x and y unchanged while the native routine removes
            // points.
            double[] copyX = new double[inputXData.Length];
            double[] copyY = new double[inputYData.Length];
            Array.Copy(inputXData, copyX, inputXData.Length);
            Array.Copy(inputYData, copyY, inputYData.Length);

            int[] outliersIndex;
            if (NianlysNative.Is64Bit)
            {
                // size and validItem are widened so they can be passed by reference as longs.
                long tempCopiedSize = size;
                long tempValidItem = validItem;
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc297(copyX, copyY, copyWeight, ref tempCopiedSize, rangeType, range, range.Length, tempIndexesOfOutliers, ref tempValidItem));
                // Narrowed back after the call; both counts are at most the original int length.
                size = (int)tempCopiedSize;
                validItem = (int)tempValidItem;
            }
            else
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc297(copyX, copyY, copyWeight, ref size, rangeType, range, range.Length, indexesOfOutliers, ref validItem));

            // Exactly validItem indexes are returned. For example, 10 points with 3 outside the
            // range give validItem 3, size 7 and a three-element result.
            outliersIndex = new int[validItem];
            if (NianlysNative.Is64Bit)
            {
                // Converts only the first validItem long entries; the rest of the buffer is
                // ignored.
                AnalysisDataConverter.CopyInt64ArrayToInt32Array(tempIndexesOfOutliers, outliersIndex, validItem);
            }
            else
                Array.Copy(indexesOfOutliers, outliersIndex, validItem);
                
            // Outputs hold the size retained points, taken from the front of the working copies.
            xDataWithoutOutliers = new double[size];
            yDataWithoutOutliers = new double[size];
            Array.Copy(copyX, xDataWithoutOutliers, size);
            Array.Copy(copyY, yDataWithoutOutliers, size);
            // The weight output is built only when a weight was given, and is null otherwise.
            if (weight != null)
            {
                weightWithoutOutliers = new double[size];
                Array.Copy(copyWeight, weightWithoutOutliers, size);                
            }
            else
                weightWithoutOutliers = null;
                
            // The returned indexes tell the caller which points were removed, alongside the
            // shortened arrays.
            return outliersIndex;
        }        

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.PolynomialInterpolation(System.Double[],System.Double[],System.Double,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double PolynomialInterpolation(double[] inputXData, double[] inputYData, double xValue, out double errorEstimate)
        {
            // Arrays are checked for null and equal length; xValue is passed through as given.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
                                
            // Receives the single value computed at xValue; errorEstimate is written by the same
            // call.
            double yValue;
            
            // AALFunc138 takes both arrays with the shared count and evaluates at one point per
            // call.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc138(inputXData, inputYData, (IntPtr)inputXData.Length, xValue, out yValue, out errorEstimate));
            return yValue;
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.RationalInterpolation(System.Double[],System.Double[],System.Double,System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double RationalInterpolation(double[] inputXData, double[] inputYData, double xValue, out double errorEstimate)
        {
            // Same checks as PolynomialInterpolation; only the native routine differs.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
                                
            double yValue;
            
            // AALFunc146 returns one value at xValue together with its error estimate.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc146(inputXData, inputYData, (IntPtr)inputXData.Length, xValue, out yValue, out errorEstimate));
            return yValue;
        }

        /// <overloads>
        /// <summary>
        /// Computes the value of the given spline (cubic) at a class second derivatives array.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.SplineInterpolation(System.Double[],System.Double[],System.Double[],System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double SplineInterpolation(double[] inputXData, double[] inputYData, double[] secondDerivatives, double xValue)
        {
            // x and y must match in length. secondDerivatives is passed as given, with no length
            // or null check here.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
                                
            // A single evaluated value. Call SplineInterpolant first with the same x and y to
            // produce the secondDerivatives this method reads.
            double yValue;
            // One evaluation per call; for many xValue points, reuse the same secondDerivatives
            // array.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc163(inputXData, inputYData, secondDerivatives, (IntPtr)inputXData.Length, xValue, out yValue));
            return yValue;
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.SplineInterpolant(System.Double[],System.Double[],System.Double,System.Double)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] SplineInterpolant(double[] inputXData, double[] inputYData, double initialBoundary, double finalBoundary)
        {
            // Produces the second-derivative array that SplineInterpolation consumes, so the two
            // methods are used in that order on the same data.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
                                
            // One second derivative per point; 12 points give 12 entries.
            double[] secondDerivatives = new double[inputXData.Length];

            // initialBoundary and finalBoundary are passed through unchanged as the two end
            // conditions.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc164(inputXData, inputYData, (IntPtr)inputXData.Length, initialBoundary, finalBoundary, secondDerivatives));
            return secondDerivatives;
        }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.NonLinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.ModelFunctionCallback,System.Double[],System.Double@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] NonLinearFit(double[] inputXData, double[] inputYData, ModelFunctionCallback callback, double[] coefficients, out double meanSquaredError)
        {
            // The callback must be non-null, and coefficients must be non-null because its Length
            // is read. There is no weight in this form.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (null == callback)
                throw ExceptionBuilderBase.ArgumentNull("callback");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // Wraps the caller's ModelFunctionCallback so its Evaluate method can serve as the
            // BestFitSpec delegate that native code calls back through.
            ModelFunctionEvaluator fitCallback = new ModelFunctionEvaluator(callback);
            // The delegate is a call argument, which keeps it reachable for the whole duration of
            // the native call.
            BestFitSpec tempFitCallback = new BestFitSpec(fitCallback.Evaluate);
            // One residual slot per point, filled by the native routine and returned.
            double[] residual = new double[inputXData.Length];

            // coefficients is the only coefficient array handed over, with its Length as the
            // parameter count, so it is the only place fitted coefficients can come back.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc339(inputXData, inputYData, residual, (IntPtr)inputXData.Length,
                tempFitCallback, coefficients, coefficients.Length, out meanSquaredError));
            return residual;
       }

        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.NonLinearFit(System.Double[],System.Double[],NationalInstruments.Analysis.Math.ModelFunctionCallback,System.Double[],System.Double@,System.Int32)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] NonLinearFit(double[] inputXData, double[] inputYData, ModelFunctionCallback callback, 
                double[] coefficients, out double meanSquaredError, int maximumIterations)
        {
            // Same checks as the previous NonLinearFit, with an explicit iteration limit added.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (null == callback)
                throw ExceptionBuilderBase.ArgumentNull("callback");
            if (inputXData.Length != inputYData.Length)
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);

            // The callback is wrapped the same way as in the other NonLinearFit overloads.
            ModelFunctionEvaluator fitCallback = new ModelFunctionEvaluator(callback);
            BestFitSpec tempFitCallback = new BestFitSpec(fitCallback.Evaluate);
            // Per-point residual buffer returned to the caller.
            double[] residual = new double[inputXData.Length];

            // maximumIterations is forwarded unchanged to AALFunc338. The coefficient count again
            // comes from coefficients.Length.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc338(inputXData, inputYData, residual, (IntPtr)inputXData.Length,
                maximumIterations, tempFitCallback, coefficients, coefficients.Length, out meanSquaredError));
            return residual;
        }
        
        /// <overloads>
        /// <summary>
        /// Computes a NonLinear fit through an array of x values and an array of Y values, with the least squares method.
        /// </summary>
        /// </overloads>
        /// <include file='Math/prog_doc.xml' path='prog_doc/members/member[@name="M:NationalInstruments.Analysis.Math.CurveFit.NonLinearFit(System.Double[],System.Double[],System.Double[],NationalInstruments.Analysis.Math.ModelFunctionCallback,System.Double[],System.Double@,System.Int32,System.Int32@)"]/*'/>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] NonLinearFit(double[] inputXData, double[] inputYData, double[] weight, ModelFunctionCallback callback, 
            double[] coefficients, out double meanSquaredError, int maximumIterations, out int actualNumberOfIterations)
        {
            // The fullest nonlinear form. It adds an optional weight and reports how many
            // iterations were actually run.
            if (null == inputXData)
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            if (null == inputYData)
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            if (null == callback)
                throw ExceptionBuilderBase.ArgumentNull("callback");
            // A non-null weight must match the y length; 40 points need 40 weights.
            if (inputXData.Length != inputYData.Length || (null != weight && weight.Length != inputYData.Length))
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.ArraySizeIncorrect);
            
            // Wraps the callback so native code can evaluate the caller's model through
            // BestFitSpec.
            ModelFunctionEvaluator fitCallback = new ModelFunctionEvaluator(callback);
            BestFitSpec tempFitCallback = new BestFitSpec(fitCallback.Evaluate);
            // Residual buffer sized to the input.
            double[] residual = new double[inputXData.Length];

            // AALFunc375 takes the weight, possibly null, and writes both meanSquaredError and
            // actualNumberOfIterations. coefficients is the array it works on.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc375(inputXData, inputYData, weight, residual, (IntPtr)inputXData.Length,
                maximumIterations, tempFitCallback, coefficients, coefficients.Length, out meanSquaredError, out actualNumberOfIterations));
            return residual;
        }
    }
    #endregion
}
