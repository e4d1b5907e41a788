// ----------------------------------------
// Warning!!! DO Not Edit the File !!!
// Auto-Generated
// ----------------------------------------
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Analysis.Design
{
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 HistogramMethodSignature(Double[] signal, Int32 lengthSignal, Int32 numberOfBins, Double maximumValue, Double minimumValue, UInt32 inclusion, Int32 outputRepresentation, Double[] histogram, Int32 lengthHistogram, Double[] histogramX, Int32 lengthHistogramX, out Double actualMaximum, out Double actualMinimum, out Int32 actualNumberOfBins, out Int32 samplesOutsideTotal, out Int32 samplesOutsideAbove, out Int32 samplesOutsideBelow);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 LimitTestingConstantTime(Double[] signal, Int32 lengthSignal, Double startTime, Double timeInterval, Double upperLimit, Double lowerLimit, Int32 passRegion, ref Boolean includeUL, ref Boolean includeLL, Double[] testedSignal, Int32 lengthTestedSignal, Boolean[] testResults, Int32 lenTestResults, out Boolean passed);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 LinearFitMethodSignature(Double[] signal, Int32 lengthSignal, Double startTime, Double timeInterval, Double[] weight, Int32 lengthWeight, Double tolerance, UInt16 method, Double slopeMin, Double slopeMax, Double interceptMin, Double interceptMax, Double[] bestFit, Int32 lengthBestFit, out Double slope, out Double intercept, out Double residue);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 NoiseGeneratorGaussianMethodSignature(Double standardDeviation, Int32 seedNumber, Double offset, ref Boolean resetSignal, Double samplesPerSecond, Int32 numberOfSamples, Double[] signal, out Double startTime, out Double timeInterval, Int32 lengthSignal);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 NoiseGeneratorUniformMethodSignature(Double noiseAmplitude, Int32 seedNumber, Double offset, ref Boolean resetSignal, Double samplesPerSecond, Int32 numberOfSamples, Double[] signal, out Double startTime, out Double timeInterval, Int32 lengthSignal);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 OnOffControllerSignature(Double setPoint, Double processVariable, Double controllerHysteresis, Double minimumOnTime, Double minimumOffTime, Double timeInterval, UInt16 action, ref Boolean reset, out Boolean output);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 OnOffPlantSignature(UInt16 action, ref Boolean onOffInput, Double initialState, ref Boolean reinitialize, Double timeInterval, out Double output);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 PContinuousSignature(Byte gainsPattern, Double setPoint, Double processVariable, Double pidGainsProportional, Double outputRangeHigh, Double outputRangeLow, ref Boolean reset, ref Boolean manual, Double manualInput, Double feedForwardInput, Double timeInterval, Double setPointWeightingProportional, out Double output, out Double error, out Double actionsProportional, out Double actionsIntegral, out Double actionsDerivative);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 PDContinuousSignature(Byte gainsPattern, Double setPoint, Double processVariable, Double pidGainsProportional, Double pidGainsDerivative, Double pidGainsFilterCoefficient, Double outputRangeHigh, Double outputRangeLow, ref Boolean reset, ref Boolean manual, Double manualInput, Double feedForwardInput, Double timeInterval, Double setPointWeightingProportional, Double setPointWeightingDerivative, out Double output, out Double error, out Double actionsProportional, out Double actionsIntegral, out Double actionsDerivative);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 PIContinuousSignature(Byte gainsPattern, Double setPoint, Double processVariable, Double pidGainsProportional, Double pidGainsIntegral, Double outputRangeHigh, Double outputRangeLow, ref Boolean reset, ref Boolean manual, Double manualInput, Double feedForwardInput, Double timeInterval, Double setPointWeightingProportional, out Double output, out Double error, out Double actionsProportional, out Double actionsIntegral, out Double actionsDerivative);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 PIDContinuousSignature(Byte gainsPattern, Double setPoint, Double processVariable, Double pidGainsProportional, Double pidGainsIntegral, Double pidGainsDerivative, Double pidGainsFilterCoefficient, Double outputRangeHigh, Double outputRangeLow, ref Boolean reset, ref Boolean manual, Double manualInput, Double feedForwardInput, Double timeInterval, Double setPointWeightingProportional, Double setPointWeightingDerivative, out Double output, out Double error, out Double actionsProportional, out Double actionsIntegral, out Double actionsDerivative);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 PIDPlantSignature(Double input, ref Boolean reinitialize, Double timeInterval, Double staticGain, Double lag, Double delay, Double load, Double initialState, ref Boolean integrator, out Double output);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 PolynomialFitMethodSignature(Double[] signal, Int32 lengthSignal, Double startTime, Double timeInterval, Double[] weight, Int32 lengthWeight, Double tolerance, Int32 order, UInt16 algorithm, UInt16 method, Int32[] constraintOrder, Int32 lengthConstraintOrder, Double[] constraintCoefficient, Int32 lengthConstraintCoefficient, Double[] bestFit, Int32 lengthBestFit, Double[] coefficients, Int32 lengthCoefficients, out Double residue);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 RampPatternByIncrementMethodSignature(Double start, Double end, Double increment, Double timeIntervalIn, out Int32 numberOfSamples, out  Double timeInterval, out  Double startTime, Double[] rampPattern, Int32 lengthRampPattern);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 RampPatternBySamplesMethodSignature(Double start, Double end, ref Boolean excludeEnd, UInt16 type, Double timeIntervalIn, Int32 numberOfSamples, Double[] rampPattern, Int32 lengthRampPattern, out Double startTime, out Double timeInterval);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 ResampleMethodSignature(Double[] signal, Int32 lengthSignal, Double signalStartTime, Double signalTimeInterval, Double resampleTimeInterval, Double resampleStartTime, UInt16 interpolationMode, Double normalizedBandwidth, Double rejection, ref Boolean reset, Double[] resampledSignal, Int32 lengthResampledSignal, out Double resampledSignalStartTime, out Double resampledSignalTimeInterval, out Double usedStartTime, out Double nextStartTime, out Boolean startTimeAdjustedWarning);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 ScalingAndMappingLinearMethodSignature(Double[] signal, Int32 lengthSignal, Double slope, Double intercept, Double[] scaledSignal, Int32 lengthScaledSignal);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 ScalingAndMappingMapRangeMethodSignature(Double[] signal, Int32 lengthSignal, Double preScaledLow, Double preScaledHigh, Double scaledLow, Double scaledHigh, Double[] scaledSignal, Int32 lengthScaledSignal, out Double scale, out Double offset);
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate Int32 ScalingAndMappingNormalizeRangeMethodSignature(Double[] signal, Int32 lengthSignal, Double scaledHigh, Double scaledLow, Double[] scaledSignal, Int32 lengthScaledSignal, out Double scale, out Double offset);
}
