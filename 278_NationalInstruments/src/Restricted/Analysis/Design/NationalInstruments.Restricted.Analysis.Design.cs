/*
 * A view model for the noise generator test panel that picks uniform or Gaussian noise and
 * waveform or double-array output, all from SelectedFunctionIdentifier. Terminal changes reach
 * HandlePropertyChanged, which refreshes the amplitude or standard deviation slider, and slider
 * selections or graph drags write the value back through the indexer. The setter of
 * SimulateSignalBack and DrawCursorsOnGraph size the graph range and the noise band around the
 * offset terminal. Invoke computes the noise through native calls and fills the outputs dictionary
 * under the active terminal name plus an error code.
 */
using NationalInstruments.Analysis.Design;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Annotations;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Analysis.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.TestPanel.Design;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.ComponentModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Four function identifiers are the leaf modes, and IsUniformWhiteNoise and IsWaveform each
    /// test for two of them, so every noise-type and data-type decision below follows the one
    /// selected identifier.
    /// </summary>
    internal class NoiseGeneratorTestPanelViewModel : SignalGeneratorTestPanelViewModel
    {
        /// <summary>
        /// These two identifiers only label the group nodes in ModeSelections and are never the
        /// selected function.
        /// </summary>
        private static readonly string _uniformModeIdentifier = "Uniform";
        private static readonly string _gaussianModeIdentifier = "Gaussian";
        /// <summary>
        /// Qualified identifiers of the four functions; they are the leaf modes in ModeSelections
        /// and the keys of the map below.
        /// </summary>
        private static readonly string NoiseGeneratorUniformWaveformFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.NoiseGeneratorUniformWaveform);
        private static readonly string NoiseGeneratorUniformArrayFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.NoiseGeneratorUniformArray);
        private static readonly string NoiseGeneratorGaussianWaveformFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.NoiseGeneratorGaussianWaveform);
        private static readonly string NoiseGeneratorGaussianArrayFunctionIdentifier = PaletteElement.CreateQualifiedNameIdentifier(AnalysisMethodCallNames.NoiseGeneratorGaussianArray);

        /// <summary>
        /// PreviewSourceFileName indexes this map directly, so a selected identifier outside these
        /// four keys throws KeyNotFoundException.
        /// </summary>
        private readonly Dictionary<string, QualifiedName> _functionIdentifierToQualifiedName = new Dictionary<string, QualifiedName>
        {
            {
                NoiseGeneratorUniformWaveformFunctionIdentifier,
                new QualifiedName("NoiseGeneratorTestPanelPreview_Uniform_Waveform.gvi")
            },
            {
                NoiseGeneratorGaussianWaveformFunctionIdentifier,
                new QualifiedName("NoiseGeneratorTestPanelPreview_Gaussian_Waveform.gvi")
            },
            {
                NoiseGeneratorUniformArrayFunctionIdentifier,
                new QualifiedName("NoiseGeneratorTestPanelPreview_Uniform_DBLArray.gvi")
            },
            {
                NoiseGeneratorGaussianArrayFunctionIdentifier,
                new QualifiedName("NoiseGeneratorTestPanelPreview_Gaussian_DBLArray.gvi")
            }
        };

        /// <summary>
        /// Names raised through NotifyPropertyChanged so bindings on the matching properties
        /// refresh.
        /// </summary>
        public static readonly string IsUniformWhiteNoisePropertyName = "IsUniformWhiteNoise";

        public static readonly string NoiseSignalVerticalRangePropertyName = "NoiseSignalVerticalRange";

        public static readonly string StandardDeviationRangeSliderOptionsPropertyName =
            "StandardDeviationRangeSliderOptions";

        public static readonly string SelectedStandardDeviationRangePropertyName = "SelectedStandardDeviationRange";

        public static readonly string SelectedStandardDeviationPropertyName = "SelectedStandardDeviation";

        public static readonly string GraphVerticalAxisLabelPropertyName = "GraphVerticalAxisLabel";

        public static readonly string AmplitudeRangeSliderOptionsPropertyName = "AmplitudeRangeSliderOptions";

        public static readonly string SelectedAmplitudeRangePropertyName = "SelectedAmplitudeRange";

        public static readonly string SelectedAmplitudePropertyName = "SelectedAmplitude";

        private AnalogWaveform<double> _simulateSignalBack;

        private AnalogWaveform<double> _simulateSignalMiddle;

        /// <summary>
        /// Output key under which Invoke reports the error code.
        /// </summary>
        private const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// Terminal names serve both as indexer keys and as case labels in HandlePropertyChanged,
        /// which is why they are const.
        /// </summary>
        internal const string StandardDeviationTerminalName = "standard deviation";

        internal const string AmplitudeTerminalName = "amplitude";

        internal const string UniformWhiteNoiseTerminalName = "uniform white noise";

        internal const string GaussianWhiteNoiseTerminalName = "Gaussian white noise";

        internal const string SeedTerminalName = "seed";

        internal const string ResetTerminalName = "reset";

        /// <summary>
        /// Sets the noise band to offset plus or minus the magnitude of the amplitude (uniform) or
        /// standard deviation (Gaussian); for example, offset 2 and amplitude -0.5 give 1.5 to 2.5.
        /// A magnitude of zero sets the band to null.
        /// </summary>
        protected override void DrawCursorsOnGraph()
        {
            var simulateData = Math.Abs(
                IsUniformWhiteNoise
                    ? ConvertToDouble(AmplitudeTerminalName, 0.0)
                    : ConvertToDouble(StandardDeviationTerminalName, 0.0));
            SimulateSignalFront = SimulateSignalMiddle;
            var offset = ConvertToDouble(OffsetTerminalName, 0.0);
            NoiseSignalVerticalRange = simulateData.Equals(0.0) ? null : new Range<double>(offset - simulateData, offset + simulateData);
            ShowSignalHandler = true;
        }

        /// <summary>
        /// Clearing SimulateSignalFront here means a later drag start returns early until the
        /// cursors are drawn again.
        /// </summary>
        public void GraphOnMouseLeaveCore()
        {
            ShowSignalHandler = false;
            SimulateSignalFront = null;
        }

        /// <summary>
        /// A drag begins only while a front signal is shown, so a drag after the mouse leaves is
        /// ignored.
        /// </summary>
        public void MouseInteractionHandlerOnDragStartedCore()
        {
            if (SimulateSignalFront == null)
                return;

            IsDragging = true;
        }

        /// <summary>
        /// The dragged band's half height becomes the new amplitude or standard deviation; for
        /// example, a target range of -1 to 3 gives 2, then it is rounded to the scale of the
        /// current graph range.
        /// </summary>
        public void NoiseHandlerOnDragMoveCore(Range<double> targetRange)
        {
            if (!IsDragging || SimulateSignalFront == null)
                return;
            var dragResult = (targetRange.Maximum - targetRange.Minimum) * 0.5;
            if (IsUniformWhiteNoise)
            {
                this[AmplitudeTerminalName] = RoundDoubleTypeValueByScale(dragResult, SignalGraphVerticalRange);
            }
            else
            {
                this[StandardDeviationTerminalName] = RoundDoubleTypeValueByScale(dragResult, SignalGraphVerticalRange);
            }
        }

        /// <summary>
        /// True for both uniform identifiers; the Gaussian ones, and any other identifier, give
        /// false.
        /// </summary>
        public bool IsUniformWhiteNoise
        {
            get
            {
                return SelectedFunctionIdentifier == NoiseGeneratorUniformWaveformFunctionIdentifier ||
                       SelectedFunctionIdentifier == NoiseGeneratorUniformArrayFunctionIdentifier;
            }
        }

        /// <summary>
        /// True only for the two waveform identifiers, so the array modes produce double arrays.
        /// </summary>
        public override bool IsWaveform
        {
            get
            {
                return SelectedFunctionIdentifier == NoiseGeneratorUniformWaveformFunctionIdentifier ||
                       SelectedFunctionIdentifier == NoiseGeneratorGaussianWaveformFunctionIdentifier;
            }
        }

        /// <summary>
        /// Joins the noise type and the data type with " - ", for example the uniform title
        /// followed by the waveform title.
        /// </summary>
        public override string ModeFormTitle
        {
            get
            {
                return (IsUniformWhiteNoise
                           ? TPStrings.NOISEGEN_UniformTitle
                           : TPStrings.NOISEGEN_GaussianTitle) + " - " +
                       (IsWaveform ? TPStrings.SIGNALGEN_WaveformTitle : TPStrings.SIGNALGEN_DBLArrayTitle);
            }
        }

        public override string SignalTerminalName
        {
            get
            {
                return IsUniformWhiteNoise
                    ? UniformWhiteNoiseTerminalName
                    : GaussianWhiteNoiseTerminalName;
            }
        }

        public string GraphVerticalAxisLabel
        {
            get
            {
                return IsUniformWhiteNoise
                    ? TPStrings.SIGNALGEN_AmplitudeLabel
                    : TPStrings.NOISEGEN_StandardDeviationLabel;
            }
        }

        /// <summary>
        /// Storing a new back signal also recomputes the graph's vertical range, and both
        /// notifications are raised even when the value is unchanged.
        /// </summary>
        public override AnalogWaveform<double> SimulateSignalBack
        {
            get { return _simulateSignalBack; }

            set
            {
                _simulateSignalBack = value;
                // The magnitude comes from the terminal that the active noise type uses, and a
                // missing value counts as 0.
                var simulateData = Math.Abs(
                    IsUniformWhiteNoise
                        ? ConvertToDouble(AmplitudeTerminalName, 0.0)
                        : ConvertToDouble(StandardDeviationTerminalName, 0.0));
                var offset = ConvertToDouble(OffsetTerminalName, 0.0);
                double filledRatio;
                // The half height is the larger of the signal's half span and the terminal
                // magnitude, divided by GraphFillRatio; for example, a signal spanning -0.8 to 0.9
                // with amplitude 1 uses 1. A null or empty signal uses the magnitude alone.
                if (_simulateSignalBack != null && _simulateSignalBack.SampleCount > 0)
                {
                    double min, max;
                    _simulateSignalBack.GetBuffer(false).MinAndMax(out min, out max);
                    filledRatio = Math.Max((max - min) * 0.5, simulateData) / GraphFillRatio;
                }
                else
                {
                    filledRatio = simulateData / GraphFillRatio;
                }
                // When the half height is exactly zero, the range falls back to -1.5 to 1.5;
                // otherwise it is centred on the offset.
                SignalGraphVerticalRange = filledRatio.Equals(0.0) ?
                    new Range<double>(-1.5, 1.5) : new Range<double>(offset - filledRatio, offset + filledRatio);

                NotifyPropertyChanged(SimulateSignalBackPropertyName);
                NotifyPropertyChanged(SignalOutPropertyName);
            }
        }

        public override AnalogWaveform<double> SimulateSignalMiddle
        {
            get { return _simulateSignalMiddle; }

            set
            {
                // While the field is null any value is stored and notified, null included; after
                // that only a value that is not Equals to the current one is stored.
                if(_simulateSignalMiddle == null || !_simulateSignalMiddle.Equals(value))
                {
                    _simulateSignalMiddle = value;
                    NotifyPropertyChanged(SimulateSignalMiddlePropertyName);
                    NotifyPropertyChanged(SignalOutPropertyName);
                }
            }
        }

        public override string SignalElementName
        {
            get
            {
                return IsUniformWhiteNoise
                    ? TPStrings.NOISEGEN_UniformWhiteNoiseElementName
                    : TPStrings.NOISEGEN_GaussianWhiteNoiseElementName;
            }
        }

        public IRange NoiseSignalVerticalRange
        {
            get { return _noiseSignalVerticalRange; }

            set
            {
                // The same null-or-changed guard as SimulateSignalMiddle, so the first assignment
                // always notifies.
                if (_noiseSignalVerticalRange == null || !_noiseSignalVerticalRange.Equals(value))
                {
                    _noiseSignalVerticalRange = value;
                    NotifyPropertyChanged(NoiseSignalVerticalRangePropertyName);
                }
            }
        }

        public Collection<RangeSliderOption> StandardDeviationRangeSliderOptions
        {
            get
            {
                // Built lazily on first read from the current standard deviation terminal, with
                // 0.0 as the lower bound and double.MaxValue as the upper bound.
                return _standardDeviationRangeSliderOptions ??
                           (_standardDeviationRangeSliderOptions =
                               AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(
                                   Convert.ToDouble(this[StandardDeviationTerminalName], CultureInfo.InvariantCulture),
                                   double.MaxValue, 0.0, AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber));

            }

            set
            {
                // Replaced only when the new list is strictly longer, so a list of the same or
                // shorter length is ignored; value must not be null.
                if (_standardDeviationRangeSliderOptions == null ||
                    _standardDeviationRangeSliderOptions.Count < value.Count)
                {
                    _standardDeviationRangeSliderOptions = value;
                    NotifyPropertyChanged(StandardDeviationRangeSliderOptionsPropertyName);
                }
            }
        }

        /// <summary>
        /// The equality guard stops repeated notifications, and the terminal is written only when
        /// it holds a different value, so a change that came from the terminal is not written back.
        /// </summary>
        public double SelectedStandardDeviation
        {
            get { return _selectedStandardDeviation; }

            set
            {
                if (_selectedStandardDeviation.Equals(value))
                    return;
                _selectedStandardDeviation = value;
                NotifyPropertyChanged(SelectedStandardDeviationPropertyName);
                if (!Convert.ToDouble(this[StandardDeviationTerminalName], CultureInfo.InvariantCulture).Equals(value))
                {
                    this[StandardDeviationTerminalName] = _selectedStandardDeviation;
                }
                // A rebuilt option list is offered on each change, but the setter keeps it only if
                // it has more entries than the current list.
                StandardDeviationRangeSliderOptions = AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(value, double.MaxValue, 0.0, AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber);
            }
        }

        public RangeSliderOption SelectedStandardDeviationRange
        {
            get { return _selectedStandardDeviationRange; }

            set
            {
                if (!Equals(_selectedStandardDeviationRange, value))
                {
                    _selectedStandardDeviationRange = value;
                    NotifyPropertyChanged(SelectedStandardDeviationRangePropertyName);
                }
            }
        }

        /// <summary>
        /// Runs when the standard deviation terminal changes. Even when the new list has as many
        /// entries as the current one, the setter still drops it, because it needs strictly more.
        /// The slider selection is then synced to the terminal value.
        /// </summary>
        private void UpdateStandardDeviationSlider()
        {
            var standardDeviation = Convert.ToDouble(this[StandardDeviationTerminalName], CultureInfo.InvariantCulture);
            if (!Equals(SelectedStandardDeviation, standardDeviation))
            {
                var temp = AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(standardDeviation, double.MaxValue, 0.0, AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber);
                if (temp.Count >= StandardDeviationRangeSliderOptions.Count)
                    StandardDeviationRangeSliderOptions = temp;
                SelectedStandardDeviation = standardDeviation;
            }
        }

        public Collection<RangeSliderOption> AmplitudeRangeSliderOptions
        {
            get
            {
                // Built lazily from the amplitude terminal in the same way as the standard
                // deviation options.
                return _amplitudeRangeSliderOptions ??
                       (_amplitudeRangeSliderOptions =
                           AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(
                               Convert.ToDouble(this[AmplitudeTerminalName], CultureInfo.InvariantCulture),
                               double.MaxValue, 0.0, AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber));
            }

            set
            {
                // Like the standard deviation options, these are replaced only when the new list
                // is strictly longer.
                if (_amplitudeRangeSliderOptions == null ||
                    _amplitudeRangeSliderOptions.Count < value.Count)
                {
                    _amplitudeRangeSliderOptions = value;
                    NotifyPropertyChanged(AmplitudeRangeSliderOptionsPropertyName);
                }
            }
        }

        /// <summary>
        /// Mirrors SelectedStandardDeviation for the amplitude terminal, with the same write-back
        /// guard and option rebuild.
        /// </summary>
        public double SelectedAmplitude
        {
            get { return _selectedAmplitude; }

            set
            {
                if (_selectedAmplitude.Equals(value))
                    return;
                _selectedAmplitude = value;
                NotifyPropertyChanged(SelectedAmplitudePropertyName);
                if (!Convert.ToDouble(this[AmplitudeTerminalName], CultureInfo.InvariantCulture).Equals(value))
                {
                    this[AmplitudeTerminalName] = _selectedAmplitude;
                }
                AmplitudeRangeSliderOptions = AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(value, double.MaxValue, 0.0, AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber);
            }
        }

        public RangeSliderOption SelectedAmplitudeRange
        {
            get { return _selectedAmplitudeRange; }

            set
            {
                if (!Equals(_selectedAmplitudeRange, value))
                {
                    _selectedAmplitudeRange = value;
                    NotifyPropertyChanged(SelectedAmplitudeRangePropertyName);
                }
            }
        }

        /// <summary>
        /// The amplitude counterpart of UpdateStandardDeviationSlider, run when the amplitude
        /// terminal changes.
        /// </summary>
        private void UpdateAmplitudeSlider()
        {
            var amplitude = Convert.ToDouble(this[AmplitudeTerminalName], CultureInfo.InvariantCulture);
            if (!Equals(SelectedAmplitude, amplitude))
            {
                var temp = AnalysisTestPanelUtilities.GetPositiveDoubleRangeSliderOptions(amplitude, double.MaxValue, 0.0, AnalysisTestPanelUtilities.DefaultSliderPrecisionDigitNumber);
                if (temp.Count >= AmplitudeRangeSliderOptions.Count)
                    AmplitudeRangeSliderOptions = temp;
                SelectedAmplitude = amplitude;
            }
        }

        public NoiseGeneratorTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost)
          : base(view, testPanelHost)
        {
        }

        /// <summary>
        /// Built once into a tree whose root has empty labels and two group nodes, uniform and
        /// Gaussian, each with a waveform child and a DBL array child named by the function
        /// identifiers.
        /// </summary>
        public override TestPanelModeSelectionInfo ModeSelections
        {
            get
            {
                if (_modeSelections == null)
                {
                    var temp = new TestPanelModeSelectionInfo(string.Empty, string.Empty);

                    var modeInfo = new TestPanelModeSelectionInfo(TPStrings.NOISEGEN_UniformModeCommandLabel,
                        _uniformModeIdentifier);
                    temp.AddChild(modeInfo);
                    var newInfo = new TestPanelModeSelectionInfo(TPStrings.TP_WaveformDataTypeModeCommandLabel,
                        NoiseGeneratorUniformWaveformFunctionIdentifier);
                    modeInfo.AddChild(newInfo);
                    newInfo = new TestPanelModeSelectionInfo(TPStrings.TP_DblArrayDataTypeModeCommandLabel,
                        NoiseGeneratorUniformArrayFunctionIdentifier);
                    modeInfo.AddChild(newInfo);
                    modeInfo = new TestPanelModeSelectionInfo(TPStrings.NOISEGEN_GaussianModeCommandLabel,
                        _gaussianModeIdentifier);
                    temp.AddChild(modeInfo);
                    newInfo = new TestPanelModeSelectionInfo(TPStrings.TP_WaveformDataTypeModeCommandLabel,
                        NoiseGeneratorGaussianWaveformFunctionIdentifier);
                    modeInfo.AddChild(newInfo);
                    newInfo = new TestPanelModeSelectionInfo(TPStrings.TP_DblArrayDataTypeModeCommandLabel,
                        NoiseGeneratorGaussianArrayFunctionIdentifier);
                    modeInfo.AddChild(newInfo);

                    _modeSelections = temp;
                }

                return _modeSelections;
            }
        }

        public override string TestPanelTitle => TPStrings.NOISEGEN_TestPanelTitle;

        public override QualifiedName PreviewSourceFileName
            => _functionIdentifierToQualifiedName[SelectedFunctionIdentifier];

        /// <summary>
        /// A negative standard deviation or amplitude, or one that IsSpecialValue flags, is out of
        /// range with 1.0 suggested; any other terminal name, or a valid value, is passed to the
        /// base check.
        /// </summary>
        public override bool IsValueOutOfRange(string constantName, out string message, out object suggestedValue)
        {
            if (constantName == StandardDeviationTerminalName)
            {
                double standardDeviation =
                    Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (standardDeviation.IsSpecialValue() || standardDeviation < 0)
                {
                    suggestedValue = 1.0;
                    message = ErrMsg.ErrMsg_SimulateSignal_StandardDeviation;
                    return true;
                }
            }
            if (constantName == AmplitudeTerminalName)
            {
                var amplitude = Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                if (amplitude.IsSpecialValue() || amplitude < 0)
                {
                    suggestedValue = 1.0;
                    message = ErrMsg.ErrMsg_SimulateSignal_Amplitude;
                    return true;
                }
            }

            return base.IsValueOutOfRange(constantName, out message, out suggestedValue);
        }

        /// <summary>
        /// The selected function changes which properties the UI shows, so both dependent names are
        /// notified; the base handler runs after every case.
        /// </summary>
        protected override void HandlePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "SelectedFunctionIdentifier":
                    NotifyPropertyChanged(IsUniformWhiteNoisePropertyName);
                    NotifyPropertyChanged(GraphVerticalAxisLabelPropertyName);
                    break;

                case StandardDeviationTerminalName:
                    UpdateStandardDeviationSlider();
                    break;

                case AmplitudeTerminalName:
                    UpdateAmplitudeSlider();
                    break;
            }

            base.HandlePropertyChanged(sender, e);
        }

        /// <summary>
        /// Returns early with an empty result and error code 0 when a waveform has sample rate 0,
        /// or when samples is 0 or above SampleCountLimit. In that case, the output key is chosen
        /// by comparing viName rather than by IsUniformWhiteNoise.
        /// </summary>
        public override void Invoke(string viName, Dictionary<string, object> inputs, Dictionary<string, object> outputs)
        {
            var samples = Convert.ToInt32(inputs[SamplesTerminalName], CultureInfo.InvariantCulture);
            if ((IsWaveform && Convert.ToDouble(inputs[SampleRateTerminalName], CultureInfo.InvariantCulture).Equals(0))
                || samples == 0 || samples > SampleCountLimit)
            {
                if (IsWaveform)
                {
                    outputs.Add(
                        viName == NoiseGeneratorUniformWaveformFunctionIdentifier
                            ? UniformWhiteNoiseTerminalName
                            : GaussianWhiteNoiseTerminalName, GetEmptySignal());
                }
                else
                {
                    outputs.Add(
                        viName == NoiseGeneratorUniformArrayFunctionIdentifier
                            ? UniformWhiteNoiseTerminalName
                            : GaussianWhiteNoiseTerminalName, new double[0]);
                }

                outputs.Add(ErrorOutTerminalName, 0);
                return;
            }
            var offset = Convert.ToDouble(inputs[OffsetTerminalName], CultureInfo.InvariantCulture);
            // For waveforms, deltaX is the sample rate input and the sample interval is 1/deltaX
            // seconds; for example, rate 1000 gives 0.001 s. Arrays use 1.
            var deltaX = IsWaveform ? Convert.ToDouble(inputs[SampleRateTerminalName], CultureInfo.InvariantCulture) : 1;
            // Without a seed input, a new random seed is drawn, so repeated calls give different
            // noise.
            var seed = inputs.ContainsKey(SeedTerminalName) ? Convert.ToInt32(inputs[SeedTerminalName], CultureInfo.InvariantCulture) : new Random().Next();
            var reset = Convert.ToBoolean(inputs[ResetTerminalName], CultureInfo.InvariantCulture);
            double initialX, deltaXActual;
            int errorCode;
            var result = new double[samples];
            // The missing amplitude, or standard deviation, defaults to 1.0, and the native call
            // fills result in place and returns its error code.
            if (IsUniformWhiteNoise)
            {
                double amplitude = inputs.ContainsKey(AmplitudeTerminalName)
                    ? Convert.ToDouble(inputs[AmplitudeTerminalName], CultureInfo.InvariantCulture)
                    : 1.0;
                errorCode = SafeNativeMethods.NoiseGeneratorUniform(amplitude, seed, offset,
                    ref reset, deltaX, samples, result, out initialX, out deltaXActual, samples);
                // The waveform is built in both data modes and timed from time zero in UTC, but it
                // is output only in waveform mode; arrays output the raw buffer.
                var waveform = AnalogWaveform<double>.FromArray1D(result);
                waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(1/deltaX), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
                if (IsWaveform)
                {
                    outputs.Add(UniformWhiteNoiseTerminalName, waveform);
                }
                else
                {
                    outputs.Add(UniformWhiteNoiseTerminalName, result);
                }
                
            }
            else
            {
                double standardDeviation = inputs.ContainsKey(StandardDeviationTerminalName)
                    ? Convert.ToDouble(inputs[StandardDeviationTerminalName], CultureInfo.InvariantCulture)
                    : 1.0;
                errorCode = SafeNativeMethods.NoiseGeneratorGaussian(standardDeviation, seed, offset,
                    ref reset, deltaX, samples, result, out initialX, out deltaXActual, samples);
                var waveform = AnalogWaveform<double>.FromArray1D(result);
                waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.FromSeconds(1/deltaX), PrecisionDateTime.FromLabViewTime(0, 0, DateTimeKind.Utc));
                if (IsWaveform)
                {
                    outputs.Add(GaussianWhiteNoiseTerminalName, waveform);
                }
                else
                {
                    outputs.Add(GaussianWhiteNoiseTerminalName, result);
                }
            }
            
            // The native call's error code is reported for both noise types.
            outputs.Add(ErrorOutTerminalName, errorCode);
        }

        /// <summary>
        /// Going through the SimulateSignalBack setter also resets the graph range from the
        /// terminal magnitude alone.
        /// </summary>
        public override void EmptyOutputSignal()
        {
            SimulateSignalBack = GetEmptySignal();
        }

        /// <summary>
        /// Backing fields for the slider and range properties, left null or zero until first use.
        /// </summary>
        private Collection<RangeSliderOption> _standardDeviationRangeSliderOptions;

        private RangeSliderOption _selectedStandardDeviationRange;

        private double _selectedStandardDeviation;

        private IRange _noiseSignalVerticalRange;

        private Collection<RangeSliderOption> _amplitudeRangeSliderOptions;

        private RangeSliderOption _selectedAmplitudeRange;

        private double _selectedAmplitude;

        private TestPanelModeSelectionInfo _modeSelections;
    }
}
