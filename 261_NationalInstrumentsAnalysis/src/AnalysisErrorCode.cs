/*
 * Holds one set of named integer status codes. The negative members describe failed conditions,
 * and the positive members, most named with a Warning suffix, describe warnings. Every member has
 * an explicit value, so a member's meaning comes from its number, not from its position in the
 * list.
 */
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis
{
    /// <summary>
    /// C# accepts duplicate enum values without complaint, so a new member must take an unused
    /// number. Two members that share a value cannot be told apart, and ToString may return either
    /// name. Casting an integer that matches no member still succeeds and yields an unnamed value.
    /// </summary>
    public enum AnalysisErrorCode
    {
        /// <summary>
        /// Error codes from -20001 through -20076 run without gaps, one member per number.
        /// </summary>
        OutOfMemory = -20001,
        SamplesNotEqual = -20002,
        SamplesMustBeGTZero = -20003,
        SamplesMustBeGEZero = -20004,
        SamplesMustBeGEOne = -20005,
        SamplesMustBeGETwo = -20006,
        SamplesMustBeGEThree = -20007,
        ArraySizeIncorrect = -20008,
        ArraySizeNotPowerOfTwo = -20009,
        MaximumTransformSizeExceeded = -20010,
        DutyCycleIncorrect = -20011,
        NumberOfCyclesIncorrect = -20012,
        WidthIncorrect = -20013,
        DelayWidthIncorrect = -20014,
        DTMustBeGEZero = -20015,
        DTMustBeGTZero = -20016,
        IndexCannotBeLTSamples = -20017,
        IndexLengthIncorrect = -20018,
        UpperMustBeGELower = -20019,
        NyquistConditionError = -20020,
        OrderMustBeGTZero = -20021,						
        InvalidDecimatingFactor = -20022,							
        InvalidBandSpecification = -20023,					
        RippleMustBeGTZero = -20024,							
        AttenuationMustBeGTZero = -20025,						
        WidthMustBeGTZero = -20026,							
        FinalValueMustBeGTZero = -20027,						
        AttenuationMustBeGTRipple = -20028,					
        StepSizeIncorrect = -20029,							
        LeakageCoefficientIncorrect = -20030,					
        EquiRippleDesignIncorrect = -20031,					
        FilterRankIncorrect = -20032,							
        NumberOfCoefficientMustBeOdd = -20033,				
        NumberOfCoefficientMustBeEven = -20034,				
        StandardDeviationMustBeGTZero = -20035,				
        MixedSignsInArray = -20036,							
        SizeMustBeGTOrder = -20037,							
        IntervalsMustBeGTZero = -20038,						
        MatrixMultiplicationFailed = -20039,					
        NotSquareMatrix = -20040,								
        MatrixCannotBeSingular = -20041,						
        LevelsOutOfRange = -20042,							
        FactorOutOfRange = -20043,							
        ObservationMissingInLevel = -20044,					
        DataPointsTotalInvalid = -20045,						
        Overflow = -20046,									
        DataUnbalanced = -20047,								
        FixedEffectModelRequired = -20048,					
        InputValuesMustBeDistinct = -20049,					
        PoleAtRequestedValue = -20050,						
        FirstColumnNotAllOnes = -20051,						
        InvalidDegreesOfFreedom = -20052,						
        IncorrectProbability = -20053,						
        InvalidProbability = -20054,							
        CategoriesInvalid = -20055,						
        ContingencyTableInvalid = -20056,						
        InvalidBetaFunctionParameter = -20057,					
        InvalidDimension = -20058,							
        NegativeNumber = -20059,								
        DivideByZero = -20060,								
        InvalidSelection = -20061,							
        MaxIterationsExceeded = -20062,						
        InvalidPolynomial = -20063,							
        InternalMemoryStateInvalid = -20064,					
        ZeroVector = -20065,									
        InvalidIirFilterInfo = -20066,						
        FundamentalFrequencyOrSamplingRateInvalid = -20067,	
        MatrixContainsInvalidDouble = -20068,					
        SamplesMustBeGEFour = -20069,							
        MatricesMustHaveSameSize = -20070,					
        InputNotPositiveDefinite = -20071,					
        CannotComputeMatrixLogarithm = -20072,				
        EigenValuesTooClose = -20073,							
        ReorderingChangedEigenValues = -20074,				
        FilterBufferOverflow = -20075,
        ResamplePointCannotBeCalculated = -20076,

        /// <summary>
        /// This group leaves -20077 to -20100 unused and is not in numeric order: -20116 is listed
        /// before -20103. That is harmless because each value is given explicitly.
        /// </summary>
        BaseMustBeLTTop = -20101,
        ShiftRangeInvalid = -20102,
        NoFeasibleSolution = -20116,

        OrderMustBeGEZero = -20103,

        /// <summary>
        /// -20140 and -20141 follow a gap after -20116.
        /// </summary>
        NumberIsNegativeOrZero = -20140,
        NumberIsZero = -20141,
        
        /// <summary>
        /// -20308 through -20319 are contiguous. The codes -20323 and -20326 below stand alone,
        /// which leaves -20320 to -20322, -20324 and -20325 unused.
        /// </summary>
        NotEnoughCrossPoints = -20308,
        AmplitudeZero = -20309,
        NotEnoughEdges = -20310,
        MemoryFull = -20311,
        WaveformSizeZero = -20312,                     
        IncorrectReferenceLevels = -20313,             
        IncorrectReferenceLevelUnit = -20314,          
        DeltaTimeLEZero = -20315,
        InvalidPercentageMethod = -20316,
        HistogramSizeZero = -20317,
        UndefinedResult = -20318,
        WaveformPeriodTooShort = -20319,

        EdgeNumberLEZero = -20323,

        InfiniteSlewRate = -20326,      

        /// <summary>
        /// -20999 is the most negative value in the enum and sits well apart from every other
        /// error.
        /// </summary>
        InternalLibraryError = -20999,

        /// <summary>
        /// Positive warning codes reuse the magnitudes of error codes, so 20001 here and -20001
        /// (OutOfMemory) differ only in sign. Dropping or flipping the sign of a stored code would
        /// map a warning onto an unrelated error.
        /// </summary>
        MatrixIsRankDeficient = 20001,                   
        SamplesGTZeroWarning = 20002,					
        SingularMatrixWarning = 20003,					
        NotSameSizeWarning = 20004,					
        ReorderNotPerformedWarning = 20005,			
        InaccurateComputationWarning = 20006,			
        /// <summary>
        /// 20007 through 20009 are skipped, so warnings run from 20001 to 20006 and then from 20010
        /// to 20012.
        /// </summary>
        ArraySizeIncorrectWarning = 20010,             
        StandardDeviationInvalidWarning = 20011,
        EmptyPolynomialWarning = 20012,

    }
}
