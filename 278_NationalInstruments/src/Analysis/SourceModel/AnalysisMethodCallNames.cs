/*
 * Holds a fixed table of qualified names, each built from string segments that start with "NI" and
 * "Analysis", then a category such as "Measurement", "Generation", "Filtering" or "Control", and
 * end in a name with a ".gvi" extension. The fields are grouped by analysis function, and within a
 * group each field stands for one input shape. Typical shapes are a single waveform ("Wfm", "1
 * Chan"), several waveforms ("Wfms", "NChan", "N Chan"), a 1D double array or a 2D double array.
 * Every value is a static readonly field built once when the class is first used, so the names
 * behave as shared constants.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The class is static and internal, so it cannot be instantiated and is visible only inside
    /// its assembly. Code elsewhere in that assembly reads these fields directly, and no member
    /// here computes or changes them.
    /// </summary>
    internal static class AnalysisMethodCallNames
    {
        /// <summary>
        /// The Peak Amplitude group has three entries, each with a "Measurement" category segment.
        /// The waveform-shape suffix in the final segment tells the variants apart: "(Wfm)" for one
        /// channel, "(Wfms)" for several and "(1D DBL)" for a plain double array.
        /// </summary>
        internal static readonly QualifiedName PeakAmplitudeSingleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Peak Amplitude (Wfm).gvi");
        internal static readonly QualifiedName PeakAmplitudeMultipleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Peak Amplitude (Wfms).gvi");
        internal static readonly QualifiedName PeakAmplitudeDouble = new QualifiedName("NI", "Analysis", "Measurement", "Peak Amplitude (1D DBL).gvi");

        /// <summary>
        /// The AC DC and RMS entries differ on two axes in the final segment, "basic continuous"
        /// versus "single-shot" and then the input shape. Only the single-shot form has a "(1D
        /// DBL)" entry, so the basic continuous form has two names and the single-shot form has
        /// three.
        /// </summary>
        internal static readonly QualifiedName ACDCAndRMSBasicContinuousSingleChannel = new QualifiedName("NI", "Analysis", "Measurement", "AC DC and RMS (basic continuous)(Wfm).gvi");
        internal static readonly QualifiedName ACDCAndRMSBasicContinuousMultipleChannel = new QualifiedName("NI", "Analysis", "Measurement", "AC DC and RMS (basic continuous)(Wfms).gvi");
        internal static readonly QualifiedName ACDCAndRMSSingleShotSingleChannel = new QualifiedName("NI", "Analysis", "Measurement", "AC DC and RMS (single-shot)(Wfm).gvi");
        internal static readonly QualifiedName ACDCAndRMSSingleShotMultipleChannel = new QualifiedName("NI", "Analysis", "Measurement", "AC DC and RMS (single-shot)(Wfms).gvi");
        internal static readonly QualifiedName ACDCAndRMSSingleShotDouble = new QualifiedName("NI", "Analysis", "Measurement", "AC DC and RMS (single-shot)(1D DBL).gvi");

        /// <summary>
        /// Each of the four waveform shapes has two generator names under "Generation": one ending
        /// in "Waveform" and one ending in "Wave". A lookup that picks the wrong field of a pair
        /// still yields a valid-looking name, so the exact final segment matters when matching.
        /// </summary>
        internal static readonly QualifiedName SineWaveform = new QualifiedName("NI", "Analysis", "Generation", "Sine Waveform.gvi");
        internal static readonly QualifiedName SquareWaveform = new QualifiedName("NI", "Analysis", "Generation", "Square Waveform.gvi");
        internal static readonly QualifiedName TriangleWaveform = new QualifiedName("NI", "Analysis", "Generation", "Triangle Waveform.gvi");
        internal static readonly QualifiedName SawtoothWaveform = new QualifiedName("NI", "Analysis", "Generation", "Sawtooth Waveform.gvi");
        /// <summary>
        /// These four mirror the four fields above them and keep the same sine, square, triangle
        /// and sawtooth order. They differ from those fields only by "Wave" in place of "Waveform"
        /// in the final segment.
        /// </summary>
        internal static readonly QualifiedName SineWave = new QualifiedName("NI", "Analysis", "Generation", "Sine Wave.gvi");
        internal static readonly QualifiedName SquareWave = new QualifiedName("NI", "Analysis", "Generation", "Square Wave.gvi");
        internal static readonly QualifiedName TriangleWave = new QualifiedName("NI", "Analysis", "Generation", "Triangle Wave.gvi");
        internal static readonly QualifiedName SawtoothWave = new QualifiedName("NI", "Analysis", "Generation", "Sawtooth Wave.gvi");

        /// <summary>
        /// The fitting entries use a trailing " NChan" in the final segment to mark the
        /// multiple-channel form, not a "(Wfms)" suffix. This group has no separate double-array
        /// variants.
        /// </summary>
        internal static readonly QualifiedName LinearFitWaveformSingleChannel = new QualifiedName("NI", "Analysis", "Fitting", "Linear Fit Waveform.gvi");
        internal static readonly QualifiedName LinearFitWaveformMultipleChannel = new QualifiedName("NI", "Analysis", "Fitting", "Linear Fit Waveform NChan.gvi");
        internal static readonly QualifiedName GeneralPolynomialFitWaveformSingleChannel = new QualifiedName("NI", "Analysis", "Fitting", "General Polynomial Fit Waveform.gvi");
        internal static readonly QualifiedName GeneralPolynomialFitWaveformMultipleChannel = new QualifiedName("NI", "Analysis", "Fitting", "General Polynomial Fit Waveform NChan.gvi");


        /// <summary>
        /// Each FFT Spectrum field name contains "Continuous", but the final segments do not.
        /// Instead they differ by "for 1 Chan", "for N Chan", "(1D DBL)" and "(2D DBL)". Code that
        /// matches on these values therefore has to compare the whole qualified name rather than
        /// infer the variant from the field name.
        /// </summary>
        internal static readonly QualifiedName FFTSpectrumMagPhaseContinuousSingleChannel = new QualifiedName("NI", "Analysis", "Measurement", "FFT Spectrum (Mag-Phase) for 1 Chan.gvi");
        internal static readonly QualifiedName FFTSpectrumMagPhaseContinuousMultipleChannel = new QualifiedName("NI", "Analysis", "Measurement", "FFT Spectrum (Mag-Phase) for N Chan.gvi");
        internal static readonly QualifiedName FFTSpectrumMagPhaseContinuousDBLArray = new QualifiedName("NI", "Analysis", "Measurement", "FFT Spectrum (Mag-Phase) (1D DBL).gvi");
        internal static readonly QualifiedName FFTSpectrumMagPhaseContinuous2DDBLArray = new QualifiedName("NI", "Analysis", "Measurement", "FFT Spectrum (Mag-Phase) (2D DBL).gvi");

        /// <summary>
        /// The Butterworth filters come in four response types: lowpass, bandstop, highpass and
        /// bandpass. Each type has a single-channel and a multiple-channel name. The
        /// multiple-channel form puts "NChan" before the shared "(Waveform)" suffix, for example
        /// "Butterworth Lowpass Filter NChan (Waveform).gvi".
        /// </summary>
        internal static readonly QualifiedName ButterworthLowpassFilterSingleChannel = new QualifiedName("NI", "Analysis", "Filtering", "Butterworth Lowpass Filter (Waveform).gvi");
        internal static readonly QualifiedName ButterworthLowpassFilterMultipleChannel = new QualifiedName("NI", "Analysis", "Filtering", "Butterworth Lowpass Filter NChan (Waveform).gvi");
        internal static readonly QualifiedName ButterworthBandstopFilterSingleChannel = new QualifiedName("NI", "Analysis", "Filtering", "Butterworth Bandstop Filter (Waveform).gvi");
        internal static readonly QualifiedName ButterworthBandstopFilterMultipleChannel = new QualifiedName("NI", "Analysis", "Filtering", "Butterworth Bandstop Filter NChan (Waveform).gvi");
        internal static readonly QualifiedName ButterworthHighpassFilterSingleChannel = new QualifiedName("NI", "Analysis", "Filtering", "Butterworth Highpass Filter (Waveform).gvi");
        internal static readonly QualifiedName ButterworthHighpassFilterMultipleChannel = new QualifiedName("NI", "Analysis", "Filtering", "Butterworth Highpass Filter NChan (Waveform).gvi");
        internal static readonly QualifiedName ButterworthBandpassFilterSingleChannel = new QualifiedName("NI", "Analysis", "Filtering", "Butterworth Bandpass Filter (Waveform).gvi");
        internal static readonly QualifiedName ButterworthBandpassFilterMultipleChannel = new QualifiedName("NI", "Analysis", "Filtering", "Butterworth Bandpass Filter NChan (Waveform).gvi");

        /// <summary>
        /// The histogram entries form a two-by-two-by-two grid of eight names under "Statistics":
        /// single-shot or continuous, waveform or double data, and single or multiple channel. In
        /// this first pair the waveform inputs are marked "(Wfm)" and "(Wfms)".
        /// </summary>
        internal static readonly QualifiedName HistogramSingleShotWaveformSingleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Histogram (single-shot)(Wfm).gvi");
        internal static readonly QualifiedName HistogramSingleShotWaveformMultipleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Histogram (single-shot)(Wfms).gvi");
        /// <summary>
        /// Here the field names say "DoubleArray", and the final segments distinguish channel count
        /// by array rank. The single-channel form ends in "(DBL Array)" and the multiple-channel
        /// form ends in "(2D DBL)".
        /// </summary>
        internal static readonly QualifiedName HistogramSingleShotDoubleArraySingleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Histogram (single-shot)(DBL Array).gvi");
        internal static readonly QualifiedName HistogramSingleShotDoubleArrayMultipleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Histogram (single-shot)(2D DBL).gvi");
        /// <summary>
        /// The continuous histogram names repeat the single-shot pattern above, with "(continuous)"
        /// in place of "(single-shot)". The four suffixes appear in the same order, so the two
        /// halves of the grid line up field for field.
        /// </summary>
        internal static readonly QualifiedName HistogramContinuousWaveformSingleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Histogram (continuous)(Wfm).gvi");
        internal static readonly QualifiedName HistogramContinuousWaveformMultipleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Histogram (continuous)(Wfms).gvi");
        internal static readonly QualifiedName HistogramContinuousDoubleArraySingleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Histogram (continuous)(DBL Array).gvi");
        internal static readonly QualifiedName HistogramContinuousDoubleArrayMultipleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Histogram (continuous)(2D DBL).gvi");

        /// <summary>
        /// Constant limit testing has only one entry, a single-channel name whose final segment
        /// ends in "(Time)". It has no multiple-channel counterpart.
        /// </summary>
        internal static readonly QualifiedName LimitTestingConstantTimeSingleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Constant Limit Testing (Time).gvi");

        /// <summary>
        /// The pulse and transition measurement names mark channel count with "1 chan" and "N chan"
        /// in lower case. The tone and FFT groups use "1 Chan" and "N Chan", so the final segments
        /// are not uniform in case across groups.
        /// </summary>
        internal static readonly QualifiedName PulseMeasurementsSingleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Pulse Measurements 1 chan.gvi");
        internal static readonly QualifiedName PulseMeasurementsMultipleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Pulse Measurements N chan.gvi");

        /// <summary>
        /// These follow the same single-channel and multiple-channel pairing as the pulse
        /// measurements above, using the lower-case "1 chan" and "N chan" markers.
        /// </summary>
        internal static readonly QualifiedName TransitionMeasurementsSingleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Transition Measurements 1 chan.gvi");
        internal static readonly QualifiedName TransitionMeasurementsMultipleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Transition Measurements N chan.gvi");

        /// <summary>
        /// The resampling names all sit under a "Resampling" category. The waveform pair ends in
        /// "(Wfm DBL)" and "(Wfms DBL)".
        /// </summary>
        internal static readonly QualifiedName ResampleConstantToConstantContinuousSingleChannel = new QualifiedName("NI", "Analysis", "Resampling", "Resample (constant to constant) (Wfm DBL).gvi");
        internal static readonly QualifiedName ResampleConstantToConstantContinuousMultipleChannel = new QualifiedName("NI", "Analysis", "Resampling", "Resample (constant to constant) (Wfms DBL).gvi");
        /// <summary>
        /// The double-data pair writes its channel count inside the parentheses, as
        /// "single-channel" and "multi-channel", rather than as "1D DBL" or "2D DBL".
        /// </summary>
        internal static readonly QualifiedName ResampleConstantToConstantContinuousDoubleSingleChannel = new QualifiedName("NI", "Analysis", "Resampling", "Resample (constant to constant, single-channel).gvi");
        internal static readonly QualifiedName ResampleConstantToConstantContinuousDoubleMultipleChannel = new QualifiedName("NI", "Analysis", "Resampling", "Resample (constant to constant, multi-channel).gvi");

        /// <summary>
        /// The Conditioning category has three operations: linear scale, normalize range and map
        /// ranges. Each has exactly four names, in the fixed order single waveform, multiple
        /// waveforms, 1D double and 2D double.
        /// </summary>
        internal static readonly QualifiedName LinearScaleSingleChannel = new QualifiedName("NI", "Analysis", "Conditioning", "Linear Scale (Wfm).gvi");
        internal static readonly QualifiedName LinearScaleMultipleChannel = new QualifiedName("NI", "Analysis", "Conditioning", "Linear Scale (Wfms).gvi");
        internal static readonly QualifiedName LinearScale1DDouble = new QualifiedName("NI", "Analysis", "Conditioning", "Linear Scale (1D DBL).gvi");
        internal static readonly QualifiedName LinearScale2DDouble = new QualifiedName("NI", "Analysis", "Conditioning", "Linear Scale (2D DBL).gvi");
        /// <summary>
        /// Normalize Range keeps the same four-shape order and suffixes as Linear Scale: "(Wfm)",
        /// "(Wfms)", "(1D DBL)" and "(2D DBL)".
        /// </summary>
        internal static readonly QualifiedName NormalizeRangeSingleChannel = new QualifiedName("NI", "Analysis", "Conditioning", "Normalize Range (Wfm).gvi");
        internal static readonly QualifiedName NormalizeRangeMultipleChannel = new QualifiedName("NI", "Analysis", "Conditioning", "Normalize Range (Wfms).gvi");
        internal static readonly QualifiedName NormalizeRange1DDouble = new QualifiedName("NI", "Analysis", "Conditioning", "Normalize Range (1D DBL).gvi");
        internal static readonly QualifiedName NormalizeRange2DDouble = new QualifiedName("NI", "Analysis", "Conditioning", "Normalize Range (2D DBL).gvi");
        /// <summary>
        /// Map Ranges completes the Conditioning set with the same four suffixes in the same order,
        /// giving twelve names in the category.
        /// </summary>
        internal static readonly QualifiedName MapRangesSingleChannel = new QualifiedName("NI", "Analysis", "Conditioning", "Map Ranges (Wfm).gvi");
        internal static readonly QualifiedName MapRangesMultipleChannel = new QualifiedName("NI", "Analysis", "Conditioning", "Map Ranges (Wfms).gvi");
        internal static readonly QualifiedName MapRanges1DDouble = new QualifiedName("NI", "Analysis", "Conditioning", "Map Ranges (1D DBL).gvi");
        internal static readonly QualifiedName MapRanges2DDouble = new QualifiedName("NI", "Analysis", "Conditioning", "Map Ranges (2D DBL).gvi");

        /// <summary>
        /// The autocorrelation names sit under "Operations", and each final segment starts with
        /// "1D" even for the multiple-channel and "(2D DBL)" inputs. The 1D double form here is
        /// marked "(DBL)", not "(1D DBL)".
        /// </summary>
        internal static readonly QualifiedName SignalCorrelationAutoSingleChannel = new QualifiedName("NI", "Analysis", "Operations", "1D Auto Correlation (Wfm).gvi");
        internal static readonly QualifiedName SignalCorrelationAutoMultipleChannel = new QualifiedName("NI", "Analysis", "Operations", "1D Auto Correlation (Wfms).gvi");
        internal static readonly QualifiedName SignalCorrelationAutoDouble = new QualifiedName("NI", "Analysis", "Operations", "1D Auto Correlation (DBL).gvi");
        internal static readonly QualifiedName SignalCorrelationAuto2DDouble = new QualifiedName("NI", "Analysis", "Operations", "1D Auto Correlation (2D DBL).gvi");
        /// <summary>
        /// Cross correlation has only the two waveform forms, "(Wfm)" and "(Wfms)". It has no
        /// double-array names, unlike the autocorrelation group above.
        /// </summary>
        internal static readonly QualifiedName SignalCorrelationCrossSingleChannel = new QualifiedName("NI", "Analysis", "Operations", "1D Cross Correlation (Wfm).gvi");
        internal static readonly QualifiedName SignalCorrelationCrossMultipleChannel = new QualifiedName("NI", "Analysis", "Operations", "1D Cross Correlation (Wfms).gvi");

        /// <summary>
        /// The Statistics names put the plain statistics operation under the "Statistics" category
        /// in the same four shapes that the Conditioning operations use.
        /// </summary>
        internal static readonly QualifiedName StatisticsSingleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Statistics (Wfm).gvi");
        internal static readonly QualifiedName StatisticsMultipleChannel = new QualifiedName("NI", "Analysis", "Statistics", "Statistics (Wfms).gvi");
        internal static readonly QualifiedName StatisticsDoubleArray = new QualifiedName("NI", "Analysis", "Statistics", "Statistics (1D DBL).gvi");
        internal static readonly QualifiedName Statistics2DDoubleArray = new QualifiedName("NI", "Analysis", "Statistics", "Statistics (2D DBL).gvi");

        /// <summary>
        /// The tone measurements combine two choices, single or multiple tones and one or many
        /// channels, to give four names under "Measurement". This first pair covers single-tone
        /// analysis.
        /// </summary>
        internal static readonly QualifiedName ToneMeasurementsSingleToneSingleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Single Tone Measurements 1 Chan.gvi");
        internal static readonly QualifiedName ToneMeasurementsSingleToneMultipleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Single Tone Measurements N Chan.gvi");
        /// <summary>
        /// This pair covers multiple-tone analysis and uses the same "1 Chan" and "N Chan" markers
        /// as the single-tone names.
        /// </summary>
        internal static readonly QualifiedName ToneMeasurementsMultipleToneSingleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Multiple Tone Measurements 1 Chan.gvi");
        internal static readonly QualifiedName ToneMeasurementsMultipleToneMultipleChannel = new QualifiedName("NI", "Analysis", "Measurement", "Multiple Tone Measurements N Chan.gvi");

        /// <summary>
        /// The noise generators come in uniform and Gaussian forms. This pair returns waveforms, so
        /// each final segment ends in "Waveform".
        /// </summary>
        internal static readonly QualifiedName NoiseGeneratorUniformWaveform = new QualifiedName("NI", "Analysis", "Generation", "Uniform White Noise Waveform.gvi");
        internal static readonly QualifiedName NoiseGeneratorGaussianWaveform = new QualifiedName("NI", "Analysis", "Generation", "Gaussian White Noise Waveform.gvi");

        /// <summary>
        /// These array forms drop the word "Waveform" from the final segment. The pair otherwise
        /// matches the waveform noise names above.
        /// </summary>
        internal static readonly QualifiedName NoiseGeneratorUniformArray = new QualifiedName("NI", "Analysis", "Generation", "Uniform White Noise.gvi");
        internal static readonly QualifiedName NoiseGeneratorGaussianArray = new QualifiedName("NI", "Analysis", "Generation", "Gaussian White Noise.gvi");

        /// <summary>
        /// This name has five segments rather than four, adding a "Controller" level under
        /// "Control". Every controller entry in the class follows this deeper layout.
        /// </summary>
        internal static readonly QualifiedName OnOffControllerSingleChannel = new QualifiedName("NI", "Analysis", "Control", "Controller", "On-Off Controller (DBL).gvi");

        /// <summary>
        /// The ramp pattern generators are specified either by sample count or by increment. This
        /// pair returns waveforms.
        /// </summary>
        internal static readonly QualifiedName PatternGeneratorRampBySamplesWaveform = new QualifiedName("NI", "Analysis", "Generation", "Ramp Pattern by Samples Waveform.gvi");
        internal static readonly QualifiedName PatternGeneratorRampByIncrementWaveform = new QualifiedName("NI", "Analysis", "Generation", "Ramp Pattern by Increment Waveform.gvi");

        /// <summary>
        /// These array forms match the ramp pair above without the trailing "Waveform".
        /// </summary>
        internal static readonly QualifiedName PatternGeneratorRampBySamplesArray = new QualifiedName("NI", "Analysis", "Generation", "Ramp Pattern by Samples.gvi");
        internal static readonly QualifiedName PatternGeneratorRampByIncrementArray = new QualifiedName("NI", "Analysis", "Generation", "Ramp Pattern by Increment.gvi");

        /// <summary>
        /// The PID-family names share the five-segment "Control", "Controller" path, and each final
        /// segment ends in "(DBL)". Only single-channel forms exist, so no field in this group has
        /// a multiple-channel counterpart.
        /// </summary>
        internal static readonly QualifiedName PIDContinuousAcademicSingleChannel = new QualifiedName("NI", "Analysis", "Control", "Controller", "PID Continuous Academic (DBL).gvi");
        internal static readonly QualifiedName PIDContinuousParallelSingleChannel = new QualifiedName("NI", "Analysis", "Control", "Controller", "PID Continuous Parallel (DBL).gvi");
        internal static readonly QualifiedName PIDContinuousSeriesSingleChannel = new QualifiedName("NI", "Analysis", "Control", "Controller", "PID Continuous Series (DBL).gvi");
        /// <summary>
        /// The PI entries have academic and parallel forms only. Unlike PID, they have no series
        /// form.
        /// </summary>
        internal static readonly QualifiedName PIContinuousAcademicSingleChannel = new QualifiedName("NI", "Analysis", "Control", "Controller", "PI Continuous Academic (DBL).gvi");
        internal static readonly QualifiedName PIContinuousParallelSingleChannel = new QualifiedName("NI", "Analysis", "Control", "Controller", "PI Continuous Parallel (DBL).gvi");
        /// <summary>
        /// The PD entries also have academic and parallel forms only, with no series form.
        /// </summary>
        internal static readonly QualifiedName PDContinuousAcademicSingleChannel = new QualifiedName("NI", "Analysis", "Control", "Controller", "PD Continuous Academic (DBL).gvi");
        internal static readonly QualifiedName PDContinuousParallelSingleChannel = new QualifiedName("NI", "Analysis", "Control", "Controller", "PD Continuous Parallel (DBL).gvi");
        /// <summary>
        /// The proportional-only controller has just an academic form. It is the last entry in the
        /// table.
        /// </summary>
        internal static readonly QualifiedName PContinuousAcademicSingleChannel = new QualifiedName("NI", "Analysis", "Control", "Controller", "P Continuous Academic (DBL).gvi");
    }
}
