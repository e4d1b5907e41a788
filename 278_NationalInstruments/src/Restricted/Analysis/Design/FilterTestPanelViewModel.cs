/*
 * Backs the filter test panel UI by exposing graph data, graph and cursor labels, view toggles and
 * drop-down commands for the input signal, filtered signal, magnitude response and phase response
 * graphs. Signal and spectrum values are read by terminal name through the base class indexer,
 * then switched between time-domain waveform and spectrum, or passed through LinearToDouble when
 * the magnitude scale is not linear. Each toggle setter raises change notifications for every
 * graph, label and axis that depends on it, so bindings refresh together. The drop-down commands
 * built in the constructor do nothing except flip those toggles. Cutoff frequencies are read from
 * and written to the preview provider's configurable constants, with InitialValue as the fallback.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments;
using NationalInstruments.Analysis.Design.TestPanel.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.Shell;
using NationalInstruments.VI;
using NationalInstruments.VI.Design;
using ICluster = NationalInstruments.DataValues.ICluster;

namespace NationalInstruments.Restricted.Analysis.Design
{
    /// <summary>
    /// Represents the view model class for FilterProject test panel UI.
    /// </summary>
    public partial class FilterTestPanelViewModel : BaseAnalysisTestPanelViewModel
    {
        private TestPanelModeSelectionInfo _modeSelections;
        /// <summary>
        /// True shows the input graph as a time-domain waveform; false shows the input spectrum
        /// instead.
        /// </summary>
        private bool _isInputSignalTimeDomain = true;
        private bool _isOutputSignalTimeDomain = true;
        /// <summary>
        /// True keeps spectra and the magnitude response as read; false routes them through
        /// LinearToDouble and switches the vertical axis labels to their decibel variants.
        /// </summary>
        private bool _isMagnitudeLinear = true;
        private bool _isFrequencyLinear = true;
        /// <summary>
        /// Holds the stopband value locally, not in the preview provider; it starts at
        /// InitialValue, so the first assignment of 0.1 is treated as no change and does not
        /// recompute the order.
        /// </summary>
        private double _lowerStopbandFrequency = InitialValue;
        private double _higherStopbandFrequency = InitialValue;
        private bool _isPhaseResponseVisible;
        /// <summary>
        /// Starts with the "open" label because the phase response graph starts hidden.
        /// </summary>
        private string _phaseResponseButtonLabel = TPStrings.Filter_OpenPhaseResponse;
        private bool _isMagnitudeResponseAutoScaling = true;
        private bool _isPhaseResponseAutoScaling = true;
        private List<ShellRelayCommand> _inputSignalDropDownCommands;
        private List<ShellRelayCommand> _filteredSignalDropDownCommands;
        private List<ShellRelayCommand> _magnitudeResponseDropDownCommands;
        public ShellRelayCommand MagnifyInputCommand;
        public ShellRelayCommand MagnifyOutputCommand;
        /// <summary>
        /// Fallback returned by the cutoff frequency getters when no preview provider exists or it
        /// lacks the needed constant, and the starting value of both stopband fields.
        /// </summary>
        private const double InitialValue = 0.1;

        /// <summary>
        /// Maps only the four single-channel Butterworth function identifiers to a preview VI name;
        /// the multiple-channel identifiers checked by the cursor label properties have no entry
        /// here.
        /// </summary>
        private readonly Dictionary<string, QualifiedName> _functionIdentifierToQualifiedName = new Dictionary<string, QualifiedName>
        {
            { ButterworthLowpassFilterSingleChannelFunctionIdentifier, new QualifiedName("FilterTestPanelPreview_Lowpass.gvi") },
            { ButterworthHighpassFilterSingleChannelFunctionIdentifier, new QualifiedName("FilterTestPanelPreview_Highpass.gvi") },
            { ButterworthBandpassFilterSingleChannelFunctionIdentifier, new QualifiedName("FilterTestPanelPreview_Bandpass.gvi") },
            { ButterworthBandstopFilterSingleChannelFunctionIdentifier, new QualifiedName("FilterTestPanelPreview_Bandstop.gvi") }
        };

        /// <summary>
        /// Terminal names used as keys into the base class indexer; they must match the terminal
        /// names exactly, or the lookups yield null and the graphs fall back to default data.
        /// </summary>
        private const string InputSignalSpectrumTerminalName = "input signal spectrum";
        private const string FilteredSignalSpectrumTerminalName = "filtered signal spectrum";
        private const string MagnitudeResponseTerminalName = "magnitude response";
        private const string PhaseResponseTerminalName = "phase response";
        private const string SignalTerminalName = "signal";
        private const string ResetTerminalName = "reset";
        internal const string FilteredSignalTerminalName = "filtered signal";
        /// <summary>
        /// Configurable constant names in the preview provider; band filters use the low/high pair,
        /// while lowpass and highpass use the single cutoff name.
        /// </summary>
        internal const string LowCutoffFrequencyTerminalName = "low cutoff frequency";
        internal const string HighCutoffFrequencyTerminalName = "high cutoff frequency";
        internal const string CutoffFrequencyTerminalName = "cutoff frequency";
        internal const string OrderTerminalName = "order";
        private RelayCommand _openClosePhaseResponseCommand;

        /// <summary>
        /// Creates a new instance of the <see cref="FilterTestPanelViewModel"/> type.
        /// </summary>
        /// <param name="view">Used to create ViewModel host.</param>
        /// <param name="testPanelHost">The <see cref="ICompositionHost"/> that represents test panel host.</param>
        public FilterTestPanelViewModel(PlatformVisual view, ICompositionHost testPanelHost) : base(view, testPanelHost)
        {
            // Flips the phase graph visibility first and then picks the label from the new state,
            // so a visible graph offers "close" and a hidden one offers "open".
            _openClosePhaseResponseCommand = new RelayCommand(parameter =>
            {
                IsPhaseResponseVisible = !IsPhaseResponseVisible;
                PhaseResponseButtonLabel = IsPhaseResponseVisible
                ? TPStrings.Filter_ClosePhaseResponse
                : TPStrings.Filter_OpenPhaseResponse;
            });

            // The input graph menu lists the spectrum entry first and the time entry second; each
            // can-execute callback also sets the entry's check mark and always returns true, so
            // both entries stay enabled.
            InputSignalDropDownCommands.Add(new ShellRelayCommand((parameter, host, site) =>
            {
                IsInputSignalTimeDomain = false;
            }, (parameter, host, site) =>
            {
                // The check mark is set only when the parameter is a CheckableCommandParameter;
                // other parameters still get true.
                if (parameter is CheckableCommandParameter checkableCommandParameter)
                    checkableCommandParameter.IsChecked = !IsInputSignalTimeDomain;
                return true;
            })
            {
                LabelTitle = TPStrings.Filter_ViewSpectrumLabel
            });

            InputSignalDropDownCommands.Add(new ShellRelayCommand((parameter, host, site) =>
            {
                IsInputSignalTimeDomain = true;
            }, (parameter, host, site) =>
            {
                if (parameter is CheckableCommandParameter checkableCommandParameter)
                    checkableCommandParameter.IsChecked = IsInputSignalTimeDomain;
                return true;
            })
            {
                LabelTitle = TPStrings.Filter_ViewTimeLabel
            });

            // Same pair of spectrum and time entries as the input menu, but driving the filtered
            // signal graph through IsOutputSignalTimeDomain.
            FilteredSignalDropDownCommands.Add(new ShellRelayCommand((parameter, host, site) =>
            {
                IsOutputSignalTimeDomain = false;
            }, (parameter, host, site) =>
            {
                if (parameter is CheckableCommandParameter checkableCommandParameter)
                    checkableCommandParameter.IsChecked = !IsOutputSignalTimeDomain;
                return true;
            })
            {
                LabelTitle = TPStrings.Filter_ViewSpectrumLabel
            });

            FilteredSignalDropDownCommands.Add(new ShellRelayCommand((parameter, host, site) =>
            {
                IsOutputSignalTimeDomain = true;
            }, (parameter, host, site) =>
            {
                if (parameter is CheckableCommandParameter checkableCommandParameter)
                    checkableCommandParameter.IsChecked = IsOutputSignalTimeDomain;
                return true;
            })
            {
                LabelTitle = TPStrings.Filter_ViewTimeLabel
            });

            // The magnitude menu entries are checkboxes that toggle their flag; their can-execute
            // callbacks cast the parameter's AssociatedVisual to ShellCheckBox, so they expect a
            // non-null parameter whose visual is that checkbox type.
            MagnitudeResponseDropDownCommands.Add(new ShellRelayCommand((parameter, host, site) =>
            {
                IsMagnitudeLinear = !IsMagnitudeLinear;
            }, (parameter, host, site) =>
            {
                var toggleButton = (ShellCheckBox)parameter.AssociatedVisual;
                // Checked means not linear, so the box reads as the decibel option when
                // IsMagnitudeLinear is false.
                toggleButton.IsChecked = !IsMagnitudeLinear;
                return true;
            })
            {
                LabelTitle = TPStrings.Filter_ViewSpectrumIndBLable,
                UIType = "checkBox"
            });
            MagnitudeResponseDropDownCommands.Add(new ShellRelayCommand((parameter, host, site) =>
            {
                IsFrequencyLinear = !IsFrequencyLinear;
            }, (parameter, host, site) =>
            {
                var toggleButton = (ShellCheckBox)parameter.AssociatedVisual;
                // Checked means logarithmic frequency, the inverse of IsFrequencyLinear.
                toggleButton.IsChecked = !IsFrequencyLinear;
                return true;
            })
            {
                LabelTitle = TPStrings.Filter_ViewFrequencyInLogLable,
                UIType = "checkBox"
            });
            MagnitudeResponseDropDownCommands.Add(new ShellRelayCommand((parameter, host, site) =>
            {
                IsMagnitudeResponseAutoScaling = !IsMagnitudeResponseAutoScaling;
            }, (parameter, host, site) =>
            {
                var toggleButton = (ShellCheckBox)parameter.AssociatedVisual;
                // Unlike the two entries above, this check state is not inverted: checked means
                // auto-scaling is on.
                toggleButton.IsChecked = IsMagnitudeResponseAutoScaling;
                return true;
            })
            {
                LabelTitle = TPStrings.Graph_AutoScalingLabel,
                UIType = "checkBox"
            });
        }

        /// <summary>
        /// Switching domain changes what the input graph shows, its label and its x-axis, so all of
        /// them are notified; MagnitudeGraphData is notified as well.
        /// </summary>
        public bool IsInputSignalTimeDomain
        {
            get { return _isInputSignalTimeDomain; }
            set
            {
                _isInputSignalTimeDomain = value;
                // Notifications are raised on every set, even when the value is unchanged.
                NotifyPropertyChanged(nameof(IsInputSignalTimeDomain));
                NotifyPropertyChanged(nameof(InputGraphLabel));
                NotifyPropertyChanged(nameof(InputGraphData));
                NotifyPropertyChanged(nameof(InputSignalXAxisLabel));
                NotifyPropertyChanged(nameof(MagnitudeGraphData));
            }
        }

        /// <summary>
        /// Mirrors IsInputSignalTimeDomain for the filtered signal graph.
        /// </summary>
        public bool IsOutputSignalTimeDomain
        {
            get { return _isOutputSignalTimeDomain; }
            set
            {
                _isOutputSignalTimeDomain = value;
                NotifyPropertyChanged(nameof(IsOutputSignalTimeDomain));
                NotifyPropertyChanged(nameof(OutputGraphLabel));
                NotifyPropertyChanged(nameof(OutputGraphData));
                NotifyPropertyChanged(nameof(OutputSignalXAxisLabel));
                NotifyPropertyChanged(nameof(MagnitudeGraphData));
            }
        }

        /// <summary>
        /// The scale affects the input, filtered and magnitude data, since each spectrum getter
        /// applies LinearToDouble, and it also affects both vertical axis labels of the
        /// frequency-domain graph.
        /// </summary>
        public bool IsMagnitudeLinear
        {
            get { return _isMagnitudeLinear; }
            set
            {
                _isMagnitudeLinear = value;
                NotifyPropertyChanged(nameof(IsMagnitudeLinear));
                NotifyPropertyChanged(nameof(InputGraphData));
                NotifyPropertyChanged(nameof(OutputGraphData));
                NotifyPropertyChanged(nameof(MagnitudeGraphData));
                NotifyPropertyChanged(nameof(FrequencyDomainGraphLeftVerticalAxisLabel));
                NotifyPropertyChanged(nameof(FrequencyDomainGraphRightVerticalAxisLabel));
            }
        }

        /// <summary>
        /// Only the data properties are notified; no axis label depends on this flag in the shown
        /// getters.
        /// </summary>
        public bool IsFrequencyLinear
        {
            get { return _isFrequencyLinear; }
            set
            {
                _isFrequencyLinear = value;
                NotifyPropertyChanged(nameof(IsFrequencyLinear));
                NotifyPropertyChanged(nameof(InputGraphData));
                NotifyPropertyChanged(nameof(OutputGraphData));
                NotifyPropertyChanged(nameof(MagnitudeGraphData));
            }
        }

        public bool IsPhaseResponseVisible
        {
            get
            {
                return _isPhaseResponseVisible;
            }
            set
            {
                _isPhaseResponseVisible = value;
                NotifyPropertyChanged(nameof(IsPhaseResponseVisible));
            }
        }

        public string PhaseResponseButtonLabel
        {
            get { return _phaseResponseButtonLabel; }
            set
            {
                _phaseResponseButtonLabel = value;
                NotifyPropertyChanged(nameof(PhaseResponseButtonLabel));
            }
        }

        /// <summary>
        /// The event fires only when auto-scaling is set to true, including a repeated true, and
        /// never when it is turned off, so listeners react only to re-enabling.
        /// </summary>
        public bool IsMagnitudeResponseAutoScaling
        {
            get { return _isMagnitudeResponseAutoScaling; }
            set
            {
                _isMagnitudeResponseAutoScaling = value;
                NotifyPropertyChanged(nameof(IsMagnitudeResponseAutoScaling));
                if (_isMagnitudeResponseAutoScaling)
                {
                    MagnitudeResponseGraphAutoScalingPropertyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Same rule as the magnitude auto-scaling flag:
        /// PhaseResponseGraphAutoScalingPropertyChanged fires only on a set to true.
        /// </summary>
        public bool IsPhaseResponseAutoScaling
        {
            get { return _isPhaseResponseAutoScaling; }
            set
            {
                _isPhaseResponseAutoScaling = value;
                NotifyPropertyChanged(nameof(IsPhaseResponseAutoScaling));
                if (_isPhaseResponseAutoScaling)
                {
                    PhaseResponseGraphAutoScalingPropertyChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Each list is created on first access, which is why the constructor can call Add on them
        /// directly.
        /// </summary>
        public IList<ShellRelayCommand> InputSignalDropDownCommands => _inputSignalDropDownCommands ?? (_inputSignalDropDownCommands = new List<ShellRelayCommand>());
        public IList<ShellRelayCommand> FilteredSignalDropDownCommands => _filteredSignalDropDownCommands ?? (_filteredSignalDropDownCommands = new List<ShellRelayCommand>());
        public IList<ShellRelayCommand> MagnitudeResponseDropDownCommands => _magnitudeResponseDropDownCommands ?? (_magnitudeResponseDropDownCommands = new List<ShellRelayCommand>());

        public static ShellRelayCommand TestPanelViewGearCommand => AnalysisTestPanelUtilities.ViewGearCommand;

        public RelayCommand OpenClosePhaseResponseCommand => _openClosePhaseResponseCommand;
        public event EventHandler MagnitudeResponseGraphAutoScalingPropertyChanged;
        public event EventHandler PhaseResponseGraphAutoScalingPropertyChanged;

        public AnalogWaveform<double> InputSignal
        {
            // The as cast yields null when the terminal holds no value or a value of another type.
            get { return this[SignalTerminalName] as AnalogWaveform<double>; }
            set { this[SignalTerminalName] = value; }
        }

        private ICluster InputSpectrum
        {
            get
            {
                ICluster inputSpectrum = this[InputSignalSpectrumTerminalName] as ICluster;
                // Converts the spectrum only in the non-linear scale; a null spectrum is passed to
                // LinearToDouble as is.
                return IsMagnitudeLinear ? inputSpectrum : LinearToDouble(inputSpectrum);
            }
        }

        AnalogWaveform<double> OutputSignal => this[FilteredSignalTerminalName] as AnalogWaveform<double>;
        
        private ICluster OutputSpectrum
        {
            get
            {
                ICluster outputSpectrum = this[FilteredSignalSpectrumTerminalName] as ICluster;
                return IsMagnitudeLinear ? outputSpectrum : LinearToDouble(outputSpectrum);
            }
        }

        private object InputSignalOrSpectrum
        {
            get
            {
                // Picks the value for the input graph's first plot by domain; the result may be
                // null, which InputGraphData replaces with default data.
                if (IsInputSignalTimeDomain)
                    return InputSignal;
                else
                    return InputSpectrum;
            }
        }

        private object OutputSignalOrSpectrum
        {
            get
            {
                if (IsOutputSignalTimeDomain)
                    return OutputSignal;
                else
                    return OutputSpectrum;
            }
        }

        public ICluster MagnitudeResponse
        {
            get
            {
                ICluster magnitudeResponse = this[MagnitudeResponseTerminalName] as ICluster;
                // Follows the same linear or LinearToDouble rule as the input and filtered
                // spectra, so all three magnitude plots share one scale.
                return IsMagnitudeLinear ? magnitudeResponse : LinearToDouble(magnitudeResponse);
            }
        }

        public ICluster PhaseResponse
        {
            // Returned as read; no scale conversion is applied to the phase response.
            get { return this[PhaseResponseTerminalName] as ICluster; }
        }

        public object InputGraphData
        {
            get
            {
                // Builds a two-plot array whose second plot is always the default data for the
                // current domain; the first plot is the live value, or the same default when it is
                // null. Example: time domain with no signal gives two copies of
                // DefaultWaveform(InputSignal).
                var defaultData = IsInputSignalTimeDomain ? (object)DefaultWaveform(InputSignal) : DefaultSpectrum;
                return new[] { InputSignalOrSpectrum ?? defaultData, defaultData };
            }
        }

        public object OutputGraphData
        {
            get
            {
                // The time-domain default is built from InputSignal, not OutputSignal, so both
                // graphs share the input's default waveform.
                var defaultData = IsOutputSignalTimeDomain ? (object)DefaultWaveform(InputSignal) : DefaultSpectrum;
                return new[] { OutputSignalOrSpectrum ?? defaultData, defaultData };
            }
        }

        public object MagnitudeGraphData
        {
            // Three plots, input spectrum, filtered spectrum and magnitude response, each replaced
            // by DefaultSpectrum when null; it reads spectra regardless of the time-domain
            // toggles.
            get { return new[] { InputSpectrum ?? DefaultSpectrum, OutputSpectrum ?? DefaultSpectrum, MagnitudeResponse ?? DefaultSpectrum }; }
        }

        public string LowerCutoffFrequencyCursorLabel
        {
            get
            {
                // Lowpass and highpass, in single or multiple channel form, have one cutoff and
                // get the plain cutoff label; bandpass and bandstop get the low-cutoff label; any
                // other identifier yields null.
                if ((SelectedFunctionIdentifier == ButterworthLowpassFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthLowpassFilterMultipleChannelFunctionIdentifier) ||
                   (SelectedFunctionIdentifier == ButterworthHighpassFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthHighpassFilterMultipleChannelFunctionIdentifier))
                    return TPStrings.Filter_CutoffFrequencyCursorLabel;
                else if ((SelectedFunctionIdentifier == ButterworthBandpassFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthBandpassFilterMultipleChannelFunctionIdentifier) ||
                        (SelectedFunctionIdentifier == ButterworthBandstopFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthBandstopFilterMultipleChannelFunctionIdentifier))
                    return TPStrings.Filter_LowCutoffFrequencyCursorLabel;
                else
                    return null;
            }
        }

        public string LowStopFrequencyCursorLabel
        {
            get
            {
                // Lowpass and highpass show the order label on this cursor; bandpass gets the
                // low-stop label and bandstop the low-pass label, since the bands swap roles;
                // other identifiers yield null.
                if ((SelectedFunctionIdentifier == ButterworthLowpassFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthLowpassFilterMultipleChannelFunctionIdentifier) ||
                    (SelectedFunctionIdentifier == ButterworthHighpassFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthHighpassFilterMultipleChannelFunctionIdentifier))
                    return TPStrings.Filter_OrderCursorLabel;
                else if ((SelectedFunctionIdentifier == ButterworthBandpassFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthBandpassFilterMultipleChannelFunctionIdentifier))
                    return TPStrings.Filter_LowStopFrequencyCursorLabel;
                else if ((SelectedFunctionIdentifier == ButterworthBandstopFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthBandstopFilterMultipleChannelFunctionIdentifier))
                    return TPStrings.Filter_LowPassFrequencyCursorLabel;
                else
                    return null;
            }
        }

        public string HighStopFrequencyCursorLabel
        {
            get
            {
                // Lowpass and highpass also get the order label here; bandpass gets the high-stop
                // label and bandstop the high-pass label; other identifiers yield null.
                if ((SelectedFunctionIdentifier == ButterworthLowpassFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthLowpassFilterMultipleChannelFunctionIdentifier) ||
                    (SelectedFunctionIdentifier == ButterworthHighpassFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthHighpassFilterMultipleChannelFunctionIdentifier))
                    return TPStrings.Filter_OrderCursorLabel;
                else if ((SelectedFunctionIdentifier == ButterworthBandpassFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthBandpassFilterMultipleChannelFunctionIdentifier))
                    return TPStrings.Filter_HighStopFrequencyCursorLabel;
                else if ((SelectedFunctionIdentifier == ButterworthBandstopFilterSingleChannelFunctionIdentifier) || (SelectedFunctionIdentifier == ButterworthBandstopFilterMultipleChannelFunctionIdentifier))
                    return TPStrings.Filter_HighPassFrequencyCursorLabel;
                else
                    return null;
            }
        }

        private string InputSignalOrSpectrumLabel
        {
            get
            {
                if (IsInputSignalTimeDomain)
                    return TPStrings.Filter_InputSignalLabel;
                else
                    return TPStrings.Filter_InputSignalSpectrumLabel;
            }
        }

        private string OutputSignalOrSpectrumLabel
        {
            get 
            {
                if (IsOutputSignalTimeDomain)
                    return TPStrings.Filter_FilteredSignalLabel;
                else
                    return TPStrings.Filter_FilteredSignalSpectrumLabel;
            }
        }

        public string InputGraphLabel => InputSignalOrSpectrumLabel;
        /// <summary>
        /// Time domain keeps the base class label; frequency domain formats the frequency
        /// definition with the hertz unit using the invariant culture.
        /// </summary>
        public override string InputSignalXAxisLabel => IsInputSignalTimeDomain 
            ? base.InputSignalXAxisLabel 
            : string.Format(CultureInfo.InvariantCulture, TPStrings.TP_DefinitionAndUnitsGraphAxisLabelFormat, TPStrings.TP_FrequencyAxisLabel, TPStrings.TP_HertzUnitLabel);

        public string OutputGraphLabel => OutputSignalOrSpectrumLabel;

        /// <summary>
        /// The time-domain case reuses base.InputSignalXAxisLabel, so both signal graphs show the
        /// same time axis label.
        /// </summary>
        public string OutputSignalXAxisLabel => IsOutputSignalTimeDomain
            ? base.InputSignalXAxisLabel
            : string.Format(CultureInfo.InvariantCulture, TPStrings.TP_DefinitionAndUnitsGraphAxisLabelFormat, TPStrings.TP_FrequencyAxisLabel, TPStrings.TP_HertzUnitLabel);

        /// <summary>
        /// Both vertical labels switch to their decibel-scale variants whenever IsMagnitudeLinear
        /// is false, matching the LinearToDouble conversion of the plotted data.
        /// </summary>
        public string FrequencyDomainGraphLeftVerticalAxisLabel => IsMagnitudeLinear ? TPStrings.Filter_FrequencyDomainGraphLeftVerticalAxisLabel : TPStrings.Filter_FrequencyDomainGraphLeftVerticalAxisLabelDecibelScale;
        public string FrequencyDomainGraphRightVerticalAxisLabel => IsMagnitudeLinear ? TPStrings.Filter_FrequencyDomainGraphRightVerticalAxisLabel : TPStrings.Filter_FrequencyDomainGraphRightVerticalAxisLabelDecibelScale;

        public string FrequencyDomainXAxisLabel
        {
            get { return string.Format(CultureInfo.InvariantCulture, TPStrings.TP_DefinitionAndUnitsGraphAxisLabelFormat, TPStrings.TP_FrequencyAxisLabel, TPStrings.TP_HertzUnitLabel); }
        }

        /// <summary>
        /// The lower cursor can be moved for every filter type.
        /// </summary>
        public bool CanChangeLowerFrequency
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Only band filters have a second cutoff, so the higher cursor is editable just for
        /// bandpass and bandstop.
        /// </summary>
        public bool CanChangeHigherFrequency
        {
            get
            {
                return IsBandpassOrBandstopFilter;
            }
        }

        public double LowerCutoffFrequency
        {
            get
            {
                // Band filters store the lower edge under the low-cutoff constant, lowpass and
                // highpass under the single cutoff constant.
                var constantName = IsBandpassOrBandstopFilter ? LowCutoffFrequencyTerminalName : CutoffFrequencyTerminalName;
                if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(constantName))
                {
                    return Convert.ToDouble(PreviewProvider[constantName], CultureInfo.InvariantCulture);
                }
                // Example: with no preview provider, or a provider lacking the constant, the
                // getter reports 0.1.
                return InitialValue;
            }
            set
            {
                var constantName = IsBandpassOrBandstopFilter ? LowCutoffFrequencyTerminalName : CutoffFrequencyTerminalName;
                // When the provider or constant is missing, the value is dropped silently and no
                // notification is raised.
                if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(constantName))
                {
                    PreviewProvider[constantName] = value;
                }
            }
        }

        public double HigherCutoffFrequency
        {
            get
            {
                // Read only when the provider exposes the high-cutoff constant, which the band
                // filters use; otherwise InitialValue is returned.
                if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(HighCutoffFrequencyTerminalName))
                {
                    return Convert.ToDouble(PreviewProvider[HighCutoffFrequencyTerminalName], CultureInfo.InvariantCulture);
                }
                return InitialValue;
            }
            set
            {
                // Writes go straight to the preview provider; a missing provider or constant drops
                // the value silently.
                if (PreviewProvider != null && PreviewProvider.ConfigurableConstants.Contains(HighCutoffFrequencyTerminalName))
                {
                    PreviewProvider[HighCutoffFrequencyTerminalName] = value;
                }
            }
        }

        public double LowerStopbandFrequency
        {
            get { return _lowerStopbandFrequency; }
            set
            {
                // Skipping equal values avoids redundant notifications and order recalculation.
                if (_lowerStopbandFrequency != value)
                {
                    _lowerStopbandFrequency = value;
                    NotifyPropertyChanged(nameof(LowerStopbandFrequency));
                    // The order is recomputed and written to the preview provider only when a
                    // provider exists and the new stopband differs from the current lower cutoff;
                    // a stopband equal to the cutoff leaves the order untouched.
                    if (PreviewProvider != null && _lowerStopbandFrequency != LowerCutoffFrequency)
                        PreviewProvider[OrderTerminalName] = CalculateOrderFromLowerFrequency(value);
                }
            }
        }
    }
}
