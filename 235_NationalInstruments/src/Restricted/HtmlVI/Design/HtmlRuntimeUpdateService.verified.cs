using System;
using System.Json;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using HtmlUpdateService = NationalInstruments.VI.Design.HtmlUpdateService;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
  /// <summary>
  /// Communicates run panel updates to the HTML of an HTML panel control
  /// </summary>
  internal class HtmlRuntimeUpdateService : HtmlUpdateService, IHtmlRuntimeUpdateService
  {
    /// <summary>
    /// These strings are the message names on the bridge; the page must use the same names.
    /// </summary>
    private const string ReadyForUpdatesEventName = "ReadyForUpdates";
    private const string PanelControlChangedEventName = "PanelControlChanged";
    private const string PanelControlEventOccurredName = "PanelControlEventOccurred";
    private const string DiagramValueChangedEventName = "DiagramValueChanged";
    private const string FinishedSendingUpdatesEventName = "FinishedSendingUpdates";
    private const string NavigationAttemptedEventName = "NavigationAttempted";

   private EventHandler<RuntimeUpdateServiceReadyForUpdatesEventArgs> _readyForUpdates;
    private EventHandler<RuntimeUpdateServicePanelControlChangedEventArgs> _panelControlChanged;
    private EventHandler<RuntimeUpdateServicePanelControlEventOccurredEventArgs> _panelControlEventOccurred;
    private EventHandler<EventArgs> _navigationAttempted;

    /// <summary>
    /// Initializes a new instance of the <see cref="HtmlRuntimeUpdateService"/> class.
    /// </summary>
    /// <param name="runPanelBridge">The html bridge used to send/receive messages between html and csharp</param>
    /// <param name="browser">The browser the bridge is listening in to</param>
    public HtmlRuntimeUpdateService(IHtmlBridge runPanelBridge, WellaVan browser) : base(runPanelBridge, browser)
    {
    }

    #region Implement IRuntimeUpdateService

    /// <inheritdoc/>
    public void DiagramValueChanged(string viName, string dataItemName, JsonValue value)
    {
      // JSON goes to the page as text, so both overloads send the same message. A null value
      // throws here.
      DiagramValueChanged(viName, dataItemName, value.ToString());
    }

    /// <inheritdoc/>
    public void DiagramValueChanged(string viName, string dataItemName, string value)
    {
      // The page receives the arguments in this order: VI name, data item name, value text.
      Bridge.SendEventToJS(DiagramValueChangedEventName, viName, dataItemName, value);
    }

    /// <inheritdoc/>
    public void FinishedSendingUpdates(string viName)
    {
      // Tells the page the initial snapshot for this VI is complete.
      Bridge.SendEventToJS(FinishedSendingUpdatesEventName, viName);
    }
    
    /// <summary>
    /// Register/Unregister with the ReadyForUpdate event so Runtime Control Panels can start posting updates to the exporter
    /// service when the Target has notified us it is ready. This event will happen after FinishedSendingUpdates
    /// is called on the Runtime Update service
    /// </summary>
    public event EventHandler<RuntimeUpdateServiceReadyForUpdatesEventArgs> ReadyForUpdates
    {
      add
      {
        if (_readyForUpdates == null)
        {
          // Registered on the first subscriber and unregistered after the last, so the bridge
          // holds one handler per name.
          Bridge.RegisterEvent<string>(ReadyForUpdatesEventName, OnReadyForUpdates);
        }
        _readyForUpdates += value;
      }

      remove
      {
        _readyForUpdates -= value;
        if (_readyForUpdates == null)
        {
          Bridge.UnregisterEvent(ReadyForUpdatesEventName);
        }
      }
    }

    /// <summary>
    /// Register/Unregister with the PanelControlChanged event so Runtime Control Panels can be notified when
    /// there's an update from the html, and require updating the values on the dataspace.
    /// </summary>
    public event EventHandler<RuntimeUpdateServicePanelControlChangedEventArgs> PanelControlChanged
    {
      add
      {
        if (_panelControlChanged == null)
        {
          // The three strings are VI name, data item name and JSON text, matching
          // OnPanelControlChanged.
          Bridge.RegisterEvent<string, string, string>(PanelControlChangedEventName, OnPanelControlChanged);
        }
        _panelControlChanged += value;
      }
      remove
      {
        _panelControlChanged -= value;
        if (_panelControlChanged == null)
        {
          Bridge.UnregisterEvent(PanelControlChangedEventName);
        }
      }
    }

    /// <inheritdoc />
    public event EventHandler<RuntimeUpdateServicePanelControlEventOccurredEventArgs> PanelControlEventOccurred
    {
      add
      {
        if (_panelControlEventOccurred == null)
        {
          // The argument types must match OnPanelControlEventOccurred: VI name, model identifier,
          // uint event type, JSON text.
          Bridge.RegisterEvent<string, string, uint, string>(PanelControlEventOccurredName, OnPanelControlEventOccurred);
        }
        _panelControlEventOccurred += value;
      }
      remove
      {
        _panelControlEventOccurred -= value;
        if (_panelControlEventOccurred == null)
        {
          Bridge.UnregisterEvent(PanelControlEventOccurredName);
        }
      }
    }

    /// <summary>
    /// Register/Unregister with the NavigationAttempted event to get notified when the browser attempts to navigate.
    /// Fires when the browser attempts to navigate to any new page, including if you click a link with target "_blank".
    /// </summary>
    public event EventHandler<EventArgs> NavigationAttempted
    {
      add
      {
        if (_navigationAttempted == null)
        {
          // Registered as a callback with an object result rather than as an event;
          // HandleNavigationAttempted supplies the null result.
          Bridge.RegisterCallback<object>(NavigationAttemptedEventName, HandleNavigationAttempted);
        }

        _navigationAttempted += value;
      }

      remove
      {
        _navigationAttempted -= value;

        if (_navigationAttempted == null)
        {
          Bridge.UnregisterEvent(NavigationAttemptedEventName);
        }
      }
    }

    /// <summary>
    /// Executes whenever the ready for updates event is handled by the underlying Html bridge. This will call
    /// any event listeners for the Runtime Update Service event.
    /// </summary>
    protected virtual void OnReadyForUpdates(IHtmlBridge bridge, string viName)
    {
      // A local copy guards against an unsubscribe between the check and the call.
      var evt = _readyForUpdates;
      if (evt != null)
      {
        var args = new RuntimeUpdateServiceReadyForUpdatesEventArgs() { VIName = viName };
        evt(this, args);
      }
    }

    /// <summary>
    /// Executes whenever the panel control change event is handled by the underlying Html bridge. This will call
    /// any event listeners for the Runtime Update Service event.
    /// </summary>
    protected virtual void OnPanelControlChanged(IHtmlBridge bridge, string viName, string dataItemName, string data)
    {
      var evt = _panelControlChanged;
      if (evt != null)
      {
        // Null or empty data becomes a null Data. Malformed text makes JsonValue.Parse throw
        // before any listener is called.
        var args = new RuntimeUpdateServicePanelControlChangedEventArgs()
        {
          VIName = viName,
          DataItemName = dataItemName,
          Data = string.IsNullOrEmpty(data) ? null : JsonValue.Parse(data),
        };
        evt(this, args);
      }
    }

    /// <summary>
    /// Executes whenever the panel control event interaction is handled by the underlying Html bridge. This will call
    /// any event listeners for the Runtime Update Service event.
    /// </summary>
    protected virtual void OnPanelControlEventOccurred(IHtmlBridge bridge,
      string viName, string modelIdentifier, uint eventType, string eventData)
    {
      var evt = _panelControlEventOccurred;
      if (evt != null)
      {
        // Event data is parsed the same way: empty becomes null, and malformed text throws before
        // listeners run.
        var args = new RuntimeUpdateServicePanelControlEventOccurredEventArgs()
        {
          VIName = viName,
          ModelIdentifier = modelIdentifier,
          EventType = eventType,
          EventData = string.IsNullOrEmpty(eventData) ? null : JsonValue.Parse(eventData)
        };
        evt(this, args);
      }
    }

    /// <summary>
    /// Executes whenever the navigate attempted event is handled by the underlying Html bridge. This will call
    /// any event listeners for the Runtime Update Service event.
    /// </summary>
    /// <param name="bridge">
    /// The HTML bridge that handles messages between the exporter service and runtime front panel.
    /// </param>
    /// <returns>null</returns>
    private object HandleNavigationAttempted(IHtmlBridge bridge)
    {
      OnNavigationAttempted();
      // The page always receives null from this callback.
      return null;
    }

    /// <summary>
    /// Executes whenever the navigate attempted event is dispatched to the CSharp side.
    /// This will call any event listeners for the Runtime Update Service event.
    /// </summary>
    protected virtual void OnNavigationAttempted()
    {
      _navigationAttempted?.Invoke(this, EventArgs.Empty);
    }

    #endregion Implement IRuntimeUpdateService

  }
}
