using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Json;
using System.Linq;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel;
using JsonModelDataTypeSerializer = NationalInstruments.VI.SourceModel.JsonModelDataTypeSerializer;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
  /// <summary>
  /// Monitors changes to the underlying dataspace of a VI and sends control updates when the values of the Dataspace
  /// controls change, so that the HTML side MVC Framework is up to date with the Dataspace. This is the one-way binding
  /// approach from Dataspace -> HTML side framework
  /// </summary>
  internal class HtmlPanelRuntimeDataspaceMonitor
  {
    private readonly IDataspace _dataspace;
    private IDisposable _dataspaceDisposable;
    /// <summary>
    /// Keyed by CompiledName; if two items share a name, the later one replaces the earlier.
    /// </summary>
    private readonly Dictionary<string, DataItem> _dataItems;
    private readonly string _viName;
    private readonly IHtmlRuntimeUpdateService _runtimeUpdateService;

    /// <summary>
    /// Reset in RunEnds so each run sends a full snapshot once.
    /// </summary>
    private bool _copiedDataspaceToPanelForThisRun;
    /// <summary>
    /// Once set it stays set; a repeated ReadyForUpdates is logged and ignored.
    /// </summary>
    private bool _readyForUpdates;
    /// <summary>
    /// Marks an item while its value is being read, so a change notification for that item arriving
    /// during the read is skipped.
    /// </summary>
    private readonly ConcurrentDictionary<string, bool> _valueChangingFlags = new ConcurrentDictionary<string, bool>();

    /// <summary>
    /// Creates a new HtmlPanelRuntimeDataspaceMonitor, which monitors dataspace value changes while a VI is running and sends
    /// control updates to the HTML panel if there is a registered Runtime Update Service. Sets up event listeners for when
    /// the dataspace changes and for when the Runtime Service has ensured that we fully copy the dataspace to the HTML side
    /// </summary>
    /// <param name="dataspace">The dataspace of the running instrument</param>
    /// <param name="dataItems">The dataitems from the FP of the instrument</param>
    /// <param name="viName">The name of the VI that these dataitems belong to</param>
    /// <param name="runtimeUpdateService">The runtime update service used to communicate updates to the HTML</param>
    public HtmlPanelRuntimeDataspaceMonitor(IDataspace dataspace, IEnumerable<DataItem> dataItems, string viName,
      IHtmlRuntimeUpdateService runtimeUpdateService)
    {
      _dataspace = dataspace;
      // dataItems is enumerated twice; the count is only a capacity hint.
      _dataItems = new Dictionary<string, DataItem>(dataItems.Count());
      foreach (DataItem dataItem in dataItems)
      {
        _dataItems[dataItem.CompiledName] = dataItem;
      }
      _viName = viName;
      _runtimeUpdateService = runtimeUpdateService;

      // Subscribed before any run because the page may report ready before or after RunBegins.
      // Both paths call CopyDataspaceToPanelIfNeeded, and the copy happens once both conditions
      // hold.
      _runtimeUpdateService.ReadyForUpdates += OnReadyForUpdates;
    }

    /// <summary>
    /// When the HTML panel runtime begins, ensure that the dataspace is loaded into memory (if compiled on demand), and
    /// begin listening to dataspace changes. As soon as the runtime dataspace is copied to the HTML side, we can start
    /// listening to HTML side changes
    /// </summary>
    public void RunBegins()
    {
      // A non-null result is what IsRunning tests, so it must be assigned before the copy attempt
      // below.
      _dataspaceDisposable = _dataspace.EnsureDataAvailability();
      // Copies now only if the page has already reported ready; otherwise OnReadyForUpdates does
      // it.
      CopyDataspaceToPanelIfNeeded(_viName);

      _dataspace.PropertyChanged += OnDataspacePropertyChanged;
      DispatcherPeriodicUpdateManager.UpdateNonBoundForRegisteredListener(_dataspace);

      _runtimeUpdateService.PanelControlChanged += OnPanelControlChanged;
    }

    /// <summary>
    /// When the HTML panel runtime ends, allow garbage collection of the underlying dataspace by disposing it if it is
    /// compiled on demand, and stop listening to both Dataspace and HTML change events, since the monitor is no longer
    /// tracking changes as the runtime is not running
    /// </summary>
    public void RunEnds()
    {
      _dataspace.PropertyChanged -= OnDataspacePropertyChanged;
      _runtimeUpdateService.PanelControlChanged -= OnPanelControlChanged;
      // The ready handler is attached only in the constructor, so after RunEnds this monitor no
      // longer reacts to ReadyForUpdates.
      _runtimeUpdateService.ReadyForUpdates -= OnReadyForUpdates;
      // RunEnds must follow RunBegins, because the disposable is null otherwise. Nulling it makes
      // IsRunning false, so late notifications are skipped.
      _dataspaceDisposable.Dispose();
      _dataspaceDisposable = null;
      _copiedDataspaceToPanelForThisRun = false;
    }

    private void OnReadyForUpdates(object sender, RuntimeUpdateServiceReadyForUpdatesEventArgs runtimeUpdateServiceReadyForUpdatesEventArgs)
    {
      if (_readyForUpdates)
      {
        Log.ReportErrorInternal(0x3D38600C, "OnReadyForUpdates called multiple times for VI {0}", runtimeUpdateServiceReadyForUpdatesEventArgs.VIName);
        return;
      }
      _readyForUpdates = true;
      CopyDataspaceToPanelIfNeeded(runtimeUpdateServiceReadyForUpdatesEventArgs.VIName);
    }

    private bool IsRunning { get { return _dataspaceDisposable != null; } }

    private void CopyDataspaceToPanelIfNeeded(string viName)
    {
      // All three must hold: no copy yet this run, page ready, and running. Example: if ready
      // arrives first, RunBegins copies; if RunBegins comes first, the ready handler copies.
      if (!_copiedDataspaceToPanelForThisRun && _readyForUpdates && IsRunning)
      {
        // Set before sending so a second caller during the loop does not copy again.
        _copiedDataspaceToPanelForThisRun = true;
        foreach (DataItem dataItem in _dataItems.Values)
        {
          SendControlUpdateToJs(dataItem);
        }
        // Sent even when every item was skipped, so the page always learns the snapshot is
        // complete.
        FinishedCopying(viName);
      }
    }

    private void FinishedCopying(string viName)
    {
      _runtimeUpdateService.FinishedSendingUpdates(viName);
    }

    private void OnDataspacePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
    {
      // A name not in the dictionary gives null, which ShouldSkipUpdate treats as unplaced and
      // skips.
      DataItem dataItem = GetDataItemFromName(args.PropertyName);
      SendControlUpdateToJs(dataItem);
    }

    /// <summary>
    /// Gets the dataitem from dataspace, serializes it into a JSON object, and then sends the serialized JSON object to the HTML runtime
    /// in a control update message, which will update all 3 models
    /// </summary>
    /// <param name="dataItem">The dataitem from the dataspace, that we want to send an HTML update for</param>
    private void SendControlUpdateToJs(DataItem dataItem)
    {
      if (ShouldSkipUpdate(dataItem))
      {
        return;
      }

      // The flag brackets only the read; the send below runs with the flag already cleared.
      _valueChangingFlags[dataItem.CompiledName] = true;
      object value = _dataspace.GetPropertyValue(dataItem.CompiledName);
      _valueChangingFlags[dataItem.CompiledName] = false;

      // Buffered items go as a history buffer sized by BufferSize. Other items are serialized from
      // their data type and sent as JSON text.
      if (!dataItem.IsBuffered) // Normal value
      {
        SendControlUpdateMessage(value, dataItem.DataType, dataItem.CompiledName);
      }
      else // History type
      {
        JsonValue historyAsJson = ControlsJsonDataTypeSerializer.SerializeHistoryBuffer(value as IHistoryBuffer, dataItem.DataType,
          dataItem.BufferSize);
        SendControlUpdateMessage(historyAsJson, dataItem.CompiledName);
      }
    }

    private void SendControlUpdateMessage(JsonValue value, string dataItemName)
    {
      _runtimeUpdateService.DiagramValueChanged(_viName, dataItemName, value);
    }

    private void SendControlUpdateMessage(string value, string dataItemName)
    {
      _runtimeUpdateService.DiagramValueChanged(_viName, dataItemName, value);
    }

    private void SendControlUpdateMessage(object value, ValriTor dataType, string dataItemName)
    {
      JsonValue json = JsonModelDataTypeSerializer.SerializeValue(value, dataType);
      SendControlUpdateMessage(json.ToString(), dataItemName);
    }

    private bool ShouldSkipUpdate(DataItem dataItem)
    {
      // The checks run in this order so a null item is caught by the placement check before
      // CompiledName is read.
      if (!IsRunning)
      {
        return true;
      }

      if (!_readyForUpdates)
      {
        return true;
      }

      if (IsDataItemNotPlacedOnFrontPanel(dataItem))
      {
        return true;
      }

      if (_valueChangingFlags.ContainsKey(dataItem.CompiledName) && _valueChangingFlags[dataItem.CompiledName])
      {
        return true;
      }

      return false;
    }

    private static bool IsDataItemNotPlacedOnFrontPanel(DataItem dataItem)
    {
      var element = dataItem?.SingleBinding?.Bindable?.Element;
      // Items with no bound element, or whose element is unplaced, are never sent to the page.
      return element == null || element.IsUnplacedItem();
    }

    private void OnPanelControlChanged(object sender, RuntimeUpdateServicePanelControlChangedEventArgs args)
    {
      DataItem p = GetDataItemFromName(args.DataItemName);
      if (p == null)
      {
        // Updates for names this monitor does not track are logged and dropped.
        Log.ReportErrorInternal(0x52F8DA59, "HTML Panel update message sent to unknown data item '{0}'", args.DataItemName);
        return;
      }
      try
      {
        JsonValue json = args.Data;

        object value;
        if (!p.IsBuffered)
        {
          value = JsonModelDataTypeParser.ParseValue(json, p.DataType);
        }
        else
        {
          value = JsonModelDataTypeParser.ParseHistoryBuffer(json, p.DataType);
        }
        // Only ArgumentException is caught here; other exceptions from parsing or setting reach
        // the caller.
        _dataspace.SetPropertyValue(args.DataItemName, value);
      }
      catch (ArgumentException ex)
      {
        // A value that fails to parse is logged and dropped, and the dataspace is not written.
        Log.ReportErrorInternal(0x64C2062D, "HTML Panel update message has invalid format. {0}", ex.Message);
        return;
      }
    }

    /// <summary>
    /// Gets the dataitem from its name. Uses the dictionary (hashtable) to get this value, so this should only be called
    /// when the dictionary is non-empty
    /// </summary>
    /// <param name="dataItemName">The dataitem's name to search the dictionary for</param>
    /// <returns>The DataItem with the corresponding name in the dictionary, or null if there is none</returns>
    private DataItem GetDataItemFromName(string dataItemName)
    {
      DataItem dataItem;
      // TryGetValue leaves null on a miss; a null name throws ArgumentNullException.
      _dataItems.TryGetValue(dataItemName, out dataItem);
      return dataItem;
    }
  }
}   
