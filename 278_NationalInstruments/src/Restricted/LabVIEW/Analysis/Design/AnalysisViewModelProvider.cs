/*
 * Builds, in the constructor, a table that pairs each Analysis Library diagram node model type
 * with a lambda that passes its argument to the matching editor view model's constructor. The
 * class is exported through MEF as an IProvideViewModels part tagged for VIDiagramControl. Its
 * NonShared creation policy gives each importing consumer its own instance, so every new instance
 * runs the whole registration list again. All the work goes through the AddSupportedModel method
 * inherited from ViewModelProvider. The class declares no fields and no methods besides this
 * constructor.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.ViewModel;
using NationalInstruments.Shell;
using NationalInstruments.VI.Design;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Design
{
    /// <summary>
    /// This class provides the VI diagram editor the view models for the Analysis Library.
    /// </summary>
    [Export(typeof(IProvideViewModels))]
    [ExportProvideViewModelsAttribute(typeof(VIDiagramControl))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class AnalysisViewModelProvider : ViewModelProvider
    {
        /// <summary>
        /// Constructs the <see cref = "AnalysisViewModelProvider" />.
        /// </summary>
        public AnalysisViewModelProvider()
        {
            // The four ramp pattern-generator nodes (by samples or by increment, each with array
            // or waveform output) all share PatternGeneratorEditor. The output form does not
            // change which editor is built. A node type that has no line in this constructor gets
            // no factory from this provider, so each new node class must be added here.
            AddSupportedModel<PatternGeneratorRampBySamplesArrayNode>(e => new PatternGeneratorEditor(e));
            AddSupportedModel<PatternGeneratorRampBySamplesWaveformNode>(e => new PatternGeneratorEditor(e));
            AddSupportedModel<PatternGeneratorRampByIncrementArrayNode>(e => new PatternGeneratorEditor(e));
            AddSupportedModel<PatternGeneratorRampByIncrementWaveformNode>(e => new PatternGeneratorEditor(e));
            // Eight wave-generator registrations cover sine, square, triangle and sawtooth, each
            // in an array and a waveform variant. All eight map to WaveGeneratorEditor, so the
            // wave shape is not what selects the editor.
            AddSupportedModel<WaveGeneratorSineArrayNode>(e => new WaveGeneratorEditor(e));
            AddSupportedModel<WaveGeneratorSineWaveformNode>(e => new WaveGeneratorEditor(e));
            AddSupportedModel<WaveGeneratorSquareArrayNode>(e => new WaveGeneratorEditor(e));
            AddSupportedModel<WaveGeneratorSquareWaveformNode>(e => new WaveGeneratorEditor(e));
            AddSupportedModel<WaveGeneratorTriangleArrayNode>(e => new WaveGeneratorEditor(e));
            AddSupportedModel<WaveGeneratorTriangleWaveformNode>(e => new WaveGeneratorEditor(e));
            AddSupportedModel<WaveGeneratorSawtoothArrayNode>(e => new WaveGeneratorEditor(e));
            AddSupportedModel<WaveGeneratorSawtoothWaveformNode>(e => new WaveGeneratorEditor(e));
            // Uniform and Gaussian noise nodes, in array and waveform form, give four
            // registrations that all go to NoiseGeneratorEditor.
            AddSupportedModel<NoiseGeneratorUniformArrayNode>(e => new NoiseGeneratorEditor(e));
            AddSupportedModel<NoiseGeneratorUniformWaveformNode>(e => new NoiseGeneratorEditor(e));
            AddSupportedModel<NoiseGeneratorGaussianArrayNode>(e => new NoiseGeneratorEditor(e));
            AddSupportedModel<NoiseGeneratorGaussianWaveformNode>(e => new NoiseGeneratorEditor(e));
            // From here on, nodes come in single-channel and multiple-channel pairs, and the
            // channel layout picks the editor class. For example, the linear single-channel node
            // gets CurveFittingSingleChannelEditor and its multiple-channel sibling gets
            // CurveFittingMultipleChannelEditor. Keep the SingleChannel or MultipleChannel part of
            // the node name in step with the editor name when adding entries.
            AddSupportedModel<CurveFittingLinearWaveformSingleChannelNode>(e => new CurveFittingSingleChannelEditor(e));
            AddSupportedModel<CurveFittingLinearWaveformMultipleChannelNode>(e => new CurveFittingMultipleChannelEditor(e));
            AddSupportedModel<CurveFittingGeneralPolynomialWaveformSingleChannelNode>(e => new CurveFittingSingleChannelEditor(e));
            AddSupportedModel<CurveFittingGeneralPolynomialWaveformMultipleChannelNode>(e => new CurveFittingMultipleChannelEditor(e));
            // Single-tone and multiple-tone measurement nodes share editors. Only the channel
            // count (single or multiple) decides between the two tone editor classes.
            AddSupportedModel<ToneMeasurementsSingleToneSingleChannelNode>(e => new ToneMeasurementsSingleChannelEditor(e));
            AddSupportedModel<ToneMeasurementsSingleToneMultipleChannelNode>(e => new ToneMeasurementsMultipleChannelEditor(e));
            AddSupportedModel<ToneMeasurementsMultipleToneSingleChannelNode>(e => new ToneMeasurementsSingleChannelEditor(e));
            AddSupportedModel<ToneMeasurementsMultipleToneMultipleChannelNode>(e => new ToneMeasurementsMultipleChannelEditor(e));
            // Single-shot and continuous histogram nodes reuse the same pair of histogram editors,
            // split only by channel layout.
            AddSupportedModel<HistogramSingleShotWfmSingleChannelNode>(e => new HistogramSingleChannelEditor(e));
            AddSupportedModel<HistogramSingleShotWfmMultipleChannelNode>(e => new HistogramMultipleChannelEditor(e));
            AddSupportedModel<HistogramContinuousWfmSingleChannelNode>(e => new HistogramSingleChannelEditor(e));
            AddSupportedModel<HistogramContinuousWfmMultipleChannelNode>(e => new HistogramMultipleChannelEditor(e));
            // Statistics has one node pair, with one editor per channel layout.
            AddSupportedModel<StatisticsSingleChannelNode>(e => new StatisticsSingleChannelEditor(e));
            AddSupportedModel<StatisticsMultipleChannelNode>(e => new StatisticsMultipleChannelEditor(e));
            // Butterworth lowpass, highpass, bandpass and bandstop, each in both channel layouts,
            // give eight registrations. All of them land on just two editors,
            // FilterSingleChannelEditor and FilterMultipleChannelEditor.
            AddSupportedModel<ButterworthLowpassFilterSingleChannelNode>(e => new FilterSingleChannelEditor(e));
            AddSupportedModel<ButterworthLowpassFilterMultipleChannelNode>(e => new FilterMultipleChannelEditor(e));
            AddSupportedModel<ButterworthHighpassFilterSingleChannelNode>(e => new FilterSingleChannelEditor(e));
            AddSupportedModel<ButterworthHighpassFilterMultipleChannelNode>(e => new FilterMultipleChannelEditor(e));
            AddSupportedModel<ButterworthBandpassFilterSingleChannelNode>(e => new FilterSingleChannelEditor(e));
            AddSupportedModel<ButterworthBandpassFilterMultipleChannelNode>(e => new FilterMultipleChannelEditor(e));
            AddSupportedModel<ButterworthBandstopFilterSingleChannelNode>(e => new FilterSingleChannelEditor(e));
            AddSupportedModel<ButterworthBandstopFilterMultipleChannelNode>(e => new FilterMultipleChannelEditor(e));
            // The continuous magnitude and phase FFT spectrum node pair maps to the FFT spectrum
            // editors.
            AddSupportedModel<FFTSpectrumMagPhaseContinuousSingleChannelNode>(e => new FFTSpectrumSingleChannelEditor(e));
            AddSupportedModel<FFTSpectrumMagPhaseContinuousMultipleChannelNode>(e => new FFTSpectrumMultipleChannelEditor(e));
            // Constant-time limit testing has one node pair with its own single-channel and
            // multiple-channel editors.
            AddSupportedModel<LimitTestingConstantTimeSingleChannelNode>(e => new LimitTestingSingleChannelEditor(e));
            AddSupportedModel<LimitTestingConstantTimeMultipleChannelNode>(e => new LimitTestingMultipleChannelEditor(e));
            // Auto-correlation and cross-correlation nodes share the signal correlation editors,
            // split by channel layout.
            AddSupportedModel<SignalCorrelationAutoSingleChannelNode>(e => new SignalCorrelationSingleChannelEditor(e));
            AddSupportedModel<SignalCorrelationAutoMultipleChannelNode>(e => new SignalCorrelationMultipleChannelEditor(e));
            AddSupportedModel<SignalCorrelationCrossSingleChannelNode>(e => new SignalCorrelationSingleChannelEditor(e));
            AddSupportedModel<SignalCorrelationCrossMultipleChannelNode>(e => new SignalCorrelationMultipleChannelEditor(e));
            // Pulse and transition measurement nodes are separate model types but share combined
            // PulseAndTransitionMeasurements editors. That gives four registrations against two
            // editor classes.
            AddSupportedModel<PulseMeasurementsSingleChannelNode>(e => new PulseAndTransitionMeasurementsSingleChannelEditor(e));
            AddSupportedModel<PulseMeasurementsMultipleChannelNode>(e => new PulseAndTransitionMeasurementsMultipleChannelEditor(e));
            AddSupportedModel<TransitionMeasurementsSingleChannelNode>(e => new PulseAndTransitionMeasurementsSingleChannelEditor(e));
            AddSupportedModel<TransitionMeasurementsMultipleChannelNode>(e => new PulseAndTransitionMeasurementsMultipleChannelEditor(e));
            // Peak amplitude, single-shot AC/DC and RMS, and basic continuous AC/DC and RMS nodes
            // give six registrations. They go to only two amplitude measurement editors, one per
            // channel layout.
            AddSupportedModel<AmplitudeMeasurementsPeakAmplitudeSingleChannelNode>(e => new AmplitudeMeasurementsSingleChannelEditor(e));
            AddSupportedModel<AmplitudeMeasurementsPeakAmplitudeMultipleChannelNode>(e => new AmplitudeMeasurementsMultipleChannelEditor(e));
            AddSupportedModel<AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode>(e => new AmplitudeMeasurementsSingleChannelEditor(e));
            AddSupportedModel<AmplitudeMeasurementsACDCAndRMSSingleShotMultipleChannelNode>(e => new AmplitudeMeasurementsMultipleChannelEditor(e));
            AddSupportedModel<AmplitudeMeasurementsACDCAndRMSBasicContinuousSingleChannelNode>(e => new AmplitudeMeasurementsSingleChannelEditor(e));
            AddSupportedModel<AmplitudeMeasurementsACDCAndRMSBasicContinuousMultipleChannelNode>(e => new AmplitudeMeasurementsMultipleChannelEditor(e));
            // Linear scale, normalize range and map ranges nodes all route to the
            // ScalingAndMapping editors. That gives six registrations, with three per editor
            // class.
            AddSupportedModel<LinearScaleSingleChannelNode>(e => new ScalingAndMappingSingleChannelEditor(e));
            AddSupportedModel<LinearScaleMultipleChannelNode>(e => new ScalingAndMappingMultipleChannelEditor(e));
            AddSupportedModel<NormalizeRangeSingleChannelNode>(e => new ScalingAndMappingSingleChannelEditor(e));
            AddSupportedModel<NormalizeRangeMultipleChannelNode>(e => new ScalingAndMappingMultipleChannelEditor(e));
            AddSupportedModel<MapRangesSingleChannelNode>(e => new ScalingAndMappingSingleChannelEditor(e));
            AddSupportedModel<MapRangesMultipleChannelNode>(e => new ScalingAndMappingMultipleChannelEditor(e));
            // The constant-to-constant continuous resample node pair is registered under its node
            // type names as they stand, with the resample editors.
            AddSupportedModel<ResampleConstantToConstantContinuousSingleChannelNewNode>(e => new ResampleSingleChannelEditor(e));
            AddSupportedModel<ResampleConstantToConstantContinuousMultipleChannelNewNode>(e => new ResampleMultipleChannelEditor(e));
            // The PID block spans 24 registrations: P academic, PI and PD (each academic and
            // parallel), and PID (academic, parallel and series). Each controller form has three
            // nodes: one single-channel node, plus multiple-channel variants with a single gain or
            // with multiple gains. The single-channel node always gets PIDSingleChannelEditor.
            // Both multiple-channel variants get PIDMultipleChannelEditor, so the gain arrangement
            // does not select the editor.
            AddSupportedModel<PContinuousAcademicSingleChannelNode>(e => new PIDSingleChannelEditor(e));
            AddSupportedModel<PContinuousAcademicMultipleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            AddSupportedModel<PContinuousAcademicSingleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            // PI academic follows the same three-node pattern as P academic above.
            AddSupportedModel<PIContinuousAcademicSingleChannelNode>(e => new PIDSingleChannelEditor(e));
            AddSupportedModel<PIContinuousAcademicMultipleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            AddSupportedModel<PIContinuousAcademicSingleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            // PI parallel adds the parallel form, still with one editor per channel layout.
            AddSupportedModel<PIContinuousParallelSingleChannelNode>(e => new PIDSingleChannelEditor(e));
            AddSupportedModel<PIContinuousParallelMultipleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            AddSupportedModel<PIContinuousParallelSingleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            // PD academic repeats the three-node pattern.
            AddSupportedModel<PDContinuousAcademicSingleChannelNode>(e => new PIDSingleChannelEditor(e));
            AddSupportedModel<PDContinuousAcademicMultipleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            AddSupportedModel<PDContinuousAcademicSingleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            // PD parallel uses the same mapping as PI parallel.
            AddSupportedModel<PDContinuousParallelSingleChannelNode>(e => new PIDSingleChannelEditor(e));
            AddSupportedModel<PDContinuousParallelMultipleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            AddSupportedModel<PDContinuousParallelSingleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            // Full PID comes in academic, parallel and series forms. Series appears only for PID
            // in this list.
            AddSupportedModel<PIDContinuousAcademicSingleChannelNode>(e => new PIDSingleChannelEditor(e));
            AddSupportedModel<PIDContinuousAcademicMultipleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            AddSupportedModel<PIDContinuousAcademicSingleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            AddSupportedModel<PIDContinuousParallelSingleChannelNode>(e => new PIDSingleChannelEditor(e));
            AddSupportedModel<PIDContinuousParallelMultipleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            AddSupportedModel<PIDContinuousParallelSingleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            // PID series keeps the same single-channel and multiple-channel split as the other PID
            // forms.
            AddSupportedModel<PIDContinuousSeriesSingleChannelNode>(e => new PIDSingleChannelEditor(e));
            AddSupportedModel<PIDContinuousSeriesMultipleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            AddSupportedModel<PIDContinuousSeriesSingleGainMultipleChannelNode>(e => new PIDMultipleChannelEditor(e));
            // The on/off controller pair is not part of the PID family and has its own editor
            // classes. It is the last registration in the constructor.
            AddSupportedModel<OnOffControllerSingleChannelNode>(e => new OnOffControllerSingleChannelEditor(e));
            AddSupportedModel<OnOffControllerMultipleChannelNode>(e => new OnOffControllerMultipleChannelEditor(e));
        }
    }
}
