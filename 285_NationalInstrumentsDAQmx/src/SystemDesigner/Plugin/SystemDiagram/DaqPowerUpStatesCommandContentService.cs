/*
 * Builds the power-up state section of a device's configuration pane and runs the dialogs that
 * read and write those states. The pane builder checks four support symbols and adds one button
 * for each supported feature: digital line states, static analog output states, pull-up/pull-down
 * biasing and digital logic level. Each button handler refreshes the five power-up attributes from
 * the device behind a spinner, builds row objects from the symbols on the content, and shows a
 * ConfigurationWindow. Confirmed edits go to a matching SetPowerUpStateAsync overload, which
 * deploys the lists and refreshes again. The static analog window instead applies changes through
 * a callback, which reads the deployed values back and flags any the device coerced. Paired
 * dictionaries translate between device enums and the localized strings that the selectors show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.SctWindow;
using NationalInstruments.DAQmx.SysAPI.Internal;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.Design;
using NationalInstruments.DataTypes;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using DAQmxSymbols = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.DAQmxSymbols;
using TableCommon = NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    using Task = System.Threading.Tasks.Task;
    /// <summary>
    /// Defines the configuration pane commands for the power up states of a device.
    /// </summary>
    internal class DaqPowerUpStatesCommandContentService : CommandContentService
    {
        /// <summary>
        /// Array representing the attributes required for setting power up state.
        /// </summary>
        private static readonly AttributeTag[] PowerUpStateAttributeTags =
        {
            DAQSysAPITags.DigitalPowerUpState0,
            DAQSysAPITags.DigitalPowerUpStateLogicFamily,
            DAQSysAPITags.DigitalPullUpPullDownState0,
            DAQSysAPITags.StaticAOPowerUpStateType0,
            DAQSysAPITags.StaticAOPowerUpStateValue0
        };

        /// <summary>
        /// Gets the 'power up states' group from the config pane command.
        /// </summary>
        private static readonly ICommandEx PowerupStatesGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.PowerUpStatesConfiguration,
            UniqueId = "NI.DAQmx.SystemDesigner.PowerupStatesGroup"
        };

        /// <summary>
        /// Gets the digital power up states command from the config pane command.
        /// </summary>
        private static readonly ICommandEx DigitalPowerUpStatesChannelSettingsCommand = new ShellSelectionRelayCommand(DigitalPowerUpStatesChannelSettingsExecute, CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            LabelTitle = LocalizedStrings.DigitalChannelStatesConfiguration,
            Weight = 0.5,
            UIType = "button",
            UniqueId = "NI.DAQmx.SystemDesigner.DigitalPowerUpStatesChannelCongfigure"
        };

        /// <summary>
        /// Gets the static AO power up states command from the config pane command.
        /// </summary>
        private static readonly ICommandEx StaticAoPowerUpStatesChannelSettingsCommand = new ShellSelectionRelayCommand(StaticAoPowerUpStatesChannelSettingsExecute, CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            LabelTitle = LocalizedStrings.AnalogChannelStatesConfiguration,
            Weight = 0.7,
            UIType = "button",
            UniqueId = "NI.DAQmx.SystemDesigner.StaticAoPowerUpStatesChannelCongfigure"
        };

        /// <summary>
        /// Gets the pull up pull down states command from the config pane command.
        /// </summary>
        private static readonly ICommandEx PullUpPullDownChannelSettingsCommand = new ShellSelectionRelayCommand(PullUpPullDownExecute, CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            LabelTitle = LocalizedStrings.PullUpPullDownStatesConfiguration,
            Weight = 0.6,
            UIType = "button",
            UniqueId = "NI.DAQmx.SystemDesigner.PowerupStatesPullUpPullDownConfigure"
        };

        /// <summary>
        /// Gets the digital logic level command from the config pane command.
        /// </summary>
        private static readonly ICommandEx DigitalPowerupStateLogicFamilyCommand = new ShellSelectionRelayCommand(DigitalPowerupStateLogicFamilyExecute, CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            LabelTitle = LocalizedStrings.DigitalLogicLevelConfiguration,
            Weight = 0.4,
            UIType = "button",
            UniqueId = "NI.DAQmx.SystemDesigner.PowerUpStatesLogicFamilyConfigure"
        };

        /// <summary>
        /// Built once during type initialization from its Make method, as are the next three
        /// fields; each is an enumeration over UInt32 whose members are named by the same localized
        /// strings that the selectors use.
        /// </summary>
        private static readonly ValriTor DigitalPowerUpStateType = MakeDigitalPowerUpStateType();
        
        private static readonly ValriTor DigitalPullUpPullDownStateType = MakeDigitalPullUpPullDownStateType();

        private static readonly ValriTor StaticAoPowerUpStateTypesType = MakeStaticAoPowerUpStateTypesType();

        private static readonly ValriTor DigitalLogicFamilyType = MakeDigitalLogicFamilyType();

        /// <summary>
        /// Keyed by the localized text the analog Configuration selector shows, so
        /// AnalogPowerUpDataUpdateHandler can map the user's pick straight to units; any other
        /// string throws KeyNotFoundException.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, TableCommon.Units> OutputTypeStringToUnits = new Dictionary<string, TableCommon.Units>
        {
            {LocalizedStrings.HighImpedance, TableCommon.Units.None},
            {LocalizedStrings.Voltage, TableCommon.Units.Volts},
            {LocalizedStrings.Current, TableCommon.Units.Amps}
        };

        /// <summary>
        /// Gives the units of a value read from the device by its type enum, used when building
        /// rows; high impedance has no units.
        /// </summary>
        private static readonly IReadOnlyDictionary<StaticAoPowerUpStatesEnum, TableCommon.Units> OutputTypeEnumToUnits = new Dictionary<StaticAoPowerUpStatesEnum, TableCommon.Units>
        {
           { StaticAoPowerUpStatesEnum.HighImpedance, TableCommon.Units.None },
           { StaticAoPowerUpStatesEnum.Voltage, TableCommon.Units.Volts },
           { StaticAoPowerUpStatesEnum.Current, TableCommon.Units.Amps }
        };

        /// <summary>
        /// Forward map for building digital line selectors; its reverse below turns the selected
        /// text back into the enum when writing. The reverse lookup only works if these localized
        /// strings are distinct.
        /// </summary>
        private static readonly IReadOnlyDictionary<DigitalPowerUpStatesEnum, string> DigitalPowerUpStateValueToString = new Dictionary<DigitalPowerUpStatesEnum, string>
        {
            {DigitalPowerUpStatesEnum.Low, LocalizedStrings.Low},
            {DigitalPowerUpStatesEnum.High, LocalizedStrings.High},
            {DigitalPowerUpStatesEnum.Tristate, LocalizedStrings.Tristate},
        };

        /// <summary>
        /// Inverse of the map above, used in SetPowerUpStateAsync to turn each line's selected text
        /// back into an enum value for deployment.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, DigitalPowerUpStatesEnum> StringToDigitalPowerUpStateValue = CommandContentServiceUtilities.Reverse(DigitalPowerUpStateValueToString);

        /// <summary>
        /// The device reports only these two biasing values for a line; an enum value outside this
        /// map throws when rows are built.
        /// </summary>
        private static readonly IReadOnlyDictionary<DigitalPullUpPullDownEnum, string> DigitalPullUpPullDownStateValueToString = new Dictionary<DigitalPullUpPullDownEnum, string>
        {
            {DigitalPullUpPullDownEnum.PullUp, LocalizedStrings.PullUp},
            {DigitalPullUpPullDownEnum.PullDown, LocalizedStrings.PullDown}
        };

        /// <summary>
        /// Used when deploying biasing to turn the per-port selection text back into an enum value.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, DigitalPullUpPullDownEnum> StringToDigitalPullUpPullDownStateValue = CommandContentServiceUtilities.Reverse(DigitalPullUpPullDownStateValueToString);

        /// <summary>
        /// Three logic levels; the same strings appear, in the same order, in the selector built by
        /// CreateDigitalLogicLevelStateProperties.
        /// </summary>
        private static readonly IReadOnlyDictionary<DigitalPowerUpStateLogicFamilyEnum, string> DigitalLogicFamilyValueToString = new Dictionary<DigitalPowerUpStateLogicFamilyEnum, string>
        {
            {DigitalPowerUpStateLogicFamilyEnum.LogicFamily2Point5V, LocalizedStrings._2Point5V},
            {DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V, LocalizedStrings._3Point3V},
            {DigitalPowerUpStateLogicFamilyEnum.LogicFamily5V, LocalizedStrings._5V},
        };

        /// <summary>
        /// Reverse lookup that SetPowerUpStateAsync uses to deploy the chosen logic family.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, DigitalPowerUpStateLogicFamilyEnum> StringToDigitalLogicFamilyValue = CommandContentServiceUtilities.Reverse(DigitalLogicFamilyValueToString);

        /// <summary>
        /// Gives the text of a channel's current type; that text must equal one of the strings the
        /// bitmask map below yields, or the selector's chosen item will not be one of its choices.
        /// </summary>
        private static readonly IReadOnlyDictionary<StaticAoPowerUpStatesEnum, string> StaticAoPowerUpStateTypeToString = new Dictionary<StaticAoPowerUpStatesEnum, string>
        {
            {StaticAoPowerUpStatesEnum.Current, LocalizedStrings.Current},
            {StaticAoPowerUpStatesEnum.HighImpedance, LocalizedStrings.HighImpedance},
            {StaticAoPowerUpStatesEnum.Voltage, LocalizedStrings.Voltage},
        };
        
        /// <summary>
        /// Maps each supported-type flag to the same text as the map above, so a channel's list of
        /// choices, built from its bitmask, uses the same strings as its current selection.
        /// </summary>
        private static readonly IReadOnlyDictionary<StaticAoPowerUpStatesBitmasksEnum, string> StaticAoPowerTypeBitmaskToString = new Dictionary<StaticAoPowerUpStatesBitmasksEnum, string>
        {
            {StaticAoPowerUpStatesBitmasksEnum.Current, LocalizedStrings.Current},
            {StaticAoPowerUpStatesBitmasksEnum.Voltage, LocalizedStrings.Voltage},
            {StaticAoPowerUpStatesBitmasksEnum.HighImpedance, LocalizedStrings.HighImpedance},
        };

        /// <summary>
        /// Reverse of the type-to-string map, used to turn each row's selected configuration text
        /// back into an enum before deployment.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, StaticAoPowerUpStatesEnum> StringToStaticAoPowerUpStateType = CommandContentServiceUtilities.Reverse(StaticAoPowerUpStateTypeToString);

        /// <summary>
        /// Adds power up state commands to the config pane.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        /// <param name="content">The source model content (system model).</param>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Simulated devices get no power-up section unless the feature toggle is on.
            if (!Features.ConfigPowerUpStatesOnSimulatedDevices.IsToggled &&
                content.IsContentSimulated())
            {
                return;
            }

            // Each support symbol defaults to false when absent, so a device that never reports
            // one gets no matching button.
            var isDigitalPowerUpStateSupported = content.GetSymbolValueOrDefault(DAQmxSymbols.IsDigitalPowerUpStateSupported, false);
            var isStaticAoPowerUpStateSupported = content.GetSymbolValueOrDefault(DAQmxSymbols.IsStaticAOPowerUpStateSupported, false);
            var isPullUpPullDownSupported = content.GetSymbolValueOrDefault(DAQmxSymbols.IsDigitalPullUpPullDownSupported, false);
            var isDigitalPowerUpStateLogicFamilySupported = content.GetSymbolValueOrDefault(DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported, false);

            // With no supported feature the group would be empty, so it is not created.
            if (!isDigitalPowerUpStateSupported && !isStaticAoPowerUpStateSupported && !isPullUpPullDownSupported && !isDigitalPowerUpStateLogicFamilySupported)
            {
                return;
            }

            // Starts a refresh of the power-up attributes without waiting, so the pane builds at
            // once with whatever values the content holds now; each dialog runs its own awaited
            // refresh before reading values.
            AsyncHelpers.IgnoreAwait(CommandContentServiceUtilities.RefreshAttributeDataAsync(content, PowerUpStateAttributeTags));
            // The group is opened inside the configuration pane scope and both scopes close at the
            // end of the block, so every button added below lands in the power-up states group.
            using (context.AddConfigurationPaneContent())
                using (context.AddGroup(PowerupStatesGroupCommand))
                {
                    // Buttons are added one for each supported feature, with no dependency between
                    // the checks.
                    if (isDigitalPowerUpStateSupported)
                    {
                        context.Add(DigitalPowerUpStatesChannelSettingsCommand, ButtonFactory.ForConfigurationPane);
                    }

                    if (isStaticAoPowerUpStateSupported)
                    {
                        context.Add(StaticAoPowerUpStatesChannelSettingsCommand, ButtonFactory.ForConfigurationPane);
                    }

                    if (isPullUpPullDownSupported)
                    {
                        context.Add(PullUpPullDownChannelSettingsCommand, ButtonFactory.ForConfigurationPane);
                    }

                    if (isDigitalPowerUpStateLogicFamilySupported)
                    {
                        // Added without a button factory, unlike the other three commands, so it
                        // takes the default presentation from context.Add.
                        context.Add(DigitalPowerupStateLogicFamilyCommand);
                    }
                }
        }

        /// <summary>
        /// Adapter with the delegate signature ShellSelectionRelayCommand expects; it starts the
        /// async dialog and returns without awaiting it.
        /// </summary>
        private static void DigitalPowerUpStatesChannelSettingsExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(DigitalPowerUpStatesChannelSettingsExecuteAsync(parameter, selection));
        }

        private static async Task DigitalPowerUpStatesChannelSettingsExecuteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // Resolves the single content that the command parameter and selection refer to; the
            // same content is read from and written to below.
            IProcess content = CommandContentServiceUtilities.FindSingleSelectedContent(parameter.Parameter, selection);
            // The refresh task is created here and handed to the spinner, which is awaited, so the
            // symbols read next reflect the device's refreshed attributes.
            await OperationProgressUtilities.ShowSpinningProgressAsync(new OperationProgressInfo(new OperationTrackingInfo(content, RefreshPowerUpStateDataAsync(content), null))
            {
                ProgressCaption = LocalizedStrings.RetrievingSettings,
                ProgressMessage = LocalizedStrings.RetrievingDigitalChannelStatesConfiguration
            });

            // Groups line states by port name; for example lines port0/line0, port0/line1 and
            // port1/line0 give port0 with two rows and port1 with one.
            var portLineToDigitalPowerUpState = CreateDigitalPowerUpStateProperties(content);

            var columnNames = new[] { DataManagement.Resources.LocalizedStrings.Name, LocalizedStrings.Port, LocalizedStrings.LineState };
            // Keys and Values of one dictionary enumerate in matching order, so each row name
            // lines up with its row of line states.
            var rowNames = portLineToDigitalPowerUpState.Keys.ToList();
            var rows = portLineToDigitalPowerUpState.Values.ToList();

            var configurationWindow = new ConfigurationWindow(LocalizedStrings.DigitalChannelStatesConfiguration);
            // The window edits these row objects in place, so after it closes, rows holds the
            // user's choices.
            configurationWindow.SetDataItems(rows, rowNames, columnNames);
            CommandContentServiceUtilities.DisplayConfigurationWindow(configurationWindow);

            // Only a true DialogResult writes anything; a null or false result leaves the device
            // unchanged.
            if (configurationWindow.DialogResult.HasValue &&
                configurationWindow.DialogResult.Value)
            {
                // The list is flattened port by port on write, so it has to come out in the same
                // line order as the DigitalPowerUpStateLines symbol; that holds when each port's
                // lines are contiguous and the ports come out in insertion order.
                var digitalPowerUpStates = rows;
                await SetPowerUpStateAsync(content, digitalPowerUpStates);
            }
        }

        /// <summary>
        /// Adapter for the static analog output command; it starts the async dialog and returns at
        /// once.
        /// </summary>
        private static void StaticAoPowerUpStatesChannelSettingsExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(StaticAoPowerUpStatesChannelSettingsExecuteAsync(parameter, selection));
        }

        private static async Task StaticAoPowerUpStatesChannelSettingsExecuteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            IProcess content = CommandContentServiceUtilities.FindSingleSelectedContent(parameter.Parameter, selection);
            // Same awaited refresh pattern as the digital handler, so the channel lists read below
            // are current.
            await OperationProgressUtilities.ShowSpinningProgressAsync(new OperationProgressInfo(new OperationTrackingInfo(content, RefreshPowerUpStateDataAsync(content), null))
            {
                ProgressCaption = LocalizedStrings.RetrievingSettings,
                ProgressMessage = LocalizedStrings.RetrievingAnalogChannelStatesConfiguration
            });
            
            // One row per analog channel, each with its allowed types, current type and value.
            IList<AnalogPowerUpChannelState> analogPowerUpStates = CreateAnalogPowerUpStateProperties(content);

            var columnNames = new List<string> { DataManagement.Resources.LocalizedStrings.Name, LocalizedStrings.Configuration, LocalizedStrings.Value };

            // Unlike the other dialogs, writing happens through this apply callback and not after
            // a DialogResult check; the callback gets the window and the captured content and
            // reports whether the values were accepted unchanged.
            ConfigurationWindow configurationWindow = new ConfigurationWindow(LocalizedStrings.AnalogChannelStatesConfiguration, sender => TryApplyConfigurationAsync(sender, content));
            configurationWindow.SetDataItems(analogPowerUpStates, columnNames);
            // Keeps each row's value units and presence in step with its Configuration selection
            // as the user edits.
            configurationWindow.OnDataUpdate += AnalogPowerUpDataUpdateHandler;
            CommandContentServiceUtilities.DisplayConfigurationWindow(configurationWindow);
        }

        /// <summary>
        /// Runs on each row edit in the analog window. Switching a row to Current sets its value
        /// units to Amps and marks it as having a value; switching to high impedance sets units
        /// None and clears HasValue.
        /// </summary>
        private static void AnalogPowerUpDataUpdateHandler(object sender, DataGridItemChangedEventArgs e)
        {
            var analogPowerUpState = (AnalogPowerUpChannelState)e.DataItem;
            // Despite the name, this is true when the selection is anything other than high
            // impedance, that is, when the row should carry a value.
            bool isNoneSelected = analogPowerUpState.Configuration.SelectedItem != LocalizedStrings.HighImpedance;
            TableCommon.Units units = OutputTypeStringToUnits[analogPowerUpState.Configuration.SelectedItem];

            // Writes only when units or presence differ, so an edit that leaves the type unchanged
            // touches neither property.
            if (analogPowerUpState.PhysicalValue.Units != units || analogPowerUpState.PhysicalValue.HasValue != isNoneSelected)
            {
                analogPowerUpState.PhysicalValue.Units = units;
                analogPowerUpState.PhysicalValue.HasValue = isNoneSelected;
            }
        }

        /// <summary>
        /// Adapter for the pull-up/pull-down command; it starts the async dialog without awaiting
        /// it.
        /// </summary>
        private static void PullUpPullDownExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(PullUpPullDownExecuteAsync(parameter, selection));
        }

        private static async Task PullUpPullDownExecuteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            IProcess content = CommandContentServiceUtilities.FindSingleSelectedContent(parameter.Parameter, selection);
            await OperationProgressUtilities.ShowSpinningProgressAsync(new OperationProgressInfo(new OperationTrackingInfo(content, RefreshPowerUpStateDataAsync(content), null))
            {
                ProgressCaption = LocalizedStrings.RetrievingSettings,
                ProgressMessage = LocalizedStrings.RetrievingPullUpPullDownStatesConfiguration
            });

            // Produces one row per port, not per line; the write path below spreads each port's
            // choice over all its lines.
            var pullUpPullDownStateProperties = CreatePullUpPullDownStateProperties(content);

            // Two columns: the port name and its input biasing selector.
            var columnNames = new List<string> { DataManagement.Resources.LocalizedStrings.Name, LocalizedStrings.InputBiasing };

            var configurationWindow = new ConfigurationWindow(LocalizedStrings.PullUpPullDownStatesConfiguration);
            configurationWindow.SetDataItems(pullUpPullDownStateProperties, columnNames);
            CommandContentServiceUtilities.DisplayConfigurationWindow(configurationWindow);

            // Any result other than true discards the edits.
            if (configurationWindow.DialogResult.HasValue &&
                configurationWindow.DialogResult.Value)
            {
                // Passes the edited rows back; the overload rebuilds the per-line list from the
                // line names on the content.
                await SetPowerUpStateAsync(content, pullUpPullDownStateProperties);
            }
        }

        /// <summary>
        /// Adapter for the logic level command; it starts the async dialog without awaiting it.
        /// </summary>
        private static void DigitalPowerupStateLogicFamilyExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(DigitalPowerupStateLogicFamilyExecuteAsync(parameter, selection));
        }

        private static async Task DigitalPowerupStateLogicFamilyExecuteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            IProcess content = CommandContentServiceUtilities.FindSingleSelectedContent(parameter.Parameter, selection);
            await OperationProgressUtilities.ShowSpinningProgressAsync(new OperationProgressInfo(new OperationTrackingInfo(content, RefreshPowerUpStateDataAsync(content), null))
            {
                ProgressCaption = LocalizedStrings.RetrievingSettings,
                ProgressMessage = LocalizedStrings.RetrievingDigitalLogicLevelConfiguration
            });

            // Always a one-element list, since the logic family is a single device-wide value.
            var digitalLogicLevelStateProperties = CreateDigitalLogicLevelStateProperties(content);

            var columnNames = new List<string> { DataManagement.Resources.LocalizedStrings.Name, LocalizedStrings.Value };

            var configurationWindow = new ConfigurationWindow(LocalizedStrings.DigitalLogicLevelConfiguration);
            configurationWindow.SetDataItems(digitalLogicLevelStateProperties, columnNames);
            CommandContentServiceUtilities.DisplayConfigurationWindow(configurationWindow);

            // Only a true DialogResult leads to a write.
            if (configurationWindow.DialogResult.HasValue &&
                configurationWindow.DialogResult.Value)
            {
                // Takes the single row built above and deploys its selected level.
                await SetPowerUpStateAsync(content, digitalLogicLevelStateProperties.First());
            }
        }

        /// <summary>
        /// Pairs DigitalPowerUpStateLines with DigitalPowerUpStates by index, so both lists must be
        /// the same length; each line name is expected in port/line form.
        /// </summary>
        private static Dictionary<string, IList<DigitalPowerUpChannelState>> CreateDigitalPowerUpStateProperties(ISystemModelContent content)
        {
            // Order here fixes the selector's choices; every text in
            // DigitalPowerUpStateValueToString appears in it, so IndexOf below finds a match.
            var availableVoltageLevels = new List<string>
            {
                LocalizedStrings.Low,
                LocalizedStrings.High,
                LocalizedStrings.Tristate
            };

            var digitalPowerStatesEnums = content.GetValue<IReadOnlyList<DigitalPowerUpStatesEnum>>(DAQmxSymbols.DigitalPowerUpStates);
            var lineNames = content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.DigitalPowerUpStateLines);
            var result = new Dictionary<string, IList<DigitalPowerUpChannelState>>();
            string[] splitName;
            for (var i = 0; i < lineNames.Count; i++)
            {
                // Only the first two segments are used; a name with no '/' would leave no
                // splitName[1].
                splitName = lineNames[i].Split('/');
                var portName = splitName[0];
                var lineName = splitName[1];
                // For example High maps to its localized text, and IndexOf then gives 1 as the
                // selected choice.
                var configurationValue = DigitalPowerUpStateValueToString[digitalPowerStatesEnums[i]];
                var currentVoltageLevelIndex = availableVoltageLevels.IndexOf(configurationValue);
                var lineState = new SelectorList(availableVoltageLevels, currentVoltageLevelIndex);
                // Creates the port's list on first sight; later lines of the same port append to
                // it in reading order.
                if (!result.ContainsKey(portName))
                {
                    result[portName] = new List<DigitalPowerUpChannelState>();
                }

                result[portName].Add(new DigitalPowerUpChannelState(lineName, portName, lineState));   
            }

            return result;
        }

        /// <summary>
        /// Reads four parallel per-channel lists by index (names, values, types and supported-type
        /// bitmasks), so they must share a length; the min and max symbols default to infinities,
        /// which leave a range unbounded when a limit is not reported.
        /// </summary>
        private static IList<AnalogPowerUpChannelState> CreateAnalogPowerUpStateProperties(ISystemModelContent content)
        {
            var channelNames = content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.StaticAOPowerUpStateLines);
            var channelValues = content.GetValue<IReadOnlyList<double>>(DAQmxSymbols.StaticAOPowerUpStates);
            var channelTypesEnums = content.GetValue<IReadOnlyList<StaticAoPowerUpStatesEnum>>(DAQmxSymbols.StaticAOPowerUpStateTypes);
            var minVoltage = content.GetSymbolValueOrDefault(DAQmxSymbols.StaticAOPowerUpStateVoltageMinValue, double.NegativeInfinity);
            var maxVoltage = content.GetSymbolValueOrDefault(DAQmxSymbols.StaticAOPowerUpStateVoltageMaxValue, double.PositiveInfinity);
            var minCurrent = content.GetSymbolValueOrDefault(DAQmxSymbols.StaticAOPowerUpStateCurrentMinValue, double.NegativeInfinity);
            var maxCurrent = content.GetSymbolValueOrDefault(DAQmxSymbols.StaticAOPowerUpStateCurrentMaxValue, double.PositiveInfinity);
            // Each entry is an integer bitmask of the output types that channel supports.
            var types = content.GetValue<IReadOnlyList<int>>(DAQmxSymbols.StaticAOPowerUpSupportedTypes).ToList();
            var supportedAnalogPowerUpStates = new List<AnalogPowerUpChannelState>();

            for (int i = 0; i < channelNames.Count; i++)
            {
                string name = channelNames[i];
                // Keeps each bitmask enum member whose flag is set in this channel's mask and
                // turns it into display text, in the ascending numeric order Enum.GetValues
                // returns; a mask with both voltage and current bits gives a two-item list.
                var supportedTypesList = ((StaticAoPowerUpStatesBitmasksEnum[])Enum.GetValues(typeof(StaticAoPowerUpStatesBitmasksEnum))).Where(mask => ((StaticAoPowerUpStatesBitmasksEnum)types[i]).HasFlag(mask)).Select(mask => StaticAoPowerTypeBitmaskToString[mask]).ToList();
                // Selects the channel's current type by its text, which must be among the
                // supported choices built above.
                var configuration = new SelectorList(supportedTypesList, StaticAoPowerUpStateTypeToString[channelTypesEnums[i]]);
                // The value is tagged with units from the current type, so a high-impedance
                // channel starts with units None.
                var value = new PhysicalValue(channelValues[i], OutputTypeEnumToUnits[channelTypesEnums[i]]);
                // Both a Volts range and an Amps range are set whatever the current type, so the
                // value carries a limit for either unit if the user later switches type.
                value.SetRange(new NationalInstruments.Controls.Range<double>(minVoltage, maxVoltage), TableCommon.Units.Volts);
                value.SetRange(new NationalInstruments.Controls.Range<double>(minCurrent, maxCurrent), TableCommon.Units.Amps);
                // A high-impedance channel has no meaningful value, so its value starts out
                // absent.
                value.HasValue = configuration.SelectedItem != LocalizedStrings.HighImpedance;
                supportedAnalogPowerUpStates.Add(new AnalogPowerUpChannelState(name, configuration, value));
            }

            return supportedAnalogPowerUpStates;
        }

        /// <summary>
        /// Reads the single logic family value and wraps it as one row named after the dialog
        /// title.
        /// </summary>
        private static IList<DigitalLogicLevelState> CreateDigitalLogicLevelStateProperties(ISystemModelContent content)
        {
            var digitalPowerStatesEnums = content.GetValue<DigitalPowerUpStateLogicFamilyEnum>(DAQmxSymbols.DigitalPowerUpStateLogicFamily);
            var name = LocalizedStrings.DigitalLogicLevelConfiguration;
            var availableLevels = new[]
            {
                LocalizedStrings._2Point5V,
                LocalizedStrings._3Point3V,
                LocalizedStrings._5V
            };

            // The enum maps to text, which is then located in availableLevels; for example the 3.3
            // V family gives index 1.
            var configurationValue = DigitalLogicFamilyValueToString[digitalPowerStatesEnums];
            var currentLevelIndex = availableLevels.IndexOf(configurationValue);
            var currentChoice = new SelectorList(availableLevels, currentLevelIndex);
            return new[] { new DigitalLogicLevelState(name, currentChoice) };
        }

        /// <summary>
        /// Maps each port to the index of its first line. For port0/line0, port0/line1 and
        /// port1/line0 the result is port0 to 0 and port1 to 2; later lines of a known port are
        /// ignored.
        /// </summary>
        private static Dictionary<string, int> CreatePortLineIndexesDictionary(IReadOnlyList<string> lineNames)
        {
            var portIndexes = new Dictionary<string, int>();
            for (int i = 0; i < lineNames.Count; i++)
            {
                var portName = lineNames[i].Split('/')[0];
                if (!portIndexes.ContainsKey(portName))
                {
                    portIndexes[portName] = i;
                }
            }

            return portIndexes;
        }

        /// <summary>
        /// Builds one row per port whose starting choice is the state of that port's first line, so
        /// if lines of one port differ, only the first one shows.
        /// </summary>
        private static IList<PullUpPullDownState> CreatePullUpPullDownStateProperties(ISystemModelContent content)
        {
            var pullUpPullDownLineNames = content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.DigitalPullUpPullDownLines);
            var digitalPullUpPullDownStatesEnums = content.GetValue<IReadOnlyList<DigitalPullUpPullDownEnum>>(DAQmxSymbols.DigitalPullUpPullDownStates);

            var availablePullUpsAndDowns = new List<string>
            {
                LocalizedStrings.PullUp,
                LocalizedStrings.PullDown
            };

            var pullUpPullDownStates = new List<PullUpPullDownState>();
            var portIndexesDictionary = CreatePortLineIndexesDictionary(pullUpPullDownLineNames);
            foreach (KeyValuePair<string, int> keyValuePair in portIndexesDictionary)
            {
                var portName = keyValuePair.Key;
                var index = keyValuePair.Value;
                // The index from the dictionary points into the full per-line state list, which
                // must line up with the line names.
                var configurationValue = DigitalPullUpPullDownStateValueToString[digitalPullUpPullDownStatesEnums[index]];
                var currentChoiceIndex = availablePullUpsAndDowns.IndexOf(configurationValue);
                var choice = new SelectorList(availablePullUpsAndDowns, currentChoiceIndex);
                pullUpPullDownStates.Add(new PullUpPullDownState(portName, choice));
            }

            return pullUpPullDownStates;
        }

        /// <summary>
        /// Turns the selected level text back into the enum, writes it as one value, then refreshes
        /// so later reads see the device's value.
        /// </summary>
        private static async Task SetPowerUpStateAsync(ISystemModelContent singleSelectedContent, DigitalLogicLevelState result)
        {
            var value = StringToDigitalLogicFamilyValue[result.Value.SelectedItem];
            await singleSelectedContent.SetValueOnContentAsync(DAQmxSymbols.DigitalPowerUpStateLogicFamily, value);
            await RefreshPowerUpStateDataAsync(singleSelectedContent);
        }

        /// <summary>
        /// Expands per-port choices into one value per line in DigitalPullUpPullDownLines order.
        /// With lines port0/line0, port0/line1 and port1/line0 and rows port0 PullUp and port1
        /// PullDown, the result is PullUp, PullUp, PullDown. results must be non-empty.
        /// </summary>
        private static async Task SetPowerUpStateAsync(ISystemModelContent singleSelectedContent, IList<PullUpPullDownState> results)
        {
            var lineNames = singleSelectedContent.GetValue<IReadOnlyList<string>>(DAQmxSymbols.DigitalPullUpPullDownLines);
            var lineValues = new List<DigitalPullUpPullDownEnum>(lineNames.Count());
            // Seeded from the first row, so lines of the first listed port need no lookup.
            string previousPortName = results.First().PortName;
            var previousConfiguration = StringToDigitalPullUpPullDownStateValue[results.First().InputBiasing.SelectedItem];
            foreach (var lineName in lineNames)
            {
                // The port name is matched as the leading segment followed by "/", so a port name
                // that is a prefix of another (such as "port1" and "port10") is not confused. The
                // lookup below adds "/" to narrow the match.
                if (!lineName.StartsWith(previousPortName + "/"))
                {
                    // Runs only when the port changes; First throws if no row's port matches this
                    // line.
                    var value = results.First(r => lineName.Contains(r.PortName + "/"));
                    previousConfiguration = StringToDigitalPullUpPullDownStateValue[value.InputBiasing.SelectedItem];
                    previousPortName = value.PortName;
                }

                // Each line gets exactly one entry, so the deployed list has the same length as
                // the line names.
                lineValues.Add(previousConfiguration);
            }

            await CommandContentServiceUtilities.DeployListValues(singleSelectedContent, DAQmxSymbols.DigitalPullUpPullDownStates, lineValues);
            await RefreshPowerUpStateDataAsync(singleSelectedContent);
        }

        /// <summary>
        /// Splits the rows into two parallel lists in row order, values and types, and deploys them
        /// as two separate list writes before refreshing.
        /// </summary>
        private static async Task SetPowerUpStateAsync(ISystemModelContent singleSelectedContent, IList<AnalogPowerUpChannelState> results)
        {
            int numberOfChannels = results.Count();
            List<StaticAoPowerUpStatesEnum> configurations = new List<StaticAoPowerUpStatesEnum>(numberOfChannels);
            List<double> values = new List<double>(numberOfChannels);
            foreach (var result in results)
            {
                configurations.Add(StringToStaticAoPowerUpStateType[result.Configuration.SelectedItem]);
                // A high-impedance row still contributes its stored number, which keeps both lists
                // the same length.
                values.Add(result.PhysicalValue.Value);
            }

            await CommandContentServiceUtilities.DeployListValues(singleSelectedContent, DAQmxSymbols.StaticAOPowerUpStates, values);
            await CommandContentServiceUtilities.DeployListValues(singleSelectedContent, DAQmxSymbols.StaticAOPowerUpStateTypes, configurations);
            await RefreshPowerUpStateDataAsync(singleSelectedContent);
        }

        /// <summary>
        /// Flattens port groups into one list in enumeration order; that order must match the
        /// DigitalPowerUpStates line order on the device.
        /// </summary>
        private static async Task SetPowerUpStateAsync(ISystemModelContent singleSelectedContent, IList<IList<DigitalPowerUpChannelState>> results)
        {
            var lineValues = new List<DigitalPowerUpStatesEnum>();
            foreach (var portLinesState in results)
            {
                foreach (var lineState in portLinesState)
                {
                    lineValues.Add(StringToDigitalPowerUpStateValue[lineState.LineState.SelectedItem]);
                }
            }

            await CommandContentServiceUtilities.DeployListValues(singleSelectedContent, DAQmxSymbols.DigitalPowerUpStates, lineValues);
            await RefreshPowerUpStateDataAsync(singleSelectedContent);
        }

        /// <summary>
        /// Each of these four builders follows the same steps: define a UInt32 enumeration, add one
        /// member per state named by its localized text and valued by the enum's integer, then call
        /// CreateType.
        /// </summary>
        private static ValriTor MakeDigitalPowerUpStateType()
        {
            var type = DataTypes.ValriTorExtensions.DefineEnumeration(PFTypes.UInt32);
            type.DefineEnumerationMember(LocalizedStrings.High, (int)DigitalPowerUpStatesEnum.High);
            type.DefineEnumerationMember(LocalizedStrings.Low, (int)DigitalPowerUpStatesEnum.Low);
            type.DefineEnumerationMember(LocalizedStrings.Tristate, (int)DigitalPowerUpStatesEnum.Tristate);
            return type.CreateType();
        }

        private static ValriTor MakeDigitalPullUpPullDownStateType()
        {
            var type = DataTypes.ValriTorExtensions.DefineEnumeration(PFTypes.UInt32);
            type.DefineEnumerationMember(LocalizedStrings.PullUp, (int)DigitalPullUpPullDownEnum.PullUp);
            type.DefineEnumerationMember(LocalizedStrings.PullDown, (int)DigitalPullUpPullDownEnum.PullDown);
            return type.CreateType();
        }

        private static ValriTor MakeStaticAoPowerUpStateTypesType()
        {
            var type = DataTypes.ValriTorExtensions.DefineEnumeration(PFTypes.UInt32);
            type.DefineEnumerationMember(LocalizedStrings.Current, (int)StaticAoPowerUpStatesEnum.Current);
            type.DefineEnumerationMember(LocalizedStrings.HighImpedance, (int)StaticAoPowerUpStatesEnum.HighImpedance);
            type.DefineEnumerationMember(LocalizedStrings.Voltage, (int)StaticAoPowerUpStatesEnum.Voltage);
            return type.CreateType();
        }

        private static ValriTor MakeDigitalLogicFamilyType()
        {
            var type = DataTypes.ValriTorExtensions.DefineEnumeration(PFTypes.UInt32);
            type.DefineEnumerationMember(LocalizedStrings._2Point5V, (int)DigitalPowerUpStateLogicFamilyEnum.LogicFamily2Point5V);
            type.DefineEnumerationMember(LocalizedStrings._3Point3V, (int)DigitalPowerUpStateLogicFamilyEnum.LogicFamily3Point3V);
            type.DefineEnumerationMember(LocalizedStrings._5V, (int)DigitalPowerUpStateLogicFamilyEnum.LogicFamily5V);
            return type.CreateType();
        }

        /// <summary>
        /// Pulls fresh power-up attribute values from the device into the content, using the
        /// discovery content that matches this content; with no match there is nothing to refresh
        /// and it returns at once.
        /// </summary>
        private static async Task RefreshPowerUpStateDataAsync(ISystemModelContent content)
        {
            var discoveryContent = content.FindMatchingDiscoveryContent();
            if (discoveryContent == null)
            {
                return;
            }

            try
            {
                // The deployment manager runs the operation below against the discovery content,
                // which supplies the back end and resource.
                await content.Curator.Host.GetSharedExportedValue<IDeploymentManager>()
                    .ExecuteAsync<bool>(
                        new DeploymentOperation<ISystemApiBackEnd, bool>(
                            ExecuteRefreshPowerUpStateDataOperation),
                        discoveryContent);
            }
            catch (InvalidStateException)
            {
                // No device connected. Not expected because of the way the command is enabled, so continue.
            }
        }

        /// <summary>
        /// Asks the back end to repopulate just the five power-up attribute tags; true means a
        /// response came back, and a null response gives false.
        /// </summary>
        private static async Task<bool> ExecuteRefreshPowerUpStateDataOperation(ISystemApiBackEnd backEnd, IDiscoveryResource resource, ISystemModelContent discoveryContent)
        {
            IReadOnlyPropertyBag response = await backEnd.ExecutePopulateRefreshAsync(resource, PowerUpStateAttributeTags);
            return response != null;
        }

        /// <summary>
        /// Apply callback for the analog window. It writes the user's values, reads back what the
        /// device holds, copies those back to the content, and returns false if any value differs.
        /// For example, a desired 10.5 that is read back as 10.0 gives index 0 and false.
        /// </summary>
        private static async Task<bool> TryApplyConfigurationAsync(ConfigurationWindow window, ISystemModelContent localContent)
        {
            var desiredProperties = GetAnalogPowerUpStatesFromWindow(window);
            await SetPowerUpStateAsync(localContent, desiredProperties);

            // Without discovery content there is nothing to read back, so the write is accepted as
            // is.
            ISystemModelContent discoveryContent = localContent.FindMatchingDiscoveryContent();
            if (discoveryContent == null)
            {
                return true;
            }

            // Runs after the write and refresh inside SetPowerUpStateAsync, so it reads the values
            // the device holds after deployment.
            var appliedProperties = CreateAnalogPowerUpStateProperties(discoveryContent);
            // Makes the local content match what the device kept, even when nothing was coerced.
            await SetPowerUpStateAsync(localContent, appliedProperties);

            // Compares by position, so desired and applied rows must be in the same channel order.
            var coercedIndexes = FindCoercedValuesIndices(desiredProperties, appliedProperties);
            if (coercedIndexes.Any())
            {
                // Replaces the window's rows with the applied values before marking the coerced
                // ones.
                window.SetDataItems(appliedProperties, null);
                CommandContentServiceUtilities.ShowCoercedPowerValues(window, coercedIndexes);
            }

            return !coercedIndexes.Any();
        }

        private static IList<AnalogPowerUpChannelState> GetAnalogPowerUpStatesFromWindow(ConfigurationWindow window)
        {
            // The window is expected to hold exactly one data collection; Single throws otherwise.
            var dataFromWindow = window.GetDataItems().Single().Cast<AnalogPowerUpChannelState>();
            return dataFromWindow.ToList();
        }

        /// <summary>
        /// Returns the sorted positions whose values differ under the static AO comparer.
        /// </summary>
        private static SortedSet<int> FindCoercedValuesIndices(IList<AnalogPowerUpChannelState> originalPowerUpStates, IList<AnalogPowerUpChannelState> appliedPowerUpStates)
        {
            var before = GetPowerValues(originalPowerUpStates);
            var after = GetPowerValues(appliedPowerUpStates);
            return CommandContentServiceUtilities.GetContrastingIndices(before, after, DoubleEqualityComparer.StaticAOValuesEqualityComparer);
        }

        /// <summary>
        /// Takes each row's stored value, even for high-impedance rows, so both arrays keep one
        /// entry per channel.
        /// </summary>
        private static double[] GetPowerValues(IList<AnalogPowerUpChannelState> analogPowerUpStates)
        {
            return analogPowerUpStates.Select(item => item.PhysicalValue.Value).ToArray();
        }
    }
}
