/*
 * Adds a powered-sensor-states group with a configure button to the configuration pane, and opens
 * an editing window for each sensor power line when that button is clicked. The pane is skipped
 * for content without sensor power support, and for simulated content unless a feature toggle is
 * on. When clicked, the selected device is used, or for a FieldDAQ device its banks are used,
 * sorted by alias. Their attribute data is refreshed behind a spinner, and the lines are flattened
 * into table rows that hold an enabled state, a volt value limited to the device's min/max, and a
 * power type. On apply, rows are deployed per device and the values are read back from discovery
 * content. Any value that differs from the one requested is shown as coerced.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using SctWindow;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Shell;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Design;
    using NationalInstruments.MetaDiagram.Design;
    using NationalInstruments.SourceModel;
    using NationalInstruments.Shell;
    using NationalInstruments.SystemApi;
    using NationalInstruments.DAQmx.SystemDesigner.Controls.TableCommon;
    using NationalInstruments.SystemDiagram.Design;
    using NationalInstruments.SystemManagement;
    using DAQmxSymbols = SystemModel.DAQmxSymbols;
    using NationalInstruments.DAQmx.SystemDesigner.Controls;
    using NationalInstruments.DAQmx.SysAPI.Internal;
    using SystemModel;

    #endregion

    /// <summary>
    /// PoweredSensorStates command service for DAQ Configuration Tools.
    /// </summary>
    internal class DaqPoweredSensorStatesCommandContentService
        : CommandContentService
    {
        #region Fields

        /// <summary>
        /// Attribute tags refreshed when the pane is built, before the window opens and after every
        /// deploy, so the symbols read below are current.
        /// </summary>
        private static readonly AttributeTag[] PoweredSensorStateAttributeTags =
        {
            DAQSysAPITags.LastReservationStatus,
            DAQSysAPITags.PoweredSensorEnabled0,
            DAQSysAPITags.PoweredSensorStateValue0,
            DAQSysAPITags.PoweredSensorType0
        };

        #endregion

        #region Private Commands

        private static readonly ICommandEx PoweredSensorStatesGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.PoweredSensorStatesConfiguration,
            UniqueId = "NI.DAQmx.SystemDesigner.PoweredSensorStatesGroup"
        };

        private static readonly ICommandEx PoweredSensorStatesChannelSettingsCommand = new ShellSelectionRelayCommand(PoweredSensorStatesChannelSettingsExecute, CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            LabelTitle = LocalizedStrings.PoweredSensorStatesChannelConfiguration,
            Weight = 0.5,
            UIType = "button",
            UniqueId = "NI.DAQmx.SystemDesigner.PoweredSensorStatesChannelConfigure"
        };

        #endregion

        #region Private Enums

        private static readonly ValriTor SensorPowerEnabledType = MakeSensorPowerEnabledType();

        private static readonly ValriTor SensorPowerTypesType = MakeSensorPowerTypesType();

        #endregion

        #region String Dictionaries

        /// <summary>
        /// Label order matters: rows list the enabled label first and the disabled label second,
        /// and the selected label is mapped back to a bool through the reversed lookup when
        /// applying.
        /// </summary>
        private static readonly IReadOnlyDictionary<bool, string> SensorPowerEnabledStateToString = new Dictionary<bool, string>
        {
            {true, LocalizedStrings.SensorPowerEnabled},
            {false, LocalizedStrings.SensorPowerDisabled}
        };

        /// <summary>
        /// Reversed lookup used on apply to turn the enabled label the user picked back into the
        /// bool that is deployed.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, bool> StringToSensorPowerEnabledState = SensorPowerEnabledStateToString.Reverse();

        /// <summary>
        /// Maps a channel's current power type to its label, so its position among the
        /// supported-type labels can be found for the selector.
        /// </summary>
        private static readonly IReadOnlyDictionary<SensorPowerTypesEnum, string> SensorPowerTypeToString =
            new Dictionary<SensorPowerTypesEnum, string>
            {
                { SensorPowerTypesEnum.AC, LocalizedStrings.AC },
                { SensorPowerTypesEnum.DC, LocalizedStrings.DC },
                { SensorPowerTypesEnum.BipolarDC, LocalizedStrings.BipolarDC }
            };

        /// <summary>
        /// Reversed lookup turning the power type label the user picked back into the enum value
        /// that is deployed.
        /// </summary>
        private static readonly IReadOnlyDictionary<string, SensorPowerTypesEnum> StringToSensorPowerType = SensorPowerTypeToString.Reverse();

        /// <summary>
        /// Maps each supported-type flag to the same labels as the type map above, so a current
        /// type's label can be matched inside the list of supported options.
        /// </summary>
        private static readonly IReadOnlyDictionary<SensorPowerTypeBitmasksEnum, string> SensorPowerTypeBitmaskToString =
            new Dictionary<SensorPowerTypeBitmasksEnum, string>
            {
                { SensorPowerTypeBitmasksEnum.AC, LocalizedStrings.AC },
                { SensorPowerTypeBitmasksEnum.DC, LocalizedStrings.DC },
                { SensorPowerTypeBitmasksEnum.BipolarDC, LocalizedStrings.BipolarDC }
            };

        #endregion

        #region Protected Functions

        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Simulated content gets no pane unless the feature toggle allows powered sensor
            // states on simulated devices.
            if (!Features.ConfigPoweredSensorStatesOnSimulatedDevices.IsToggled && content.IsContentSimulated())
            {
                return;
            }

            if (!content.IsSensorPowerSupported())
            {
                return;
            }

            // Starts the attribute refresh without awaiting it, so the pane is built right away
            // while the data loads in the background.
            AsyncHelpers.IgnoreAwait(CommandContentServiceUtilities.RefreshAttributeDataAsync(content, PoweredSensorStateAttributeTags));

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(PoweredSensorStatesGroupCommand))
                {
                    context.Add(PoweredSensorStatesChannelSettingsCommand, ButtonFactory.ForConfigurationPane);
                }
            }
        }
        #endregion

        #region Private Functions

        private static void PoweredSensorStatesChannelSettingsExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            // The relay command needs a synchronous handler, so the async work is started and not
            // awaited.
            AsyncHelpers.IgnoreAwait(PoweredSensorStatesChannelSettingsExecuteAsync(parameter, selection));
        }

        private static IList<ISystemModelContent> GetAssociatedContent(ISystemModelContent singleSelectedContent)
        {
            if (singleSelectedContent.IsFieldDAQDevice())
            {
                // A FieldDAQ device's sensor power lines live on its banks; ordering the banks by
                // hardware alias fixes the row order in the table and the order used when
                // deploying.
                return singleSelectedContent.GetFieldDAQBanks().OrderBy(c => c.GetValue<string>(DiscoverySymbols.HardwareAlias)).ToList();
            }
            return new[] { singleSelectedContent };
        }

        private static async Task PoweredSensorStatesChannelSettingsExecuteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The clicked item is resolved to one content object; everything below works on it or
            // its banks.
            var singleSelectedContent = parameter.Parameter.FindSingleSelectedContent(selection);

            var contentList = GetAssociatedContent(singleSelectedContent);

            // Retrieve power data.
            await OperationProgressUtilities.ShowSpinningProgressAsync(new OperationProgressInfo(new OperationTrackingInfo(singleSelectedContent, RefreshPoweredSensorStateDataAsync(contentList), null))
            {
                ProgressCaption = LocalizedStrings.RetrievingSettings,
                ProgressMessage = LocalizedStrings.RetrievingPoweredSensorStatesConfiguration,
            });

            // The apply callback captures this content list, so apply deploys to the same devices
            // whose rows were shown.
            var window = new ConfigurationWindow(LocalizedStrings.PoweredSensorStatesChannelConfiguration, sender => TryApplyConfigurationAsync(sender, contentList));

            // Check for inaccessible devices (ie: Reserved by other host, reserve tool not installed) to display proper warning message.
            var discoveryContent = singleSelectedContent.FindMatchingDiscoveryContent();
            // Null when no discovery content matches; Unknown when the symbol has no value.
            var reservationStatus = discoveryContent?.GetSymbolValueOrDefault(DAQmxSymbols.LastReservationStatus, ReservationStatusEnum.Unknown);

            // Any status other than ByCurrentHost, including Unknown, shows the not-reserved
            // message. With no discovery content at all, this check is skipped and the table is
            // shown.
            if (discoveryContent != null
                && reservationStatus != ReservationStatusEnum.ByCurrentHost)
            {
                window.MessageText = LocalizedStrings.PoweredSensorStatesInnaccesibleDeviceNotReservedMessage;
            }

            // Otherwise show table if supported.
            else if (!contentList.Any())
            {
                // Reached when a FieldDAQ device has no banks, so there are no rows to show.
                window.MessageText = LocalizedStrings.PoweredSensorStatesInnaccesibleUnknownReasonMessage;
            }
            else
            {
                var dataItems = CreatePoweredSensorStateProperties(contentList);

                // Column headers in display order: name, enabled state, value, power type.
                string[] columnOrder =
                {
                    DataManagement.Resources.LocalizedStrings.Name,
                    LocalizedStrings.EnabledState,
                    LocalizedStrings.Value,
                    LocalizedStrings.PowerType
                };

                window.SetDataItems(dataItems, columnOrder);
            }

            CommandContentServiceUtilities.DisplayConfigurationWindow(window);
        }

        /// <summary>
        /// Converts from a <see cref="SensorPowerTypeBitmasksEnum"/> to a list of the flags set in the bitmask.
        /// </summary>
        /// <param name="bitmask">
        /// <see cref="SensorPowerTypeBitmasksEnum"/> corresponding to the power types available for a power supply sensor.
        /// </param>
        /// <returns>
        /// A list of the power type flags set in the bitmask.
        /// </returns>
        private static IList<SensorPowerTypeBitmasksEnum> GetPowerTypesFromBitmask(SensorPowerTypeBitmasksEnum bitmask)
        {
            // Enum.GetValues returns members sorted by unsigned value, so the option list keeps
            // that order. For example, a mask with the AC and DC flags set gives AC, then DC.
            var powerTypeBitmasks = ((SensorPowerTypeBitmasksEnum[])Enum.GetValues(typeof(SensorPowerTypeBitmasksEnum)))
                .Where(flag => bitmask.HasFlag(flag));
            return powerTypeBitmasks.ToList();
        }

        /// <summary>
        /// Builds one row per sensor power line across all devices. Each symbol list is flattened
        /// in the same device order, so index i in every list refers to the same channel. Each
        /// device's lists must therefore be as long as its SensorPowerLines list.
        /// </summary>
        private static ObservableCollection<PoweredSensorState> CreatePoweredSensorStateProperties(IEnumerable<ISystemModelContent> contentList)
        {
            var channelNames = new List<string>();
            foreach (var content in contentList)
            {
                var deviceName = content.GetUserAlias();
                // Row names join alias and line, for example alias Bank1 and line pwr0 give
                // Bank1-pwr0; apply uses the same pattern to find a device's rows.
                channelNames.AddRange(
                    content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.SensorPowerLines)
                        .Select(channelName => $"{deviceName}-{channelName}"));
            }

            var poweredSensorEnabledStates = contentList.SelectMany(c => c.GetValue<IReadOnlyList<bool>>(DAQmxSymbols.SensorPowerEnabledStates)).ToList();
            var poweredSensorValues = contentList.SelectMany(c => c.GetValue<IReadOnlyList<double>>(DAQmxSymbols.SensorPowerValues)).ToList();
            var poweredSensorTypes = contentList.SelectMany(c => c.GetValue<IReadOnlyList<SensorPowerTypesEnum>>(DAQmxSymbols.SensorPowerTypes)).ToList();
            var poweredSensorSupportedTypes = contentList.SelectMany(c => c.GetValue<IReadOnlyList<int>>(DAQmxSymbols.SensorPowerSupportedTypes)).ToList();
            var maximumValues = contentList.SelectMany(c => c.GetValue<IReadOnlyList<double>>(DAQmxSymbols.SensorPowerMaxValue)).ToList();
            var minimumValues = contentList.SelectMany(c => c.GetValue<IReadOnlyList<double>>(DAQmxSymbols.SensorPowerMinValue)).ToList();

            var poweredSensorStateProperties = new ObservableCollection<PoweredSensorState>();
            for (var index = 0; index < channelNames.Count; index++)
            {
                var name = channelNames[index];
                // Index 0 selects the enabled label and index 1 the disabled label, matching the
                // array order.
                var enabledState = new SelectorList(new[] { LocalizedStrings.SensorPowerEnabled, LocalizedStrings.SensorPowerDisabled }, poweredSensorEnabledStates[index] ? 0 : 1);
                // The value is bounded by the channel's own minimum and maximum and expressed in
                // volts.
                var value = new PhysicalValue(poweredSensorValues[index], new NationalInstruments.Controls.Range<double>(minimumValues[index], maximumValues[index]), Units.Volts);

                // Turns the supported-types integer into flags, then into labels, so only types
                // the channel supports are offered.
                var powerTypes = GetPowerTypesFromBitmask((SensorPowerTypeBitmasksEnum)poweredSensorSupportedTypes[index]).Select(mask => SensorPowerTypeBitmaskToString[mask]).ToList();
                var selectedOption = SensorPowerTypeToString[poweredSensorTypes[index]];
                // Yields -1 when the current type is not among the supported options; that index
                // goes to the selector unchanged.
                var currentlySelectedIndex = powerTypes.FindIndex(s => s == selectedOption);
                var powerTypeValues = new SelectorList(powerTypes, currentlySelectedIndex);
                poweredSensorStateProperties.Add(new PoweredSensorState(name, enabledState, value, powerTypeValues));
            }

            return poweredSensorStateProperties;
        }

        /// <summary>
        /// For each device, collects the rows that belong to it in table order, deploys its enabled
        /// states, values and types as three lists, then refreshes every device's data once at the
        /// end.
        /// </summary>
        private static async Task SetSensorPowerValueAsync(IList<ISystemModelContent> contentList, IList<PoweredSensorState> results)
        {
            foreach (var content in contentList)
            {
                var deviceName = content.GetUserAlias();

                var enabledStates = new List<bool>();
                var analogValues = new List<double>();
                var powerTypes = new List<SensorPowerTypesEnum>();

                // Channels are matched to a device by the full row names built from its alias and
                // its sensor power lines. The rows keep their table order, which must match the
                // order of the device's SensorPowerLines list.
                var deviceChannelNames = new HashSet<string>(
                    content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.SensorPowerLines)
                        .Select(channelName => $"{deviceName}-{channelName}"));
                foreach (var item in results.Where(r => deviceChannelNames.Contains(r.ChannelName)))
                {
                    // Labels come from the selectors built in CreatePoweredSensorStateProperties,
                    // so they are keys of the reversed lookups.
                    enabledStates.Add(StringToSensorPowerEnabledState[item.EnabledState.SelectedItem]);
                    analogValues.Add(item.Value.Value);
                    powerTypes.Add(StringToSensorPowerType[item.PowerType.SelectedItem]);
                }

                // The three lists are deployed one after another, each awaited before the next
                // starts.
                await CommandContentServiceUtilities.DeployListValues(content, DAQmxSymbols.SensorPowerEnabledStates, enabledStates);
                await CommandContentServiceUtilities.DeployListValues(content, DAQmxSymbols.SensorPowerValues, analogValues);
                await CommandContentServiceUtilities.DeployListValues(content, DAQmxSymbols.SensorPowerTypes, powerTypes);
            }

            // Refreshing after every device has been written lets the read-back in
            // TryApplyConfigurationAsync see what the hardware accepted.
            await RefreshPoweredSensorStateDataAsync(contentList);
        }

        /// <summary>
        /// Defines a UInt32 enumeration whose AC, DC and BipolarDC members take the values 1, 2 and
        /// 4.
        /// </summary>
        private static ValriTor MakeSensorPowerTypesType()
        {
            var enumBuilder = PFTypes.UInt32.DefineEnumeration();
            enumBuilder.DefineEnumerationMember(LocalizedStrings.AC, 1);
            enumBuilder.DefineEnumerationMember(LocalizedStrings.DC, 2);
            enumBuilder.DefineEnumerationMember(LocalizedStrings.BipolarDC, 4);

            return enumBuilder.CreateType();
        }

        /// <summary>
        /// Defines a UInt32 enumeration with disabled as 0 and enabled as 1.
        /// </summary>
        private static ValriTor MakeSensorPowerEnabledType()
        {
            var enumBuilder = PFTypes.UInt32.DefineEnumeration();
            enumBuilder.DefineEnumerationMember(LocalizedStrings.SensorPowerDisabled, 0);
            enumBuilder.DefineEnumerationMember(LocalizedStrings.SensorPowerEnabled, 1);

            return enumBuilder.CreateType();
        }

        /// <summary>
        /// Refreshes devices one at a time, awaiting each before starting the next.
        /// </summary>
        private static async Task RefreshPoweredSensorStateDataAsync(IEnumerable<ISystemModelContent> contentList)
        {
            foreach (var c in contentList)
            {
                await CommandContentServiceUtilities.RefreshAttributeDataAsync(c, PoweredSensorStateAttributeTags);
            }
        }

        /// <summary>
        /// Returns true when there is nothing to apply or no discovery content to check against,
        /// and false when any value was coerced. In that case the window is updated to show the
        /// applied values.
        /// </summary>
        private static async Task<bool> TryApplyConfigurationAsync(ConfigurationWindow window, IList<ISystemModelContent> localContentList)
        {
            if (!localContentList.Any())
            {
                return true;
            }

            var desiredProperties = GetPoweredSensorStatesFromWindow(window);
            await SetSensorPowerValueAsync(localContentList, desiredProperties);

            // This query is lazy: FindMatchingDiscoveryContent runs again each time it is
            // enumerated, once in the null check and again when rows are built.
            var discoveryContents = localContentList.Select(content => content.FindMatchingDiscoveryContent());

            if (discoveryContents.Any(content => content == null))
            {
                // One of the discovery contents could not be found.
                return true;
            }

            // Rows rebuilt from discovery content show what the device actually holds. They are
            // then deployed back to the local content so both agree.
            var appliedProperties = CreatePoweredSensorStateProperties(discoveryContents);
            await SetSensorPowerValueAsync(localContentList, appliedProperties);

            // Only the value column is compared. Changes to enabled state or power type are not
            // reported as coerced.
            var coercedValuesIndices = FindCoercedValuesIndices(desiredProperties, appliedProperties);
            if (coercedValuesIndices.Any())
            {
                // The table is replaced with the applied rows before the coerced indices are
                // marked, so the marks line up with the values shown.
                window.SetDataItems(appliedProperties);
                CommandContentServiceUtilities.ShowCoercedPowerValues(window, coercedValuesIndices);
            }

            return !coercedValuesIndices.Any();
        }

        private static ObservableCollection<PoweredSensorState> GetPoweredSensorStatesFromWindow(ConfigurationWindow window)
        {
            // The window must hold exactly one collection of data items; Single throws otherwise.
            return new ObservableCollection<PoweredSensorState>(window.GetDataItems().Single().Cast<PoweredSensorState>());
        }

        /// <summary>
        /// Rows are compared by position, so both lists must follow the same row order. For
        /// example, requested values 5.0 and 12.0 against applied 5.0 and 10.0 give the set {1}, if
        /// the comparer treats 12.0 and 10.0 as different.
        /// </summary>
        private static SortedSet<int> FindCoercedValuesIndices(IList<PoweredSensorState> originalPoweredSensorStates, IList<PoweredSensorState> appliedPoweredSensorStates)
        {
            var powerValues = GetPowerValues(originalPoweredSensorStates);
            var coercedValues = GetPowerValues(appliedPoweredSensorStates);

            return CommandContentServiceUtilities.GetContrastingIndices(powerValues, coercedValues, DoubleEqualityComparer.SensorPowerValuesEqualityComparer);
        }

        private static double[] GetPowerValues(IList<PoweredSensorState> poweredSensorStates)
        {
            return poweredSensorStates.Select(item => item.Value.Value).ToArray();
        }
        #endregion
    }
}
