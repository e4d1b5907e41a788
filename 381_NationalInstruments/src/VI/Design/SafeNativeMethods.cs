/*
 * Exposes routines from one native analysis library as cached delegates, loading the library and
 * each entry point only on first use. AnalysisLibrary first checks that the native runtime
 * execution library is loaded, then opens the analysis DLL from the resource providers directory
 * and keeps it in a static field. Every other property asks that library for a function by export
 * name and stores the delegate in its own static field, so later reads return the stored delegate.
 * Several properties load an export whose name differs from the property's, so the string, not the
 * property name, decides which native function is bound.
 */
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// P.Invoke for AnalysisDLL.stubs
    /// </summary>
    public static class SafeNativeMethods
    {
        /// <summary>
        /// Null until AnalysisLibrary is first read; after that it holds the one library instance
        /// from which every entry point below is loaded.
        /// </summary>
        private static NativeSharedLibrary _analysisLibrary;

        /// <summary>
        /// Gets the run-time library for utilities.
        /// </summary>
        public static NativeSharedLibrary AnalysisLibrary
        {
            get
            {
                if (_analysisLibrary == null)
                {
                    // This runtime check comes before the analysis DLL is opened, and because it
                    // sits inside the null check it runs only on the access that performs the
                    // load.
                    NativeRuntimeExecutionLibrary.VerifyLoaded();
                    // The DLL path is built at run time from the resolved resource providers
                    // pseudo path, so it follows wherever that directory resolves to on the
                    // running machine.
                    _analysisLibrary = new NativeSharedLibrary(LongPath.Combine(FileStorageManager.ResolvePseudoPath(PseudoPathTokens.ResourceProvidersDirectoryPseudoPath), "AnalysisDLL\\AnalysisTestpanels.dll"), false);
                }
                // Later reads return the stored library without repeating the runtime check or the
                // load.
                return _analysisLibrary;
            }
        }

        #region TestPanelsInternal

        /// <summary>
        /// Every pair below follows one pattern: a static field that starts null and a property
        /// that loads the named export from AnalysisLibrary on first read and stores it. Because of
        /// the ?? operator, a load that yields null is tried again on the next read. Reading any of
        /// these properties first forces the library itself to load.
        /// </summary>
        private static LinearFitMethodSignature _linearFit;
        public static LinearFitMethodSignature LinearFit
        {
            get
            {
                // The delegate type fixes how arguments are passed to the LinearFit export, so it
                // has to agree with that native function's parameters.
                return _linearFit ?? (_linearFit = AnalysisLibrary.LoadFunction<LinearFitMethodSignature>("LinearFit"));
            }
        }

        /// <summary>
        /// As with LinearFit, the property name and the export name are the same here.
        /// </summary>
        private static PolynomialFitMethodSignature _polynomialFit;
        public static PolynomialFitMethodSignature PolynomialFit
        {
            get
            {
                return _polynomialFit ?? (_polynomialFit = AnalysisLibrary.LoadFunction<PolynomialFitMethodSignature>("PolynomialFit"));
            }
        }

        /// <summary>
        /// Each of the four periodic wave generators that follow loads an export spelled exactly
        /// like its property, and each is cached on its own, so using one loads only that one.
        /// </summary>
        private static WaveGeneratorSineMethodSignature _waveGeneratorSine;
        public static WaveGeneratorSineMethodSignature WaveGeneratorSine
        {
            get
            {
                return _waveGeneratorSine ?? (_waveGeneratorSine = AnalysisLibrary.LoadFunction<WaveGeneratorSineMethodSignature>("WaveGeneratorSine"));
            }
        }

        private static WaveGeneratorSawtoothMethodSignature _waveGeneratorSawtooth;
        public static WaveGeneratorSawtoothMethodSignature WaveGeneratorSawtooth
        {
            get
            {
                return _waveGeneratorSawtooth ?? (_waveGeneratorSawtooth = AnalysisLibrary.LoadFunction<WaveGeneratorSawtoothMethodSignature>("WaveGeneratorSawtooth"));
            }
        }
        private static WaveGeneratorSquareMethodSignature _waveGeneratorSquare;
        public static WaveGeneratorSquareMethodSignature WaveGeneratorSquare
        {
            get
            {
                return _waveGeneratorSquare ?? (_waveGeneratorSquare = AnalysisLibrary.LoadFunction<WaveGeneratorSquareMethodSignature>("WaveGeneratorSquare"));
            }
        }
        private static WaveGeneratorTriangleMethodSignature _waveGeneratorTriangle;
        public static WaveGeneratorTriangleMethodSignature WaveGeneratorTriangle
        {
            get
            {
                return _waveGeneratorTriangle ?? (_waveGeneratorTriangle = AnalysisLibrary.LoadFunction<WaveGeneratorTriangleMethodSignature>("WaveGeneratorTriangle"));
            }
        }

        /// <summary>
        /// Both noise generators load exports named like their properties, and each property loads
        /// only its own export on first read.
        /// </summary>
        private static NoiseGeneratorUniformMethodSignature _noiseGeneratorUniform;
        public static NoiseGeneratorUniformMethodSignature NoiseGeneratorUniform
        {
            get
            {
                return _noiseGeneratorUniform ?? (_noiseGeneratorUniform = AnalysisLibrary.LoadFunction<NoiseGeneratorUniformMethodSignature>("NoiseGeneratorUniform"));
            }
        }
        private static NoiseGeneratorGaussianMethodSignature _noiseGeneratorGaussian;
        public static NoiseGeneratorGaussianMethodSignature NoiseGeneratorGaussian
        {
            get
            {
                return _noiseGeneratorGaussian ?? (_noiseGeneratorGaussian = AnalysisLibrary.LoadFunction<NoiseGeneratorGaussianMethodSignature>("NoiseGeneratorGaussian"));
            }
        }

        private static RampPatternBySamplesMethodSignature _rampPatternBySamples;
        public static RampPatternBySamplesMethodSignature RampPatternBySamples
        {
            get
            {
                // Binds to the waveform variant, whose export name carries a Waveform suffix that
                // the property lacks.
                return _rampPatternBySamples ?? (_rampPatternBySamples = AnalysisLibrary.LoadFunction<RampPatternBySamplesMethodSignature>("RampPatternBySamplesWaveform"));
            }
        }

        private static RampPatternByIncrementMethodSignature _rampPatternByIncrement;
        public static RampPatternByIncrementMethodSignature RampPatternByIncrement
        {
            get
            {
                // Also the waveform variant; the export name adds a Waveform suffix to the
                // property name.
                return _rampPatternByIncrement ?? (_rampPatternByIncrement = AnalysisLibrary.LoadFunction<RampPatternByIncrementMethodSignature>("RampPatternByIncrementWaveform"));
            }
        }

        private static HistogramMethodSignature _histogram;
        public static HistogramMethodSignature Histogram
        {
            get
            {
                // The export string selects the single-shot, one-channel histogram, a choice the
                // shorter property name does not show.
                return _histogram ?? (_histogram = AnalysisLibrary.LoadFunction<HistogramMethodSignature>("Histogram_SingleShot_1Chan"));
            }
        }

        private static MultipleToneMeasurementsMethodSignature _multipleToneMeasurements;
        public static MultipleToneMeasurementsMethodSignature MultipleToneMeasurements
        {
            get
            {
                // The export name puts ToneMeasurements first, the reverse of the property's word
                // order.
                return _multipleToneMeasurements ?? (_multipleToneMeasurements = AnalysisLibrary.LoadFunction<MultipleToneMeasurementsMethodSignature>("ToneMeasurementsMultipleTone"));
            }
        }

        private static SingleToneMeasurementsMethodSignature _singleToneMeasurements;
        public static SingleToneMeasurementsMethodSignature SingleToneMeasurements
        {
            get
            {
                // Single tone follows the same reversed naming as multiple tone above.
                return _singleToneMeasurements ?? (_singleToneMeasurements = AnalysisLibrary.LoadFunction<SingleToneMeasurementsMethodSignature>("ToneMeasurementsSingleTone"));
            }
        }

        private static SpectrumMeasurementsMethodSignature _spectrumMeasurements;
        public static SpectrumMeasurementsMethodSignature SpectrumMeasurements
        {
            get
            {
                // Property and export share the name SpectrumMeasurements.
                return _spectrumMeasurements ?? (_spectrumMeasurements = AnalysisLibrary.LoadFunction<SpectrumMeasurementsMethodSignature>("SpectrumMeasurements"));
            }
        }

        private static FFTSpectrumMagPhaseContinuousMethodSignature _fftSpectrumMagPhaseContinuous;
        public static FFTSpectrumMagPhaseContinuousMethodSignature FFTSpectrumMagPhaseContinuous
        {
            get
            {
                // The export string uses the mixed-case spelling Fft, while the property and
                // delegate type spell it FFT.
                return _fftSpectrumMagPhaseContinuous ?? (_fftSpectrumMagPhaseContinuous = AnalysisLibrary.LoadFunction<FFTSpectrumMagPhaseContinuousMethodSignature>("FftSpectrumMagPhaseContinuous"));
            }
        }

        /// <summary>
        /// Auto and cross correlation load exports named exactly like their properties, and each
        /// keeps its own cached delegate.
        /// </summary>
        private static SignalCorrelationAutoSignature _signalCorrelationAuto;
        public static SignalCorrelationAutoSignature SignalCorrelationAuto
        {
            get
            {
                return _signalCorrelationAuto ?? (_signalCorrelationAuto = AnalysisLibrary.LoadFunction<SignalCorrelationAutoSignature>("SignalCorrelationAuto"));
            }
        }

        private static SignalCorrelationCrossSignature _signalCorrelationCross;
        public static SignalCorrelationCrossSignature SignalCorrelationCross
        {
            get
            {
                return _signalCorrelationCross ?? (_signalCorrelationCross = AnalysisLibrary.LoadFunction<SignalCorrelationCrossSignature>("SignalCorrelationCross"));
            }
        }

        private static AmplitudeMeasurementsPeakSignature _amplitudeMeasurementsPeak;
        public static AmplitudeMeasurementsPeakSignature AmplitudeMeasurementsPeak
        {
            get
            {
                // The export name ends in PeakAmplitude, which the property shortens to Peak.
                return _amplitudeMeasurementsPeak ?? (_amplitudeMeasurementsPeak = AnalysisLibrary.LoadFunction<AmplitudeMeasurementsPeakSignature>("AmplitudeMeasurementsPeakAmplitude"));
            }
        }

        /// <summary>
        /// The continuous AC/DC and RMS measurement loads a camel-case export that matches the
        /// property name.
        /// </summary>
        private static AmplitudeMeasurementsACDCAndRMSBasicContinuousSignature _amplitudeMeasurementsACDCAndRMSBasicContinuous;
        public static AmplitudeMeasurementsACDCAndRMSBasicContinuousSignature AmplitudeMeasurementsACDCAndRMSBasicContinuous
        {
            get
            {
                return _amplitudeMeasurementsACDCAndRMSBasicContinuous ?? (_amplitudeMeasurementsACDCAndRMSBasicContinuous = AnalysisLibrary.LoadFunction<AmplitudeMeasurementsACDCAndRMSBasicContinuousSignature>("AmplitudeMeasurementsACDCAndRMSBasicContinuous"));
            }
        }

        private static AmplitudeMeasurementsACDCAndRMSSingleShotSignature _amplitudeMeasurementsACDCAndRMSSingleShot;
        public static AmplitudeMeasurementsACDCAndRMSSingleShotSignature AmplitudeMeasurementsACDCAndRMSSingleShot
        {
            get
            {
                // The single-shot variant loads an underscore-separated export with a 1Chan
                // suffix, unlike the camel-case name of its continuous counterpart above.
                return _amplitudeMeasurementsACDCAndRMSSingleShot ?? (_amplitudeMeasurementsACDCAndRMSSingleShot = AnalysisLibrary.LoadFunction<AmplitudeMeasurementsACDCAndRMSSingleShotSignature>("Amplitude_Measurements_AC_DC_and_RMS_Single_Shot_1Chan"));
            }
        }

        /// <summary>
        /// Pulse and transition measurements load exports named like their properties.
        /// </summary>
        private static PulseMeasurementsMethodSignature _pulseMeasurements;
        public static PulseMeasurementsMethodSignature PulseMeasurements
        {
            get
            {
                return _pulseMeasurements ?? (_pulseMeasurements = AnalysisLibrary.LoadFunction<PulseMeasurementsMethodSignature>("PulseMeasurements"));
            }
        }

        private static TransitionMeasurementsMethodSignature _transitionMeasurements;
        public static TransitionMeasurementsMethodSignature TransitionMeasurements
        {
            get
            {
                return _transitionMeasurements ?? (_transitionMeasurements = AnalysisLibrary.LoadFunction<TransitionMeasurementsMethodSignature>("TransitionMeasurements"));
            }
        }

        private static FilterSignature _filter;
        public static FilterSignature Filter
        {
            get
            {
                // The property named Filter binds to the Butterworth magnitude and phase response
                // export, not to a routine with a generic filter name.
                return _filter ?? (_filter = AnalysisLibrary.LoadFunction<FilterSignature>("FilterButterworthMagPhaseResponse"));
            }
        }

        private static OrderEstimationSignature _orderEstimation;
        public static OrderEstimationSignature OrderEstimation
        {
            get
            {
                // Order estimation likewise loads the Butterworth-specific export rather than one
                // named after the property.
                return _orderEstimation ?? (_orderEstimation = AnalysisLibrary.LoadFunction<OrderEstimationSignature>("FilterButterworthOrderEstimation"));
            }
        }

        /// <summary>
        /// The four filter shapes that follow, lowpass, highpass, bandstop and bandpass, load
        /// exports named exactly like their properties.
        /// </summary>
        private static LowpassFilterSignature _lowpassFilter;
        public static LowpassFilterSignature LowpassFilter
        {
            get
            {
                return _lowpassFilter ?? (_lowpassFilter = AnalysisLibrary.LoadFunction<LowpassFilterSignature>("LowpassFilter"));
            }
        }

        private static HighpassFilterSignature _highpassFilter;
        public static HighpassFilterSignature HighpassFilter
        {
            get
            {
                return _highpassFilter ?? (_highpassFilter = AnalysisLibrary.LoadFunction<HighpassFilterSignature>("HighpassFilter"));
            }
        }

        private static BandstopFilterSignature _bandstopFilter;
        public static BandstopFilterSignature BandstopFilter
        {
            get
            {
                return _bandstopFilter ?? (_bandstopFilter = AnalysisLibrary.LoadFunction<BandstopFilterSignature>("BandstopFilter"));
            }
        }

        private static BandpassFilterSignature _bandpassFilter;
        public static BandpassFilterSignature BandpassFilter
        {
            get
            {
                return _bandpassFilter ?? (_bandpassFilter = AnalysisLibrary.LoadFunction<BandpassFilterSignature>("BandpassFilter"));
            }
        }

        private static CustomizedFIRFilterSignature _customizedFIRFilter;
        public static CustomizedFIRFilterSignature CustomizedFilterFIR
        {
            get
            {
                // The property is CustomizedFilterFIR, but the export string puts the filter kind
                // first, as FilterFIRCustomized.
                return _customizedFIRFilter ?? (_customizedFIRFilter = AnalysisLibrary.LoadFunction<CustomizedFIRFilterSignature>("FilterFIRCustomized"));
            }
        }

        private static CustomizedIIRFilterSignature _customizedIIRFilter;
        public static CustomizedIIRFilterSignature CustomizedFilterIIR
        {
            get
            {
                // The IIR variant follows the same reordering as the FIR one above.
                return _customizedIIRFilter ?? (_customizedIIRFilter = AnalysisLibrary.LoadFunction<CustomizedIIRFilterSignature>("FilterIIRCustomized"));
            }
        }

        /// <summary>
        /// Linear scaling matches its export name; the two range variants after it do not.
        /// </summary>
        private static ScalingAndMappingLinearMethodSignature _scalingAndMappingLinear;
        public static ScalingAndMappingLinearMethodSignature ScalingAndMappingLinear
        {
            get
            {
                return _scalingAndMappingLinear ?? (_scalingAndMappingLinear = AnalysisLibrary.LoadFunction<ScalingAndMappingLinearMethodSignature>("ScalingAndMappingLinear"));
            }
        }

        private static ScalingAndMappingNormalizeRangeMethodSignature _scalingAndMappingNormalizeRange;
        public static ScalingAndMappingNormalizeRangeMethodSignature ScalingAndMappingNormalizeRange
        {
            get
            {
                // Loads an underscore-separated, one-channel waveform export whose name writes
                // "and" in lowercase, unlike the property.
                return _scalingAndMappingNormalizeRange ?? (_scalingAndMappingNormalizeRange = AnalysisLibrary.LoadFunction<ScalingAndMappingNormalizeRangeMethodSignature>("ScalingandMapping_NormalizeRange_Waveform_1Chan"));
            }
        }

        private static ScalingAndMappingMapRangeMethodSignature _scalingAndMappingMapRange;
        public static ScalingAndMappingMapRangeMethodSignature ScalingAndMappingMapRange
        {
            get
            {
                // The export says MapRanges in the plural, while the property says MapRange.
                return _scalingAndMappingMapRange ?? (_scalingAndMappingMapRange = AnalysisLibrary.LoadFunction<ScalingAndMappingMapRangeMethodSignature>("ScalingandMapping_MapRanges_Waveform_1Chan"));
            }
        }

        private static ResampleMethodSignature _resample;
        public static ResampleMethodSignature Resample
        {
            get
            {
                // Resample loads the constant-to-constant continuous resampler, a choice the
                // property name does not show.
                return _resample ?? (_resample = AnalysisLibrary.LoadFunction<ResampleMethodSignature>("ResampleConstantToConstantContinuous"));
            }
        }

        private static LimitTestingConstantTime _limitTestingConstantTime;
        public static LimitTestingConstantTime LimitTestingConstantTimeMeasurement
        {
            get
            {
                // The delegate type and the export share the name LimitTestingConstantTime, and
                // the property adds Measurement to it.
                return _limitTestingConstantTime ?? (_limitTestingConstantTime = AnalysisLibrary.LoadFunction<LimitTestingConstantTime>("LimitTestingConstantTime"));
            }
        }

        /// <summary>
        /// Statistics loads the export of the same name.
        /// </summary>
        private static StatisticsMethodSignature _statistics;
        public static StatisticsMethodSignature Statistics
        {
            get
            {
                return _statistics ?? (_statistics = AnalysisLibrary.LoadFunction<StatisticsMethodSignature>("Statistics"));
            }
        }

        /// <summary>
        /// OnOffController matches its export name; its plant counterpart below does not.
        /// </summary>
        private static OnOffControllerSignature _onOffController;
        public static OnOffControllerSignature OnOffController
        {
            get
            {
                return _onOffController ?? (_onOffController = AnalysisLibrary.LoadFunction<OnOffControllerSignature>("OnOffController"));
            }
        }

        private static OnOffPlantSignature _onOffPlant;
        public static OnOffPlantSignature OnOffPlant
        {
            get
            {
                // The OnOffPlant property loads the export named OnOffTestHouse, so a search of
                // the DLL for the property name would not find it.
                return _onOffPlant ?? (_onOffPlant = AnalysisLibrary.LoadFunction<OnOffPlantSignature>("OnOffTestHouse"));
            }
        }

        /// <summary>
        /// The PID plant and the four controller variants PID, PI, PD and P that follow load
        /// exports named like their properties, each stored in its own field.
        /// </summary>
        private static PIDPlantSignature _pidPlant;
        public static PIDPlantSignature PIDPlant
        {
            get
            {
                return _pidPlant ?? (_pidPlant = AnalysisLibrary.LoadFunction<PIDPlantSignature>("PIDPlant"));
            }
        }

        private static PIDContinuousSignature _pidContinuous;
        public static PIDContinuousSignature PIDContinuous
        {
            get
            {
                return _pidContinuous ?? (_pidContinuous = AnalysisLibrary.LoadFunction<PIDContinuousSignature>("PIDContinuous"));
            }
        }

        private static PIContinuousSignature _piContinuous;
        public static PIContinuousSignature PIContinuous
        {
            get
            {
                return _piContinuous ?? (_piContinuous = AnalysisLibrary.LoadFunction<PIContinuousSignature>("PIContinuous"));
            }
        }

        private static PDContinuousSignature _pdContinuous;
        public static PDContinuousSignature PDContinuous
        {
            get
            {
                return _pdContinuous ?? (_pdContinuous = AnalysisLibrary.LoadFunction<PDContinuousSignature>("PDContinuous"));
            }
        }

        private static PContinuousSignature _pContinuous;
        public static PContinuousSignature PContinuous
        {
            get
            {
                return _pContinuous ?? (_pContinuous = AnalysisLibrary.LoadFunction<PContinuousSignature>("PContinuous"));
            }
        }

        #endregion

    }
}
