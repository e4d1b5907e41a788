/*
 * Declares shared public types and no runnable logic: Cdecl delegate signatures for native
 * signal-analysis and waveform routines, interfaces for numeric profiling, float-to-fixed analysis
 * progress, HTML and JSON generation, web responses and .udr registration, and several enums and
 * constants. For the native delegates, the caller allocates every output array and passes its
 * capacity next to it. Where an output array is marked [Out] with SizeParamIndex, the marshaller
 * uses the length argument at that zero-based position to know how many elements to copy back.
 * Every delegate except ShowHistogramHandler returns an int and hands its other results back
 * through out parameters.
 */
using System;
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Dfir;
using NationalInstruments.CommonModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;


namespace NationalInstruments.VI.Design
{
	#region Public delegate type declarations

	/// <summary>
	/// The signal array goes in with lengthSignal next to it. Every measurement, including the
	/// reference levels actually used and their units, comes back through the out parameters after
	/// the int return. The three input reference levels and refUnitsIn have matching out
	/// counterparts, so a caller can read back the levels the routine used.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int PulseMeasurementsMethodSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, ushort polarity, int pulseNumber, double highRefLevelIn, double midRefLevelIn, double lowRefLevelIn, ushort refUnitsIn, uint method, int histogramSize, ushort histogramMethod, double reserved, out double period, out double pulseDuration, out double dutyCycle, out double pulseCenter, out double highRefLevelOut, out double midRefLevelOut, out double lowRefLevelOut, out ushort refUnits);
	/// <summary>
	/// Counting from zero, position 8 is lengthRampPattern, so the marshaller copies that many
	/// doubles back into rampPattern. numberOfSamples is an out value, so the caller must size
	/// rampPattern before the call and cannot learn the needed length from this call first.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int RampPatternByIncrementMethodSignature(double start, double end, double increment, double timeIntervalIn, out int numberOfSamples, out double timeInterval, out double startTime, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=8), Out] double[] rampPattern, int lengthRampPattern);
	/// <summary>
	/// excludeEnd is a one-byte bool passed by reference, so the callee can change it.
	/// SizeParamIndex=7 points at lengthRampPattern (start=0 … rampPattern=6, length=7), not at
	/// numberOfSamples at position 5.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int RampPatternBySamplesMethodSignature(double start, double end, [MarshalAs(UnmanagedType.U1)] ref bool excludeEnd, ushort type, double timeIntervalIn, int numberOfSamples, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=7), Out] double[] rampPattern, int lengthRampPattern, out double startTime, out double timeInterval);
	/// <summary>
	/// Position 11 is lengthResampledSignal, so resampledSignal is copied back up to that length.
	/// reset is a one-byte bool passed by reference, so the callee may rewrite it. usedStartTime
	/// and nextStartTime come back next to the resampled timing.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int ResampleMethodSignature(double[] signal, int lengthSignal, double signalStartTime, double signalTimeInterval, double resampleTimeInterval, double resampleStartTime, ushort interpolationMode, double normalizedBandwidth, double rejection, [MarshalAs(UnmanagedType.U1)] ref bool reset, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=11), Out] double[] resampledSignal, int lengthResampledSignal, out double resampledSignalStartTime, out double resampledSignalTimeInterval, out double usedStartTime, out double nextStartTime, out bool startTimeAdjustedWarning);
	/// <summary>
	/// Input and output arrays each carry their own length argument. slope and intercept are the
	/// only scalar inputs, and the int return is the only scalar result.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int ScalingAndMappingLinearMethodSignature(double[] signal, int lengthSignal, double slope, double intercept, double[] scaledSignal, int lengthScaledSignal);
	/// <summary>
	/// Takes a pre-scaled low/high pair and a scaled low/high pair. It fills scaledSignal and also
	/// returns the scale and offset values through out parameters.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int ScalingAndMappingMapRangeMethodSignature(double[] signal, int lengthSignal, double preScaledLow, double preScaledHigh, double scaledLow, double scaledHigh, double[] scaledSignal, int lengthScaledSignal, out double scale, out double offset);
	/// <summary>
	/// The scaled bounds come high first, then low, which is the reverse of the low-then-high order
	/// in the MapRange signature. Callers that switch between the two must reorder their arguments.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int ScalingAndMappingNormalizeRangeMethodSignature(double[] signal, int lengthSignal, double scaledHigh, double scaledLow, double[] scaledSignal, int lengthScaledSignal, out double scale, out double offset);
    /// <summary>
    /// Unlike the other delegates here, this one is managed: it has no calling-convention attribute
    /// and returns void. Its single argument is spelled out as
    /// NationalInstruments.SourceModel.Terminal.
    /// </summary>
    public delegate void ShowHistogramHandler(NationalInstruments.SourceModel.Terminal terminal);
	/// <summary>
	/// A single vector with its start time and interval goes in. The correlation output is sized by
	/// the caller through lengthCorrelation, and normalization is passed as a uint.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int SignalCorrelationAutoSignature(double[] vector, int lengthVector, double startTime, double timeInterval, uint normalization, double[] correlation, int lengthCorrelation);
	/// <summary>
	/// Each input vector has its own length, start time and time interval, so the two signals need
	/// not share timing. normalization and algorithm are both uint selectors ahead of the output
	/// buffer.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int SignalCorrelationCrossSignature(double[] vector1, int lengthVector1, double startTimeVector1, double timeIntervalVector1, double[] vector2, int lengthVector2, double startTimeVector2, double timeIntervalVector2, uint normalization, uint algorithm, double[] correlation, int lengthCorrelation);
	/// <summary>
	/// exportMode is passed as a uint. The two output buffers, exportedWaveform and
	/// exportedSpectrum, each have their own length argument. The spectrum's start frequency and
	/// resolution come back as out values after the arrays.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int SingleToneMeasurementsMethodSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, double centerFrequency, double frequencyWidth, uint exportMode, out double amplitude, out double frequency, out double phase, double[] exportedWaveform, int lengthExportedWaveform, double[] exportedSpectrum, int lengthExportedSpectrum, out double startFrequency, out double frequencyResolution);
	/// <summary>
	/// decibelOn and convertToDegree are one-byte bools passed by reference. SizeParamIndex 9 and
	/// 11 point at lengthMagnitude and lengthPhase respectively.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int SpectrumMeasurementsMethodSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, uint window, [MarshalAs(UnmanagedType.U1)] ref bool decibelOn, [MarshalAs(UnmanagedType.U1)] ref bool convertToDegree, ushort measurement, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=9), Out] double[] magnitude, int lengthMagnitude, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=11), Out] double[] phase, int lengthPhase, out double startFrequency, out double frequencyInterval);
	/// <summary>
	/// The interquartileRange buffer has an input capacity, lengthInterquartileRangeIn, and a
	/// separate out count, lengthInterquartileRangeOut, through which the callee reports how many
	/// entries it wrote. All scalar statistics come back as out doubles.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int StatisticsMethodSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, out double median, out double mode, out double mean, out double standardDev, out double variance, double[] interquartileRange, int lengthInterquartileRangeIn, out int lengthInterquartileRangeOut, out double range, out double max, out double min);
	/// <summary>
	/// The inputs match PulseMeasurementsMethodSignature position by position, with edgeNumber in
	/// place of pulseNumber. The outputs are transition values followed by the reference levels and
	/// units actually used.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int TransitionMeasurementsMethodSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, ushort polarity, int edgeNumber, double highRefLevelIn, double midRefLevelIn, double lowRefLevelIn, ushort refUnitsIn, uint method, int histogramSize, ushort histogramMethod, double reserved, out double slope, out double transitionDuration, out double preUndershoot, out double preOvershoot, out double postUndershoot, out double postOvershoot, out double startTransitionTime, out double endTransitionTime, out double highRefLevel, out double midRefLevel, out double lowRefLevel, out ushort refUnits);
	/// <summary>
	/// Zero-based positions: frequency 0, amplitude 1, phaseIn 2, samplesPerSecond 3, resetSignal
	/// 4, numberOfSamples 5, offset 6, phaseOut 7, signal 8, startTime 9, timeInterval 10,
	/// lengthSignal 11. phaseOut comes before signal here, whereas the triangle signature puts it
	/// after timeInterval.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int WaveGeneratorSawtoothMethodSignature(double frequency, double amplitude, double phaseIn, double samplesPerSecond, [MarshalAs(UnmanagedType.U1)] ref bool resetSignal, int numberOfSamples, double offset, out double phaseOut, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=11), Out] double[] signal, out double startTime, out double timeInterval, int lengthSignal);
	/// <summary>
	/// Parameter order differs from the sawtooth and triangle signatures: phaseIn comes before
	/// amplitude. SizeParamIndex=11 targets the trailing lengthSignal.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int WaveGeneratorSineMethodSignature(double frequency, double phaseIn, double amplitude, double offset, double samplesPerSecond, int numberOfSamples, [MarshalAs(UnmanagedType.U1)] ref bool resetSignal, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=11), Out] double[] signal, out double startTime, out double timeInterval, out double phaseOut, int lengthSignal);
	/// <summary>
	/// frequency sits at position 7, late in the list and after resetSignal, and dutyCycle leads.
	/// SizeParamIndex=12 targets lengthSignal, which follows signal at 11.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int WaveGeneratorSquareMethodSignature(double dutyCycle, int numberOfSamples, double samplesPerSecond, double phaseIn, double amplitude, double offset, [MarshalAs(UnmanagedType.U1)] ref bool resetSignal, double frequency, out double phaseOut, out double startTime, out double timeInterval, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=12), Out] double[] signal, int lengthSignal);
	/// <summary>
	/// This matches the sawtooth signature up to offset. After that, signal comes at 7 and phaseOut
	/// at 10, so SizeParamIndex=11 still lands on lengthSignal.
	/// </summary>
	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int WaveGeneratorTriangleMethodSignature(double frequency, double amplitude, double phaseIn, double samplesPerSecond, [MarshalAs(UnmanagedType.U1)] ref bool resetSignal, int numberOfSamples, double offset, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex=11), Out] double[] signal, out double startTime, out double timeInterval, out double phaseOut, int lengthSignal);

	#endregion
}

namespace NationalInstruments.VI.NumericProfiling
{
	#region Interfaces

    /// <summary>
    /// Obsoleted.  Use NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.INumericProfiler instead.
    /// </summary>
    public interface INumericProfiler
    {
        /// <summary>
        /// The only primitive type this method accepts is AddArrayElementsPrimitive, paired with
        /// the DfirRoot implementation. It returns void.
        /// </summary>
        void UpdateImplementation(AddArrayElementsPrimitive prim, DfirRoot implementation);
        /// <summary>
        /// Unlike UpdateImplementation, this check takes the general VI Primitive, so any primitive
        /// can be asked about.
        /// </summary>
        bool IncludedInNumericProfiling(NationalInstruments.VI.SourceModel.Primitive prim);
    }

    #endregion
}

namespace NationalInstruments.VI.FloatToFixed
{
    /// <summary>
    /// Progress can be polled through the properties or observed through the two events.
    /// ProgressChanged carries System.ComponentModel.ProgressChangedEventArgs, and
    /// ProgressCompleted uses plain EventArgs.
    /// </summary>
    public interface INotifyProgress
    {
        bool IsComplete { get; }
        /// <summary>
        /// An int percentage. The interface itself sets no bounds on it.
        /// </summary>
        int ProgressPercentage { get; }
        double TimeTakenInSeconds { get; }
        event EventHandler<System.ComponentModel.ProgressChangedEventArgs> ProgressChanged;
        event EventHandler ProgressCompleted;
    }

    /// <summary>
    /// Values are added as matched pairs, variance first and golden second, either one pair at a
    /// time or as two parallel sequences.
    /// </summary>
    public interface IDualChannelSummary
    {
        void Add(IEnumerable<Restricted.LabVIEW.VI.NumericProfiling.Datum> valuesVariance, IEnumerable<Restricted.LabVIEW.VI.NumericProfiling.Datum> valuesGolden);
        void Add(Restricted.LabVIEW.VI.NumericProfiling.Datum valueVariance, Restricted.LabVIEW.VI.NumericProfiling.Datum valueGolden);

        /// <summary>
        /// A settable long that a caller can assign before adding values. The interface does not
        /// tie it to the Add calls.
        /// </summary>
        long ExpectedNumberOfValues { get; set; }
    }

    /// <summary>
    /// The single-channel counterpart of IDualChannelSummary: one Datum or a sequence of them per
    /// Add, plus the same settable expected count.
    /// </summary>
    public interface IBitwiseSummary
    {
        void Add(IEnumerable<Restricted.LabVIEW.VI.NumericProfiling.Datum> data);
        void Add(Restricted.LabVIEW.VI.NumericProfiling.Datum datum);

        long ExpectedNumberOfValues { get; set; }
    }

    /// <summary>
    /// T is covariant (out) and appears only as the GetFor return type, so an INumericAnalysis of a
    /// derived type can be used where one of a base type is expected. It also inherits the progress
    /// members of INotifyProgress.
    /// </summary>
    public interface INumericAnalysis<out T> : INotifyProgress
    {
        NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.INumericProfileDataSet DataSet { get; }

        /// <summary>
        /// A terminal is identified either by node ContentId plus terminal name or by a
        /// TerminalInformation. Contains lets callers test for a terminal before calling GetFor
        /// with the same key.
        /// </summary>
        bool Contains(ContentId nodeId, string terminalName);
        bool Contains(NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.TerminalInformation terminalInformation);

        T GetFor(ContentId nodeId, string terminalName);
        T GetFor(NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling.TerminalInformation terminalInformation);
    }

    /// <summary>
    /// Explicit values 0 and 1, so the numbers stay fixed if the members are reordered.
    /// </summary>
    public enum Operation
    {
        Add = 0,
        Remove = 1
    }

    /// <summary>
    /// Explicit values: Truncate is 0 and therefore the default of an uninitialized field.
    /// </summary>
    public enum RoundingKind
    {
        Truncate = 0,
        Nearest = 1
    }
}
namespace NationalInstruments.VI.SourceModel
{
	#region Interfaces

    /// <summary>
    /// Marked Obsolete without the error flag, so code that uses this interface compiles with a
    /// warning rather than failing.
    /// </summary>
    [Obsolete("RCX providers should not be used for new development. See https://docs.example/docs/DOC-440714 for details on converting to .udr files.")]
	public interface IRcxProvider
	{
        /// <summary>
        /// Yields a sequence of Stream objects. The signature says nothing about who disposes them.
        /// </summary>
        IEnumerable<System.IO.Stream> LoadRcxStreams();
		string RelativePathToResources { get; }
    }

    /// <summary>
    /// Abstraction to register and unregister .udr files.
    /// So UDR's can work cross platform. In particular, it is a design-only service.
    /// </summary>
    public interface IUdrResourceRegistrationService
    {
        /// <summary>
        /// Register and Unregister take a UdrClass, while this method takes a UdrResourceOperation
        /// value to commit.
        /// </summary>
        void CommitResourceOperation(UdrResourceOperation op);
        void RegisterUdr(UdrClass udrClass);
        void UnregisterUdr(UdrClass udrClass);
    }

	/// <summary>
	/// Exposes a single HtmlGenerationHelper2 instance through a read-only property.
	/// </summary>
	public interface IGenerateHtml
	{
        HtmlGenerationHelper2 HtmlGenerationHelper { get; }
	}

	#endregion

	#region Enums

	/// <summary>
	/// Every member has an explicit value, so declaration order does not match numeric order (for
	/// example, Sort1DArray is 1120 inside the array group). Reordering members leaves values
	/// unchanged, but editing a number changes that member's identity. A cast from an int with no
	/// listed member yields an unnamed enum value rather than an error.
	/// </summary>
	public enum PrimitiveKind
	{
		/// <summary>
		/// None is 0, so default(PrimitiveKind) and uninitialized fields read as None.
		/// </summary>
		None = 0

		,ArrayMaxAndMin = 1907
		,Threshold1DArray = 1909
		,Interpolate1DArray = 1905
		,Sort1DArray = 1120
		,Reverse1DArray = 1900
		,Search1DArray = 1901
		,Transpose2DArray = 1902
		,AddArrayElements = 1903
		,MultiplyArrayElements = 1904
		,OrArrayElements = 1910
		,AndArrayElements = 1911
		,Rotate1DArray = 1906
		,Split1DArray = 1908
		,SwapVectorElement = 1912
		,IsEmptyArray = 23063
		,SortArrayOfString = 23065

		,PowerOfX = 1213
		,LogarithmBaseX = 1224
		,PolarToComplex = 1047
		,RealAndImaginaryToComplex = 1046
		,InverseTangent2 = 1228
		,Implies = 1080
		,LogicalShift = 1081
		,Rotate = 1082
		,IsFirstCall = 1083
		,Subtract = 1051
		,Divide = 1053
		,ScaleByPowerOf2 = 1074
		,QuotientAndRemainder = 1056
		,CastUnitBases = 1079
		,RealAndImaginaryToPolar = 23060
		,PolarToRealAndImaginary = 23061
		,YthRootOfX = 23062
		,IsFloatingPointEqual = 23064

		,StringSubset = 1503
		,SearchOrSplitString = 1538
		,IndexStringArray = 1531
		,AppendBooleanString = 1511
		,FormatValue = 1512
		,PickLine = 1510
		,MatchFirstString = 1532
		,MatchBooleanString = 1533
		,MatchPattern = 1535
		,SpreadsheetStringToArray = 1539
		,ArrayToSpreadsheetString = 1540

		,GetCurrentTime = 1303
		,DateTimeToTimestamp = 1308
		,TimestampToDateTime = 1309
		,RandomNumber = 1070

		,Select = 1516
		,ArraySize = 1809
		,RotateLeftWithCarry = 1606
		,RotateRightWithCarry = 1607
		,NumberToBooleanArray = 1814
		,BooleanArrayToNumber = 1815
		,StringToByteArray = 1608
		,ByteArrayToString = 1609

		,Flatten = 1160
		,Unflatten = 1161
		,FlattenToXML = 8400
		,UnflattenFromXML = 8401
		,TypeCast = 1166
		,ArrayToCluster = 1168
		,ClusterToArray = 1169
		,CoerceToType = 2402

		,FormatDateTimeString = 8100
		,ReplaceSubstring = 3913
		,SearchAndReplaceString = 3914
		,FlattenToByteArray = 1164
		,UnflattenFromByteArray = 1165

		,TextToUTF8 = 23066
		,UTF8ToText = 23067


		,IsEqualTo0 = 1113
		,IsGreaterOrEqualTo0 = 1114
		,IsLessOrEqualTo0 = 1115
		,IsNotEqualTo0 = 1116
		,IsGreaterThan0 = 1117
		,IsLessThan0 = 1118
		,IsEmptyStringOrPath = 1112
		,IsDecimalDigit = 1119
		,IsHexadecimalDigit = 1123
		,IsOctalDigit = 1129
		,IsPrintable = 1124
		,IsWhiteSpace = 1125
		,LexicalClass = 1126
		,IsNotANumberOrPathOrRefnum = 1128

		,NumberToDecimalString = 1180
		,NumberToHexadecimalString = 1181
		,NumberToOctalString = 1182
		,NumberToExponentialString = 1505
		,NumberToFractionalString = 1506
		,NumberToEngineeringString = 1183
		,DecimalStringToNumber = 1184
		,HexadecimalStringToNumber = 1185
		,OctalStringToNumber = 1186
		,FloatingPointStringToNumber = 1187
		,ToUpperCase = 1188
		,ToLowerCase = 1189
		,StringLength = 1502
		,ReverseString = 1537
		,RotateString = 1536

		,Not = 1064
		,RoundToNearest = 1055
		,Increment = 1057
		,Decrement = 1058
		,RoundTowardNegativeInfinity = 1075
		,AbsoluteValue = 1054
		,Reciprocal = 1059
		,Negate = 1069
		,SquareRoot = 1060
		,RoundTowardPositiveInfinity = 1076
		,Sign = 1049
		,ComplexConjugate = 1048
		,ComplexToPolar = 1045
		,ComplexToRealImaginary = 1044
		,Exponential = 1211
		,NaturalLogarithm = 1209
		,Exponential2 = 1222
		,NaturalLogarithm2 = 1221
		,PowerOf10 = 1212
		,LogarithmBase10 = 1210
		,PowerOf2 = 1223
		,LogarithmBase2 = 1225
		,ToByteInteger = 1140
		,ToWordInteger = 1141
		,ToLongInteger = 1142
		,ToQuadInteger = 1155
		,ToUnsignedByteInteger = 1143
		,ToUnsignedWordInteger = 1144
		,ToUnsignedLongInteger = 1145
		,ToUnsignedQuadInteger = 1156
		,ToSinglePrecisionFloat = 1146
		,ToDoublePrecisionFloat = 1147
		,ToExtendedPrecisionFloat = 1149
		,ToSinglePrecisionComplex = 1151
		,ToDoublePrecisionComplex = 1152
		,ToExtendedPrecisionComplex = 1154
		,MantissaAndExponent = 1150
		,BooleanToInteger = 1167

		,SwapBytes = 1162
		,SwapWords = 1163

		,Sine = 1200
		,Cosine = 1201
		,Tangent = 1202
		,Cosecant = 1204
		,Secant = 1203
		,Cotangent = 1205
		,InverseSine = 1206
		,InverseCosine = 1207
		,InverseTangent = 1208

		,HyperbolicSine = 1214
		,HyperbolicCosine = 1215
		,HyperbolicTangent = 1216
		,InverseHyperbolicSine = 1217
		,InverseHyperbolicCosine = 1218
		,InverseHyperbolicTangent = 1219

		,Sinc = 1227
		,SineAndCosine = 1220
		,ToTimeStamp = 5560

		,InverseCosecant = 23050
		,InverseSecant = 23051
		,InverseCotangent = 23052
		,HyperbolicCosecant = 23053
		,HyperbolicSecant = 23054
		,HyperbolicCotangent = 23055
		,InverseHyperbolicCosecant = 23056
		,InverseHyperbolicSecant = 23057
		,InverseHyperbolicCotangent = 23058
		,Square = 23059

		,Stop = 1350

        ,FlattenToJSON = 24201
        ,UnflattenFromJSON = 24202

        ,DeleteFileOrFolder = 8056
        ,ListFolder = 8083
        ,CreateFolder = 8055
        ,MoveFileOrFolder = 8068
        ,SetPermissions = 8076
        ,GetPermissions = 8065
        ,CopyFileOrFolder = 8053
        ,GetVolumeInfo = 8067

        ,ToMoreSpecificClass = 8016
        ,ToMoreGenericClass = 8017
        ,PreserveRunTimeClass = 8018
	}

	#endregion
}

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// No explicit values: Label is 0 and Value is 1, so inserting a member before Value shifts its
	/// number.
	/// </summary>
	public enum FormatterType
	{
		Label,
		Value
	}
}

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// GOOP has no explicit value and follows HtmlGeneration = 1, so it is 2.
    /// </summary>
    public enum GenerationTarget
    {
        JavaScriptModel = 0,
        HtmlGeneration = 1,
        GOOP,
    }

    //The type of Element which we will serialize to the HTML.
    public enum HtmlElementType
    {
        /// <summary>
        /// Explicit values keep NIElement at 0, making it the default element type.
        /// </summary>
        NIElement = 0,
        JqxElement = 1,
    }

    //Describes the location of the front panel through which the request is made.
    public enum HtmlFrontPanelLocation
    {
        /// <summary>
        /// Implicit values from IdeEdit 0 through SourcePanel 3. Inserting a member shifts every
        /// later number.
        /// </summary>
        IdeEdit,
        IdeRun,
        DeployedRun,
        SourcePanel
    }

    /// <summary>
    /// Offers two outputs: per-property generation through GenerateJsonProperty, which returns a
    /// bool, and whole-object generation through GenerateJsonObject, which uses a data-item map and
    /// serializer settings.
    /// </summary>
    public interface IGenerateJson
    {
        string JsonModelKind { get; } //Specifies the kind of JSON Model this entity is.
        string HtmlElementName { get; } //Specifies the Element Id of this Element in the HTML.

        /// <summary>
        /// Generates something like this:
        /// lv.nitbmodel.shapes['BC8A2749-E5EC-4ad7-B788-276E75CFE57B'].tickCount = 10;
        /// </summary>
        bool GenerateJsonProperty(string dotNetPropertyName, NationalInstruments.SourceModel.HtmlControlBuilder builder);
        /// <summary>
        /// Generates for example:
        /// {
        ///   tickCount : 10,
        ///   channels : [ "channel1", "channel2" ]
        ///   indicators : [ 0 ]
        /// }
        /// </summary>
        NationalInstruments.SourceModel.HtmlControlBuilder GenerateJsonObject(HtmlDataItemMap dataItemIndexMap, JsonModelSerializerSettings settings);
    }

    //Implemented on Visible Elements (Javascript Shapes) which can have child elements. For example - Scale, Panel, CompositeItems etc.
    //In order to generate the hierarchy on HTML/Javascript, the child elements hold their parents as in the JSON Model.
    public interface IHtmlComponentsHolder
    {
        //Returns all the child elements in order in which they should be rendered.
        IEnumerable<NationalInstruments.SourceModel.Element> GetChildComponents { get; }
    }

    //Implemented on SourceModel.Element which has dynamically generated Text Property, which cannot be serialized along
    //with the other Properties of the Element.
    public interface IHtmlTextComponentHolder
    {
        //Additional Text Property which is combined with the Text Properties of the other NationalInstruments.SourceModel.Element's of
        //the Panel generating HTML.
        Dictionary<string, string> GetTextComponents { get; }
    }
}

namespace NationalInstruments.VI.WebServer
{
    #region Classes
    /// <summary>
    /// Edit is 0 and Run is 1 implicitly. Edit is the default of an unset field.
    /// </summary>
    public enum RequestPanelType
    {
        Edit,
        Run
    }
    #endregion
    #region Interfaces
    /// <summary>
    /// Builds a VIResponse from a file extension, the PanelTypeAndEnvoy pair and the content
    /// provider's response.
    /// </summary>
    public interface IVIResponseProvider
    {
        VIResponse CreateVIResponse(string extension, PanelTypeAndEnvoy panelTypeAndEnvoy, NationalInstruments.WebServer.ContentProviderResponse contentResponse);
    }
    #endregion
}
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Interface for providing information about an RCX resource file
    /// </summary>
    public interface IRcxProviderInfo
    {
        /// <summary>
        /// The namespace array used for .UDR resources. If non-null, .UDR resources will be used instead of the .RCX resources.
        /// </summary>
        [System.ComponentModel.DefaultValue((string)null)]
        IEnumerable<string> UdrNamespace { get; }

        /// <summary>
        /// Whether this file is the primary or primary scripting file.
        /// </summary>
        [System.ComponentModel.DefaultValue(false)]
        bool IsPrimary { get; }
    }
    /// <summary>
    /// A enum to specify the border type for border nodes. Per convention, border nodes are aligned to the left edge of
    /// the source.
    /// </summary>
    public enum BorderNodeType
    {
        /// <summary>
        /// A valid value to use for BorderNodes that need no sizing, for example, Halt icon and Tunnel Pass Thru icon.
        /// </summary>
        None = 0,
        /// <summary>
        /// The sizing values follow None with explicit numbers 1 through 5, so the numbering
        /// survives reordering.
        /// </summary>
        ExecutionSystem = 1,
        TimingError = 2,
        LeftTimingSource = 3,
        /// <summary>
        /// LeftTimingSource and RightTimingSource are separate values (3 and 4) rather than one
        /// value with a side flag.
        /// </summary>
        RightTimingSource = 4,
        TimingStatistics = 5
    }
    /// <summary>
    /// These are const strings, so their values are compiled into every assembly that references
    /// them. Changing one requires rebuilding those assemblies to take effect.
    /// </summary>
    public static class UdrPaletteIdentifiers
    {
        /// <summary>
        /// Palette identifier for User-Defined Resources (.UDR) field designer controls
        /// </summary>
        public const string FieldControlsIdentifier = "UdrFieldControlsPaletteIdentifier";
        /// <summary>
        /// Palette identifier for User-Defined Resources (.UDR) field designer constants
        /// </summary>
        public const string FieldConstantsIdentifier = "UdrFieldConstantsPaletteIdentifier";
    }
}
