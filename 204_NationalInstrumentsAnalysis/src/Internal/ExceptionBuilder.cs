/*
 * Turns numeric status codes from the analysis routines into readable messages and exceptions, and
 * also supplies factories for argument-validation exceptions. A status is cast to
 * AnalysisErrorCode, and MakeErrorCodeString picks its fixed text. That text, with the raw number
 * appended, becomes either a warning string or an AnalysisException. TranslateAnalysisException
 * then swaps that AnalysisException for a standard .NET exception type chosen by code, keeping the
 * original as the inner exception, and several factories pass their result through the inherited
 * Trace before returning it. The only state in this class is static readonly message strings, so
 * the methods need no setup and can be called in any order.
 */
using System;
using System.Globalization;
using System.Text;

namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Every member is static, so the class is used without an instance. It builds on
    /// ExceptionBuilderBase for Trace, InvalidArgument and ArgumentOutOfRange, which several
    /// factories below call.
    /// </summary>
    internal sealed class ExceptionBuilder : NationalInstruments.Restricted.ExceptionBuilderBase
    {
        /// <summary>
        /// Produces a warning text, not an exception: the message for the status followed by the
        /// raw number. For a status s equal to SingularMatrixWarning the result is "Warning: The
        /// matrix is singular. Analysis Warning: s". Any int is accepted. A value with no matching
        /// case gets the unknown-error text with the number still appended, so the number is what
        /// identifies the status.
        /// </summary>
        internal static string LookUpAnalysisWarning(int status)
        {
            // The cast does not check that status names a defined member of AnalysisErrorCode;
            // undefined values reach the default case of the switch.
            string exceptionString = MakeErrorCodeString((AnalysisErrorCode)status);

            StringBuilder message = new StringBuilder(exceptionString);
            // The number is appended because some codes share the same text, as
            // IncorrectProbability and InvalidProbability do, and the message alone cannot tell
            // them apart.
            message.Append(" Analysis Warning: ");
            message.Append(status);

            return message.ToString();
        }

        #region Exception

        /// <summary>
        /// Builds the exception for a failing status in three steps: look up the text, append the
        /// raw code, and wrap both in an AnalysisException. TranslateAnalysisException then picks
        /// the type that is actually returned. The exception is returned, not thrown, so the caller
        /// writes the throw. For a status s equal to DivideByZero the result is a
        /// DivideByZeroException built from the text "Divide by zero. Analysis Error Code: s", with
        /// the AnalysisException as its inner exception.
        /// </summary>
        public static Exception AnalysisError(int status)
        {
            string exceptionString = MakeErrorCodeString((AnalysisErrorCode)status);

            StringBuilder message = new StringBuilder(exceptionString);
            message.Append(" Analysis Error Code: ");
            message.Append(status);
            // The AnalysisException is created even when it is replaced, because the translated
            // exception keeps it as InnerException together with its ErrorCode. Trace receives the
            // translated exception, not the original.
            return Trace(TranslateAnalysisException(new AnalysisException(message.ToString(), (AnalysisErrorCode)status)));
        }

        /// <summary>
        /// Gives the same result as the int overload for the same numeric value. It takes the enum
        /// directly and casts it back to int for the message.
        /// </summary>
        public static Exception AnalysisError(AnalysisErrorCode analysisErrorCode)
        {
            string exceptionString;
            // This int is what appears after "Analysis Error Code:", so callers passing the enum
            // still get the numeric code in the text.
            int status = (int)analysisErrorCode;
            exceptionString = MakeErrorCodeString(analysisErrorCode);

            StringBuilder message = new StringBuilder(exceptionString);
            message.Append(" Analysis Error Code: ");
            message.Append(status);
            return Trace(TranslateAnalysisException(new AnalysisException(message.ToString(), analysisErrorCode)));
        }

        #endregion Exception

        #region My Api Check

        /// <summary>
        /// Reports a comparison between two incompatible types, naming both by full type name, for
        /// example "Cannot compare object of type System.String to an object of type System.Int32."
        /// Both Type arguments must be non-null, because FullName is read from each.
        /// </summary>
        public static Exception InvalidCompare(Type lhsType, Type rhsType)
        {
            // InvariantCulture keeps the formatting identical whatever the current culture is; the
            // same holds for the other Format calls below.
            string msg = string.Format(
                CultureInfo.InvariantCulture,
                "Cannot compare object of type {0} to an object of type {1}.",
                lhsType.FullName,
                rhsType.FullName);
            return Trace(new ArgumentException(msg));
        }

        /// <summary>
        /// Here the caller supplies the whole message. argumentName becomes the ArgumentException's
        /// ParamName rather than part of the text.
        /// </summary>
        public static Exception InvalidArraySize(string argumentName, string message)
        {
            return Trace(new ArgumentException(message, argumentName));
        }

        /// <summary>
        /// Delegates to the base InvalidArgument with the fixed "Input array cannot be empty."
        /// text, so every empty-input report shares that wording.
        /// </summary>
        public static Exception InputArrayEmpty(string argumentName)
        {
            return InvalidArgument(argumentName, InputArrayEmptyMessage);
        }

        /// <summary>
        /// The argument name is inserted twice because {0} appears twice in the format. For
        /// "kernel" the text reads "kernel has invalid size. Please check the size requirements for
        /// kernel". The name goes only into the message; ParamName is not set.
        /// </summary>
        public static Exception InputMatrixIncorrect(string argumentName)
        {
            return Trace(new ArgumentException(string.Format(
                CultureInfo.InvariantCulture,
                "{0} has invalid size. Please check the size requirements for {0}",
                argumentName)));
        }

        /// <summary>
        /// The parameterless form is for row or column indexes. It names no argument, so ParamName
        /// stays unset.
        /// </summary>
        public static Exception InvalidIndex()
        {
            string msg = "The row or column index specified is invalid.";
            return Trace(new ArgumentException(msg));
        }

        /// <summary>
        /// This overload states a positive-value rule, for example "index must be greater than
        /// zero." for argumentName "index". The name appears only in the message text.
        /// </summary>
        public static Exception InvalidIndex(string argumentName)
        {
            return Trace(new ArgumentException(string.Format(
                CultureInfo.InvariantCulture,
                "{0} must be greater than zero.",
                argumentName)));
        }

        /// <summary>
        /// The argument name is fixed to "width", and the text describes the range 0 &lt; width
        /// &lt; input length. The result goes through the base ArgumentOutOfRange.
        /// </summary>
        public static Exception WidthOutOfRange()
        {
            return ArgumentOutOfRange("width", string.Format(
                CultureInfo.InvariantCulture,
                "width must be greater than zero and less than the length of the input array."));
        }

        /// <summary>
        /// Goes through the base ArgumentOutOfRange with the name used both as the parameter and in
        /// the text, for example "count cannot be less than or equal to zero." for "count".
        /// </summary>
        public static Exception ArgumentLEZero(string argumentName)
        {
            return ArgumentOutOfRange(argumentName, string.Format(
             CultureInfo.InvariantCulture,
             "{0} cannot be less than or equal to zero.",
             argumentName));
        }

        public static Exception ArgumentLTZero(string argumentName)
        {
            return ArgumentOutOfRange(argumentName, string.Format(
              CultureInfo.InvariantCulture,
              "{0} cannot be less than or equal to zero.",
              argumentName));
        }

        /// <summary>
        /// The text covers a value above Int32.MaxValue (2,147,483,647). It goes through
        /// ArgumentOutOfRange with argumentName as the parameter name.
        /// </summary>
        public static Exception NumberOfSamplesGTMaxValue(string argumentName)
        {
            return ArgumentOutOfRange(argumentName, string.Format(
               CultureInfo.InvariantCulture,
               "{0} cannot be greater than Int32.MaxValue.",
               argumentName));
        }

        /// <summary>
        /// Gives range text for a percentage, for example "dutyCycle is not between 0 and 100." for
        /// argumentName "dutyCycle". The range test itself is the caller's; this method only builds
        /// the exception.
        /// </summary>
        public static Exception DutyCycleOutOfRange(string argumentName)
        {
            return ArgumentOutOfRange(argumentName, string.Format(
              CultureInfo.InvariantCulture,
              "{0} is not between 0 and 100.",
              argumentName));
        }

        /// <summary>
        /// The frame size is 2*sidePoints + 1, so sidePoints = 3 gives a frame of 7, which the
        /// message requires to exceed polynomialOrder; an order of 7 or more breaks that rule.
        /// argumentName becomes ParamName.
        /// </summary>
        public static Exception FrameSizeMustBeGTOrder(string argumentName)
        {
            return new ArgumentException(FrameSizeMustBeGTOrderMessage, argumentName);
        }

        /// <summary>
        /// Uses the same text as the OrderMustBeGTZero status code in MakeErrorCodeString. A check
        /// made here and one reported through a status therefore give identical wording.
        /// </summary>
        public static Exception OrderMustBeGTZero(string argumentName)
        {
            return new ArgumentException(OrderMustBeGTZeroMessage, argumentName);
        }

        /// <summary>
        /// The weight array's length must equal 2*sidePoints + 1; for sidePoints = 2 that is 5
        /// elements.
        /// </summary>
        public static Exception WeightMustBeEqualtoFrameSize(string argumentName)
        {
            return new ArgumentException(WeightMustBeEqualToFrameSizeMessage, argumentName);
        }

        /// <summary>
        /// Maps each code to its fixed text, one case per code. It never returns null, because the
        /// default case supplies UnknownErrorMessage. A code added to AnalysisErrorCode needs a
        /// case here, or its message falls back to the unknown-error text. The number that callers
        /// append still identifies it.
        /// </summary>
        private static string MakeErrorCodeString(AnalysisErrorCode errorCode)
        {
            string exceptionString;
            switch (errorCode)
            {
                case AnalysisErrorCode.InternalLibraryError:
                    exceptionString = InternalLibraryErrorMessage;
                    break;
                case AnalysisErrorCode.NotEnoughCrossPoints:
                    exceptionString = NotEnoughCrossPointsMessage;
                    break;
                case AnalysisErrorCode.AmplitudeZero:
                    exceptionString = AmplitudeZeroMessage;
                    break;
                case AnalysisErrorCode.NotEnoughEdges:
                    exceptionString = NotEnoughEdgesMessage;
                    break;
                case AnalysisErrorCode.MemoryFull:
                    exceptionString = MemoryFullMessage;
                    break;
                case AnalysisErrorCode.WaveformSizeZero:
                    exceptionString = WaveformSizeZeroMessage;
                    break;
                case AnalysisErrorCode.IncorrectReferenceLevels:
                    exceptionString = IncorrectReferenceLevelsMessage;
                    break;
                case AnalysisErrorCode.IncorrectReferenceLevelUnit:
                    exceptionString = IncorrectReferenceLevelUnitMessage;
                    break;
                case AnalysisErrorCode.DeltaTimeLEZero:
                    exceptionString = DeltaTimeLEZeroMessage;
                    break;
                case AnalysisErrorCode.InvalidPercentageMethod:
                    exceptionString = InvalidPercentageMethodMessage;
                    break;
                case AnalysisErrorCode.HistogramSizeZero:
                    exceptionString = HistogramSizeZeroMessage;
                    break;
                case AnalysisErrorCode.UndefinedResult:
                    exceptionString = UndefinedResultMessage;
                    break;
                case AnalysisErrorCode.WaveformPeriodTooShort:
                    exceptionString = WaveformPeriodTooShortMessage;
                    break;
                case AnalysisErrorCode.EdgeNumberLEZero:
                    exceptionString = EdgeNumberLEZeroMessage;
                    break;
                case AnalysisErrorCode.InfiniteSlewRate:
                    exceptionString = InfiniteSlewRateMessage;
                    break;
                case AnalysisErrorCode.SamplesNotEqual:
                    exceptionString = SamplesNotEqualMessage;
                    break;
                case AnalysisErrorCode.SamplesMustBeGTZero:
                    exceptionString = SamplesMustBeGTZeroMessage;
                    break;
                case AnalysisErrorCode.SamplesMustBeGEZero:
                    exceptionString = SamplesMustBeGEZeroMessage;
                    break;
                case AnalysisErrorCode.SamplesMustBeGEOne:
                    exceptionString = SamplesMustBeGEOneMessage;
                    break;
                case AnalysisErrorCode.SamplesMustBeGETwo:
                    exceptionString = SamplesMustBeGETwoMessage;
                    break;
                case AnalysisErrorCode.SamplesMustBeGEThree:
                    exceptionString = SamplesMustBeGEThreeMessage;
                    break;
                case AnalysisErrorCode.ArraySizeIncorrect:
                    exceptionString = ArraySizeIncorrectMessage;
                    break;
                case AnalysisErrorCode.ArraySizeNotPowerOfTwo:
                    exceptionString = ArraySizeNotPowerOfTwoMessage;
                    break;
                case AnalysisErrorCode.MaximumTransformSizeExceeded:
                    exceptionString = MaximumTransformSizeExceededMessage;
                    break;
                case AnalysisErrorCode.DutyCycleIncorrect:
                    exceptionString = DutyCycleIncorrectMessage;
                    break;
                case AnalysisErrorCode.NumberOfCyclesIncorrect:
                    exceptionString = NumberOfCyclesIncorrectMessage;
                    break;
                case AnalysisErrorCode.WidthIncorrect:
                    exceptionString = WidthIncorrectMessage;
                    break;
                case AnalysisErrorCode.DelayWidthIncorrect:
                    exceptionString = DelayWidthIncorrectMessage;
                    break;
                case AnalysisErrorCode.DTMustBeGEZero:
                    exceptionString = DtMustBeGEZeroMessage;
                    break;
                case AnalysisErrorCode.DTMustBeGTZero:
                    exceptionString = DtMustBeGTZeroMessage;
                    break;
                case AnalysisErrorCode.IndexCannotBeLTSamples:
                    exceptionString = IndexCannotBeLTSamplesMessage;
                    break;
                case AnalysisErrorCode.IndexLengthIncorrect:
                    exceptionString = IndexLengthIncorrectMessage;
                    break;
                case AnalysisErrorCode.UpperMustBeGELower:
                    exceptionString = UpperMustBeGELowerMessage;
                    break;
                case AnalysisErrorCode.NyquistConditionError:
                    exceptionString = NyquistConditionErrorMessage;
                    break;
                case AnalysisErrorCode.OrderMustBeGTZero:
                    exceptionString = OrderMustBeGTZeroMessage;
                    break;
                case AnalysisErrorCode.InvalidDecimatingFactor:
                    exceptionString = InvalidDecimatingFactorMessage;
                    break;
                case AnalysisErrorCode.InvalidBandSpecification:
                    exceptionString = InvalidBandSpecificationMessage;
                    break;
                case AnalysisErrorCode.RippleMustBeGTZero:
                    exceptionString = RippleMustBeGTZeroMessage;
                    break;
                case AnalysisErrorCode.AttenuationMustBeGTZero:
                    exceptionString = AttenuationMustBeGTZeroMessage;
                    break;
                case AnalysisErrorCode.WidthMustBeGTZero:
                    exceptionString = WidthMustBeGTZeroMessage;
                    break;
                case AnalysisErrorCode.FinalValueMustBeGTZero:
                    exceptionString = FinalValueMustBeGTZeroMessage;
                    break;
                case AnalysisErrorCode.AttenuationMustBeGTRipple:
                    exceptionString = AttenuationMustBeGTRippleMessage;
                    break;
                case AnalysisErrorCode.StepSizeIncorrect:
                    exceptionString = StepSizeIncorrectMessage;
                    break;
                case AnalysisErrorCode.LeakageCoefficientIncorrect:
                    exceptionString = LeakageCoefficientIncorrectMessage;
                    break;
                case AnalysisErrorCode.EquiRippleDesignIncorrect:
                    exceptionString = EquiRippleDesignIncorrectMessage;
                    break;
                case AnalysisErrorCode.FilterRankIncorrect:
                    exceptionString = FilterRankIncorrectMessage;
                    break;
                case AnalysisErrorCode.NumberOfCoefficientMustBeOdd:
                    exceptionString = NumberOfCoefficientsMustBeOddMesssage;
                    break;
                case AnalysisErrorCode.NumberOfCoefficientMustBeEven:
                    exceptionString = NumberOfCoefficientsMustBeEvenMessage;
                    break;
                case AnalysisErrorCode.StandardDeviationMustBeGTZero:
                    exceptionString = StandardDeviationMustBeGTZeroMessage;
                    break;
                case AnalysisErrorCode.MixedSignsInArray:
                    exceptionString = MixedSignsInArrayMessage;
                    break;
                case AnalysisErrorCode.SizeMustBeGTOrder:
                    exceptionString = SizeMustBeGTOrderMessage;
                    break;
                case AnalysisErrorCode.IntervalsMustBeGTZero:
                    exceptionString = IntervalsMustBeGTZeroMessage;
                    break;
                case AnalysisErrorCode.MatrixMultiplicationFailed:
                    exceptionString = MatrixMultiplicationFailedMessage;
                    break;
                case AnalysisErrorCode.NotSquareMatrix:
                    exceptionString = NotSquareMatrixMessage;
                    break;
                case AnalysisErrorCode.MatrixCannotBeSingular:
                    exceptionString = MatrixCannotBeSingularMessage;
                    break;
                case AnalysisErrorCode.LevelsOutOfRange:
                    exceptionString = LevelsOutOfRangeMessage;
                    break;
                case AnalysisErrorCode.FactorOutOfRange:
                    exceptionString = FactorOutOfRangeMessage;
                    break;
                case AnalysisErrorCode.ObservationMissingInLevel:
                    exceptionString = ObservationMissingInLevelMessage;
                    break;
                case AnalysisErrorCode.DataPointsTotalInvalid:
                    exceptionString = DataPointsTotalInvalidMessage;
                    break;
                case AnalysisErrorCode.Overflow:
                    exceptionString = OverflowMessage;
                    break;
                case AnalysisErrorCode.DataUnbalanced:
                    exceptionString = DataUnbalancedMessage;
                    break;
                case AnalysisErrorCode.FixedEffectModelRequired:
                    exceptionString = FixedEffectModelRequriedMessage;
                    break;
                case AnalysisErrorCode.InputValuesMustBeDistinct:
                    exceptionString = InputValuesMustBeDistinctMessage;
                    break;
                case AnalysisErrorCode.PoleAtRequestedValue:
                    exceptionString = PoleAtRequestedValueMessage;
                    break;
                case AnalysisErrorCode.FirstColumnNotAllOnes:
                    exceptionString = FirstColumnNotAllOnesMessage;
                    break;
                case AnalysisErrorCode.InvalidDegreesOfFreedom:
                    exceptionString = InvalidDegreesOfFreedomMessage;
                    break;
                case AnalysisErrorCode.IncorrectProbability:
                    exceptionString = IncorrectProbabilityMessage;
                    break;
                case AnalysisErrorCode.InvalidProbability:
                    exceptionString = InvalidProbabilityMessage;
                    break;
                case AnalysisErrorCode.CategoriesInvalid:
                    exceptionString = CategoriesInvalidMessage;
                    break;
                case AnalysisErrorCode.ContingencyTableInvalid:
                    exceptionString = ContingencyTableInvalidMessage;
                    break;
                case AnalysisErrorCode.InvalidBetaFunctionParameter:
                    exceptionString = InvalidBetaFunctionParameterMessage;
                    break;
                case AnalysisErrorCode.InvalidDimension:
                    exceptionString = InvalidDimensionMessage;
                    break;
                case AnalysisErrorCode.NegativeNumber:
                    exceptionString = NegativeNumberMessage;
                    break;
                case AnalysisErrorCode.DivideByZero:
                    exceptionString = DivideByZeroMessage;
                    break;
                case AnalysisErrorCode.InvalidSelection:
                    exceptionString = InvalidSelectionMessage;
                    break;
                case AnalysisErrorCode.MaxIterationsExceeded:
                    exceptionString = MaxIterationsExceededMessage;
                    break;
                case AnalysisErrorCode.InvalidPolynomial:
                    exceptionString = InvalidPolynomialMessage;
                    break;
                case AnalysisErrorCode.InternalMemoryStateInvalid:
                    exceptionString = InternalMemoryStateInvalidMessage;
                    break;
                case AnalysisErrorCode.ZeroVector:
                    exceptionString = ZeroVectorMessage;
                    break;
                case AnalysisErrorCode.InvalidIirFilterInfo:
                    exceptionString = InvalidIIRFilterInfoMessage;
                    break;
                case AnalysisErrorCode.FundamentalFrequencyOrSamplingRateInvalid:
                    exceptionString = FundamentalFrequencyOrSamplingRateInvalidMessage;
                    break;
                case AnalysisErrorCode.BaseMustBeLTTop:
                    exceptionString = BaseMustBeLTTopMessage;
                    break;
                case AnalysisErrorCode.ShiftRangeInvalid:
                    exceptionString = ShiftRangeInvalidMessage;
                    break;
                case AnalysisErrorCode.OrderMustBeGEZero:
                    exceptionString = OrderMustBeGEZeroMessage;
                    break;
                case AnalysisErrorCode.MatrixIsRankDeficient:
                    exceptionString = MatrixIsRankDeficientMessage;
                    break;
                case AnalysisErrorCode.MatrixContainsInvalidDouble:
                    exceptionString = MatrixContainsInvalidDouble;
                    break;
                case AnalysisErrorCode.SamplesMustBeGEFour:
                    exceptionString = SamplesMustBeGEFourMessage;
                    break;
                case AnalysisErrorCode.MatricesMustHaveSameSize:
                    exceptionString = MatricesMustHaveSameSizeMessage;
                    break;
                case AnalysisErrorCode.InputNotPositiveDefinite:
                    exceptionString = InputNotPositiveDefiniteMessage;
                    break;
                case AnalysisErrorCode.CannotComputeMatrixLogarithm:
                    exceptionString = CannotComputeMatrixLogarithmMessage;
                    break;
                case AnalysisErrorCode.EigenValuesTooClose:
                    exceptionString = EigenValuesTooCloseMessage;
                    break;
                case AnalysisErrorCode.ReorderingChangedEigenValues:
                    exceptionString = ReorderingChangedEigenValuesMessage;
                    break;
                case AnalysisErrorCode.FilterBufferOverflow:
                    exceptionString = FilterBufferOverflowMessage;
                    break;
                case AnalysisErrorCode.ResamplePointCannotBeCalculated:
                    exceptionString = ResamplePointCannotBeCalculateMessage;
                    break;
                case AnalysisErrorCode.NumberIsNegativeOrZero:
                    exceptionString = NumberIsNegativeOrZeroMessage;
                    break;
                case AnalysisErrorCode.NumberIsZero:
                    exceptionString = NumberIsZeroMessage;
                    break;
                case AnalysisErrorCode.SamplesGTZeroWarning:
                    exceptionString = SamplesGTZeroWarningMessage;
                    break;
                case AnalysisErrorCode.SingularMatrixWarning:
                    exceptionString = SingularMatrixWarningMessage;
                    break;
                case AnalysisErrorCode.NotSameSizeWarning:
                    exceptionString = NotSameSizeWarningMessage;
                    break;
                case AnalysisErrorCode.ReorderNotPerformedWarning:
                    exceptionString = ReorderNotPerformedWarningMessage;
                    break;
                case AnalysisErrorCode.InaccurateComputationWarning:
                    exceptionString = InaccurateComputationWarningMessage;
                    break;
                case AnalysisErrorCode.ArraySizeIncorrectWarning:
                    exceptionString = ArraySizeIncorrectWarningMessage;
                    break;
                case AnalysisErrorCode.StandardDeviationInvalidWarning:
                    exceptionString = StandardDeviationInvalidWarningMessage;
                    break;
                case AnalysisErrorCode.EmptyPolynomialWarning:
                    exceptionString = EmptyPolynomialWarningMessage;
                    break;
                case AnalysisErrorCode.NoFeasibleSolution:
                    exceptionString = NoFeasibleSolutionMessage;
                    break;
                // Catches undefined values cast from an int, as well as any defined code without a
                // case above.
                default:
                    exceptionString = UnknownErrorMessage;
                    break;
            }

            return exceptionString;
        }

        /// <summary>
        /// Chooses the exception type callers see for a code. Input-validation codes and the
        /// warning codes become ArgumentException. DivideByZero, Overflow and OutOfMemory become
        /// the matching system exceptions. Every other code, such as the waveform measurement
        /// codes, InternalLibraryError or MatrixCannotBeSingular, returns the AnalysisException
        /// itself. Each translated exception keeps the original as InnerException, so its ErrorCode
        /// stays reachable.
        /// </summary>
        private static Exception TranslateAnalysisException(AnalysisException exp)
        {
            Exception translatedException;
            // The code is read from the exception instead of a separate parameter, so the code
            // behind the message and the code behind the type always match.
            switch (exp.ErrorCode)
            {
                case AnalysisErrorCode.NumberIsZero:
                case AnalysisErrorCode.NumberIsNegativeOrZero:
                case AnalysisErrorCode.NoFeasibleSolution:
                case AnalysisErrorCode.OrderMustBeGEZero:
                case AnalysisErrorCode.ShiftRangeInvalid:
                case AnalysisErrorCode.BaseMustBeLTTop:
                case AnalysisErrorCode.ResamplePointCannotBeCalculated:
                case AnalysisErrorCode.FilterBufferOverflow:
                case AnalysisErrorCode.ReorderingChangedEigenValues:
                case AnalysisErrorCode.EigenValuesTooClose:
                case AnalysisErrorCode.CannotComputeMatrixLogarithm:
                case AnalysisErrorCode.InputNotPositiveDefinite:
                case AnalysisErrorCode.MatricesMustHaveSameSize:
                case AnalysisErrorCode.SamplesMustBeGEFour:
                case AnalysisErrorCode.MatrixContainsInvalidDouble:
                case AnalysisErrorCode.FundamentalFrequencyOrSamplingRateInvalid:
                case AnalysisErrorCode.InvalidIirFilterInfo:
                case AnalysisErrorCode.InvalidPolynomial:
                case AnalysisErrorCode.InvalidSelection:
                case AnalysisErrorCode.InvalidDimension:
                case AnalysisErrorCode.InvalidBetaFunctionParameter:
                case AnalysisErrorCode.ContingencyTableInvalid:
                case AnalysisErrorCode.CategoriesInvalid:
                case AnalysisErrorCode.InvalidProbability:
                case AnalysisErrorCode.IncorrectProbability:
                case AnalysisErrorCode.InvalidDegreesOfFreedom:
                case AnalysisErrorCode.FirstColumnNotAllOnes:
                case AnalysisErrorCode.InputValuesMustBeDistinct:
                case AnalysisErrorCode.DataUnbalanced:
                case AnalysisErrorCode.DataPointsTotalInvalid:
                case AnalysisErrorCode.ObservationMissingInLevel:
                case AnalysisErrorCode.FactorOutOfRange:
                case AnalysisErrorCode.LevelsOutOfRange:
                case AnalysisErrorCode.NotSquareMatrix:
                case AnalysisErrorCode.MatrixMultiplicationFailed:
                case AnalysisErrorCode.IntervalsMustBeGTZero:
                case AnalysisErrorCode.SizeMustBeGTOrder:
                case AnalysisErrorCode.MixedSignsInArray:
                case AnalysisErrorCode.StandardDeviationMustBeGTZero:
                case AnalysisErrorCode.NumberOfCoefficientMustBeEven:
                case AnalysisErrorCode.NumberOfCoefficientMustBeOdd:
                case AnalysisErrorCode.FilterRankIncorrect:
                case AnalysisErrorCode.EquiRippleDesignIncorrect:
                case AnalysisErrorCode.LeakageCoefficientIncorrect:
                case AnalysisErrorCode.StepSizeIncorrect:
                case AnalysisErrorCode.AttenuationMustBeGTRipple:
                case AnalysisErrorCode.FinalValueMustBeGTZero:
                case AnalysisErrorCode.WidthMustBeGTZero:
                case AnalysisErrorCode.AttenuationMustBeGTZero:
                case AnalysisErrorCode.RippleMustBeGTZero:
                case AnalysisErrorCode.InvalidBandSpecification:
                case AnalysisErrorCode.InvalidDecimatingFactor:
                case AnalysisErrorCode.OrderMustBeGTZero:
                case AnalysisErrorCode.NyquistConditionError:
                case AnalysisErrorCode.UpperMustBeGELower:
                case AnalysisErrorCode.IndexLengthIncorrect:
                case AnalysisErrorCode.IndexCannotBeLTSamples:
                case AnalysisErrorCode.DTMustBeGTZero:
                case AnalysisErrorCode.DTMustBeGEZero:
                case AnalysisErrorCode.DelayWidthIncorrect:
                case AnalysisErrorCode.WidthIncorrect:
                case AnalysisErrorCode.NumberOfCyclesIncorrect:
                case AnalysisErrorCode.DutyCycleIncorrect:
                case AnalysisErrorCode.ArraySizeNotPowerOfTwo:
                case AnalysisErrorCode.ArraySizeIncorrect:
                case AnalysisErrorCode.SamplesMustBeGEThree:
                case AnalysisErrorCode.SamplesMustBeGETwo:
                case AnalysisErrorCode.SamplesMustBeGEOne:
                case AnalysisErrorCode.SamplesMustBeGEZero:
                case AnalysisErrorCode.SamplesMustBeGTZero:
                case AnalysisErrorCode.SamplesNotEqual:
                case AnalysisErrorCode.SamplesGTZeroWarning:
                case AnalysisErrorCode.SingularMatrixWarning:
                case AnalysisErrorCode.NotSameSizeWarning:
                case AnalysisErrorCode.ReorderNotPerformedWarning:
                case AnalysisErrorCode.InaccurateComputationWarning:
                case AnalysisErrorCode.ArraySizeIncorrectWarning:
                case AnalysisErrorCode.StandardDeviationInvalidWarning:
                case AnalysisErrorCode.EmptyPolynomialWarning:
                    // The message is copied from exp, so the outer exception reads the same as the
                    // inner one. Catch blocks for ArgumentException therefore see all these codes,
                    // including the warning codes grouped just above.
                    translatedException = new ArgumentException(exp.Message, exp);
                    break;

                // Keeping exp as the inner exception lets a handler that catches
                // DivideByZeroException still recover the analysis code.
                case AnalysisErrorCode.DivideByZero:
                    translatedException = new DivideByZeroException(exp.Message, exp);
                    break;

                // Every Overflow status becomes an OverflowException here, whichever routine
                // reported it, even though its text names the ANOVA F-value.
                case AnalysisErrorCode.Overflow:
                    translatedException = new OverflowException(exp.Message, exp);
                    break;

                case AnalysisErrorCode.OutOfMemory:
                    translatedException = new OutOfMemoryException(exp.Message, exp);
                    break;

                // Because exp is returned unchanged, callers that catch by type must catch
                // AnalysisException to see codes outside the lists above, for example
                // MaxIterationsExceeded or NegativeNumber.
                default:
                    translatedException = exp;
                    break;
            }

            return translatedException;
        }

        #region ErrorMessages

        /// <summary>
        /// Fallback text from the default case of MakeErrorCodeString, used for any code without
        /// its own case.
        /// </summary>
        private static readonly string UnknownErrorMessage =
            "An unknown error has occurred in the analysis library";
        private static readonly string SamplesNotEqualMessage =
            "Input sequences must be the same size.";
        private static readonly string SamplesMustBeGTZeroMessage =
            "Number of samples must be greater than zero.";
        private static readonly string SamplesMustBeGEZeroMessage =
            "Number of samples must be greater than or equal to zero.";
        private static readonly string SamplesMustBeGEOneMessage =
            "Number of samples must be greater than or equal to one.";
        private static readonly string SamplesMustBeGETwoMessage =
            "Number of samples must be greater than or equal to two.";
        private static readonly string SamplesMustBeGEThreeMessage =
            "Number of samples must be greater than or equal to three.";
        private static readonly string ArraySizeIncorrectMessage =
            "Specified conditions on the input arrays have not been met.";
        /// <summary>
        /// For example 1024 = 2^10 meets the rule, while 1 = 2^0 falls outside the stated 0 &lt; m
        /// &lt; 23 range.
        /// </summary>
        private static readonly string ArraySizeNotPowerOfTwoMessage =
            "Size of the input array must be a valid power of two: size = 2^m, 0 < m < 23.";
        private static readonly string MaximumTransformSizeExceededMessage =
            "Maximum allowable transform size has been exceeded";
        /// <summary>
        /// Both ends are inclusive, so 0 and 100 are valid duty cycles.
        /// </summary>
        private static readonly string DutyCycleIncorrectMessage =
            "Duty cycle must meet the condition 0<= dutyCycle <=100";
        /// <summary>
        /// With 1000 samples, any cycle count from 1 through 1000 meets this condition.
        /// </summary>
        private static readonly string NumberOfCyclesIncorrectMessage =
            "Number of cycles must be greater than zero and less than or equal to the number of samples.";
        /// <summary>
        /// With 10 samples, widths 1 through 9 meet the strict bounds; 0 and 10 do not.
        /// </summary>
        private static readonly string WidthIncorrectMessage =
            "Width must meet the condition 0 < width < samples";
        /// <summary>
        /// With 100 samples, a delay of 40 and a width of 59 sum to 99 and pass; a width of 60
        /// reaches 100 and fails.
        /// </summary>
        private static readonly string DelayWidthIncorrectMessage =
            "Sum of delay and width must be less than total number of samples.";
        private static readonly string DtMustBeGEZeroMessage =
            "dt must be greater than or equal to zero.";
        private static readonly string DtMustBeGTZeroMessage =
            "dt must be greater than zero.";
        /// <summary>
        /// The index is zero-based: with 8 samples the valid values are 0 through 7.
        /// </summary>
        private static readonly string IndexCannotBeLTSamplesMessage =
            "Index must meet the condition 0 <= index < samples.";
        /// <summary>
        /// With 8 samples, index 2 and length 3 give 5, which meets the condition; index 5 and
        /// length 3 give 8, which does not.
        /// </summary>
        private static readonly string IndexLengthIncorrectMessage =
            "Index and length must meet the condition 0 <= (index + length) < samples.";
        private static readonly string UpperMustBeGELowerMessage =
            "Upper value must be greater than or equal to the lower value.";
        /// <summary>
        /// With fs = 1000, any cut-off from 0 through 500 meets the condition.
        /// </summary>
        private static readonly string NyquistConditionErrorMessage =
            "Cut-off frequency, fc and sampling frequency, fs must meet the condition 0 <= fc <= fs/2.";
        private static readonly string OrderMustBeGTZeroMessage =
             "Order must be greater than zero.";
        /// <summary>
        /// With 50 samples, factors 1 through 50 are valid, and 0 is not.
        /// </summary>
        private static readonly string InvalidDecimatingFactorMessage =
            "Decimating factor must meet the condition 0 < decimating factor <= samples.";
        private static readonly string InvalidBandSpecificationMessage =
            "Invalid band specification.";
        private static readonly string RippleMustBeGTZeroMessage =
            "Ripple amplitude must be greater than zero.";
        private static readonly string AttenuationMustBeGTZeroMessage =
            "Attenuation must be greater than zero.";
        private static readonly string WidthMustBeGTZeroMessage =
            "Width must be greater than zero.";
        private static readonly string FinalValueMustBeGTZeroMessage =
            "Final value must be greater than zero.";
        private static readonly string AttenuationMustBeGTRippleMessage =
            "Attenuation must be greater than the ripple amplitude.";
        /// <summary>
        /// Both bounds are inclusive, so µ = 0.1 meets the condition but 0.11 does not.
        /// </summary>
        private static readonly string StepSizeIncorrectMessage =
            "Step-size, µ, must meet the condition  0 <= µ <= 0.1.";
        /// <summary>
        /// For µ = 0.05, any leak from 0 through 0.05 is accepted; leak = 0.06 is not.
        /// </summary>
        private static readonly string LeakageCoefficientIncorrectMessage =
            "Leakage coefficient, leak, and step-size parameter, µ, must meet the condition 0 <= leak <= µ.";
        private static readonly string EquiRippleDesignIncorrectMessage =
            "Filter cannot be designed with the specified input parameters.";
        /// <summary>
        /// For size 9, rank 0 gives 1 and rank 4 gives 9, both allowed; rank 5 gives 11 and exceeds
        /// the size.
        /// </summary>
        private static readonly string FilterRankIncorrectMessage =
            "Rank of the filter must meet the condition  1 <= (2 x rank + 1) <= size.";
        private static readonly string NumberOfCoefficientsMustBeOddMesssage =
            "Number of coefficients must be odd for this filter.";
        private static readonly string NumberOfCoefficientsMustBeEvenMessage =
            "Number of coefficients must be even for this filter.";
        private static readonly string StandardDeviationMustBeGTZeroMessage =
            "Standard deviation is zero. Normalization is not possible.";
        /// <summary>
        /// Arrays such as [2, 5, 3] or [-1, -4] satisfy the rule; [2, -5], or any array with a zero
        /// element, does not.
        /// </summary>
        private static readonly string MixedSignsInArrayMessage =
            "Elements of the second array must be nonzero and either all positive or all negative.";
        private static readonly string SizeMustBeGTOrderMessage =
            "Array size must be greater than the order.";
        private static readonly string IntervalsMustBeGTZeroMessage =
            "Number of intervals must be greater than zero.";
        private static readonly string MatrixMultiplicationFailedMessage =
            "Number of columns in the first matrix is not equal to the number of rows in the second matrix or vector.";
        private static readonly string NotSquareMatrixMessage =
            "Input matrix must be a square matrix.";
        /// <summary>
        /// MatrixCannotBeSingular is absent from TranslateAnalysisException's lists, so this text
        /// reaches callers inside an AnalysisException. The SingularMatrixWarning text below
        /// becomes an ArgumentException instead.
        /// </summary>
        private static readonly string MatrixCannotBeSingularMessage =
            "Input matrix is singular. The system of equations cannot be solved.";
        private static readonly string LevelsOutOfRangeMessage =
            "Number of levels is outside the allowable range.";
        private static readonly string FactorOutOfRangeMessage =
            "Level of factor is outside the allowable range.";
        private static readonly string ObservationMissingInLevelMessage =
            "Zero observations were made at some level of a factor.";
        private static readonly string DataPointsTotalInvalidMessage =
            "Total number of data points must be equal to product of (levels/each\u00A0factor)\u00A0x\u00A0(observations/cell).";
        private static readonly string OverflowMessage =
            "There is an overflow in the calculated F-value for the ANOVA function.";
        private static readonly string DataUnbalancedMessage =
            "Data is unbalanced.";
        private static readonly string FixedEffectModelRequriedMessage =
            "Random Effect model was requested when the Fixed Effect model is required.";
        private static readonly string InputValuesMustBeDistinctMessage =
            "Input array values must be distinct.";
        private static readonly string PoleAtRequestedValueMessage =
            "Interpolating function has a pole at the requested value.";
        private static readonly string FirstColumnNotAllOnesMessage =
            "First column in the matrix must be all ones.";
        private static readonly string InvalidDegreesOfFreedomMessage =
            "Invalid degrees of freedom.";
        /// <summary>
        /// IncorrectProbability and InvalidProbability share this exact text, so only the code
        /// number appended to the message tells them apart.
        /// </summary>
        private static readonly string IncorrectProbabilityMessage =
            "Probability must meet the condition 0 < p < 1.";
        private static readonly string InvalidProbabilityMessage =
            "Probability must meet the condition 0 < p < 1.";
        private static readonly string CategoriesInvalidMessage =
            "Invalid number of categories or samples.";
        private static readonly string ContingencyTableInvalidMessage =
            "Contingency table has a negative number.";
        private static readonly string InvalidBetaFunctionParameterMessage =
            "Parameter to the beta function must meet the condition 0 < p < 1.";
        private static readonly string InvalidDimensionMessage =
            "Invalid number of dimensions or dependent variables.";
        private static readonly string NegativeNumberMessage =
            "Negative number error";
        /// <summary>
        /// Used for the DivideByZero code, which TranslateAnalysisException turns into a
        /// DivideByZeroException.
        /// </summary>
        private static readonly string DivideByZeroMessage =
            "Divide by zero.";
        private static readonly string InvalidSelectionMessage =
            "Invalid selection.";
        private static readonly string MaxIterationsExceededMessage =
            "Maximum iteration exceeded.";
        private static readonly string InvalidPolynomialMessage =
            "Invalid polynomial.";
        private static readonly string InternalMemoryStateInvalidMessage =
            "Internal memory state was not initialized correctly.";
        private static readonly string ZeroVectorMessage =
            "Elements of the vector cannot be all zero.";
        private static readonly string InvalidIIRFilterInfoMessage =
            "IIR filter not initialized correctly.";
        private static readonly string FundamentalFrequencyOrSamplingRateInvalidMessage =
            "The fundamental frequency or sampling rate is equal to zero.";
        /// <summary>
        /// Values such as base 0 and top 10 satisfy this; equal values do not, since the comparison
        /// is strict.
        /// </summary>
        private static readonly string BaseMustBeLTTopMessage =
            "Base must be less than top.";
        private static readonly string ShiftRangeInvalidMessage =
            "Shifts must meet the condition shifts< samples.";
        private static readonly string OrderMustBeGEZeroMessage =
            "Order must be greater than or equal to zero.";
        private static readonly string InternalLibraryErrorMessage =
            "Internal error.";
        private static readonly string MatrixIsRankDeficientMessage =
            "Matrix is rank deficient.";
        /// <summary>
        /// No status code maps to this text; InputArrayEmpty is its only user.
        /// </summary>
        private static readonly string InputArrayEmptyMessage =
            "Input array cannot be empty.";
        private static readonly string MatrixContainsInvalidDouble =
            "Input parameters contain at least an invalid double, either Infinity, NaN, System.Double.Maximum or System.Double.Minimum";
        private static readonly string SamplesMustBeGEFourMessage =
            "The number of samples must be greater than or equal to four.";
        private static readonly string MatricesMustHaveSameSizeMessage =
            "The input matrices must have the same size.";
        private static readonly string InputNotPositiveDefiniteMessage =
            "Input to Cholesky Decomposition was not positive definite";
        private static readonly string CannotComputeMatrixLogarithmMessage =
            "The logarithm of the input matrix cannot be computed.";
        private static readonly string EigenValuesTooCloseMessage =
            "The eigenvalues can't be reordered because some eigenvalues are too close.";
        private static readonly string ReorderingChangedEigenValuesMessage =
            "Reordering eigenvalues changed some complex eigenvalues.";
        private static readonly string FilterBufferOverflowMessage =
            "Filter buffer overflow.";
        private static readonly string ResamplePointCannotBeCalculateMessage =
            "The resample point can't be calculated with the signal behind that of input.";
        private static readonly string NumberIsNegativeOrZeroMessage =
            "The number is negative or zero.";
        private static readonly string NumberIsZeroMessage =
            "The number is zero.";
        /// <summary>
        /// The warning texts from here down carry a "Warning:" prefix. Through
        /// LookUpAnalysisWarning they read "Warning: ... Analysis Warning: s" for a status s;
        /// through AnalysisError they become ArgumentException messages.
        /// </summary>
        private static readonly string SamplesGTZeroWarningMessage =
            "Warning: Number of samples must be greater than zero.";
        private static readonly string SingularMatrixWarningMessage =
            "Warning: The matrix is singular.";
        private static readonly string NotSameSizeWarningMessage =
            "Warning: The matrices or vectors don't have the same size.";
        private static readonly string ReorderNotPerformedWarningMessage =
            "Warning: The reorder procedure cannot be performed.";
        private static readonly string InaccurateComputationWarningMessage =
            "Warning: The computation results may be inaccurate.";
        private static readonly string ArraySizeIncorrectWarningMessage =
            "Warning: The specified conditions on the array size have not been met.";
        private static readonly string StandardDeviationInvalidWarningMessage =
            "Warning: The specified standard deviation is invalid.";
        private static readonly string EmptyPolynomialWarningMessage =
            "Warning: The specified polynomial is empty.";
        /// <summary>
        /// No status code maps to this text; FrameSizeMustBeGTOrder uses it directly.
        /// </summary>
        private static readonly string FrameSizeMustBeGTOrderMessage =
            "(2*sidePoints + 1) is the frame size, which must be greater than polynomialOrder";
        /// <summary>
        /// No status code maps to this text either; only WeightMustBeEqualtoFrameSize uses it.
        /// </summary>
        private static readonly string WeightMustBeEqualToFrameSizeMessage =
            "The size of weight must be equal to the frame size. Frame size is (2*sidePoints + 1).";

        /// <summary>
        /// The waveform measurement texts from here through InfiniteSlewRate belong to codes that
        /// TranslateAnalysisException does not list, so AnalysisError returns them as an
        /// AnalysisException.
        /// </summary>
        private static readonly string NotEnoughCrossPointsMessage =
            "The waveform did not cross the mid reference level enough times to perform this " +
            "measurement. Check the signal length, reference levels, and ref level units.";
        private static readonly string AmplitudeZeroMessage =
            "The amplitude of the waveform is zero, so the histogram method cannot be used.";
        private static readonly string NotEnoughEdgesMessage =
            "The waveform did not have enough edges to perform this measurement. An edge is " +
            "defined as a crossing of both the low and high reference levels. Check the " +
            "signal length, reference levels, and ref level units.";
        private static readonly string MemoryFullMessage =
            "Insufficient memory available for waveform measurement.";
        private static readonly string WaveformSizeZeroMessage =
            "The input waveform size is zero.";
        /// <summary>
        /// In numbers, low 10, mid 50 and high 90 are accepted, and so are 50, 50 and 50, because
        /// equality is allowed; low 60 with mid 50 is not.
        /// </summary>
        private static readonly string IncorrectReferenceLevelsMessage =
            "Reference levels do not satisfy requirements. The low reference level must be " +
            "less than or equal to the mid reference level, which must be less than or equal " +
            "to the high reference level.";
        private static readonly string IncorrectReferenceLevelUnitMessage =
            "Illegal reference level units parameter. Check the ReferenceLevelUnit input.";
        private static readonly string DeltaTimeLEZeroMessage =
            "The waveform dt parameter is less than or equal to zero.";
        private static readonly string InvalidPercentageMethodMessage =
            "Illegal percent method parameter. Check the method enumerated type input.";
        private static readonly string HistogramSizeZeroMessage =
            "The histogram size parameter value is less than or equal to zero.";
        /// <summary>
        /// This covers both NaN and infinite results under one code, so the message cannot say
        /// which of the two occurred.
        /// </summary>
        private static readonly string UndefinedResultMessage =
            "The result is not a number (NaN) or infinite.";
        private static readonly string WaveformPeriodTooShortMessage =
            "The period of the waveform is too short to perform the measurement.";
        private static readonly string EdgeNumberLEZeroMessage =
            "The edge number, pulse number, or cycle parameter value must be greater than zero.";
        private static readonly string InfiniteSlewRateMessage =
            "The slew rate is infinite because the rise or fall time is zero.";

        /// <summary>
        /// NoFeasibleSolution is in the ArgumentException group of TranslateAnalysisException, so a
        /// search that finds no feasible solution reaches callers as an ArgumentException.
        /// </summary>
        private static readonly string NoFeasibleSolutionMessage =
            "Feasible solution not found.";

        #endregion ErrorMessages

        #endregion My Api Check
    }
}
