/*
 * Connects the .NET editor to the HTML page through an IHtmlBridge, using named events in both
 * directions. GetPropertyValueAsync, ControlExistsAsync and IndexOfControlAsync each store a
 * TaskCompletionSource under a fresh request id and send that id to JavaScript. The matching
 * Complete event then finds the entry by id, removes it and completes the task. A separate startup
 * handshake completes the task returned by WaitForStartedAsync when the HTML reports it has
 * started, and ResetStartedState arms a new wait. The ProcessInternalEvent and BoundsUpdate events
 * register with the bridge only while they have subscribers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Json;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Implementation of <see cref="IHtmlUpdateService"/>.
    /// </summary>
    public class HtmlUpdateService : IHtmlUpdateService
    {
        /// <summary>
        /// These strings are the event names passed to the bridge, so they must match the names the
        /// HTML side sends and listens for.
        /// </summary>
        private const string ProcessInternalEventEventName = "ProcessInternalEvent";
        private const string BoundsUpdateEventName = "BoundsUpdate";
        private const string StartedEventName = "UpdateServiceStarted";
        private const string GetPropertyValueEventName = "GetPropertyValue";
        private const string GetPropertyValueCompleteEventName = "GetPropertyValueComplete";
        private const string ControlExistsEventName = "ControlExists";
        private const string ControlExistsCompleteEventName = "ControlExistsComplete";
        private const string IndexOfControlEventName = "IndexOfControl";
        private const string IndexOfControlCompleteEventName = "IndexOfControlComplete";

        /// <summary>
        /// A null backing delegate means there are no subscribers. The event accessors use this to
        /// decide when to register or unregister the bridge event.
        /// </summary>
        private EventHandler<UpdateServiceProcessInternalEventEventArgs> _processInternalEvent;
        private EventHandler<UpdateServiceBoundsUpdateEventArgs> _boundsUpdate;
        /// <summary>
        /// Not readonly because ResetStartedState swaps in a new source after the old one has
        /// completed.
        /// </summary>
        private TaskCompletionSource<bool> _waitForStartedTask;

        private readonly WellaVan _browser;
        /// <summary>
        /// One counter serves all three request kinds, so ids are unique across the three
        /// dictionaries. In an unchecked context it wraps to 0 after uint.MaxValue.
        /// </summary>
        private uint _nextRequestId;

        private readonly HtmlBridgeServiceManager _htmlBridgeServiceManager;
        private readonly HtmlControlFocusEventHelper _controlFocusEventHelper;

        /// <summary>
        /// The <see cref="IHtmlBridge"/> instance used to communicate with the HTML.
        /// </summary>
        protected IHtmlBridge Bridge { get; private set; }

        /// <summary>
        /// Pending property reads, keyed by request id. An entry stays here until its Complete
        /// event arrives.
        /// </summary>
        private readonly Dictionary<uint, TaskCompletionSource<JsonValue>> _getPropertyValueCalls =
            new Dictionary<uint, TaskCompletionSource<JsonValue>>();

        private readonly Dictionary<uint, TaskCompletionSource<bool>> _controlExistsCalls =
            new Dictionary<uint, TaskCompletionSource<bool>>();

        private readonly Dictionary<uint, TaskCompletionSource<int>> _indexOfControlCalls =
            new Dictionary<uint, TaskCompletionSource<int>>();

        /// <summary>
        /// Constructs a new instance of the <see cref="HtmlUpdateService"/> class.
        /// </summary>
        /// <param name="bridge">The <see cref="IHtmlBridge"/> instance used to communicate with the HTML.</param>
        /// <param name="browser">The <see cref="WellaVan"/> instance containing editor's contents.</param>
        public HtmlUpdateService(IHtmlBridge bridge, WellaVan browser)
        {
            _browser = browser;
            Bridge = bridge;
            _waitForStartedTask = new TaskCompletionSource<bool>();
            // The helper gets GetFilteredKeysForFocusEvent as a callback, so the keys it filters
            // depend on each focus event's data.
            _controlFocusEventHelper =
                new HtmlControlFocusEventHelper(_browser, GetFilteredKeysForFocusEvent);

            // Register callbacks
            Bridge.RegisterCallback<object>(StartedEventName, HandleStarted);
            // Completion events are registered at construction because a request can be sent at
            // any time after that.
            Bridge.RegisterEvent<string, string>(GetPropertyValueCompleteEventName, OnGetPropertyValueComplete);
            Bridge.RegisterEvent<string, bool>(ControlExistsCompleteEventName, OnControlExistsComplete);
            Bridge.RegisterEvent<string, int>(IndexOfControlCompleteEventName, OnIndexOfControlComplete);

            // Init services
            _htmlBridgeServiceManager = new HtmlBridgeServiceManager();
            // Initialize is given the browser and bridge before any service is registered with the
            // manager.
            _htmlBridgeServiceManager.Initialize(_browser, Bridge);
            _htmlBridgeServiceManager.RegisterService(new HtmlPanelPopupService());
        }

        /// <inheritdoc />
        public async Task WaitForStartedAsync()
        {
            // Awaits the source that is current at the time of the call, so a later
            // ResetStartedState does not affect a call that is already waiting.
            await _waitForStartedTask.Task;
        }

        #region Event handling

        /// <inheritdoc />
        public event EventHandler<UpdateServiceProcessInternalEventEventArgs> ProcessInternalEvent
        {
            add
            {
                // Only the first subscriber registers the bridge event. A second subscriber just
                // joins the delegate.
                if (_processInternalEvent == null)
                {
                    Bridge.RegisterEvent<string, string, string>(ProcessInternalEventEventName, OnProcessInternalEvent);
                }

                _processInternalEvent += value;
            }
            remove
            {
                _processInternalEvent -= value;

                // When the last subscriber leaves, the bridge event is unregistered. This also
                // happens when removing a handler from an already empty delegate.
                if (_processInternalEvent == null)
                {
                    Bridge.UnregisterEvent(ProcessInternalEventEventName);
                }
            }
        }

        /// <inheritdoc />
        public event EventHandler<UpdateServiceBoundsUpdateEventArgs> BoundsUpdate
        {
            add
            {
                if (_boundsUpdate == null)
                {
                    Bridge.RegisterEvent<string>(BoundsUpdateEventName, OnBoundsUpdate);
                }

                _boundsUpdate += value;
            }
            remove
            {
                _boundsUpdate -= value;

                if (_boundsUpdate == null)
                {
                    Bridge.UnregisterEvent(BoundsUpdateEventName);
                }
            }
        }

        #endregion

        /// <inheritdoc/>
        public void ResetStartedState()
        {
            // An unfinished wait is kept, so callers already waiting on it still complete when the
            // HTML starts. OnResetStartedState runs only when a new wait is actually created.
            if (_waitForStartedTask.Task.IsCompleted)
            {
                _waitForStartedTask = new TaskCompletionSource<bool>();
                OnResetStartedState();
            }
        }

        /// <inheritdoc />
        public Task<JsonValue> GetPropertyValueAsync(string controlId, string querySelector, string propertyName)
        {
            // Post-increment, so the first request uses id 0.
            var requestId = _nextRequestId++;
            var tcs = new TaskCompletionSource<JsonValue>();
            // The entry is stored before the event is sent, so it already exists when the reply
            // arrives.
            _getPropertyValueCalls[requestId] = tcs;
            // Invariant culture gives a plain digit string that the Complete handler parses back
            // with uint.TryParse.
            Bridge.SendEventToJS(GetPropertyValueEventName, requestId.ToString(CultureInfo.InvariantCulture), controlId, querySelector, propertyName);
            return tcs.Task;
        }

        /// <inheritdoc />
        public Task<bool> ControlExistsAsync(string controlId)
        {
            var requestId = _nextRequestId++;
            var tcs = new TaskCompletionSource<bool>();
            _controlExistsCalls[requestId] = tcs;
            Bridge.SendEventToJS(ControlExistsEventName, requestId.ToString(CultureInfo.InvariantCulture), controlId);
            return tcs.Task;
        }

        /// <inheritdoc />
        public Task<int> IndexOfControlAsync(string controlId)
        {
            var requestId = _nextRequestId++;
            var tcs = new TaskCompletionSource<int>();
            _indexOfControlCalls[requestId] = tcs;
            Bridge.SendEventToJS(IndexOfControlEventName, requestId.ToString(CultureInfo.InvariantCulture), controlId);
            return tcs.Task;
        }
        
        /// <summary>
        /// Method to handle the <see cref="ProcessInternalEventEventName"/> event.
        /// </summary>
        protected void OnProcessInternalEvent(IHtmlBridge bridge, string viName, string id, string eventDataJson)
        {
            // Copying to a local keeps the check and the call on the same delegate even if a
            // handler is removed in between.
            var handlers = _processInternalEvent;
            if (handlers != null)
            {
                var e = new UpdateServiceProcessInternalEventEventArgs
                {
                    VIName = viName,
                    Id = id,
                    Data = String.IsNullOrEmpty(eventDataJson) ? null : JsonValue.Parse(eventDataJson),
                };

                handlers(this, e);
            }
        }

        /// <summary>
        /// Method to handle the <see cref="BoundsUpdateEventName"/> event.
        /// </summary>
        protected void OnBoundsUpdate(IHtmlBridge bridge, string eventDataJson)
        {
            EventHandler<UpdateServiceBoundsUpdateEventArgs> handlers = _boundsUpdate;
            if (handlers != null)
            {
                // The payload is cast to JsonObject. An empty payload returns without raising the
                // event.
                var boundsJson = String.IsNullOrEmpty(eventDataJson) ? null : (JsonObject)JsonValue.Parse(eventDataJson);
                if (boundsJson == null)
                {
                    return;
                }

                var boundsData = new Dictionary<string, SMRect>();
                foreach (var json in boundsJson)
                {
                    // Each value is read as an object with left, top, width and height. For
                    // example, {"c1":{"left":10,"top":20,"width":100,"height":30}} gives
                    // BoundsData["c1"] = SMRect(10, 20, 100, 30).
                    var control = (JsonObject)json.Value;
                    boundsData[json.Key] = new SMRect(
                        (float)control["left"],
                        (float)control["top"],
                        (float)control["width"],
                        (float)control["height"]);
                }

                var e = new UpdateServiceBoundsUpdateEventArgs(boundsData);
                handlers(this, e);
            }
        }

        /// <inheritdoc/>
        public virtual bool TryProcessFocusEvent(UpdateServiceProcessInternalEventEventArgs e)
        {
            // When the user click on a control, browser will notify PanelUI to send focus events, 
            // if we find any events that should be handled by Browser, then we return true otherwise false.
            return _controlFocusEventHelper.TryProcessFocusEvent(e.Data);
        }

        private static IEnumerable<KeyGesture> GetFilteredKeysForFocusEvent(JsonValue focusEventData)
        {
            // Only focus events marked as text editing get PanelDocumentEditControl.FilteredKeys.
            // All others get no keys.
            if (!(bool)focusEventData["isTextEdit"])
            {
                return Enumerable.Empty<KeyGesture>();
            }

            return PanelDocumentEditControl.FilteredKeys;
        }
        
        /// <summary>
        /// Called when <see cref="ResetStartedState"/> is called.
        /// </summary>
        protected virtual void OnResetStartedState()
        {
        }

        private object HandleStarted(IHtmlBridge bridge)
        {
            // TrySetResult keeps a repeated started signal from throwing, while OnStarted still
            // runs on every signal. The null return is the callback's reply to the bridge.
            _waitForStartedTask.TrySetResult(true);
            OnStarted(bridge);
            return null;
        }

        /// <summary>
        /// Called when the HTML signals that the update service has started.
        /// </summary>
        protected virtual void OnStarted(IHtmlBridge bridge)
        {
        }

        private void OnGetPropertyValueComplete(IHtmlBridge bridge, string requestId, string value)
        {
            uint requestIdUint;
            TaskCompletionSource<JsonValue> tcs;
            // An id that does not parse, or is unknown, throws. Because the entry is removed
            // before the task completes, a second reply with the same id is rejected this way.
            if (uint.TryParse(requestId, out requestIdUint) && _getPropertyValueCalls.TryGetValue(requestIdUint, out tcs))
            {
                _getPropertyValueCalls.Remove(requestIdUint);
                // An empty reply completes the task with null rather than a parsed JsonValue.
                var propertyValue = string.IsNullOrEmpty(value) ? null : JsonValue.Parse(value);
                tcs.SetResult(propertyValue);
            }
            else
            {
                throw new ArgumentException("Invalid Request ID", "requestId");
            }
        }

        private void OnControlExistsComplete(IHtmlBridge bridge, string requestId, bool result)
        {
            uint requestIdUint;
            TaskCompletionSource<bool> tcs;
            // Same lookup, remove and complete pattern as property reads, with the bool result
            // passed through unchanged.
            if (uint.TryParse(requestId, out requestIdUint) && _controlExistsCalls.TryGetValue(requestIdUint, out tcs))
            {
                _controlExistsCalls.Remove(requestIdUint);
                tcs.SetResult(result);
            }
            else
            {
                throw new ArgumentException("Invalid Request ID", "requestId");
            }
        }

        private void OnIndexOfControlComplete(IHtmlBridge bridge, string requestId, int index)
        {
            uint requestIdUint;
            TaskCompletionSource<int> tcs;
            // Same pattern again, completing the task with the index the HTML reported.
            if (uint.TryParse(requestId, out requestIdUint) && _indexOfControlCalls.TryGetValue(requestIdUint, out tcs))
            {
                _indexOfControlCalls.Remove(requestIdUint);
                tcs.SetResult(index);
            }
            else
            {
                throw new ArgumentException("Invalid Request ID", "requestId");
            }
        }
    }
}
