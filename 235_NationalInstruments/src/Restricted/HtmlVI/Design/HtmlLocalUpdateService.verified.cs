using System;
using System.Json;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.PanelCommon;

namespace NationalInstruments.Restricted.HtmlVI.Design
{
  /// <summary>
  /// Communicates run panel updates to the HTML of an HTML panel control
  /// </summary>
  internal class HtmlLocalUpdateService : HtmlRuntimeUpdateService, IHtmlLocalUpdateService
  {
    private const string FinishedRunningEventName = "FinishedRunning";
    private const string LogErrorEventName = "LogError";

    private readonly IHtmlBridge _bridge;

    /// <summary>
    /// Records an abort requested before OnStarted; OnStarted sends it once the page has started.
    /// </summary>
    private bool _isAborting;
    /// <summary>
    /// Set only by OnStarted and cleared by OnResetStartedState; Start() does not set it.
    /// </summary>
    private bool _isStarted;

    private EventHandler<LocalUpdateServiceFinishedRunningEventArgs> _finishedRunning;
    private EventHandler<LocalUpdateServiceLogErrorEventArgs> _logError;

    /// <summary>
    /// Initializes a new instance of the <see cref="HtmlLocalUpdateService"/> class.
    /// </summary>
    /// <param name="runPanelBridge">The html bridge used to send/receive messages between html and csharp</param>
    /// <param name="browser">The browser the bridge is listening in to</param>
    public HtmlLocalUpdateService(IHtmlBridge runPanelBridge, WellaVan browser) : base(runPanelBridge, browser)
    {
      _bridge = runPanelBridge;
    }

    /// <summary>
    /// Sends the start even to the HTML notifying that the execution is about to start
    /// </summary>
    public void Start()
    {
      _bridge.SendEventToJS("Start");
    }

    /// <summary>
    /// Writes abort event to the browser.
    /// By contract calls made after Open(), the method may send abort into browser immediately.
    /// </summary>
    public void AbortVI()
    {
      // Abort goes straight to the page only after OnStarted. Before that it is deferred, and
      // repeated calls still send a single abort.
      if (_isStarted)
      {
        SendAbortToJS();
      }
      else
      {
        _isAborting = true;
      }
    }

    /// <summary>
    /// Register/Unregister with the FinishedRunning event so Runtime Control Panels can be updated when
    /// the given VI stops tracking updates
    /// </summary>
    public event EventHandler<LocalUpdateServiceFinishedRunningEventArgs> FinishedRunning
    {
      add
      {
        // The bridge handler is registered only for the first subscriber and unregistered when the
        // last one leaves, so each event name has at most one bridge registration.
        if (_finishedRunning == null)
        {
          _bridge.RegisterEvent<string>(FinishedRunningEventName, OnFinishedRunning);
        }
        _finishedRunning += value;
      }
      remove
      {
        _finishedRunning -= value;
        if (_finishedRunning == null)
        {
          _bridge.UnregisterEvent(FinishedRunningEventName);
        }
      }
    }

    /// <summary>
    /// Register/Unregister with the LogError event so Runtime Control Panels can be updated when
    /// there is an error in the site javascript
    /// </summary>
    public event EventHandler<LocalUpdateServiceLogErrorEventArgs> LogError
    {
      add
      {
        if(_logError == null)
        {
          // Same first-in, last-out registration as FinishedRunning.
          _bridge.RegisterEvent<string>(LogErrorEventName, OnLogError);
        }
        _logError += value;
      }
      remove
      {
        _logError -= value;
        if (_logError == null)
        {
          _bridge.UnregisterEvent(LogErrorEventName);
        }
      }
    }

    private void SendAbortToJS()
    {
      _bridge.SendEventToJS("AbortVI");
    }

    #region Overrides of HtmlUpdateService

    /// <summary>
    /// On Started handler.
    /// </summary>
    /// <param name="bridge">The Html bridge.</param>
    protected override void OnStarted(IHtmlBridge bridge)
    {
      base.OnStarted(bridge);
      // Set before the pending abort is sent, so any AbortVI from here on goes out directly
      // instead of being deferred again.
      _isStarted = true;
      if (_isAborting)
      {
        // Cleared before sending so a deferred abort is sent exactly once.
        _isAborting = false;
        SendAbortToJS();
      }
    }

    /// <summary>
    /// On Reset State handler.
    /// </summary>
    protected override void OnResetStartedState()
    {
      base.OnResetStartedState();
      _isStarted = false;
      // A deferred abort is dropped on reset, so an abort meant for a finished run never reaches
      // the next start.
      _isAborting = false;
    }

    #endregion

    /// <summary>
    /// Executes whenever the finished running event is handled by the underlying Html bridge. This will call
    /// any event listeners for the Runtime Update Service event.
    /// </summary>
    protected virtual void OnFinishedRunning(IHtmlBridge bridge, string viName)
    {
      // State is reset before listeners run, so an AbortVI from a listener is deferred until the
      // next OnStarted.
      ResetStartedState();

      // A local copy keeps an unsubscribe between the check and the call from leaving a null
      // delegate.
      var evt = _finishedRunning;
      if (evt != null)
      {
        var args = new LocalUpdateServiceFinishedRunningEventArgs() { VIName = viName };
        evt(this, args);
      }
    }

    /// <summary>
    /// Executes whenever the log error event is handled by the underlying Html bridge. This will call
    /// any event listeners for the Runtime Update Service event.
    /// </summary>
    protected virtual void OnLogError(IHtmlBridge bridge, string message)
    {
      var evt = _logError;
      if (evt != null)
      {
        var args = new LocalUpdateServiceLogErrorEventArgs() { Message = message };
        evt(this, args);
      }
    }
  }
}
