using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary> Function signature stub for the AmplitudeMeasurements_ACDCAndRMS_BasicContinous method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 AmplitudeMeasurementsACDCAndRMSBasicContinuousSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] UInt16 averaging,
        [In] UInt16 window,
        [In] [Out] ref bool reset,
        [Out] out double ACValue,
        [Out] out double DCValue,
        [Out] out double RMSValue);

    /// <summary> Function signature stub for the AmplitudeMeasurements_ACDCAndRMS_SingleShot method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 AmplitudeMeasurementsACDCAndRMSSingleShotSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [Out] out double DCValue,
        [Out] out double ACValue,
        [Out] out double RMSValue);

    /// <summary> Function signature stub for the AmplitudeMeasurements_Peak method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 AmplitudeMeasurementsPeakSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [Out] out double maxPeek,
        [Out] out double minPeek,
        [Out] out double peekToPeek);

    /// <summary> Function signature stub for the BandpassFilter method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 BandpassFilterSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] double lowCutoff,
        [In] double highCutoff,
        [In] Int32 order,
        [In] [Out] ref bool reset,
        [Out] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal);

    /// <summary> Function signature stub for the BandstopFilter method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 BandstopFilterSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] double lowCutoff,
        [In] double highCutoff,
        [In] Int32 order,
        [In] [Out] ref bool reset,
        [Out] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal);

    /// <summary> Function signature stub for the CustomizedFIRFilter method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 CustomizedFIRFilterSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] UInt32 filterType,
        [In] Int32 taps,
        [In] double lowCutoff,
        [In] double highCutoff,
        [In] double[] initialXConditions,
        [In] Int32 lengthInitialX,
        [Out] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal,
        [Out] double[] finalXConditions,
        [In] Int32 lengthFinalX);

    /// <summary> Function signature stub for the CustomizedIIRFilter method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 CustomizedIIRFilterSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] UInt32 filterType,
        [In] Int32 order,
        [In] double lowCutoff,
        [In] double highCutoff,
        [In] double[] initialXConditions,
        [In] Int32 lengthInitialX,
        [In] double[] initialYConditions,
        [In] Int32 lengthInitialY,
        [Out] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal,
        [Out] double[] finalXConditions,
        [In] Int32 lengthFinalX,
        [Out] double[] finalYConditions,
        [In] Int32 lengthFinalY);

    /// <summary> Function signature stub for the FFTSpectrumMagPhaseContinuous method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 FFTSpectrumMagPhaseContinuousMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] UInt32 windowType,
        [In] double windowParameter,
        [In]  [Out] ref bool decibelOn,
        [In]  [Out] ref bool unwrapPhase,
        [In]  [Out] ref bool convertToDegree,
        [In] UInt16 averagingMode,
        [In] UInt16 weightingMode,
        [In] UInt16 numberOfAverages,
        [In]  [Out] ref bool restartAveraging,
        [Out] out bool averagingDone,
        [Out] double[] magnitude,
        [In] Int32 lengthMagnitude,
        [Out] out double startFrequency,
        [Out] out double frequencyInterval,
        [Out] double[] phase,
        [In] Int32 lengthPhase,
        [Out] out double averagesCompleted);

    /// <summary> Function signature stub for the Filter method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 FilterSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] UInt16 filterType,
        [In] double lowCutoff,
        [In] double highCutoff,
        [In] Int32 order,
        [In]  [Out] ref bool reset,
        [Out] double[] phase,
        [In] Int32 lengthPhase,
        [Out] out double startFrequencyPhase,
        [Out] out double frequencyIntervalPhase,
        [Out] double[] magnitude,
        [In] Int32 lengthMagnitude,
        [Out] out double startFrequencyMagnitude,
        [Out] out double frequencyIntervalMagnitude);

    /// <summary> Function signature stub for the HighpassFilter method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 HighpassFilterSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] double cutoff,
        [In] Int32 order,
        [In]  [Out] ref bool reset,
        [Out] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal);

    /// <summary> Function signature stub for the HistogramMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 HistogramMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] Int32 numberOfBins,
        [In] double maximumValue,
        [In] double minimumValue,
        [In] UInt32 inclusion,
        [In] Int32 outputRepresentation,
        [Out] double[] histogram,
        [In] Int32 lengthHistogram,
        [Out] double[] histogramX,
        [In] Int32 lengthHistogramX,
        [Out] out double actualMaximum,
        [Out] out double actualMinimum,
        [Out] out Int32 actualNumberOfBins,
        [Out] out Int32 samplesOutsideTotal,
        [Out] out Int32 samplesOutsideAbove,
        [Out] out Int32 samplesOutsideBelow);

    /// <summary> Function signature stub for the LimitTestingConstantTime method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 LimitTestingConstantTime(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] double upperLimit,
        [In] double lowerLimit,
        [In] Int32 passRegion,
        [In]  [Out] ref bool includeUL,
        [In] [Out] ref bool includeLL,
        [Out] double[] testedSignal,
        [In] Int32 lengthTestedSignal,
        [Out] bool[] testResults,
        [In] Int32 lenTestResults,
        [Out] out bool passed);

    /// <summary> Function signature stub for the LinearFitMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 LinearFitMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] double[] weight,
        [In] Int32 lengthWeight,
        [In] double tolerance,
        [In] UInt16 method,
        [In] double slopeMin,
        [In] double slopeMax,
        [In] double interceptMin,
        [In] double interceptMax,
        [Out] double[] bestFit,
        [In] Int32 lengthBestFit,
        [Out] out double slope,
        [Out] out double intercept,
        [Out] out double residue);

    /// <summary> Function signature stub for the LowpassFilter method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 LowpassFilterSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] double cutoff,
        [In] Int32 order,
        [In]  [Out] ref bool reset,
        [Out] double[] filteredSignal,
        [In] Int32 lengthFilteredSignal);

    /// <summary> Function signature stub for the MultipleToneMeasurementsMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 MultipleToneMeasurementsMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] double threshold,
        [In] Int32 maxNumberOfTones,
        [In] Int32 sorting,
        [In] UInt32 exportMode,
        [Out] double[] amplitude,
        [In] Int32 lengthAmplitude,
        [Out] double[] frequency,
        [In] Int32 lengthFrequency,
        [Out] double[] phase,
        [In] Int32 lengthPhase,
        [Out] out Int32 actualNumberOfTones,
        [Out] double[] exportedWaveform,
        [In] Int32 lengthExportedWaveform,
        [Out] double[] exportedSpectrum,
        [In] Int32 lengthExportedSpectrum,
        [Out] out double startFrequency,
        [Out] out double frequencyResolution);

    /// <summary> Function signature stub for the NoiseGeneratorUniformMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 NoiseGeneratorUniformMethodSignature(
        [In] double noiseAmplitude,
        [In] Int32 seedNumber,
        [In] double offset,
        [In]  [Out] ref bool resetSignal,
        [In] double samplesPerSecond,
        [In] Int32 numberOfSamples,
        [Out] double[] signal,
        [Out] out double startTime,
        [Out] out double timeInterval,
        [In] Int32 lengthSignal);

    /// <summary> Function signature stub for the NoiseGeneratorGaussianMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 NoiseGeneratorGaussianMethodSignature(
        [In] double standardDev,
        [In] Int32 seedNumber,
        [In] double offset,
        [In]  [Out] ref bool resetSignal,
        [In] double samplesPerSecond,
        [In] Int32 numberOfSamples,
        [Out] double[] signal,
        [Out] out double startTime,
        [Out] out double timeInterval,
        [In] Int32 lengthSignal);

    /// <summary> Function signature stub for the OnOffControllerMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 OnOffControllerSignature(
        [In] double setPoint,
        [In] double processVariable,
        [In] double controllerHysteresis,
        [In] double minimumOnTime,
        [In] double minimumOffTime,
        [In] double timeInterval,
        [In] UInt16 action,
        [In]  [Out] ref bool reset,
        [Out] out bool output);

    /// <summary> Function signature stub for the OnOffPlantMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 OnOffPlantSignature(
        [In] UInt16 action,
        [In] [Out] ref bool onOffInput,
        [In] double initialState,
        [In] [Out] ref bool reinitialize,
        [In] double timeInterval,
        [Out] out double output);

    /// <summary> Function signature stub for the OrderEstimationMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 OrderEstimationSignature(
        [In] double samplingFrequency,
        [In] UInt32 filterType,
        [In] double lowerPassFrequency,
        [In] double lowerStopFrequency,
        [In] double higherPassFrequency,
        [In] double higherStopFrequency,
        [Out] out Int32 estimatedOrder);

    /// <summary> Function signature stub for the PContinuousMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 PContinuousSignature(
        [In] byte gainsPattern,
        [In] double setPoint,
        [In] double processVariable,
        [In] double pidGainsProportional,
        [In] double outputRangeHigh,
        [In] double outputRangeLow,
        [In] [Out] ref bool reset,
        [In] [Out] ref bool manual,
        [In] double manualInput,
        [In] double feedForwardInput,
        [In] double timeInterval,
        [In] double setPointWeightingProportional,
        [Out] out double output,
        [Out] out double error,
        [Out] out double actionsProportional,
        [Out] out double actionsIntegral,
        [Out] out double actionsDerivative);

    /// <summary> Function signature stub for the PDContinuousMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 PDContinuousSignature(
        [In] byte gainsPattern,
        [In] double setPoint,
        [In] double processVariable,
        [In] double pidGainsProportional,
        [In] double pidGainsDerivative,
        [In] double pidGainsFilterCoefficient,
        [In] double outputRangeHigh,
        [In] double outputRangeLow,
        [In] [Out] ref bool reset,
        [In] [Out] ref bool manual,
        [In] double manualInput,
        [In] double feedForwardInput,
        [In] double timeInterval,
        [In] double setPointWeightingProportional,
        [In] double setPointWeightingDerivative,
        [Out] out double output,
        [Out] out double error,
        [Out] out double actionsProportional,
        [Out] out double actionsIntegral,
        [Out] out double actionsDerivative);

    /// <summary> Function signature stub for the PIContinuousMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 PIContinuousSignature(
        [In] byte gainsPattern,
        [In] double setPoint,
        [In] double processVariable,
        [In] double pidGainsProportional,
        [In] double pidGainsIntegral,
        [In] double outputRangeHigh,
        [In] double outputRangeLow,
        [In] [Out] ref bool reset,
        [In] [Out] ref bool manual,
        [In] double manualInput,
        [In] double feedForwardInput,
        [In] double timeInterval,
        [In] double setPointWeightingProportional,
        [Out] out double output,
        [Out] out double error,
        [Out] out double actionsProportional,
        [Out] out double actionsIntegral,
        [Out] out double actionsDerivative);

    /// <summary> Function signature stub for the PIDContinuousMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 PIDContinuousSignature(
        [In] byte gainsPattern,
        [In] double setPoint,
        [In] double processVariable,
        [In] double pidGainsProportional,
        [In] double pidGainsIntegral,
        [In] double pidGainsDerivative,
        [In] double pidGainsFilterCoefficient,
        [In] double outputRangeHigh,
        [In] double outputRangeLow,
        [In] [Out] ref bool reset,
        [In] [Out] ref bool manual,
        [In] double manualInput,
        [In] double feedForwardInput,
        [In] double timeInterval,
        [In] double setPointWeightingProportional,
        [In] double setPointWeightingDerivative,
        [Out] out double output,
        [Out] out double error,
        [Out] out double actionsProportional,
        [Out] out double actionsIntegral,
        [Out] out double actionsDerivative);

    /// <summary> Function signature stub for the PIDPlantMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 PIDPlantSignature(
        [In] double input,
        [In] [Out] ref bool reinitialize,
        [In] double timeInterval,
        [In] double staticGain,
        [In] double lag,
        [In] double delay,
        [In] double load,
        [In] double initialState,
        [In] [Out] ref bool integrator,
        [Out] out double output);

    /// <summary> Function signature stub for the PolynomialFitMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 PolynomialFitMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] double[] weight,
        [In] Int32 lengthWeight,
        [In] double tolerance,
        [In] Int32 order,
        [In] UInt16 algorithm,
        [In] UInt16 method,
        [In] Int32[] constraintOrder,
        [In] Int32 lengthConstraintOrder,
        [In] double[] constraintCoefficient,
        [In] Int32 lengthConstraintCoefficient,
        [Out] double[] bestFit,
        [In] Int32 lengthBestFit,
        [Out] double[] coefficients,
        [In] Int32 lengthCoefficients,
        [Out] out double residue);

    /// <summary> Function signature stub for the PulseMeasurementsMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 PulseMeasurementsMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] UInt16 polarity,
        [In] Int32 pulseNumber,
        [In] double highRefLevelIn,
        [In] double midRefLevelIn,
        [In] double lowRefLevelIn,
        [In] UInt16 refUnitsIn,
        [In] UInt32 method,
        [In] Int32 histogramSize,
        [In] UInt16 histogramMethod,
        [In] double reserved,
        [Out] out double period,
        [Out] out double pulseDuration,
        [Out] out double dutyCycle,
        [Out] out double pulseCenter,
        [Out] out double highRefLevelOut,
        [Out] out double midRefLevelOut,
        [Out] out double lowRefLevelOut,
        [Out] out UInt16 refUnits);

    /// <summary> Function signature stub for the RampPatternByIncrementMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 RampPatternByIncrementMethodSignature(
        [In] double start,
        [In] double end,
        [In] double increment,
        [In] double timeIntervalIn,
        [Out] out Int32 numberOfSamples,
        [Out] out double timeInterval,
        [Out] out double startTime,
        [Out] double[] rampPattern,
        [In] Int32 lengthRampPattern);

    /// <summary> Function signature stub for the RampPatternBySamplesMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 RampPatternBySamplesMethodSignature(
        [In] double start,
        [In] double end,
        [In] [Out] ref bool excludeEnd,
        [In] UInt16 type,
        [In] double timeIntervalIn,
        [In] Int32 numberOfSamples,
        [Out] double[] rampPattern,
        [In] Int32 lengthRampPattern,
        [Out] out double startTime,
        [Out] out double timeInterval);

    /// <summary> Function signature stub for the ScalingAndMappingNormalize Range method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 ScalingAndMappingNormalizeRangeMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double scaledHigh,
        [In] double scaledLow,
        [Out] double[] scaledSignal,
        [In] Int32 lengthScaledSignal,
        [Out] out double scale,
        [Out] out double offset);

    /// <summary> Function signature stub for the ScalingAndMappingMapRange method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 ScalingAndMappingMapRangeMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double preScaledLow,
        [In] double preScaledHigh,
        [In] double scaledLow,
        [In] double scaledHigh,
        [Out] double[] scaledSignal,
        [In] Int32 lengthScaledSignal,
        [Out] out double scale,
        [Out] out double offset);

    /// <summary> Function signature stub for the ScalingAndMappingLinear method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 ScalingAndMappingLinearMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double slope,
        [In] double intercept,
        [Out] double[] scaledSignal,
        [In] Int32 lengthScaledSignal);

    /// <summary> Function signature stub for the ResampleMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 ResampleMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double signalStartTime,
        [In] double signalTimeInterval,
        [In] double resampleTimeInterval,
        [In] double resampleStartTime,
        [In] UInt16 interpolationMode,
        [In] double normalizedBandwidth,
        [In] double rejection,
        [In]  [Out] ref bool reset,
        [Out] double[] resampledSignal,
        [In] Int32 lengthResampledSignal,
        [Out] out double resampledSignalStartTime,
        [Out] out double resampledSignalTimeInterval,
        [Out] out double usedStartTime,
        [Out] out double nextStartTime,
        [Out] out bool startTimeAdjustedWarning);

    /// <summary> Function signature stub for the SignalCorrelationAutoMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 SignalCorrelationAutoSignature(
        [In] double[] vector,
        [In] Int32 lengthVector,
        [In] double startTime,
        [In] double timeInterval,
        [In] UInt32 normalization,
        [Out] double[] correlation,
        [In] Int32 lengthCorrelation);

    /// <summary> Function signature stub for the SignalCorrelationCrossMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 SignalCorrelationCrossSignature(
        [In] double[] vector1,
        [In] Int32 lengthVector1,
        [In] double startTimeVector1,
        [In] double timeIntervalVector1,
        [In] double[] vector2,
        [In] Int32 lengthVector2,
        [In] double startTimeVector2,
        [In] double timeIntervalVector2,
        [In] UInt32 normalization,
        [In] UInt32 algorithm,
        [Out] double[] correlation,
        [In] Int32 lengthCorrelation);

    /// <summary> Function signature stub for the SingleToneMeasurementsMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 SingleToneMeasurementsMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] double centerFrequency,
        [In] double frequencyWidth,
        [In] UInt32 exportMode,
        [Out] out double amplitude,
        [Out] out double frequency,
        [Out] out double phase,
        [Out] double[] exportedWaveform,
        [In] Int32 lengthExportedWaveform,
        [Out] double[] exportedSpectrum,
        [In] Int32 lengthExportedSpectrum,
        [Out] out double startFrequency,
        [Out] out double frequencyResolution);

    /// <summary> Function signature stub for the Spectrum_Measurements method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 SpectrumMeasurementsMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] UInt32 window,
        [In] [Out] ref bool decibelOn,
        [In] [Out] ref bool convertToDegree,
        [In] UInt16 measurement,
        [Out] double[] magnitude,
        [In] Int32 lengthMagnitude,
        [Out] double[] phase,
        [In] Int32 lengthPhase,
        [Out] out double startFrequency,
        [Out] out double frequencyInterval);

    /// <summary> Function signature stub for the Statistics method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 StatisticsMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [Out] out double median,
        [Out] out double mode,
        [Out] out double mean,
        [Out] out double standardDev,
        [Out] out double variance,
        [In] [Out] double[] interquartileRange,
        [In] Int32 lengthInterquartileRangeIn,
        [Out] out Int32 lengthInterquartileRangeOut,
        [Out] out double range,
        [Out] out double max,
        [Out] out double min);

    /// <summary> Function signature stub for the TransitionMeasurementsMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 TransitionMeasurementsMethodSignature(
        [In] double[] signal,
        [In] Int32 lengthSignal,
        [In] double startTime,
        [In] double timeInterval,
        [In] UInt16 polarity,
        [In] Int32 edgeNumber,
        [In] double highRefLevelIn,
        [In] double midRefLevelIn,
        [In] double lowRefLevelIn,
        [In] UInt16 refUnitsIn,
        [In] UInt32 method,
        [In] Int32 histogramSize,
        [In] UInt16 histogramMethod,
        [In] double reserved,
        [Out] out double slope,
        [Out] out double transitionDuration,
        [Out] out double preUndershoot,
        [Out] out double preOvershoot,
        [Out] out double postUndershoot,
        [Out] out double postOvershoot,
        [Out] out double startTransitionTime,
        [Out] out double endTransitionTime,
        [Out] out double highRefLevel,
        [Out] out double midRefLevel,
        [Out] out double lowRefLevel,
        [Out] out UInt16 refUnits);

    /// <summary> Function signature stub for the WaveGeneratorSawtoothMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 WaveGeneratorSawtoothMethodSignature(
        [In] double frequency,
        [In] double amplitude,
        [In] double phaseIn,
        [In] double samplesPerSecond,
        [In]  [Out] ref bool resetSignal,
        [In] Int32 numberOfSamples,
        [In] double offset,
        [Out] out double phaseOut,
        [Out] double[] signal,
        [Out] out double startTime,
        [Out] out double timeInterval,
        [In] Int32 lengthSignal);

    /// <summary> Function signature stub for the WaveGeneratorSineMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 WaveGeneratorSineMethodSignature(
        [In] double frequency,
        [In] double phaseIn,
        [In] double amplitude,
        [In] double offset,
        [In] double samplesPerSecond,
        [In] Int32 numberOfSamples,
        [In]  [Out] ref bool resetSignal,
        [Out] double[] signal,
        [Out] out double startTime,
        [Out] out double timeInterval,
        [Out] out double phaseOut,
        [In] Int32 lengthSignal);

    /// <summary> Function signature stub for the WaveGeneratorSquareMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 WaveGeneratorSquareMethodSignature(
        [In] double dutyCycle,
        [In] Int32 numberOfSamples,
        [In] double samplesPerSecond,
        [In] double phaseIn,
        [In] double amplitude,
        [In] double offset,
        [In]  [Out] ref bool resetSignal,
        [In] double frequency,
        [Out] out double phaseOut,
        [Out] out double startTime,
        [Out] out double timeInterval,
        [Out] double[] signal,
        [In] Int32 lengthSignal);

    /// <summary> Function signature stub for the WaveGeneratorTriangleMethod method. </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate Int32 WaveGeneratorTriangleMethodSignature(
        [In] double frequency,
        [In] double amplitude,
        [In] double phaseIn,
        [In] double samplesPerSecond,
        [In] [Out] ref bool resetSignal,
        [In] Int32 numberOfSamples,
        [In] double offset,
        [Out] double[] signal,
        [Out] out double startTime,
        [Out] out double timeInterval,
        [Out] out double phaseOut,
        [In] Int32 lengthSignal);
}
