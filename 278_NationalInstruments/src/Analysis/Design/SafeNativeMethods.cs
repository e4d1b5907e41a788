/*
 * Binds managed delegate types to functions exported by a native analysis shared library, and
 * loads both the library and each function on first use. The AnalysisLibrary getter builds the
 * library path from a pseudo-path token and first checks that the native runtime execution library
 * is loaded. It then caches the resulting library object in a static field. Each function property
 * asks that cached library for one export by its exact name and keeps the returned delegate in its
 * own static field, so later reads skip the lookup. Callers only read properties, and no call
 * order is needed beyond that.
 */
namespace NationalInstruments.Analysis.Design
{
  using System.Security;
  using NationalInstruments.Core;
  using NationalInstruments.Core.IO;
  using NationalInstruments.NativeTarget.Runtime;
  using NationalInstruments.SourceModel;
  using NationalInstruments.SourceModel.Envoys;

  /// <summary>
  /// Holds only static caches and lazy getters. Nothing here calls the native functions itself; it
  /// only hands out delegates that callers invoke.
  /// </summary>
  internal static class SafeNativeMethods
  {
    #region AnalysisLibrary

    /// <summary>
    /// Stays null until the first read of AnalysisLibrary. After a successful construction it is
    /// never reassigned, so every function property below shares this one library object.
    /// </summary>
    private static NativeSharedLibrary _analysisLibrary;

    /// <summary>Gets the Shared Library for Analysis library.</summary>
    public static NativeSharedLibrary AnalysisLibrary
    {
      get
      {
        // If the constructor below throws, the assignment never happens and the field stays null,
        // so the next read attempts the whole load again.
        if (_analysisLibrary == null)
        {
          // Runs before the library object is created, so the native runtime is checked first.
          // Swapping these two lines would let the analysis library be constructed without that
          // check.
          NativeRuntimeExecutionLibrary.VerifyLoaded();
          // The path is the resource providers directory, resolved from its pseudo-path token at
          // first access, joined with a relative subfolder and file name. That part is written as
          // a verbatim string with a backslash separator.
          _analysisLibrary = new NativeSharedLibrary(LongPath.Combine(FileStorageManager.ResolvePseudoPath(PseudoPathTokens.ResourceProvidersDirectoryPseudoPath), @"AnalysisDLL\AnalysisTestpanels.dll"), false);
        }

        return _analysisLibrary;
      }
    }
    #endregion

    #region FunctionPointers

    /// <summary>
    /// Every function pointer below follows the same pattern: a private static field caching the
    /// delegate and a public getter that fills it on first read.
    /// </summary>
    private static LinearFitMethodSignature _linearFit;
    public static LinearFitMethodSignature LinearFit
    {
      // The ?? operator returns the cached delegate when it is set. Otherwise it loads the export
      // named "LinearFit", stores it and returns it, all in one expression. Reading this property
      // forces AnalysisLibrary to load the library first. If LoadFunction returned null, the field
      // would stay null and each later read would look the export up again.
      get { return _linearFit ?? (_linearFit = AnalysisLibrary.LoadFunction<LinearFitMethodSignature>("LinearFit")); }
    }

    private static PolynomialFitMethodSignature _polynomialFit;
    public static PolynomialFitMethodSignature PolynomialFit
    {
      get { return _polynomialFit ?? (_polynomialFit = AnalysisLibrary.LoadFunction<PolynomialFitMethodSignature>("PolynomialFit")); }
    }

    private static WaveGeneratorSineMethodSignature _waveGeneratorSine;
    public static WaveGeneratorSineMethodSignature WaveGeneratorSine
    {
      get { return _waveGeneratorSine ?? (_waveGeneratorSine = AnalysisLibrary.LoadFunction<WaveGeneratorSineMethodSignature>("WaveGeneratorSine")); }
    }

    private static WaveGeneratorSawtoothMethodSignature _waveGeneratorSawtooth;
    public static WaveGeneratorSawtoothMethodSignature WaveGeneratorSawtooth
    {
      get { return _waveGeneratorSawtooth ?? (_waveGeneratorSawtooth = AnalysisLibrary.LoadFunction<WaveGeneratorSawtoothMethodSignature>("WaveGeneratorSawtooth")); }
    }

    private static WaveGeneratorSquareMethodSignature _waveGeneratorSquare;
    public static WaveGeneratorSquareMethodSignature WaveGeneratorSquare
    {
      get { return _waveGeneratorSquare ?? (_waveGeneratorSquare = AnalysisLibrary.LoadFunction<WaveGeneratorSquareMethodSignature>("WaveGeneratorSquare")); }
    }

    private static WaveGeneratorTriangleMethodSignature _waveGeneratorTriangle;
    public static WaveGeneratorTriangleMethodSignature WaveGeneratorTriangle
    {
      get { return _waveGeneratorTriangle ?? (_waveGeneratorTriangle = AnalysisLibrary.LoadFunction<WaveGeneratorTriangleMethodSignature>("WaveGeneratorTriangle")); }
    }

    private static NoiseGeneratorUniformMethodSignature _noiseGeneratorUniform;
    public static NoiseGeneratorUniformMethodSignature NoiseGeneratorUniform
    {
      get { return _noiseGeneratorUniform ?? (_noiseGeneratorUniform = AnalysisLibrary.LoadFunction<NoiseGeneratorUniformMethodSignature>("NoiseGeneratorUniform")); }
    }

    private static NoiseGeneratorGaussianMethodSignature _noiseGeneratorGaussian;
    public static NoiseGeneratorGaussianMethodSignature NoiseGeneratorGaussian
    {
      get { return _noiseGeneratorGaussian ?? (_noiseGeneratorGaussian = AnalysisLibrary.LoadFunction<NoiseGeneratorGaussianMethodSignature>("NoiseGeneratorGaussian")); }
    }

    private static RampPatternBySamplesMethodSignature _rampPatternBySamples;
    public static RampPatternBySamplesMethodSignature RampPatternBySamples
    {
      // The export name carries a "Waveform" suffix that the property name drops. The string, not
      // the property name, must match the native export, and the same holds for
      // RampPatternByIncrement below.
      get { return _rampPatternBySamples ?? (_rampPatternBySamples = AnalysisLibrary.LoadFunction<RampPatternBySamplesMethodSignature>("RampPatternBySamplesWaveform")); }
    }

    private static RampPatternByIncrementMethodSignature _rampPatternByIncrement;
    public static RampPatternByIncrementMethodSignature RampPatternByIncrement
    {
      get { return _rampPatternByIncrement ?? (_rampPatternByIncrement = AnalysisLibrary.LoadFunction<RampPatternByIncrementMethodSignature>("RampPatternByIncrementWaveform")); }
    }

    private static HistogramMethodSignature _histogram;

    public static HistogramMethodSignature Histogram
    {
        // Here the native entry point is the single-shot, one-channel histogram variant, so the
        // export string cannot be derived from the property name.
        get { return _histogram ?? (_histogram = AnalysisLibrary.LoadFunction<HistogramMethodSignature>("Histogram_SingleShot_1Chan")); }
    }

    private static MultipleToneMeasurementsMethodSignature _multipleToneMeasurements;

    public static MultipleToneMeasurementsMethodSignature MultipleToneMeasurements
    {
        // The property and the export put their words in a different order
        // (MultipleToneMeasurements versus ToneMeasurementsMultipleTone). Renaming one does not
        // change the other, and the same applies to SingleToneMeasurements below.
        get { return _multipleToneMeasurements ?? (_multipleToneMeasurements = AnalysisLibrary.LoadFunction<MultipleToneMeasurementsMethodSignature>("ToneMeasurementsMultipleTone")); }
    }

    private static SingleToneMeasurementsMethodSignature _singleToneMeasurements;

    public static SingleToneMeasurementsMethodSignature SingleToneMeasurements
    {
        get { return _singleToneMeasurements ?? (_singleToneMeasurements = AnalysisLibrary.LoadFunction<SingleToneMeasurementsMethodSignature>("ToneMeasurementsSingleTone")); }
    }

    private static SpectrumMeasurementsMethodSignature _spectrumMeasurements;

    public static SpectrumMeasurementsMethodSignature SpectrumMeasurements
    {
        get { return _spectrumMeasurements ?? (_spectrumMeasurements = AnalysisLibrary.LoadFunction<SpectrumMeasurementsMethodSignature>("SpectrumMeasurements")); }
    }

    private static FFTSpectrumMagPhaseContinuousMethodSignature _fftSpectrumMagPhaseContinuous;

    public static FFTSpectrumMagPhaseContinuousMethodSignature FFTSpectrumMagPhaseContinuous
    {
        // The export string uses "Fft" casing while the delegate type and property use "FFT". The
        // string is passed to LoadFunction exactly as written, so it must keep the export's own
        // casing.
        get { return _fftSpectrumMagPhaseContinuous ?? (_fftSpectrumMagPhaseContinuous = AnalysisLibrary.LoadFunction<FFTSpectrumMagPhaseContinuousMethodSignature>("FftSpectrumMagPhaseContinuous")); }
    }

    private static SignalCorrelationAutoSignature _signalCorrelationAuto;

    public static SignalCorrelationAutoSignature SignalCorrelationAuto
    {
        get { return _signalCorrelationAuto ?? (_signalCorrelationAuto = AnalysisLibrary.LoadFunction<SignalCorrelationAutoSignature>("SignalCorrelationAuto")); }
    }

    private static SignalCorrelationCrossSignature _signalCorrelationCross;

    public static SignalCorrelationCrossSignature SignalCorrelationCross
    {
        get { return _signalCorrelationCross ?? (_signalCorrelationCross = AnalysisLibrary.LoadFunction<SignalCorrelationCrossSignature>("SignalCorrelationCross")); }
    }

    private static AmplitudeMeasurementsPeakSignature _amplitudeMeasurementsPeak;

    public static AmplitudeMeasurementsPeakSignature AmplitudeMeasurementsPeak
    {
        get { return _amplitudeMeasurementsPeak ?? (_amplitudeMeasurementsPeak = AnalysisLibrary.LoadFunction<AmplitudeMeasurementsPeakSignature>("AmplitudeMeasurementsPeakAmplitude")); }
    }

    private static AmplitudeMeasurementsACDCAndRMSBasicContinuousSignature _amplitudeMeasurementsACDCAndRMSBasicContinuous;

    public static AmplitudeMeasurementsACDCAndRMSBasicContinuousSignature AmplitudeMeasurementsACDCAndRMSBasicContinuous
    {
        get { return _amplitudeMeasurementsACDCAndRMSBasicContinuous ?? (_amplitudeMeasurementsACDCAndRMSBasicContinuous = AnalysisLibrary.LoadFunction<AmplitudeMeasurementsACDCAndRMSBasicContinuousSignature>("AmplitudeMeasurementsACDCAndRMSBasicContinuous")); }
    }

    private static AmplitudeMeasurementsACDCAndRMSSingleShotSignature _amplitudeMeasurementsACDCAndRMSSingleShot;

    public static AmplitudeMeasurementsACDCAndRMSSingleShotSignature AmplitudeMeasurementsACDCAndRMSSingleShot
    {
        // The continuous variant above looks up an export with the property's own name. This
        // single-shot export instead uses an underscore-separated name with a one-channel suffix.
        get { return _amplitudeMeasurementsACDCAndRMSSingleShot ?? (_amplitudeMeasurementsACDCAndRMSSingleShot = AnalysisLibrary.LoadFunction<AmplitudeMeasurementsACDCAndRMSSingleShotSignature>("Amplitude_Measurements_AC_DC_and_RMS_Single_Shot_1Chan")); }
    }

    private static PulseMeasurementsMethodSignature _pulseMeasurements;

    public static PulseMeasurementsMethodSignature PulseMeasurements
    {
        get { return _pulseMeasurements ?? (_pulseMeasurements = AnalysisLibrary.LoadFunction<PulseMeasurementsMethodSignature>("PulseMeasurements")); }
    }

    private static TransitionMeasurementsMethodSignature _transitionMeasurements;

    public static TransitionMeasurementsMethodSignature TransitionMeasurements
    {
        get { return _transitionMeasurements ?? (_transitionMeasurements = AnalysisLibrary.LoadFunction<TransitionMeasurementsMethodSignature>("TransitionMeasurements")); }
    }

    private static FilterSignature _filter;

    public static FilterSignature Filter
    {
        // The generic Filter property resolves to the Butterworth magnitude and phase response
        // export. OrderEstimation below resolves to the Butterworth order estimation export.
        get { return _filter ?? (_filter = AnalysisLibrary.LoadFunction<FilterSignature>("FilterButterworthMagPhaseResponse")); }
    }

    private static OrderEstimationSignature _orderEstimation;

    public static OrderEstimationSignature OrderEstimation
    {
        get { return _orderEstimation ?? (_orderEstimation = AnalysisLibrary.LoadFunction<OrderEstimationSignature>("FilterButterworthOrderEstimation")); }
    }

    private static LowpassFilterSignature _lowpassFilter;

    public static LowpassFilterSignature LowpassFilter
    {
        get { return _lowpassFilter ?? (_lowpassFilter = AnalysisLibrary.LoadFunction<LowpassFilterSignature>("LowpassFilter")); }
    }

    private static HighpassFilterSignature _highpassFilter;

    public static HighpassFilterSignature HighpassFilter
    {
        get { return _highpassFilter ?? (_highpassFilter = AnalysisLibrary.LoadFunction<HighpassFilterSignature>("HighpassFilter")); }
    }

    private static BandstopFilterSignature _bandstopFilter;

    public static BandstopFilterSignature BandstopFilter
    {
        get { return _bandstopFilter ?? (_bandstopFilter = AnalysisLibrary.LoadFunction<BandstopFilterSignature>("BandstopFilter")); }
    }

    private static BandpassFilterSignature _bandpassFilter;

    public static BandpassFilterSignature BandpassFilter
    {
        get { return _bandpassFilter ?? (_bandpassFilter = AnalysisLibrary.LoadFunction<BandpassFilterSignature>("BandpassFilter")); }
    }

    private static CustomizedFIRFilterSignature _customizedFIRFilter;

    public static CustomizedFIRFilterSignature CustomizedFilterFIR
    {
        // The property name orders its words as CustomizedFilterFIR, while the field, delegate
        // type and export each use another order. Callers reach it only through this property
        // name.
        get { return _customizedFIRFilter ?? (_customizedFIRFilter = AnalysisLibrary.LoadFunction<CustomizedFIRFilterSignature>("FilterFIRCustomized")); }
    }

    private static CustomizedIIRFilterSignature _customizedIIRFilter;

    public static CustomizedIIRFilterSignature CustomizedFilterIIR
    {
        get { return _customizedIIRFilter ?? (_customizedIIRFilter = AnalysisLibrary.LoadFunction<CustomizedIIRFilterSignature>("FilterIIRCustomized")); }
    }

    private static ScalingAndMappingLinearMethodSignature _scalingAndMappingLinear;

    public static ScalingAndMappingLinearMethodSignature ScalingAndMappingLinear
    {
        get { return _scalingAndMappingLinear ?? (_scalingAndMappingLinear = AnalysisLibrary.LoadFunction<ScalingAndMappingLinearMethodSignature>("ScalingAndMappingLinear")); }
    }

    private static ScalingAndMappingNormalizeRangeMethodSignature _scalingAndMappingNormalizeRange;

    public static ScalingAndMappingNormalizeRangeMethodSignature ScalingAndMappingNormalizeRange
    {
        // The normalize-range and map-range exports spell "and" in lowercase and add a waveform
        // one-channel suffix, unlike the ScalingAndMappingLinear export above.
        get { return _scalingAndMappingNormalizeRange ?? (_scalingAndMappingNormalizeRange = AnalysisLibrary.LoadFunction<ScalingAndMappingNormalizeRangeMethodSignature>("ScalingandMapping_NormalizeRange_Waveform_1Chan")); }
    }

    private static ScalingAndMappingMapRangeMethodSignature _scalingAndMappingMapRange;

    public static ScalingAndMappingMapRangeMethodSignature ScalingAndMappingMapRange
    {
        get { return _scalingAndMappingMapRange ?? (_scalingAndMappingMapRange = AnalysisLibrary.LoadFunction<ScalingAndMappingMapRangeMethodSignature>("ScalingandMapping_MapRanges_Waveform_1Chan")); }
    }

    private static ResampleMethodSignature _resample;

    public static ResampleMethodSignature Resample
    {
        // Resample resolves to the constant-to-constant continuous export, not to an export named
        // after the property.
        get { return _resample ?? (_resample = AnalysisLibrary.LoadFunction<ResampleMethodSignature>("ResampleConstantToConstantContinuous")); }
    }

    private static LimitTestingConstantTime _limitTestingConstantTime;

    /// <summary>
    /// The delegate type here is named LimitTestingConstantTime without the Signature suffix the
    /// other types carry, and the property name adds "Measurement". The export string matches the
    /// type name.
    /// </summary>
    public static LimitTestingConstantTime LimitTestingConstantTimeMeasurement
    {
        get { return _limitTestingConstantTime ?? (_limitTestingConstantTime = AnalysisLibrary.LoadFunction<LimitTestingConstantTime>("LimitTestingConstantTime")); }
    }

    private static StatisticsMethodSignature _statistics;

    public static StatisticsMethodSignature Statistics
    {
        get { return _statistics ?? (_statistics = AnalysisLibrary.LoadFunction<StatisticsMethodSignature>("Statistics")); }
    }

    private static OnOffControllerSignature _onOffController;

    public static OnOffControllerSignature OnOffController
    {
        get { return _onOffController ?? (_onOffController = AnalysisLibrary.LoadFunction<OnOffControllerSignature>("OnOffController")); }
    }

    private static OnOffPlantSignature _onOffPlant;

    public static OnOffPlantSignature OnOffPlant
    {
        // The plant property loads an export whose name differs entirely from the property name,
        // so searching the native library for "OnOffPlant" would not find it.
        get { return _onOffPlant ?? (_onOffPlant = AnalysisLibrary.LoadFunction<OnOffPlantSignature>("OnOffTestHouse")); }
    }

    private static PIDPlantSignature _pidPlant;

    public static PIDPlantSignature PIDPlant
    {
        get { return _pidPlant ?? (_pidPlant = AnalysisLibrary.LoadFunction<PIDPlantSignature>("PIDPlant")); }
    }

    private static PIDContinuousSignature _pidContinuous;

    public static PIDContinuousSignature PIDContinuous
    {
        // PIDContinuous, PIContinuous, PDContinuous and PContinuous each cache a separate delegate
        // in their own field, so loading one does not load the others.
        get { return _pidContinuous ?? (_pidContinuous = AnalysisLibrary.LoadFunction<PIDContinuousSignature>("PIDContinuous")); }
    }

    private static PIContinuousSignature _piContinuous;

    public static PIContinuousSignature PIContinuous
    {
        get { return _piContinuous ?? (_piContinuous = AnalysisLibrary.LoadFunction<PIContinuousSignature>("PIContinuous")); }
    }

    private static PDContinuousSignature _pdContinuous;

    public static PDContinuousSignature PDContinuous
    {
        get { return _pdContinuous ?? (_pdContinuous = AnalysisLibrary.LoadFunction<PDContinuousSignature>("PDContinuous")); }
    }

    private static PContinuousSignature _pContinuous;

    public static PContinuousSignature PContinuous
    {
        // This is the last lazy property. A new export needs a matching delegate type, a private
        // static field and a getter in this same pattern, with the export name written exactly as
        // the native library exposes it.
        get { return _pContinuous ?? (_pContinuous = AnalysisLibrary.LoadFunction<PContinuousSignature>("PContinuous")); }
    }

    #endregion
  }
}
