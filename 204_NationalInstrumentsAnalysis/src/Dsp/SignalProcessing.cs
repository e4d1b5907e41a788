/*
 * Exposes static signal-processing operations on real and complex data: 1D and 2D convolution,
 * auto- and cross-correlation, integration, differentiation, decimation, pulse measurements,
 * deconvolution and phase unwrapping. Each public method follows the same path: reject null arrays
 * and undefined enum values, work out the output length from the input lengths, allocate the
 * output array, then pass the inputs, their lengths as IntPtr and that array to a NianlysNative
 * entry point. The status code from every native call goes to
 * AnalysisResultCheck.ValidateAnalysisResult, and only then is the array the native code was given
 * returned. The class has no instance state; the static constructor runs before the first call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;


namespace NationalInstruments.Analysis.Dsp
{
    /// <summary>
    /// Represent all methods in the SignalProcessing Dsp to access various functions. It contains
    /// automatically and cross correlation functions, integrate and differentiate functions, decimate function,
    /// pulse parameters function, deconvolve function and unwrap phase function.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1724:TypeNamesShouldNotMatchNamespaces")]
    public sealed class SignalProcessing
    {
        #region Flow control

        /// <summary>
        /// This is a private constructor so that all the public members of this class will be static methods
        /// </summary>
        private SignalProcessing()
        {
        }

        /// <summary>
        /// Initializes the static readonly variable for this class
        /// </summary>
        static SignalProcessing()
        {
            // The static constructor runs once, before the first use of any static member. So this
            // AnalysisLicenser is constructed before any native call in the class. The instance is
            // not stored anywhere; only the act of constructing it has an effect.
            AnalysisLicenser analysisLicenser = new AnalysisLicenser();
        }
        #endregion

        #region Convolve

        /// <summary>
        /// This two-argument overload only forwards to the three-argument version with
        /// ConvolutionAlgorithm.FrequencyDomain. All validation and sizing therefore happen there.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Convolve(double[] inputXData, double[] inputYData)
        {
            return Convolve(inputXData, inputYData, ConvolutionAlgorithm.FrequencyDomain);
        }
        
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Convolve(double[] inputXData, double[] inputYData, ConvolutionAlgorithm algorithm)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            // Enum.IsDefined rejects values cast from integers that match no named member. This
            // stops them before they reach the native call as a raw enum value.
            if (!Enum.IsDefined(typeof(ConvolutionAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(ConvolutionAlgorithm));
            }

            // A full linear convolution has one element per possible overlap of the two sequences.
            // For example, 5 and 3 elements give 5 + 3 - 1 = 7. If both arrays are empty the size
            // is -1, and the allocation throws OverflowException before any native call. If only
            // one is empty the result is an array of length Length - 1.
            int outputSize = inputXData.Length + inputYData.Length - 1;
            double[] outputData = new double[outputSize];

            // The caller-allocated outputData is passed last along with both input lengths. The
            // native side has no other way to know the sizes, so these lengths and the buffer size
            // must agree with the formula above. If the status check throws, outputData is never
            // returned.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc372(inputXData,
                (IntPtr)inputXData.Length,
                inputYData,
                (IntPtr)inputYData.Length,
                algorithm,
                outputData));

            return outputData;
        }


        /// <summary>
        /// The output shape is chosen by outputSizeMode before the native call, and the mode is
        /// also passed to it so that it fills a buffer of the matching shape. Dimension 0 is
        /// treated as rows and dimension 1 as columns for both inputs.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[,] Convolve2D(double[,] inputXData, double[,] inputYData, ConvolutionAlgorithm algorithm, OutputSizeMode outputSizeMode)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            if (!Enum.IsDefined(typeof(ConvolutionAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(ConvolutionAlgorithm));
            }

            if (!Enum.IsDefined(typeof(OutputSizeMode), outputSizeMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("outputSizeMode", (int)outputSizeMode, typeof(OutputSizeMode));
            }

            // GetLength(0) and GetLength(1) give the row and column counts of the rectangular
            // arrays. Each count is passed to the native call separately because a double[,]
            // carries no shape information across the call.
            int numberOfRowsX = inputXData.GetLength(0);
            int numberOfColsX = inputXData.GetLength(1);
            int numberOfRowsY = inputYData.GetLength(0);
            int numberOfColsY = inputYData.GetLength(1);

            int outputSizeX;
            int outputSizeY;
            double[,] outputData;

            switch (outputSizeMode)
            {
                case OutputSizeMode.FullSize:
                    // In full size, each dimension grows by the other operand's extent minus one.
                    // For example, X of 3x4 with Y of 2x2 gives (3+2-1) x (4+2-1) = 4x5.
                    outputSizeX = numberOfRowsX + numberOfRowsY - 1;
                    outputSizeY = numberOfColsX + numberOfColsY - 1;
                    outputData = new double[outputSizeX, outputSizeY];
                    break;

                case OutputSizeMode.SizeX:
                    // In SizeX mode the result has exactly X's shape, whatever Y's size is.
                    outputData = new double[numberOfRowsX, numberOfColsX];
                    break;

                case OutputSizeMode.Compact:
                    // Compact keeps only positions where Y lies entirely inside X. For example, X
                    // of 3x4 with Y of 2x2 gives (3-2+1) x (4-2+1) = 2x3. If Y is larger than X in
                    // a dimension by two or more, that dimension is negative and the allocation
                    // throws OverflowException.
                    outputSizeX = numberOfRowsX - numberOfRowsY + 1;
                    outputSizeY = numberOfColsX - numberOfColsY + 1;
                    outputData = new double[outputSizeX, outputSizeY];
                    break;

                // Any defined OutputSizeMode member other than the three handled above leaves
                // outputData null.
                default:
                    outputData = null;
                    break;
            }

            // When outputData is null the native call is skipped entirely, and the method returns
            // null rather than throwing.
            if (outputData != null)
            {
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc392(inputXData,
                    (IntPtr)numberOfRowsX,
                    (IntPtr)numberOfColsX,
                    inputYData,
                    (IntPtr)numberOfRowsY,
                    (IntPtr)numberOfColsY,
                    outputSizeMode,
                    algorithm,
                    outputData));
            }
            return outputData;
        }

        /// <summary>
        /// This is the ComplexDouble counterpart of the real Convolve2D: same validation, same
        /// three shape rules and the same null result for an unhandled mode. It calls a separate
        /// native entry point, AALFunc393.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[,] Convolve2D(ComplexDouble[,] inputXData, ComplexDouble[,] inputYData, ConvolutionAlgorithm algorithm, OutputSizeMode outputSizeMode)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            if (!Enum.IsDefined(typeof(ConvolutionAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(ConvolutionAlgorithm));
            }

            if (!Enum.IsDefined(typeof(OutputSizeMode), outputSizeMode))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("outputSizeMode", (int)outputSizeMode, typeof(OutputSizeMode));
            }

            int numberOfRowsX = inputXData.GetLength(0);
            int numberOfColsX = inputXData.GetLength(1);
            int numberOfRowsY = inputYData.GetLength(0);
            int numberOfColsY = inputYData.GetLength(1);

            int outputSizeX;
            int outputSizeY;
            ComplexDouble[,] outputData;

            switch (outputSizeMode)
            {
                case OutputSizeMode.FullSize:
                    outputSizeX = numberOfRowsX + numberOfRowsY - 1;
                    outputSizeY = numberOfColsX + numberOfColsY - 1;
                    outputData = new ComplexDouble[outputSizeX, outputSizeY];
                    break;

                case OutputSizeMode.SizeX:
                    outputData = new ComplexDouble[numberOfRowsX, numberOfColsX];
                    break;

                case OutputSizeMode.Compact:
                    outputSizeX = numberOfRowsX - numberOfRowsY + 1;
                    outputSizeY = numberOfColsX - numberOfColsY + 1;
                    outputData = new ComplexDouble[outputSizeX, outputSizeY];
                    break;

                default:
                    outputData = null;
                    break;
            }

            if (outputData != null)
            {
                AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc393(inputXData,
                    (IntPtr)numberOfRowsX,
                    (IntPtr)numberOfColsX,
                    inputYData,
                    (IntPtr)numberOfRowsY,
                    (IntPtr)numberOfColsY,
                    outputSizeMode,
                    algorithm,
                    outputData));
            }
            return outputData;
        }


        /// <summary>
        /// This is the complex one-dimensional convolution. It sizes its output exactly like the
        /// real version, so two empty inputs also make the allocation throw OverflowException.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[] Convolve(ComplexDouble[] inputXData, ComplexDouble[] inputYData, ConvolutionAlgorithm algorithm)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            if (!Enum.IsDefined(typeof(ConvolutionAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(ConvolutionAlgorithm));
            }

            
            int numberOfElementsX = inputXData.Length;
            int numberOfElementsY = inputYData.Length;
            int outputSize = numberOfElementsX + numberOfElementsY - 1;
            ComplexDouble[] outputData = new ComplexDouble[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc391(inputXData,
                (IntPtr)numberOfElementsX,
                inputYData,
                (IntPtr)numberOfElementsY,
                algorithm,
                outputData));

            return outputData;

        }

        #endregion

        #region Auto and Cross-Correlation

        /// <summary>
        /// With no normalization argument, the same array is passed to AALFunc33 as both operands,
        /// each with its own length. It is the same argument pattern the cross-correlation
        /// overloads use with two different arrays.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] AutoCorrelate(double[] inputData)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            // Autocorrelation of n samples has lags from -(n-1) to n-1, so 2n - 1 values. For
            // example, 4 samples give 7. An empty array gives -1, and the allocation throws
            // OverflowException.
            int outputSize = 2 * inputData.Length - 1;
            double[] outputData = new double[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc33(inputData,
                (IntPtr)inputData.Length,
                inputData,
                (IntPtr)inputData.Length,
                outputData));

            return outputData;
        }


        /// <summary>
        /// This overload validates normalizationMethod and sends a single copy of the input with
        /// its length to a different entry point, AALFunc424. The output length is the same 2n - 1
        /// as the overload without normalization.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] AutoCorrelate(double[] inputData, NormalizationMethod normalizationMethod)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (!Enum.IsDefined(typeof(NormalizationMethod), normalizationMethod))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("normalizationMethod", (int)normalizationMethod, typeof(NormalizationMethod));
            }

            int outputSize = 2 * inputData.Length - 1;
            double[] outputData = new double[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc424(inputData,
                (IntPtr)inputData.Length,
                normalizationMethod,
                outputData));

            return outputData;
        }

        /// <summary>
        /// The two-dimensional autocorrelation sizes each dimension independently as 2n - 1.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[,] AutoCorrelate2D(double[,] inputData)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            int numberOfRows = inputData.GetLength(0);
            int numberOfCols = inputData.GetLength(1);
            // For example, a 3x5 input gives a (2*3-1) x (2*5-1) = 5x9 output. An input with zero
            // rows or columns makes a dimension -1, and the allocation throws OverflowException.
            int outputSizeX = 2 * numberOfRows - 1;
            int outputSizeY = 2 * numberOfCols - 1;
            double[,] outputData = new double[outputSizeX, outputSizeY];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc426(inputData,
                (IntPtr)numberOfRows,
                (IntPtr)numberOfCols,
                outputData));

            return outputData;
        }

        /// <summary>
        /// This is the complex one-dimensional autocorrelation with normalization. The rules match
        /// the real overload; only the element type and the entry point, AALFunc425, differ.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[] AutoCorrelate(ComplexDouble[] inputData, NormalizationMethod normalizationMethod)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (!Enum.IsDefined(typeof(NormalizationMethod), normalizationMethod))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("normalizationMethod", (int)normalizationMethod, typeof(NormalizationMethod));
            }

            int outputSize = 2 * inputData.Length - 1;
            ComplexDouble[] outputData = new ComplexDouble[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc425(inputData,
                (IntPtr)inputData.Length,
                normalizationMethod,
                outputData));

            return outputData;

        }

        /// <summary>
        /// This is the complex two-dimensional autocorrelation. It uses the same 2n - 1
        /// per-dimension sizing as the real version and has no normalization parameter.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[,] AutoCorrelate2D(ComplexDouble[,] inputData)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            int numberOfRows = inputData.GetLength(0);
            int numberOfCols = inputData.GetLength(1);
            int outputSizeX = 2 * numberOfRows - 1;
            int outputSizeY = 2 * numberOfCols - 1;
            ComplexDouble[,] outputData = new ComplexDouble[outputSizeX, outputSizeY];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc427(inputData,
                (IntPtr)numberOfRows,
                (IntPtr)numberOfCols,
                outputData));

            return outputData;
        }
        #endregion

        #region CrossCorrelate

        /// <summary>
        /// This overload only forwards with CorrelationAlgorithm.FrequencyDomain, mirroring the
        /// default Convolve overload.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] CrossCorrelate(double[] inputXData, double[] inputYData)
        {
            return CrossCorrelate(inputXData, inputYData, CorrelationAlgorithm.FrequencyDomain);
        }
        
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] CrossCorrelate(double[] inputXData, double[] inputYData, CorrelationAlgorithm algorithm)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            if (!Enum.IsDefined(typeof(CorrelationAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(CorrelationAlgorithm));
            }

            // The cross-correlation length has the same form as convolution, one value per
            // relative shift. For example, 6 and 2 elements give 7 values.
            int outputSize = inputXData.Length + inputYData.Length - 1;
            double[] outputData = new double[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc373(inputXData,
                (IntPtr)inputXData.Length,
                inputYData,
                (IntPtr)inputYData.Length,
                algorithm,
                outputData));

            return outputData;

        }

        /// <summary>
        /// Each output dimension is the sum of the matching input dimensions minus one. For
        /// example, 4x4 and 3x2 give 6x5. There is no output-size mode here, unlike Convolve2D, so
        /// the full size is always allocated.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[,] CrossCorrelate2D(double[,] inputXData, double[,] inputYData, CorrelationAlgorithm algorithm)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            if (!Enum.IsDefined(typeof(CorrelationAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(CorrelationAlgorithm));
            }

            int numberOfRowsX = inputXData.GetLength(0);
            int numberOfColsX = inputXData.GetLength(1);
            int numberOfRowsY = inputYData.GetLength(0);
            int numberOfColsY = inputYData.GetLength(1);
            int outputSizeX = numberOfRowsX + numberOfRowsY - 1;
            int outputSizeY = numberOfColsX + numberOfColsY - 1;
            double[,] outputData = new double[outputSizeX, outputSizeY];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc422(inputXData,
                (IntPtr)numberOfRowsX,
                (IntPtr)numberOfColsX,
                inputYData,
                (IntPtr)numberOfRowsY,
                (IntPtr)numberOfColsY,
                algorithm,
                outputData));

            return outputData;
        }

        /// <summary>
        /// This is the complex one-dimensional cross-correlation. It sizes and validates exactly
        /// like the real overload that has an algorithm but no normalization.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[] CrossCorrelate(ComplexDouble[] inputXData, ComplexDouble[] inputYData, CorrelationAlgorithm algorithm)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            if (!Enum.IsDefined(typeof(CorrelationAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(CorrelationAlgorithm));
            }

            int outputSize = inputXData.Length + inputYData.Length - 1;
            ComplexDouble[] outputData = new ComplexDouble[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc421(inputXData,
                (IntPtr)inputXData.Length,
                inputYData,
                (IntPtr)inputYData.Length,
                algorithm,
                outputData));

            return outputData;

        }

        /// <summary>
        /// This is the complex two-dimensional cross-correlation, always at full size, using entry
        /// point AALFunc423.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[,] CrossCorrelate2D(ComplexDouble[,] inputXData, ComplexDouble[,] inputYData, CorrelationAlgorithm algorithm)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            if (!Enum.IsDefined(typeof(CorrelationAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(CorrelationAlgorithm));
            }

            int numberOfRowsX = inputXData.GetLength(0);
            int numberOfColsX = inputXData.GetLength(1);
            int numberOfRowsY = inputYData.GetLength(0);
            int numberOfColsY = inputYData.GetLength(1);
            int outputSizeX = numberOfRowsX + numberOfRowsY - 1;
            int outputSizeY = numberOfColsX + numberOfColsY - 1;
            ComplexDouble[,] outputData = new ComplexDouble[outputSizeX, outputSizeY];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc423(inputXData,
                (IntPtr)numberOfRowsX,
                (IntPtr)numberOfColsX,
                inputYData,
                (IntPtr)numberOfRowsY,
                (IntPtr)numberOfColsY,
                algorithm,
                outputData));

            return outputData;
        }

        /// <summary>
        /// This overload validates both the algorithm and the normalization method before
        /// allocating. Both are passed to AALFunc376, and the output has the same Length + Length -
        /// 1 size as the unnormalized overloads.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] CrossCorrelate(double[] inputXData, double[] inputYData, CorrelationAlgorithm algorithm, NormalizationMethod method)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            if (!Enum.IsDefined(typeof(CorrelationAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(CorrelationAlgorithm));
            }

            if (!Enum.IsDefined(typeof(NormalizationMethod), method))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("method", (int)method, typeof(NormalizationMethod));
            }

            int outputSize = inputXData.Length + inputYData.Length - 1;
            double[] outputData = new double[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc376(inputXData,
                (IntPtr)inputXData.Length,
                inputYData,
                (IntPtr)inputYData.Length,
                algorithm,
                method,
                outputData));

            return outputData;

        }

        /// <summary>
        /// This is the complex counterpart of the normalized cross-correlation. It uses the same
        /// checks and sizing but a separate entry point, AALFunc490.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[] CrossCorrelate(ComplexDouble[] inputXData, ComplexDouble[] inputYData, CorrelationAlgorithm algorithm, NormalizationMethod method)
        {
            if (inputXData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputXData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            if (!Enum.IsDefined(typeof(CorrelationAlgorithm), algorithm))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("algorithm", (int)algorithm, typeof(CorrelationAlgorithm));
            }

            if (!Enum.IsDefined(typeof(NormalizationMethod), method))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("method", (int)method, typeof(NormalizationMethod));
            }

            int outputSize = inputXData.Length + inputYData.Length - 1;
            ComplexDouble[] outputData = new ComplexDouble[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc490(inputXData,
                (IntPtr)inputXData.Length,
                inputYData,
                (IntPtr)inputYData.Length,
                algorithm,
                method,
                outputData));

            return outputData;

        }

        #endregion

        #region Integrate and Differentiate

        /// <summary>
        /// The output has exactly as many elements as the input. dt, initialCondition and
        /// finalCondition are passed through to the native call unchanged, without range checks
        /// here.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Integrate(double[] inputData, double dt, double initialCondition, double finalCondition)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            double[] outputData = new double[inputData.Length];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc95(inputData,
                (IntPtr)inputData.Length,
                dt,
                initialCondition,
                finalCondition,
                outputData));
            return outputData;
        }


        /// <summary>
        /// The single-condition Differentiate also returns an array the same length as the input.
        /// Its scalar conditions go to AALFunc56 unchanged.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Differentiate(double[] inputData, double dt, double initialCondition, double finalCondition)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            double[] outputData = new double[inputData.Length];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc56(inputData,
                (IntPtr)inputData.Length,
                dt,
                initialCondition,
                finalCondition,
                outputData));

            return outputData;
        }

        /// <summary>
        /// The method is validated as a DifferentiationMethod but sent to the native call as a
        /// plain int. Both condition arrays are sent with their own lengths, so their sizes are
        /// left for the native side to check.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Differentiate(double[] inputData, double dt, double[] initialConditions, double[] finalConditions, DifferentiationMethod method)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if (!Enum.IsDefined(typeof(DifferentiationMethod), method))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("method", (int)method, typeof(DifferentiationMethod));
            }

            double[] outputData = new double[inputData.Length];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc367(inputData,
                (IntPtr)inputData.Length,
                dt,
                initialConditions,
                (IntPtr)initialConditions.Length,
                finalConditions,
                (IntPtr)finalConditions.Length,
                (int)method,
                outputData));

            return outputData;
        }
        #endregion

        #region Decimate
        
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Decimate(double[] inputData, int decimatingFactor, bool averagingOn)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            // A factor of zero is rejected here, which also keeps the division below from dividing
            // by zero. A factor larger than the input is rejected too, so an empty input fails for
            // every positive factor.
            if ((decimatingFactor == 0) || (decimatingFactor > inputData.Length))
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidDecimatingFactor);
            }

            // Integer division drops any trailing samples that do not fill a whole group. For
            // example, 10 samples with factor 3 give 3 outputs, and the last sample has no output
            // of its own.
            int outputSize = (int)inputData.Length / decimatingFactor;
            double[] outputData = new double[outputSize];

            // Convert.ToInt32 turns averagingOn into 1 or 0 because this entry point takes the
            // flag as an int.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc53(inputData,
                (IntPtr)inputData.Length,
                (IntPtr)decimatingFactor,
                Convert.ToInt32(averagingOn),
                outputData));

            return outputData;
        }

        /// <summary>
        /// This is the complex decimation. It uses the same factor checks and the same truncating
        /// output size as the real version, with AALFunc360 as the entry point.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static ComplexDouble[] Decimate(ComplexDouble[] inputData, int decimatingFactor, bool averagingOn)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if ((decimatingFactor == 0) || (decimatingFactor > inputData.Length))
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidDecimatingFactor);
            }

            int outputSize = inputData.Length / decimatingFactor;
            ComplexDouble[] outputData = new ComplexDouble[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc360(inputData,
                (IntPtr)inputData.Length,
                (IntPtr)decimatingFactor,
                Convert.ToInt32(averagingOn),
                outputData));

            return outputData;
        }
        /// <summary>
        /// No output array is allocated or returned here. The only result is the count reported by
        /// the native call through an out parameter, and inputData is the only array handed over.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static int DecimateContinuous(double[] inputData, int startIndex, int decimatingFactor, bool averagingOn, bool initialize)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if ((decimatingFactor == 0) || (decimatingFactor > inputData.Length))
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidDecimatingFactor);
            }

            // startIndex must address an existing element of inputData. The upper bound is
            // exclusive, so an index equal to Length is rejected.
            if (startIndex < 0 || startIndex >= inputData.Length)
            {
                throw ExceptionBuilderBase.IndexOutOfRange("startIndex should be within inputData's range.");
            }

            IntPtr outputSizeContinuous;
            // Unlike Decimate, averagingOn and initialize go to the native call as bool values,
            // not converted to int. startIndex is sent as IntPtr alongside the length and factor.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc417(inputData,
                (IntPtr)inputData.Length,
                (IntPtr)decimatingFactor,
                averagingOn,
                (IntPtr)startIndex,
                initialize,
                out outputSizeContinuous));

            // The pointer-sized count is cast to int for the caller. The int explicit conversion
            // of IntPtr throws OverflowException if the value does not fit in 32 bits.
            return (int)outputSizeContinuous;
        }

        /// <summary>
        /// This is the complex version of DecimateContinuous. It applies the same factor and
        /// start-index checks, and it also returns only the count the native call reports.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static int DecimateContinuous(ComplexDouble[] inputData, int startIndex, int decimatingFactor, bool averagingOn, bool initialize)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            if ((decimatingFactor == 0) || (decimatingFactor > inputData.Length))
            {
                throw ExceptionBuilder.AnalysisError(AnalysisErrorCode.InvalidDecimatingFactor);
            }

            if (startIndex < 0 || startIndex >= inputData.Length)
            {
                throw ExceptionBuilderBase.IndexOutOfRange("startIndex should be within inputData's range.");
            }

            IntPtr outputSizeContinuous;
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc418(inputData,
                (IntPtr)inputData.Length,
                (IntPtr)decimatingFactor,
                averagingOn,
                (IntPtr)startIndex,
                initialize,
                out outputSizeContinuous));

            return (int)outputSizeContinuous;
        }

        #endregion

        #region PulseParameters

        
        /// <summary>
        /// All measurements come back through out parameters, and the overall amplitude is the
        /// return value. The four timing values are integers and the rest are doubles.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double PulseParameters(
                                            double[] inputData, 
                                            out double amplitude90Percent,
                                            out double amplitude50Percent,
                                            out double amplitude10Percent,
                                            out double topValue,
                                            out double baseValue,
                                            out double overshoot,
                                            out double undershoot,
                                            out int delay,
                                            out int width,
                                            out int riseTime,
                                            out int fallTime,
                                            out double slewRate)
        {
            if (inputData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputData");
            }

            // amplitude and the four IntPtr locals receive native outputs that cannot be written
            // straight into the caller's parameters. amplitude is the return value, and the IntPtr
            // values need narrowing to int.
            double amplitude;
            IntPtr outputDelay;
            IntPtr outputWidth;
            IntPtr outputRiseTime;
            IntPtr outputFallTime;

            // The double measurements are written directly into the caller's out parameters. The
            // status is checked before the IntPtr locals are converted, so a failing status throws
            // before delay, width, riseTime and fallTime are assigned.
            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc142(inputData,
                (IntPtr)inputData.Length,
                out amplitude,
                out amplitude90Percent,
                out amplitude50Percent,
                out amplitude10Percent,
                out topValue,
                out baseValue,
                out overshoot,
                out undershoot,
                out outputDelay,
                out outputWidth,
                out outputRiseTime,
                out outputFallTime,
                out slewRate));
                
            // ToInt64 widens each pointer-sized value and the cast then narrows it to int. In the
            // default unchecked context, a value outside the int range keeps only its low 32 bits.
            delay = (int)outputDelay.ToInt64();
            width = (int)outputWidth.ToInt64();
            riseTime = (int)outputRiseTime.ToInt64();
            fallTime = (int)outputFallTime.ToInt64();

            return amplitude;
        }

        #endregion

        #region Deconvolve

        /// <summary>
        /// The output length is the inverse of Convolve's size rule.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static double[] Deconvolve(double[] convolvedData, double[] inputYData)
        {
            if (convolvedData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("convolvedData");
            }

            if (inputYData == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("inputYData");
            }

            // For example, 7 convolved samples and a 3-element inputYData give 7 - 3 + 1 = 5, the
            // length that convolving with 3 elements would have turned into 7. If inputYData is
            // two or more longer than convolvedData, the size is negative and the allocation
            // throws OverflowException.
            int outputSize = convolvedData.Length - inputYData.Length + 1;
            double[] outputData = new double[outputSize];

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc54(convolvedData,
                (IntPtr)convolvedData.Length,
                inputYData,
                (IntPtr)inputYData.Length,
                outputData));

            return outputData;
        }


        #endregion

        #region UnwrapPhase

        /// <summary>
        /// Nothing is returned and no new array is allocated; the caller's phase array itself is
        /// what goes to AALFunc183. So any unwrapped values reach the caller through that same
        /// array.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void UnwrapPhase(double[] phase)
        {
            if (phase == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("phase");
            }

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc183(phase,
                (IntPtr)phase.Length));
        }

        /// <summary>
        /// This overload validates the PhaseUnit and passes it with the array and its length to
        /// AALFunc368. Like the other overload, it works on the caller's array and returns nothing.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static void UnwrapPhase(double[] phase, PhaseUnit unit)
        {
            if (phase == null)
            {
                throw ExceptionBuilderBase.ArgumentNull("phase");
            }

            if (!Enum.IsDefined(typeof(PhaseUnit), unit))
            {
                throw ExceptionBuilderBase.InvalidEnumArgument("unit", (int)unit, typeof(PhaseUnit));
            }

            AnalysisResultCheck.ValidateAnalysisResult(NianlysNative.AALFunc368(phase,
                (IntPtr)phase.Length,
                unit));

        }
        #endregion
    }
}
