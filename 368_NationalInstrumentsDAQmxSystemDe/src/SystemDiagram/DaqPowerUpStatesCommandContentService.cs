using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.SctWindow;
using NationalInstruments.DAQmx.SysAPI.Internal;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using DataManagementStrings = NationalInstruments.DataManagement.Resources.LocalizedStrings;
using SystemBackEnd = NationalInstruments.SystemApi.SystemManagement.ISystemApiBackEnd;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using Task = System.Threading.Tasks.Task;
    /// <summary>
    /// CommandContentService for the PowerUpStatesPage.
    /// </summary>
    internal class DaqPowerUpStatesCommandContentService : CommandContentService
    {
        #region Fields

        /// <summary>
        /// Power-up state tags for gathering the power-up state attribute data from the <see cref="IDiscoveryResource"/>.
        /// </summary>
        private static readonly AttributeTag[] _powerUpStateAttributeTags = new[]
        {
            DAQSysAPITags.DigitalPowerUpState0,
            DAQSysAPITags.DigitalPowerUpStateLogicFamily,
            DAQSysAPITags.DigitalPullUpPullDownState0,
            DAQSysAPITags.StaticAOPowerUpStateType0,
            DAQSysAPITags.StaticAOPowerUpStateValue0
        };

        /// <summary>
        /// The attribute group command that contains the power-up state configuration subgroup commands.
        /// </summary>
        private static readonly ICommandEx _powerupStatesGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.PowerUpStatesConfiguration,
            UniqueId = "NI.DAQmx.SystemDesigner.PowerupStatesGroup"
        };

        /// <summary>
        /// Command for opening the digital sub-group dialog.
        /// </summary>
        private static readonly ICommandEx _digitalPowerUpStatesChannelSettingsCommand = new ShellSelectionRelayCommand(
            DigitalPowerUpStatesChannelSettingsExecute,
            CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            LabelTitle = LocalizedStrings.DigitalChannelStatesConfiguration,
            Weight = 0.5,
            UIType = "button",
            UniqueId = "NI.DAQmx.SystemDesigner.DigitalPowerUpStatesChannelCongfigure",
        };

        /// <summary>
        /// Command for opening the static analog output sub-group dialog.
        /// </summary>
        private static readonly ICommandEx _staticAnalogOutputPowerUpStatesChannelSettingsCommand = new ShellSelectionRelayCommand(
            StaticAnalogOutputPowerUpStatesChannelSettingsExecute,
            CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            LabelTitle = LocalizedStrings.AnalogChannelStatesConfiguration,
            Weight = 0.7,
            UIType = "button",
            UniqueId = "NI.DAQmx.SystemDesigner.StaticAoPowerUpStatesChannelCongfigure",
        };

        /// <summary>
        /// Command for opening the pull-up/pull-down sub-group dialog.
        /// </summary>
        private static readonly ICommandEx _pullUpPullDownChannelSettingsCommand = new ShellSelectionRelayCommand(
            PullUpPullDownExecute,
            CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            LabelTitle = LocalizedStrings.PullUpPullDownStatesConfiguration,
            Weight = 0.6,
            UIType = "button",
            UniqueId = "NI.DAQmx.SystemDesigner.PowerupStatesPullUpPullDownConfigure",
        };

        /// <summary>
        /// Command for opening the digital logic level sub-group dialog.
        /// </summary>
        private static readonly ICommandEx _digitalPowerupStateLogicFamilyCommand = new ShellSelectionRelayCommand(
            DigitalPowerUpStateLogicFamilyExecute,
            CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            LabelTitle = LocalizedStrings.DigitalLogicLevelConfiguration,
            Weight = 0.4,
            UIType = "button",
            UniqueId = "NI.DAQmx.SystemDesigner.PowerUpStatesLogicFamilyConfigure",
        };

        /// <summary>
        /// Converts output type string into segment unit.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, Units> _outputTypeStringToUnits = new Dictionary<string, Units>
        {
            { LocalizedStrings.HighImpedance, Units.None },
            { LocalizedStrings.Voltage, Units.Volts },
            { LocalizedStrings.Current, Units.Amps }
        };

        /// <summary>
        /// Converts output type enum into segment unit.
        /// </summary>
        private static readonly IReadOnlyDictionary<StaticAoPowerUpStatesEnum, Units> _outputTypeEnumToUnits =
            new Dictionary<StaticAoPowerUpStatesEnum, Units>
            {
                { StaticAoPowerUpStatesEnum.HighImpedance, Units.None },
                { StaticAoPowerUpStatesEnum.Voltage, Units.Volts },
                { StaticAoPowerUpStatesEnum.Current, Units.Amps }
            };

        /// <summary>
        /// This table and its reversed partner turn driver enums into the localized strings shown
        /// in the dialog and back again. The strings must stay unique, or the reverse lookup cannot
        /// map back to one enum.
        /// </summary>
        private static readonly IReadOnlyDictionary<DigitalPowerUpStatesEnum, string> _digitalPowerUpStateValueToString =
            new Dictionary<DigitalPowerUpStatesEnum, string>
            {
               {DigitalPowerUpStatesEnum.Low, LocalizedStrings.Low},
               {DigitalPowerUpStatesEnum.High, LocalizedStrings.High},
               {DigitalPowerUpStatesEnum.Tristate, LocalizedStrings.Tristate}
            };

        private static readonly IReadOnlyDictionary<string, DigitalPowerUpStatesEnum> _stringToDigitalPowerUpStateValue =
            _digitalPowerUpStateValueToString.Reverse();

        private static readonly IReadOnlyDictionary<DigitalPullUpPullDownEnum, string> _digitalPullUpPullDownStateValueToString =
            new Dictionary<DigitalPullUpPullDownEnum, string>
            {
               {DigitalPullUpPullDownEnum.PullUp, LocalizedStrings.PullUp},
               {DigitalPullUpPullDownEnum.PullDown, LocalizedStrings.PullDown}
            };

        private static readonly IReadOnlyDictionary<string, DigitalPullUpPullDownEnum> _stringToDigitalPullUpPullDownStateValue =
            _digitalPullUpPullDownStateValueToString.Reverse();

        private static readonly IReadOnlyDictionary<DigitalPowerUpStateLogicFamilyEnum, string> _digitalLogicFamilyValueToString =
            new Dictionary<DigitalPowerUpStateLogicFamilyEnum, string>
            {
               {DigitalPowerUpStateLogicFamilyEnum.LogicFamily2Point5V, LocalizedStrings._2Point5V},
               {DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V, LocalizedStrings._3Point3V},
               {DigitalPowerUpStateLogicFamilyEnum.LogicFamily5V, LocalizedStrings._5V}
            };

        private static readonly IReadOnlyDictionary<string, DigitalPowerUpStateLogicFamilyEnum> _stringToDigitalLogicFamilyValue =
            _digitalLogicFamilyValueToString.Reverse();

        private static readonly IReadOnlyDictionary<StaticAoPowerUpStatesEnum, string> _staticAnalogOutputPowerUpStateTypeToString =
            new Dictionary<StaticAoPowerUpStatesEnum, string>
            {
               {StaticAoPowerUpStatesEnum.Current, LocalizedStrings.Current},
               {StaticAoPowerUpStatesEnum.HighImpedance, LocalizedStrings.HighImpedance},
               {StaticAoPowerUpStatesEnum.Voltage, LocalizedStrings.Voltage}
            };

        /// <summary>
        /// Maps the single flags of the supported-types bitmask to display strings. Each flag set
        /// in a line's supported mask becomes one option in that line's selector.
        /// </summary>
        private static readonly IReadOnlyDictionary<StaticAoPowerUpStatesBitmasksEnum, string> _staticAnalogOutputPowerTypeBitmaskToString =
            new Dictionary<StaticAoPowerUpStatesBitmasksEnum, string>
            {
               {StaticAoPowerUpStatesBitmasksEnum.Current, LocalizedStrings.Current},
               {StaticAoPowerUpStatesBitmasksEnum.Voltage, LocalizedStrings.Voltage},
               {StaticAoPowerUpStatesBitmasksEnum.HighImpedance, LocalizedStrings.HighImpedance}
            };

        private static readonly IReadOnlyDictionary<string, StaticAoPowerUpStatesEnum> _stringToStaticAnalogOutputPowerUpStateType =
            _staticAnalogOutputPowerUpStateTypeToString.Reverse();

        #endregion

        #region Protected Methods

        /// <summary>
        /// Creates the configuration commands for DAQmx power-up states.
        /// </summary>
        /// <param name="context">Command presentation context.</param>
        /// <param name="content">Content of the selected ISystemModelContent.</param>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Simulated devices get no power-up commands unless the feature toggle allows them.
            if (Features.ConfigurePowerUpStatesOnSimulatedDevices.IsToggled == false && content.IsContentSimulated())
            {
                return;
            }

            bool isDigitalPowerUpStateSupported = content.GetSymbolValueOrDefault(
                DAQmxSymbols.IsDigitalPowerUpStateSupported,
                false);

            bool isStaticAOPowerUpStateSupported = content.GetSymbolValueOrDefault(
                DAQmxSymbols.IsStaticAOPowerUpStateSupported,
                false);

            bool isDigitalPullUpPullDownSupported = content.GetSymbolValueOrDefault(
                DAQmxSymbols.IsDigitalPullUpPullDownSupported,
                false);

            bool isDigitalPowerUpStateLogicFamilySupported = content.GetSymbolValueOrDefault(
                DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported,
                false);

            // When no power-up feature is supported, neither the group nor the refresh is added.
            if (!isDigitalPowerUpStateSupported
                && !isStaticAOPowerUpStateSupported
                && !isDigitalPullUpPullDownSupported
                && !isDigitalPowerUpStateLogicFamilySupported)
            {
                return;
            }

            // A prefetch without waiting, so the values are probably cached by the time a dialog
            // opens. Each dialog still refreshes again on its own.
            AsyncHelpers.IgnoreAwait(
                content.RefreshAttributeDataAsync(_powerUpStateAttributeTags));

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(_powerupStatesGroupCommand))
                {
                    if (isDigitalPowerUpStateSupported)
                    {
                        context.Add(
                            _digitalPowerUpStatesChannelSettingsCommand,
                            ButtonFactory.ForConfigurationPane);
                    }

                    if (isStaticAOPowerUpStateSupported)
                    {
                        context.Add(
                            _staticAnalogOutputPowerUpStatesChannelSettingsCommand,
                            ButtonFactory.ForConfigurationPane);
                    }

                    if (isDigitalPullUpPullDownSupported)
                    {
                        context.Add(
                            _pullUpPullDownChannelSettingsCommand,
                            ButtonFactory.ForConfigurationPane);
                    }

                    if (isDigitalPowerUpStateLogicFamilySupported)
                    {
                        // Unlike the other commands, this one is added without
                        // ButtonFactory.ForConfigurationPane.
                        context.Add(
                            _digitalPowerupStateLogicFamilyCommand);
                    }
                }
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Displays the digital channel settings when the user clicks the digital sub-group command.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Current selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document environment.</param>
        private static void DigitalPowerUpStatesChannelSettingsExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(
                DigitalPowerUpStatesChannelSettingsExecuteAsync(parameter, selection));
        }

        private static async Task DigitalPowerUpStatesChannelSettingsExecuteAsync(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection)
        {
            var content = CommandContentServiceUtilities.FindSingleSelectedContent(parameter.Parameter, selection);
            // Reads fresh values from the device before building rows, so the dialog does not show
            // stale cached attributes.
            await RefreshPowerUpStateDataWithProgressAsync(content, LocalizedStrings.RetrievingDigitalChannelStatesConfiguration);
            var powerUpStateProperties = CreateDigitalPowerUpStateProperties(content);

            var columnNames = new[] { DataManagementStrings.Name, LocalizedStrings.Port, LocalizedStrings.LineState };
            var rowNames = powerUpStateProperties.Keys.ToList();
            var dataItems = powerUpStateProperties.Values.ToList();

            var configurationWindow = new ConfigurationWindow(accessibleName: LocalizedStrings.DigitalChannelStatesConfiguration);
            configurationWindow.SetDataItems(
                dataItems,
                rowNames,
                columnNames);
            CommandContentServiceUtilities.DisplayConfigurationWindow(configurationWindow);
            if (configurationWindow.DialogResult != null && configurationWindow.DialogResult.Value)
            {
                // Nothing is written unless the dialog returned true. Closing it or cancelling it
                // leaves the device unchanged.
                await SetPowerUpStateAsync(content, dataItems);
            }
        }

        /// <summary>
        /// The refresh starts before the spinner is shown. The spinner tracks that same task, so
        /// the await finishes when the refresh does.
        /// </summary>
        private static async Task RefreshPowerUpStateDataWithProgressAsync(IProcess content, string progressMessage)
        {
            var task = RefreshPowerUpStateDataAsync(content);
            var trackingInfo = new OperationTrackingInfo(content, task, null);
            using (var progressInfo = new OperationProgressInfo(trackingInfo))
            {
                progressInfo.ProgressCaption = LocalizedStrings.RetrievingSettings;
                progressInfo.ProgressMessage = progressMessage;
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
            }
        }

        /// <summary>
        /// Displays the static analog output channel settings when the user clicks the static analog output sub-group command.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Current selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document environment.</param>
        private static void StaticAnalogOutputPowerUpStatesChannelSettingsExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(
                StaticAnalogOutputPowerUpStatesChannelSettingsExecuteAsync(parameter, selection));
        }

        private static async Task StaticAnalogOutputPowerUpStatesChannelSettingsExecuteAsync(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection)
        {
            var content = CommandContentServiceUtilities.FindSingleSelectedContent(parameter.Parameter, selection);
            await RefreshPowerUpStateDataWithProgressAsync(content, LocalizedStrings.RetrievingAnalogChannelStatesConfiguration);
            var analogPowerUpChannelStates = CreateAnalogPowerUpStateProperties(content);

            var propertyNames = new List<string>
            {
                DataManagementStrings.Name,
                LocalizedStrings.Configuration,
                LocalizedStrings.Value
            };

            // Unlike the other dialogs, the analog dialog applies its changes through
            // onApplyAsync. This lets the dialog report coerced values before it closes, and no
            // write happens after it is shown.
            var configurationWindow =
                new ConfigurationWindow(
                    accessibleName: LocalizedStrings.AnalogChannelStatesConfiguration,
                    onApplyAsync: sender => TryApplyConfigurationAsync(sender, content));

            configurationWindow.SetDataItems(
                analogPowerUpChannelStates,
                propertyNames);
            // Keeps the value's units and enabled state in sync with the output type the user
            // picks in each row.
            configurationWindow.DataGridItemChanged += AnalogPowerUpDataUpdateHandler;
            CommandContentServiceUtilities.DisplayConfigurationWindow(configurationWindow);
        }

        /// <summary>
        /// When the user changes the configuration combo box, it updates the physical value units respectively.
        /// </summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Event args.</param>
        private static void AnalogPowerUpDataUpdateHandler(object sender, DataGridItemChangedEventArgs e)
        {
            var item = (AnalogPowerUpChannelState)e.DataItem;
            // High impedance has no physical value. Any other output type enables the value and
            // switches its units to volts or amps. The lookup throws if the selected string is not
            // a key in _outputTypeStringToUnits.
            var hasValueFromConfigSelector = item.Configuration.SelectedItem != LocalizedStrings.HighImpedance;
            var unitsFromConfigSelector = _outputTypeStringToUnits[item.Configuration.SelectedItem];
            // Units and HasValue are only assigned when they differ, which avoids writing to the
            // item when nothing changed.
            if (item.PhysicalValue.Units != unitsFromConfigSelector ||
                item.PhysicalValue.HasValue != hasValueFromConfigSelector)
            {
                item.PhysicalValue.Units = unitsFromConfigSelector;
                item.PhysicalValue.HasValue = hasValueFromConfigSelector;
            }
        }

        /// <summary>
        /// Displays the pull-up/pull-down states when the user clicks the pull-up/pull-down sub-group command.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Current selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document environment.</param>
        private static void PullUpPullDownExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(
                PullUpPullDownExecuteAsync(parameter, selection));
        }

        private static async Task PullUpPullDownExecuteAsync(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection)
        {
            var content = CommandContentServiceUtilities.FindSingleSelectedContent(parameter.Parameter, selection);
            await RefreshPowerUpStateDataWithProgressAsync(content, LocalizedStrings.RetrievingPullUpPullDownStatesConfiguration);
            var pullUpPullDownStateProperties = CreatePullUpPullDownStateProperties(content);

            var propertyNames = new List<string> { DataManagementStrings.Name, LocalizedStrings.InputBiasing };

            var configurationWindow = new ConfigurationWindow(accessibleName: LocalizedStrings.PullUpPullDownStatesConfiguration);
            configurationWindow.SetDataItems(
                pullUpPullDownStateProperties,
                propertyNames);
            CommandContentServiceUtilities.DisplayConfigurationWindow(configurationWindow);
            if (configurationWindow.DialogResult != null && configurationWindow.DialogResult.Value)
            {
                await SetPowerUpStateAsync(content, pullUpPullDownStateProperties);
            }
        }

        /// <summary>
        /// Displays the digital logic family level information when the user clicks the logic family sub-group command.
        /// </summary>
        /// <param name="parameter">Command parameter.</param>
        /// <param name="selection">Current selection.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The document environment.</param>
        private static void DigitalPowerUpStateLogicFamilyExecute(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(
                DigitalPowerUpStateLogicFamilyExecuteAsync(parameter, selection));
        }

        private static async Task DigitalPowerUpStateLogicFamilyExecuteAsync(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection)
        {
            var content = CommandContentServiceUtilities.FindSingleSelectedContent(parameter.Parameter, selection);
            await RefreshPowerUpStateDataWithProgressAsync(content, LocalizedStrings.RetrievingDigitalLogicLevelConfiguration);
            var digitalLogicLevelState = CreateDigitalLogicLevelStateProperties(content);
            var propertyNames = new List<string> { DataManagementStrings.Name, LocalizedStrings.Value };

            var configurationWindow = new ConfigurationWindow(accessibleName: LocalizedStrings.DigitalLogicLevelConfiguration);
            configurationWindow.SetDataItems(
                digitalLogicLevelState,
                propertyNames);
            CommandContentServiceUtilities.DisplayConfigurationWindow(configurationWindow);
            if (configurationWindow.DialogResult != null && configurationWindow.DialogResult.Value)
            {
                // Only one logic-family row is ever built, so the first row holds the whole
                // choice.
                await SetPowerUpStateAsync(content, digitalLogicLevelState.First());
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Creates the digital power-up state property list from the specified content.
        /// </summary>
        /// <param name="content">Content being configured.</param>
        /// <returns>A dictionary of lists of <see cref="DigitalPowerUpChannelState"/> objects. This dictionary maps port names to power-up state data items.</returns>
        private static Dictionary<string, IList<DigitalPowerUpChannelState>> CreateDigitalPowerUpStateProperties(ISystemModelContent content)
        {
            var powerUpStateDescriptions = content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.DigitalPowerUpStateLines);
            var powerUpStatesConfiguration =
                content.GetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(DAQmxSymbols.DigitalPowerUpStates);

            var currentPorts = new Dictionary<string, IList<DigitalPowerUpChannelState>>();
            var validLineStates = new List<string>
            {
                LocalizedStrings.Low, LocalizedStrings.High, LocalizedStrings.Tristate
            };
            // The line list and the state list are paired by index. Each description is expected
            // to look like "port/line". A description without a "/" would make
            // descriptionTokens[1] throw.
            for (int i = 0; i < powerUpStateDescriptions.Count; i++)
            {
                var descriptionTokens = powerUpStateDescriptions[i].Split('/');
                var portName = descriptionTokens[0];
                var lineName = descriptionTokens[1];
                var stringLineState = _digitalPowerUpStateValueToString[powerUpStatesConfiguration[i]];
                var selectedIndex = validLineStates.IndexOf(stringLineState);
                var lineState = new SelectorList(validLineStates, selectedIndex);
                // Lines are grouped by port in first-seen order. The write-back flattens these
                // groups in that same order, so a port whose lines are not listed together would
                // be written back in a different order.
                if (!currentPorts.ContainsKey(portName))
                {
                    currentPorts[portName] = new List<DigitalPowerUpChannelState>();
                }

                currentPorts[portName].Add(new DigitalPowerUpChannelState(lineName, portName, lineState));
            }

            return currentPorts;
        }

        /// <summary>
        /// Creates the analog power-up state property list from the specified content.
        /// </summary>
        /// <param name="content">Content being configured.</param>
        /// <returns>A list of <see cref="AnalogPowerUpChannelState"/> objects. Each object in the list represents data for a line.</returns>
        private static IList<AnalogPowerUpChannelState> CreateAnalogPowerUpStateProperties(ISystemModelContent content)
        {
            var staticAoPowerUpStateDescriptions = content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.StaticAOPowerUpStateLines);
            var staticAoPowerUpStateTypes = content.GetValue<IReadOnlyList<StaticAoPowerUpStatesEnum>>(DAQmxSymbols.StaticAOPowerUpStateTypes);
            var staticAoPowerUpStates = content.GetValue<IReadOnlyList<double>>(DAQmxSymbols.StaticAOPowerUpStates);
            var voltageMinValue = content.GetSymbolValueOrDefault(
                DAQmxSymbols.StaticAOPowerUpStateVoltageMinValue,
                double.NegativeInfinity);

            var voltageMaxValue = content.GetSymbolValueOrDefault(
                DAQmxSymbols.StaticAOPowerUpStateVoltageMaxValue,
                double.PositiveInfinity);

            var currentMinValue = content.GetSymbolValueOrDefault(
                DAQmxSymbols.StaticAOPowerUpStateCurrentMinValue,
                double.NegativeInfinity);

            var currentMaxValue = content.GetSymbolValueOrDefault(
                DAQmxSymbols.StaticAOPowerUpStateCurrentMaxValue,
                double.PositiveInfinity);

            var supportedTypes = content.GetValue<IReadOnlyList<int>>(
                DAQmxSymbols.StaticAOPowerUpSupportedTypes).ToList();

            var analogStates = new List<AnalogPowerUpChannelState>();
            // All of the per-line lists are indexed by the description index, so each list must
            // have at least as many entries as there are descriptions.
            for (int i = 0; i < staticAoPowerUpStateDescriptions.Count; i++)
            {
                // Power up state description
                var description = staticAoPowerUpStateDescriptions[i];

                // Static AO power up state config and its range
                var config = new SelectorList(
                    Enum.GetValues(typeof(StaticAoPowerUpStatesBitmasksEnum))
                    .Cast<StaticAoPowerUpStatesBitmasksEnum>()
                    .Where(mask => ((StaticAoPowerUpStatesBitmasksEnum)supportedTypes[i]).HasFlag(mask))
                    .Select(mask => _staticAnalogOutputPowerTypeBitmaskToString[mask])
                    .ToList(),
                    _staticAnalogOutputPowerUpStateTypeToString[staticAoPowerUpStateTypes[i]]);

                // Static AO power up state value and its range
                var powerUpState = new PhysicalValue(
                    staticAoPowerUpStates[i],
                    _outputTypeEnumToUnits[staticAoPowerUpStateTypes[i]]);
                // Both ranges are set on the same value, one keyed to volts and one to amps. This
                // way the limit that applies follows the units when the output type changes.
                // Missing device limits default to infinities, so the value is unbounded.
                powerUpState.SetRange(
                    new NationalInstruments.Controls.Range<double>(voltageMinValue, voltageMaxValue),
                    Units.Volts);
                powerUpState.SetRange(
                    new NationalInstruments.Controls.Range<double>(currentMinValue, currentMaxValue),
                    Units.Amps);
                // A high-impedance configuration carries no value, so the value cell is disabled
                // for it.
                powerUpState.HasValue = (config.SelectedItem != LocalizedStrings.HighImpedance);

                analogStates.Add(new AnalogPowerUpChannelState(description, config, powerUpState));
            }

            return analogStates;
        }

        /// <summary>
        /// Creates the digital logic level state property from the specified content.
        /// </summary>
        /// <param name="content">Content being configured.</param>
        /// <returns>A list of <see cref="DigitalLogicLevelState"/> objects.</returns>
        private static IList<DigitalLogicLevelState> CreateDigitalLogicLevelStateProperties(ISystemModelContent content)
        {
            var config =
                content.GetValue<DigitalPowerUpStateLogicFamilyEnum>(DAQmxSymbols.DigitalPowerUpStateLogicFamily);
            var description = LocalizedStrings.DigitalLogicLevelConfiguration;
            var validLineLevels = new[]
                {
                    LocalizedStrings._2Point5V, LocalizedStrings._3Point3V, LocalizedStrings._5V
                };
            var stringLogicFamily = _digitalLogicFamilyValueToString[config];
            var selectedIndex = ListHelper.IndexOf(validLineLevels, stringLogicFamily);
            var lineLevel = new SelectorList(validLineLevels, selectedIndex);
            return new[] { new DigitalLogicLevelState(description, lineLevel) };
        }

        /// <summary>
        /// Creates a dictionary mapping port IDs to the index of the port's first line.
        /// </summary>
        /// <param name="lineNames">List of line names.</param>
        /// <returns>A dictionary of unique port IDs to line indexes.</returns>
        private static Dictionary<string, int> CreatePortLineIndexesDictionary(IReadOnlyList<string> lineNames)
        {
            var portLineMapping = new Dictionary<string, int>();
            for (int lineIndex = 0; lineIndex < lineNames.Count; lineIndex++)
            {
                var parts = lineNames[lineIndex].Split('/');
                var portId = parts[0];
                // The first occurrence wins. A later line of the same port keeps the index of that
                // port's first line.
                if (!portLineMapping.ContainsKey(portId))
                {
                    portLineMapping[portId] = lineIndex;
                }
            }

            return portLineMapping;
        }

        /// <summary>
        /// Creates the pull-up/pull-down power-up state property list from the specified content.
        /// </summary>
        /// <param name="content">Content being configured.</param>
        /// <returns>A list of <see cref="PullUpPullDownState"/> objects. Each object in the list represents data for a port.</returns>
        private static IList<PullUpPullDownState> CreatePullUpPullDownStateProperties(ISystemModelContent content)
        {
            var pullUpPullDownLineDescriptions = content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.DigitalPullUpPullDownLines);
            var pullUpPullDownStates =
                content.GetValue<IReadOnlyList<DigitalPullUpPullDownEnum>>(DAQmxSymbols.DigitalPullUpPullDownStates);

            var dataItems = new List<PullUpPullDownState>();
            // Only the first line of each port is read. Its bias is shown as the whole port's
            // bias, so the other lines of a port are assumed to share it. Example: "port0/line0",
            // "port0/line1", "port1/line0" gives port0 at index 0 and port1 at index 2.
            var portIndexMapping = CreatePortLineIndexesDictionary(pullUpPullDownLineDescriptions);
            var validInputBiasingTypes = new[]
            {
                LocalizedStrings.PullUp, LocalizedStrings.PullDown
            };
            foreach (var mapping in portIndexMapping)
            {
                var portName = mapping.Key;
                var lineIndex = mapping.Value;
                var stringInputBiasingType =
                    _digitalPullUpPullDownStateValueToString[pullUpPullDownStates[lineIndex]];
                var selectedIndex = ListHelper.IndexOf(validInputBiasingTypes, stringInputBiasingType);
                var inputBiasing = new SelectorList(validInputBiasingTypes, selectedIndex);
                dataItems.Add(new PullUpPullDownState(portName, inputBiasing));
            }

            return dataItems;
        }

        /// <summary>
        /// Sets the single power-up state for the specified content.
        /// </summary>
        /// <param name="singleSelectedContent">Process being configured.</param>
        /// <param name="result">Target power-up state that will be requested.</param>
        private static async Task SetPowerUpStateAsync(ISystemModelContent singleSelectedContent, DigitalLogicLevelState result)
        {
            // The lookup throws if the selected string is not one of the three logic-family
            // strings.
            var logicFamily = _stringToDigitalLogicFamilyValue[result.Value.SelectedItem];

            await SystemDiagramCommandHelpers.SetValueOnContentAsync(singleSelectedContent, DAQmxSymbols.DigitalPowerUpStateLogicFamily, logicFamily, null);

            await RefreshPowerUpStateDataAsync(singleSelectedContent);
        }

        /// <summary>
        /// Sets the pull-up/pull-down power-up states for the specified content.
        /// </summary>
        /// <param name="singleSelectedContent">Process being configured.</param>
        /// <param name="results">Target power-up states that will be requested.</param>
        private static async Task SetPowerUpStateAsync(ISystemModelContent singleSelectedContent, IList<PullUpPullDownState> results)
        {
            var pullUpPullDownLineDescriptions = singleSelectedContent.GetValue<IReadOnlyList<string>>(DAQmxSymbols.DigitalPullUpPullDownLines);
            var pullUpPullDownStates = new List<DigitalPullUpPullDownEnum>(pullUpPullDownLineDescriptions.Count());
            // Dialog rows are one per port, but the driver expects one value per line, so each
            // port's choice is copied to every line of that port. This assumes lines of the same
            // port are listed together, so the port only changes when a line from a new port
            // starts. It also assumes results is non-empty, since First() throws on an empty list.
            string recentSelectedPortName = results.First().PortName;
            var recentSelectedItem = _stringToDigitalPullUpPullDownStateValue[results.First().InputBiasing.SelectedItem];

            foreach (var lineName in pullUpPullDownLineDescriptions)
            {
                // The results of the dialog are port-based, not line based because the dialog was port-based
                // If the lineName does not contain the recent selected portName,
                // it means this is a line from a new port. We update both the recentSelectedItem and the recentSelectedPortName.
                if (!lineName.Contains(recentSelectedPortName + "/"))
                {
                    // Finds the row whose port prefix matches this line. The "/" suffix stops a
                    // port like "port1" from matching "port10/line0". First() throws if no row
                    // matches, so every line's port must have a dialog row.
                    var stateForCurrentPort = results.First(r => lineName.Contains(r.PortName + "/"));
                    recentSelectedItem = _stringToDigitalPullUpPullDownStateValue[stateForCurrentPort.InputBiasing.SelectedItem];
                    recentSelectedPortName = stateForCurrentPort.PortName;
                }

                pullUpPullDownStates.Add(recentSelectedItem);
            }

            await singleSelectedContent.DeployListValuesAsync(DAQmxSymbols.DigitalPullUpPullDownStates, pullUpPullDownStates);

            await RefreshPowerUpStateDataAsync(singleSelectedContent);
        }

        /// <summary>
        /// Sets the static power-up states for the specified content.
        /// </summary>
        /// <param name="singleSelectedContent">Process being configured.</param>
        /// <param name="results">Target power-up states that will be requested.</param>
        private static async Task SetPowerUpStateAsync(ISystemModelContent singleSelectedContent, IList<AnalogPowerUpChannelState> results)
        {
            var numLines = results.Count;
            var configurations = new List<StaticAoPowerUpStatesEnum>(numLines);
            var configurationValues = new List<double>(numLines);
            foreach (var result in results)
            {
                configurations.Add(_stringToStaticAnalogOutputPowerUpStateType[result.Configuration.SelectedItem]);
                // A high-impedance row still contributes its stored value, so both lists stay the
                // same length as the row count.
                configurationValues.Add(result.PhysicalValue.Value);
            }

            // Values and types are sent as two separate list deployments. They pair up by index,
            // so both lists must keep the same row order.
            await singleSelectedContent.DeployListValuesAsync(DAQmxSymbols.StaticAOPowerUpStates, configurationValues);
            await singleSelectedContent.DeployListValuesAsync(DAQmxSymbols.StaticAOPowerUpStateTypes, configurations);

            await RefreshPowerUpStateDataAsync(singleSelectedContent);
        }

        /// <summary>
        /// Sets the digital power-up states for the specified content.
        /// </summary>
        /// <param name="singleSelectedContent">Process being configured.</param>
        /// <param name="results">Target power-up states that will be requested.</param>
        private static async Task SetPowerUpStateAsync(ISystemModelContent singleSelectedContent, IList<IList<DigitalPowerUpChannelState>> results)
        {
            var values = new List<DigitalPowerUpStatesEnum>();
            // The states are flattened in dictionary-value order, one per line. The deployed list
            // therefore only lines up with the device's line order when each port's lines are
            // listed together in the source.
            foreach (var portData in results)
            {
                foreach (var portState in portData)
                {
                    values.Add(_stringToDigitalPowerUpStateValue[portState.LineState.SelectedItem]);
                }
            }

            await singleSelectedContent.DeployListValuesAsync(DAQmxSymbols.DigitalPowerUpStates, values);

            await RefreshPowerUpStateDataAsync(singleSelectedContent);
        }

        /// <summary>
        /// Curls for and updates the current power-up state attribute data.
        /// </summary>
        /// <param name="content">Content being configured.</param>
        private static async Task RefreshPowerUpStateDataAsync(ISystemModelContent content)
        {
            // Without a matching discovery resource there is no device to read, so the refresh
            // silently does nothing.
            var discoveryContent = content.FindMatchingDiscoveryContent();
            if (discoveryContent == null)
            {
                return;
            }

            try
            {
                await content.Curator.Host.GetSharedExportedValue<IDeploymentManager>()
                    .ExecuteAsync(
                        new DeploymentOperation<SystemBackEnd, bool>(
                            ExecuteRefreshPowerUpStateDataOperationAsync),
                        discoveryContent);
            }
            catch (InvalidStateException)
            {
                // InvalidStateException can be thrown if the resource is invalid. Just catch the failure and do nothing
            }
        }

        /// <summary>
        /// Executes refresh power-up state data deployment operation.
        /// </summary>
        /// <param name="backEnd">Backend to use to execute refresh power-up state data operation.</param>
        /// <param name="resource">Resource to refresh.</param>
        /// <param name="discoveryContent">Discovery Content.</param>
        /// <returns>True if the refresh returned data; false if it failed.</returns>
        private static async Task<bool> ExecuteRefreshPowerUpStateDataOperationAsync(
            ISystemApiBackEnd backEnd,
            IDiscoveryResource resource,
            ISystemModelContent discoveryContent)
        {
            var curledData =
                await backEnd.ExecutePopulateRefreshAsync(resource, _powerUpStateAttributeTags);

            // A null result means the populate returned no data, and that is reported as false.
            return curledData != null;
        }

        /// <summary>
        /// Tries to apply the static analog output power-up states channel settings for the local and discovery models.
        /// </summary>
        /// <param name="window">Configuration window.</param>
        /// <param name="localContent">Content being configured.</param>
        /// <returns>True if and only if the local and discovery contents do not contain coerced analog power up states.</returns>
        private static async Task<bool> TryApplyConfigurationAsync(ConfigurationWindow window, ISystemModelContent localContent)
        {
            // Get desired power-up states from window
            var desiredProperties = GetAnalogPowerUpStatesFromWindow(window);

            // Apply power-up states to local content
            await SetPowerUpStateAsync(localContent, desiredProperties);

            // Get any coerced values from the discovery content
            var discoveryContent = localContent.FindMatchingDiscoveryContent();
            if (discoveryContent == null)
            {
                // With no discovery content there is nothing to compare against, so the apply is
                // treated as not coerced.
                return true;
            }

            // The discovery model holds what the device actually accepted. It is read back and
            // written to the local content so the local model matches any values the driver
            // coerced.
            var appliedProperties = CreateAnalogPowerUpStateProperties(discoveryContent);
            await SetPowerUpStateAsync(localContent, appliedProperties);

            // A row counts as coerced when the requested value differs from the accepted value
            // beyond the comparer's tolerance. Only the numeric value is compared, not the output
            // type.
            var coercedIndices = FindCoercedValuesIndices(desiredProperties, appliedProperties);

            if (coercedIndices.Any())
            {
                // The window is refilled with the accepted values so the flagged rows show what
                // the device holds. Returning false keeps the dialog open so the user can see
                // them.
                window.SetDataItems(appliedProperties, null);
                CommandContentServiceUtilities.ShowCoercedPowerValues(window, coercedIndices);
            }

            return !coercedIndices.Any();
        }

        /// <summary>
        /// Gets a list of static analog output power-up states from the window.
        /// </summary>
        /// <param name="window">Configuration window.</param>
        /// <returns>List of static analog output power-up states.</returns>
        private static IList<AnalogPowerUpChannelState> GetAnalogPowerUpStatesFromWindow(ConfigurationWindow window)
            => window.GetDataItems().Single().Cast<AnalogPowerUpChannelState>().ToList();

        /// <summary>
        /// Determines the indices that appear to have been coerced when applying the local changes.
        /// </summary>
        /// <param name="originalPowerUpStates">Original values before applying configuration.</param>
        /// <param name="appliedPowerUpStates">Power-up states after configuration is applied and results are refreshed.</param>
        /// <returns>Indices that appear to have been coerced by the driver.</returns>
        private static SortedSet<int> FindCoercedValuesIndices(
            IList<AnalogPowerUpChannelState> originalPowerUpStates,
            IList<AnalogPowerUpChannelState> appliedPowerUpStates)
        {
            return CommandContentServiceUtilities.GetContrastingIndices(
                          GetPowerValues(originalPowerUpStates),
                          GetPowerValues(appliedPowerUpStates),
                          DoubleEqualityComparer.StaticAOValuesEqualityComparer);
        }

        #endregion

        /// <summary>
        /// Gets the power values for the given list of analog power-up states.
        /// </summary>
        private static double[] GetPowerValues(IList<AnalogPowerUpChannelState> analogPowerUpStates)
            => analogPowerUpStates.Select(item => item.PhysicalValue.Value).ToArray();
    }
}
