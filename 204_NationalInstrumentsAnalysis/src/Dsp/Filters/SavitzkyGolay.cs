using System;
using System.Security.Permissions;

namespace NationalInstruments.Analysis.Dsp.Filters
{
    /// <summary>
    /// Defines methods to filter and to get filter coefficients.
    /// </summary>
    [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
    public sealed class SavitzkyGolay
    {
        /// <summary>
        /// Private constructor: the class is only a holder for static methods and is never
        /// instantiated.
        /// </summary>
        private SavitzkyGolay() {}

        /// <summary>
        /// The static constructor runs the license check once, before the first call to any Filter
        /// or GetCoefficients overload.
        /// </summary>
        static SavitzkyGolay()
        {
            new Restricted.AnalysisLicenser();
        }

        /// <summary>
        /// Filters <paramref name="inputData"/> using a SavitzkyGolay least squares
        /// polynomial smoothing filter that does not include weighting.
        /// </summary>
        /// <param name="inputData">The array of data to smooth.</param>
        /// <param name="polynomialOrder">
        /// Order of the polynomial that the filter uses to fit the data.
        /// The order must be less than <paramref name="sidePoints"/> * 2 + 1.
        /// A good value is 3.</param>
        /// <param name="sidePoints">
        /// The number of data points to be used on each side of the point to be filtered.
        /// A good value for <paramref name="sidePoints"/> is 16.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Filter(double[] inputData, int polynomialOrder, int sidePoints)
        {
            // Passing a null weight selects the unweighted filter; the weighted overload does all
            // validation.
            return Filter(inputData, polynomialOrder, sidePoints, null);
        }

        /// <summary>
        /// Filters <paramref name="inputData"/> using a SavitzkyGolay least squares
        /// polynomial smoothing filter that includes optional weighting.
        /// </summary>
        /// <param name="inputData">The array of data to smooth.</param>
        /// <param name="polynomialOrder">
        /// Order of the polynomial that the filter uses to fit the data.
        /// The order must be less than <paramref name="sidePoints"/> * 2 + 1.
        /// A good value is 3.</param>
        /// <param name="sidePoints">
        /// The number of data points to be used on each side of the point to be filtered.
        /// A good value for <paramref name="sidePoints"/> is 16.</param>
        /// <param name="weight">
        /// An array of length (<paramref name="sidePoints"/> * 2) + 1 that contains weights for each data point.
        /// Set this paramete to null if you do not want to weight your data.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Filter(double[] inputData, int polynomialOrder, int sidePoints, double[] weight)
        {
            // The frame covers the centre point plus sidePoints on each side, for example
            // sidePoints 16 gives 33 points.
            int frameSize = (2 * sidePoints) + 1;

            // Checked before the native call, which would otherwise receive a null buffer and a
            // length taken from it.
            if (inputData == null)
                throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            // A polynomial of order n has n + 1 terms, so the frame must hold more points than the
            // order for the fit to be defined; sidePoints 1 gives frame 3 and allows orders 1 and
            // 2 only.
            if (frameSize <= polynomialOrder)
                throw Internal.ExceptionBuilder.FrameSizeMustBeGTOrder("sidePoints");
            // Order zero is rejected as well, so the smallest accepted order is 1.
            if (polynomialOrder < 1)
                throw Internal.ExceptionBuilder.OrderMustBeGTZero("polynomialOrder");
            // A null weight is allowed and means unweighted; otherwise there must be exactly one
            // weight per frame point.
            if (weight != null && weight.Length != frameSize)
                throw Internal.ExceptionBuilder.WeightMustBeEqualtoFrameSize("weight");

            // The output has the same length as the input, including an empty input, which yields
            // an empty array.
            double[] returnArray = new double[inputData.Length];
            // The length is passed as a native pointer-sized integer; any nonzero status from the
            // native routine is turned into an exception by the result check, so returnArray is
            // only returned after success.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc356(inputData, (IntPtr)inputData.Length, polynomialOrder, sidePoints, weight, returnArray));
            return returnArray;
        }

        /// <summary>
        /// Filters <paramref name="inputData"/> using a SavitzkyGolay least squares
        /// polynomial smoothing filter that does not include weighting.
        /// </summary>
        /// <param name="inputData">The array of data to smooth.</param>
        /// <param name="polynomialOrder">
        /// Order of the polynomial that the filter uses to fit the data.
        /// The order must be less than <paramref name="sidePoints"/> * 2 + 1.
        /// A good value is 3.</param>
        /// <param name="sidePoints">
        /// The number of data points to be used on each side of the point to be filtered.
        /// A good value for <paramref name="sidePoints"/> is 16.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[] Filter(ComplexDouble[] inputData, int polynomialOrder, int sidePoints)
        {
            // Null weight selects the unweighted form of the complex filter.
            return Filter(inputData, polynomialOrder, sidePoints, null);
        }

        /// <summary>
        /// Filters <paramref name="inputData"/> using a SavitzkyGolay least squares
        /// polynomial smoothing filter that includes optional weighting.
        /// </summary>
        /// <param name="inputData">The array of data to smooth.</param>
        /// <param name="polynomialOrder">
        /// Order of the polynomial that the filter uses to fit the data.
        /// The order must be less than <paramref name="sidePoints"/> * 2 + 1.
        /// A good value is 3.</param>
        /// <param name="sidePoints">
        /// The number of data points to be used on each side of the point to be filtered.
        /// A good value for <paramref name="sidePoints"/> is 16.</param>
        /// <param name="weight">
        /// An array of length (<paramref name="sidePoints"/> * 2) + 1 that contains weights for each data point.
        /// Set this paramete to null if you do not want to weight your data.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[] Filter(ComplexDouble[] inputData, int polynomialOrder, int sidePoints, double[] weight)
        {
            // Same frame rule as the real overload; the weights stay real even though the data are
            // complex.
            int frameSize = (2 * sidePoints) + 1;

            if (inputData == null)
                throw Restricted.ExceptionBuilderBase.ArgumentNull("inputData");
            // The order must stay below the frame size so the least-squares fit has more points
            // than unknowns.
            if (frameSize <= polynomialOrder)
                throw Internal.ExceptionBuilder.FrameSizeMustBeGTOrder("sidePoints");
            if (polynomialOrder < 1)
                throw Internal.ExceptionBuilder.OrderMustBeGTZero("polynomialOrder");
            if (weight != null && weight.Length != frameSize)
                throw Internal.ExceptionBuilder.WeightMustBeEqualtoFrameSize("weight");

            // One complex output per complex input sample, so an empty input gives an empty
            // result.
            ComplexDouble[] returnArray = new ComplexDouble[inputData.Length];
            // Uses a separate native entry point for complex samples, with the same argument order
            // as the real version.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc357(inputData, (IntPtr)inputData.Length, polynomialOrder, sidePoints, weight, returnArray));
            return returnArray;
        }

        /// <summary>
        /// Calculates the convolution coefficients for Savitzky-Golay filtering.
        /// </summary>
        /// <param name="polynomialOrder">
        /// Order of the polynomial that the filter uses to fit the data.
        /// The order must be less than <paramref name="sidePoints"/> * 2 + 1.
        /// A good value is 3.</param>
        /// <param name="sidePoints">
        /// The number of data points to be used on each side of the point to be filtered.
        /// A good value for <paramref name="sidePoints"/> is 16.</param>
        /// <param name="filterCoefficients">The calculated convolution coefficients.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GetCoefficients(int polynomialOrder, int sidePoints, out double[,] filterCoefficients)
        {
            // Null weight requests unweighted coefficients.
            GetCoefficients(polynomialOrder, sidePoints, null, out filterCoefficients);
        }

        /// <summary>
        /// Calculates the convolution coefficients for Savitzky-Golay filtering.
        /// </summary>
        /// <param name="polynomialOrder">
        /// Order of the polynomial that the filter uses to fit the data.
        /// The order must be less than <paramref name="sidePoints"/> * 2 + 1.
        /// A good value is 3.</param>
        /// <param name="sidePoints">
        /// The number of data points to be used on each side of the point to be filtered.
        /// A good value for <paramref name="sidePoints"/> is 16.</param>
        /// <param name="weight">
        /// An array of length (<paramref name="sidePoints"/> * 2) + 1 that contains weights for each data point.
        /// Set this paramete to null if you do not want to weight your data.</param>
        /// <param name="filterCoefficients">The calculated convolution coefficients.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GetCoefficients(int polynomialOrder, int sidePoints, double[] weight, out double[,] filterCoefficients)
        {
            // The coefficient matrix is square with one row and column per frame point, for
            // example 33 by 33 for sidePoints 16.
            int frameSize = (2 * sidePoints) + 1;

            // Unlike Filter, there is no data array here, so validation starts with the frame and
            // order rule.
            if (frameSize <= polynomialOrder)
                throw Internal.ExceptionBuilder.FrameSizeMustBeGTOrder("sidePoints");
            if (polynomialOrder < 1)
                throw Internal.ExceptionBuilder.OrderMustBeGTZero("polynomialOrder");
            if (weight != null && weight.Length != frameSize)
                throw Internal.ExceptionBuilder.WeightMustBeEqualtoFrameSize("weight");

            // The caller's out array is replaced with a new matrix sized to the frame before the
            // native routine fills it.
            filterCoefficients = new double[frameSize, frameSize];
            // The flag value 0 together with a null differentiation array asks the native routine
            // for smoothing coefficients only.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc355(polynomialOrder, sidePoints, weight, 0, filterCoefficients, null));
        }

        /// <summary>
        /// Calculates the convolution coefficients for Savitzky-Golay filtering.
        /// </summary>
        /// <param name="polynomialOrder">
        /// Order of the polynomial that the filter uses to fit the data.
        /// The order must be less than <paramref name="sidePoints"/> * 2 + 1.
        /// A good value is 3.</param>
        /// <param name="sidePoints">
        /// The number of data points to be used on each side of the point to be filtered.
        /// A good value for <paramref name="sidePoints"/> is 16.</param>
        /// <param name="filterCoefficients">The calculated convolution coefficients.</param>
        /// <param name="differentiationCoefficients">The calculated convolution coefficients.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GetCoefficients(int polynomialOrder, int sidePoints, out double[,] filterCoefficients, out double[,] differentiationCoefficients)
        {
            // Null weight requests unweighted smoothing and differentiation coefficients.
            GetCoefficients(polynomialOrder, sidePoints, null, out filterCoefficients, out differentiationCoefficients);
        }

        /// <summary>
        /// Calculates the convolution coefficients for Savitzky-Golay filtering.
        /// </summary>
        /// <param name="polynomialOrder">
        /// Order of the polynomial that the filter uses to fit the data.
        /// The order must be less than <paramref name="sidePoints"/> * 2 + 1.
        /// A good value is 3.</param>
        /// <param name="sidePoints">
        /// The number of data points to be used on each side of the point to be filtered.
        /// A good value for <paramref name="sidePoints"/> is 16.</param>
        /// <param name="weight">
        /// An array of length (<paramref name="sidePoints"/> * 2) + 1 that contains weights for each data point.
        /// Set this paramete to null if you do not want to weight your data.</param>
        /// <param name="filterCoefficients">The calculated convolution coefficients.</param>
        /// <param name="differentiationCoefficients">The calculated convolution coefficients.</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void GetCoefficients(int polynomialOrder, int sidePoints, double[] weight, out double[,] filterCoefficients, out double[,] differentiationCoefficients)
        {
            int frameSize = (2 * sidePoints) + 1;

            if (frameSize <= polynomialOrder)
                throw Internal.ExceptionBuilder.FrameSizeMustBeGTOrder("sidePoints");
            if (polynomialOrder < 1)
                throw Internal.ExceptionBuilder.OrderMustBeGTZero("polynomialOrder");
            if (weight != null && weight.Length != frameSize)
                throw Internal.ExceptionBuilder.WeightMustBeEqualtoFrameSize("weight");

            // Both output arrays are allocated here; the native routine only fills them.
            filterCoefficients = new double[frameSize, frameSize];
            // One row per derivative order from 0 through polynomialOrder, each spanning the
            // frame; for order 3 and sidePoints 16 that is 4 by 33.
            differentiationCoefficients = new double[polynomialOrder + 1, frameSize];
            // The flag value 1 tells the native routine to also fill the differentiation matrix,
            // which must be non-null in this mode.
            Internal.AnalysisResultCheck.ValidateAnalysisResult(Internal.NianlysNative.AALFunc355(polynomialOrder, sidePoints, weight, 1, filterCoefficients, differentiationCoefficients));
        }
    }
}
