/*
 * Adds a powered-sensor configuration button to the configuration pane of devices that support
 * sensor power, and opens an editable table of each sensor power line's enabled state, voltage and
 * power type. Building the pane starts a background refresh of the tag set. Running the command
 * refreshes again behind a spinner and builds one row per line from the content values. It hands
 * the window an apply callback that writes rows back, reads the discovery content and reports
 * values that came back different. Static maps translate between localized strings and bool or
 * enum values. The two small classes at the end are plain holders for digital line settings.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.Design;
using NationalInstruments.DAQmx.SysAPI.Internal;
using NationalInstruments.DAQmx.SystemDesigner.Controls;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Resources;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.SctWindow;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using daq = NationalInstruments.DAQmx.SysAPI.Internal.DAQSysAPITags;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
  /// <summary>
  /// Stateless apart from static, read-only lookup data, so every method is static and the same
  /// command objects are reused for each pane built.
  /// </summary>
  internal class DaqPoweredSensorStatesCommandContentService : CommandContentService
  {
    /// <summary>
    /// The same tag set is refreshed when the pane is built, before the window opens and after
    /// values are deployed, so every read sees the same attributes.
    /// </summary>
    private static readonly AttributeTag[]                              _poweredSensorStateAttributeTags;
    private static readonly ICommandEx                                  _poweredSensorStatesGroupCommand;
    private static readonly ICommandEx                                  _poweredSensorStatesChannelSettingsCommand;
    /// <summary>
    /// Forward maps turn values into the strings shown in selector cells; the string-keyed maps
    /// beside them turn the selected cell text back into the value to deploy.
    /// </summary>
    private static readonly IReadOnlyDictionary<bool, string>           _sensorPowerEnabledStateToString;
    private static readonly IReadOnlyDictionary<string, bool>           _stringToSensorPowerEnabledState;
    private static readonly IReadOnlyDictionary<SensorPowerTypesEnum, string> _sensorPowerTypeToString;
    private static readonly IReadOnlyDictionary<string, SensorPowerTypesEnum> _stringToSensorPowerType;
    /// <summary>
    /// Supported types arrive as flag bits, while the current type is a plain SensorPowerTypesEnum.
    /// Both maps use the same localized strings, so the current type can be found among the
    /// supported options by text alone.
    /// </summary>
    private static readonly IReadOnlyDictionary<SensorPowerTypeBitmasksEnum, string> _sensorPowerTypeBitmaskToString;

    static DaqPoweredSensorStatesCommandContentService()
    {
      _poweredSensorStateAttributeTags = new []
        {
          daq.LastReservationStatus,
          daq.PoweredSensorEnabled0,
          daq.PoweredSensorStateValue0,
          daq.PoweredSensorType0
        };

      _poweredSensorStatesGroupCommand = new ShellRelayCommand
        {
          LabelTitle = LocalizedStrings.PoweredSensorStatesConfiguration,
          UniqueId = "NI.DAQmx.SystemDesigner.PoweredSensorStatesGroup"
        };

      // The command can always execute; enabling depends only on the pane checks made when the
      // button is added.
      _poweredSensorStatesChannelSettingsCommand = new ShellSelectionRelayCommand(
        PoweredSensorStatesChannelSettingsExecute,
        CommandContentServiceUtilities.CanExecuteAlwaysTrue)
      {
        LabelTitle = LocalizedStrings.PoweredSensorStatesChannelConfiguration,
        Weight = 0.5,
        UIType = "button",
        UniqueId = "NI.DAQmx.SystemDesigner.PoweredSensorStatesChannelConfigure"
      };

      _sensorPowerEnabledStateToString =
        new Dictionary<bool, string>
        {
          {true, LocalizedStrings.SensorPowerEnabled},
          {false, LocalizedStrings.SensorPowerDisabled}
        };

      // The enabled and disabled strings must stay distinct, or the reverse lookup could not tell
      // them apart.
      _stringToSensorPowerEnabledState = _sensorPowerEnabledStateToString.Reverse();

      _sensorPowerTypeToString =
        new Dictionary<SensorPowerTypesEnum, string>
        {
          {SensorPowerTypesEnum.AC, LocalizedStrings.AC},
          {SensorPowerTypesEnum.DC, LocalizedStrings.DC},
          {SensorPowerTypesEnum.BipolarDC, LocalizedStrings.BipolarDC}
        };

      _stringToSensorPowerType = _sensorPowerTypeToString.Reverse();

      _sensorPowerTypeBitmaskToString =
        new Dictionary<SensorPowerTypeBitmasksEnum, string>
        {
          {SensorPowerTypeBitmasksEnum.AC, LocalizedStrings.AC},
          {SensorPowerTypeBitmasksEnum.DC, LocalizedStrings.DC},
          {SensorPowerTypeBitmasksEnum.BipolarDC, LocalizedStrings.BipolarDC}
        };
    }

    protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
    {
      // Simulated devices get no button unless the feature toggle is on.
      if (!Features.ConfigurePoweredSensorStatesOnSimulatedDevices.IsToggled && content.IsContentSimulated())
      {
        return;
      }

      // Devices without sensor power support get no group at all.
      if (!content.IsSensorPowerSupported())
      {
        return;
      }

      // It would be nice to preemptively refresh the data when the selection 
      // changes, but at the time of selection changed, the context
      // is not passed in and we don't have access to the command context,
      // which is really what we need for executing an operation and
      // showing status progress.
      AsyncHelpers.IgnoreAwait(CommandContentServiceUtilities.RefreshAttributeDataAsync(content, _poweredSensorStateAttributeTags), nameof(CreateConfigurationPaneCommandContentCore));

      // The refresh above is not awaited, so the pane is built at once and may show before the
      // data arrives; execution refreshes again for that reason.
      using( context.AddConfigurationPaneContent())
      {
        using (context.AddGroup(_poweredSensorStatesGroupCommand))
        {
          context.Add(_poweredSensorStatesChannelSettingsCommand, ButtonFactory.ForConfigurationPane);
        }
      }
    }

    /// <summary>
    /// Bridges the synchronous command callback to the async flow; the task is not awaited, so the
    /// command returns before the window appears.
    /// </summary>
    private static void PoweredSensorStatesChannelSettingsExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
    {
      AsyncHelpers.IgnoreAwait(PoweredSensorStatesChannelSettingsExecuteAsync(parameter, selection), nameof(PoweredSensorStatesChannelSettingsExecute));
    }

    /// <summary>
    /// A Field DAQ device expands to its banks sorted by hardware alias, and anything else stays a
    /// one-item list. The order matters because rows from all contents are concatenated in this
    /// order.
    /// </summary>
    private static IList<ISystemModelContent> GetAssociatedContents(ISystemModelContent singleSelectedContent)
    {
      return singleSelectedContent.IsFieldDAQDevice()
               ? singleSelectedContent.GetFieldDAQBanks().OrderBy(c => c.GetValue<string>(DiscoverySymbols.HardwareAlias)).ToList()
               : new[] {singleSelectedContent};
    }

    private static async Task PoweredSensorStatesChannelSettingsExecuteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
    {
      var singleSelectedContent = CommandContentServiceUtilities.FindSingleSelectedContent(parameter.Parameter, selection);
      var contentList = GetAssociatedContents(singleSelectedContent);

      // The refresh task starts before the progress info is built and is passed into its tracking
      // info; the window is built only after the spinner's await returns.
      var refresh = RefreshPoweredSensorStateDataAsync(contentList);

      var opTracking = new OperationTrackingInfo(singleSelectedContent, refresh, null);
      using (var progressInfo = new OperationProgressInfo(opTracking))
      {
        progressInfo.ProgressCaption = LocalizedStrings.RetrievingSettings;
        progressInfo.ProgressMessage = LocalizedStrings.RetrievingPoweredSensorStatesConfiguration;

        await progressInfo.ShowSpinningProgressAsync();
      }

      // The apply callback captures this same contentList, so applying writes to exactly the
      // devices whose values were read.
      var configurationWindow = new ConfigurationWindow(
        LocalizedStrings.PoweredSensorStatesChannelConfiguration,
        sender => TryApplyConfigurationAsync(sender, contentList));

      var remoteSystemContent = singleSelectedContent.FindMatchingDiscoveryContent();
      // reservationStatus is null when there is no discovery content; the check below only
      // compares it when that content exists.
      var reservationStatus = remoteSystemContent?.GetSymbolValueOrDefault(DAQmxSymbols.LastReservationStatus, ReservationStatusEnum.Unknown);
      // A discovered device not reserved by this host gets a message instead of rows. With no
      // discovery content at all, the reservation check is skipped.
      if (remoteSystemContent != null && reservationStatus != ReservationStatusEnum.ByCurrentHost)
      {
        configurationWindow.MessageText = LocalizedStrings.PoweredSensorStatesInnaccesibleDeviceNotReservedMessage;
      }
      else if (!contentList.Any())
      {
        // An empty list, such as a Field DAQ device with no banks, also gets a message instead of
        // a table.
        configurationWindow.MessageText = LocalizedStrings.PoweredSensorStatesInnaccesibleUnknownReasonMessage;
      }
      else
      {
        var displayedItems = CreatePoweredSensorStateProperties(contentList);
        // Headings follow the order of the name, enabled state, value and power type arguments of
        // each row.
        var columnNames = new[]
          {
            NationalInstruments.DataManagement.Resources.LocalizedStrings.Name,
            LocalizedStrings.EnabledState,
            LocalizedStrings.Value,
            LocalizedStrings.PowerType
          };
        configurationWindow.SetDataItems(displayedItems, columnNames);
      }

      // The window is shown in all three cases, with either a message or rows.
      CommandContentServiceUtilities.DisplayConfigurationWindow(configurationWindow);
    }

    /// <summary>
    /// Tests every enum member against the bitmask with HasFlag and keeps the matches, in ascending
    /// order of the member values returned by Enum.GetValues.
    /// </summary>
    private static IList<SensorPowerTypeBitmasksEnum> GetPowerTypesFromBitmask(SensorPowerTypeBitmasksEnum bitmask)
    {
      return Enum.GetValues(typeof(SensorPowerTypeBitmasksEnum)).Cast<SensorPowerTypeBitmasksEnum>()
        .Where(flag => bitmask.HasFlag(flag)).ToList();
    }

    /// <summary>
    /// Each per-device list is flattened in content order, so index i must refer to the same
    /// channel in every list. That needs each device to report as many entries per symbol as it has
    /// lines. For example, Mod1 with pwr0 and pwr1 and Mod2 with pwr0 give Mod1-pwr0, Mod1-pwr1 and
    /// Mod2-pwr0, with three enabled states in that order.
    /// </summary>
    private static ObservableCollection<PoweredSensorState> CreatePoweredSensorStateProperties(IEnumerable<ISystemModelContent> contentList)
    {
      var channelNames = new List<string>();
      foreach (var content in contentList)
      {
        var deviceName = content.GetUserAlias();
        channelNames.AddRange(content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.SensorPowerLines).Select(channelName => deviceName + "-" + channelName));
      }

      var enabledStates = contentList.SelectMany(c => c.GetValue<IReadOnlyList<bool>>(DAQmxSymbols.SensorPowerEnabledStates)).ToList();
      var analogValues = contentList.SelectMany(c => c.GetValue<IReadOnlyList<double>>(DAQmxSymbols.SensorPowerValues)).ToList();
      var powerTypes = contentList.SelectMany(c => c.GetValue<IReadOnlyList<SensorPowerTypesEnum>>(DAQmxSymbols.SensorPowerTypes)).ToList();
      var supportedTypes = contentList.SelectMany(c => c.GetValue<IReadOnlyList<int>>(DAQmxSymbols.SensorPowerSupportedTypes)).ToList();
      var maxPowerValues = contentList.SelectMany(c => c.GetValue<IReadOnlyList<double>>(DAQmxSymbols.SensorPowerMaxValue)).ToList();
      var minPowerValues = contentList.SelectMany(c => c.GetValue<IReadOnlyList<double>>(DAQmxSymbols.SensorPowerMinValue)).ToList();

      var displayedItems = new ObservableCollection<PoweredSensorState>();

      for (var i = 0; i < channelNames.Count; i++)
      {
        var channelName = channelNames[i];
        // Index 0 is the enabled string and index 1 the disabled one, matching the array order.
        var enabledStateSelectorList = new SelectorList(new[]
          {
            LocalizedStrings.SensorPowerEnabled, LocalizedStrings.SensorPowerDisabled
          },
          enabledStates[i] ? 0 : 1);
        // The value is shown in volts and bounded by that channel's reported minimum and maximum.
        var physicalValue = new PhysicalValue(analogValues[i],
          new Range<double>(minPowerValues[i], maxPowerValues[i]),
          Controls.TableCommon.Units.Volts);
        // The supported types are stored as ints and cast back to the flag enum before being split
        // into individual types.
        var bitmask = GetPowerTypesFromBitmask((SensorPowerTypeBitmasksEnum)supportedTypes[i]);
        var powerTypeList = bitmask.Select(mask => _sensorPowerTypeBitmaskToString[mask]).ToList();
        var selectedOption = _sensorPowerTypeToString[powerTypes[i]];
        // List.FindIndex gives -1 when the current type's string is not among the supported
        // options.
        var selectedIndex = powerTypeList.FindIndex(s => s == selectedOption);
        var powerTypeSelectorList = new SelectorList(powerTypeList, selectedIndex);
        displayedItems.Add(new PoweredSensorState(channelName, enabledStateSelectorList, physicalValue, powerTypeSelectorList));
      }
      return displayedItems;
    }

    /// <summary>
    /// For each device, the rows whose names belong to its own lines are collected in row order.
    /// The enabled states, values and types are then deployed as three separate lists, in that
    /// order.
    /// </summary>
    private static async Task SetSensorPowerValueAsync(IList<ISystemModelContent> contentList, IList<PoweredSensorState> results)
    {
      foreach (var content in contentList)
      {
        var deviceName = content.GetUserAlias();

        var enabledStates = new List<bool>();
        var analogValues = new List<double>();
        var powerTypes = new List<SensorPowerTypesEnum>();
        // Results are matched to a device by the exact display names built as alias + "-" +
        // channel for its own lines; the order of rows kept here is the order the device receives values.
        var deviceChannelNames = new HashSet<string>(content.GetValue<IReadOnlyList<string>>(DAQmxSymbols.SensorPowerLines).Select(channelName => deviceName + "-" + channelName));
        foreach (var state in results.Where(r => deviceChannelNames.Contains(r.ChannelName)))
        {
          // The selected cell text is mapped back to a bool and a SensorPowerTypesEnum through the
          // reverse maps.
          var enabledState = _stringToSensorPowerEnabledState[state.EnabledState.SelectedItem];
          enabledStates.Add(enabledState);
          analogValues.Add(state.PhysicalValue.Value);
          var powerType = _stringToSensorPowerType[state.PowerType.SelectedItem];
          powerTypes.Add(powerType);
        }
      
        await CommandContentServiceUtilities.DeployListValuesAsync(content, DAQmxSymbols.SensorPowerEnabledStates, enabledStates);
        await CommandContentServiceUtilities.DeployListValuesAsync(content, DAQmxSymbols.SensorPowerValues, analogValues);
        await CommandContentServiceUtilities.DeployListValuesAsync(content, DAQmxSymbols.SensorPowerTypes, powerTypes);
      }
      
      // One refresh after all devices are written, so the cached attributes reflect what was
      // deployed.
      await RefreshPoweredSensorStateDataAsync(contentList);
    }

    /// <summary>
    /// Refreshes one device at a time, awaiting each before starting the next.
    /// </summary>
    private static async Task RefreshPoweredSensorStateDataAsync(IEnumerable<ISystemModelContent> contentList)
    {
      foreach (var deviceInfo in contentList)
      {
        await CommandContentServiceUtilities.RefreshAttributeDataAsync(deviceInfo, _poweredSensorStateAttributeTags);
      }
    }

    /// <summary>
    /// Returns true when nothing needs showing: an empty list, missing discovery content, or no
    /// changed values. Returns false when an applied value differs from the requested one.
    /// </summary>
    private static async Task<bool> TryApplyConfigurationAsync(
      ConfigurationWindow window,
      IList<ISystemModelContent> localContentList)
    {
      if (!localContentList.Any())
      {
        return true;
      }

      // User intent
      var desiredProperties = GetPoweredSensorStatesFromWindow(window);

      // Set power 
      await SetSensorPowerValueAsync(localContentList, desiredProperties);

      // Get the discovery content to get the "applied/actual" values
      var discoveryContentList = localContentList.Select(content => content.FindMatchingDiscoveryContent());

      // The Select is deferred, so FindMatchingDiscoveryContent runs again each time the sequence
      // is enumerated, here and inside CreatePoweredSensorStateProperties.
      if (discoveryContentList.Any(content => content == null))
      {
        return true;
      }

      // Show the applied/actual values
      var appliedProperties = CreatePoweredSensorStateProperties(discoveryContentList);

      // The values read from discovery are written back to the local content, so it matches what
      // the device applied.
      await SetSensorPowerValueAsync(localContentList, appliedProperties);
      
      // Only the voltage column is compared. For example, if row 2 asked for 12.0 V and 10.0 V
      // came back, the set is {2}; the table is replaced by the applied rows, row 2 is marked and
      // false is returned.
      var indices = FindCoercedValuesIndices(desiredProperties, appliedProperties);
      if (indices.Any())
      {
        window.SetDataItems(appliedProperties, null);
        CommandContentServiceUtilities.ShowCoercedPowerValues(window, indices);
      }

      // No need to refresh when done, it should be included with the above operations
      return !indices.Any();

    }

    private static ObservableCollection<PoweredSensorState> GetPoweredSensorStatesFromWindow(ConfigurationWindow window)
    {
      // Single throws unless the window holds exactly one data collection, and Cast throws if any
      // item in it is not a PoweredSensorState.
      return new ObservableCollection<PoweredSensorState>(window.GetDataItems().Single().Cast<PoweredSensorState>());
    }

    /// <summary>
    /// Both lists must share row order; they do when both were built from the same device order.
    /// </summary>
    private static SortedSet<int> FindCoercedValuesIndices(IList<PoweredSensorState> originalPoweredSensorStates, IList<PoweredSensorState> appliedPoweredSensorStates)
    {
      var originalValues = GetPowerValues(originalPoweredSensorStates);
      var appliedValues = GetPowerValues(appliedPoweredSensorStates);

      // The result is a SortedSet, so the indices come out ascending and without duplicates, and
      // the comparer decides how close two voltages must be to count as equal.
      return CommandContentServiceUtilities.GetContrastingIndices(originalValues, appliedValues, DoubleEqualityComparer.SensorPowerValuesEqualityComparer);
    }

    private static double[] GetPowerValues(IList<PoweredSensorState> poweredSensorStates)
    {
      // Reads only the value column, in row order, as the input to the index comparison.
      return poweredSensorStates.Select(item => item.PhysicalValue.Value).ToArray();
    }
  }

  /// <summary>
  /// Represents the power up channel state configuration of a single line
  /// </summary>
  public class DigitalPowerUpChannelState
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DigitalPowerUpChannelState"/> class.
    /// </summary>
    /// <param name="channelName">Channel name.</param>
    /// <param name="portName">Port name.</param>
    /// <param name="lineState">Logic level state.</param>
    public DigitalPowerUpChannelState(string channelName, string portName, SelectorList lineState)
    {
      // Stores the arguments as given, without null checks; the SelectorList reference is shared
      // with the caller, not copied.
      ChannelName = channelName;
      PortName = portName;
      LineState = lineState;
    }

    /// <summary>
    /// Gets the name of the channel.
    /// </summary>
    /// <value>
    /// The name of the channel.
    /// </value>
    public string ChannelName { get; }

    /// <summary>
    /// Gets the port name of the channel.
    /// </summary>
    /// <value>
    /// The name of the port.
    /// </value>
    public string PortName { get; }

    /// <summary>
    /// Gets the logic level state.
    /// </summary>
    /// <value>
    /// The logic level state.
    /// </value>
    public SelectorList LineState { get; }
  }

  /// <summary>
  /// Represents the logic level state configuration of a channel
  /// </summary>
  public class DigitalLogicLevelState
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DigitalLogicLevelState"/> class.
    /// </summary>
    /// <param name="name">Channel name.</param>
    /// <param name="value">Logic level state.</param>
    public DigitalLogicLevelState(string name, SelectorList value)
    {
      // As with the class above, the name and SelectorList are kept as given, and the properties
      // have no setters after construction.
      Name = name;
      Value = value;
    }

    /// <summary>
    /// Gets the name of the logic level.
    /// </summary>
    /// <value>
    /// The name of the logic level.
    /// </value>
    public string Name { get; }

    /// <summary>
    /// Gets the logic level state.
    /// </summary>
    /// <value>
    /// The logic level state.
    /// </value>
    public SelectorList Value { get; }
  }
}
