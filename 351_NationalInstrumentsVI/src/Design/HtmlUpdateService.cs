using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using System.Json;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The update service for HTML panels. This is a job agent for client-side JavaScript that can
    /// make requests for information and trigger events in the host.
    /// </summary>
    /// <remarks>
    /// This method handles calls using the following methods/events:
    /// In: ProcessInternalEvent (from startInternalEvent)
    /// Out: GetPropertyValue(requestId: uint, control: string, property: object)
    /// Out: GetPropertyValueComplete(requestId: string, value: string)
    /// Out: ControlExists(requestId: string, control: string)
    /// Out: ControlExistsComplete(requestId: string, result: string)
    /// Out: IndexOfControl(requestId: string, control: string)
    /// Out: IndexOfControlComplete(requestId: string, index: string)
    /// </remarks>
    public class HtmlUpdateService : NationalInstruments.PanelCommon.IHtmlUpdateService
    {
        private const string ProcessInternalEventEventName = "ProcessInternalEvent";
        private const string BoundsUpdateEventName = "BoundsUpdate";
        private const string StartedEventName = "UpdateServiceStarted";
        private const string GetPropertyValueEventName = "GetPropertyValue";
        private const string GetPropertyValueCompleteEventName = "GetPropertyValueComplete";
        private const string ControlExistsEventName = "ControlExists";
        private const string ControlExistsCompleteEventName = "ControlExistsComplete";
        private const string IndexOfControlEventName = "IndexOfControl";
        private const string IndexOfControlCompleteEventName = "IndexOfControlComplete";

        // Event from the internal event that became focused
        private const string FocusChangeEventName = "Focus";

        // Handler for serving "processInternalEvent" events
        private EventHandler<UpdateServiceProcessInternalEventEventArgs> _processInternalEvent;

        private EventHandler<UpdateServiceBoundsUpdateEventArgs> _boundsUpdate;

        // Task that completes when the panel has started
        private TaskCompletionSource<bool> _waitForStartedTask;
        private readonly WellaVan _browser;


        /// <summary>
        /// The HTML bridge that facilitates communication between the JavaScript client and this
        /// update service.
        /// </summary>
        protected IHtmlBridge Bridge { get; private set; }

        private uint _nextRequestId = 0;
        // Keeps track of outstanding calls to GetPropertyValue
        private readonly Dictionary<uint, TaskCompletionSource<JsonValue>> _getPropertyValueCalls =
            new Dictionary<uint, TaskCompletionSource<JsonValue>>();
        private readonly Dictionary<uint, TaskCompletionSource<bool>> _controlExistsCalls =
            new Dictionary<uint, TaskCompletionSource<bool>>();
        private readonly Dictionary<uint, TaskCompletionSource<int>> _indexOfControlCalls =
            new Dictionary<uint, TaskCompletionSource<int>>();

        /// <summary>
        /// Constructs an update service.
        /// </summary>
        /// <param name="bridge">The HTML bridge.</param>
        /// <param name="browser">The webbrowser</param>
        public HtmlUpdateService(IHtmlBridge bridge, WellaVan browser)
        {
            _browser = browser;
            Bridge = bridge;

            _waitForStartedTask = new TaskCompletionSource<bool>();
            Bridge.RegisterCallback(StartedEventName, HandleStarted);
            Bridge.RegisterEvent<string, string>(GetPropertyValueCompleteEventName,
                OnGetPropertyValueComplete);
            Bridge.RegisterEvent<string, bool>(ControlExistsCompleteEventName,
                OnControlExistsComplete);
            Bridge.RegisterEvent<string, int>(IndexOfControlCompleteEventName,
                OnIndexOfControlComplete);
        }

        /// <summary>
        /// Waits for the panel's JavaScript client to start.
        /// </summary>
        public async Task WaitForStartedAsync()
        {
            // Callers who await before a reset keep the old task. After ResetStartedState they
            // must call this again to wait on the new one.
            await _waitForStartedTask.Task;
        }

        /// <summary>
        /// This event is raised when the JavaScript calls startInternalEvent. It is called with
        /// 3 arguments: vi name (string), id (string), eventdata (JSON Value).
        /// </summary>
        public event EventHandler<UpdateServiceProcessInternalEventEventArgs> ProcessInternalEvent
        {
            add
            {
                // The bridge registration is made only for the first subscriber, and the remove
                // accessor unregisters only after the last one leaves. This keeps exactly one
                // bridge registration while any handler is attached.
                if (_processInternalEvent == null)
                {
                    Bridge.RegisterEvent<string, string, string>(ProcessInternalEventEventName,
                        OnProcessInternalEvent);
                }

                _processInternalEvent += value;
            }
            remove
            {
                _processInternalEvent -= value;
                if (_processInternalEvent == null)
                {
                    Bridge.UnregisterEvent(ProcessInternalEventEventName);
                }
            }
        }

        /// <summary>
        /// This event is raised when the JavaScript calls startBoundsUpdate. It is called with
        /// 1 argument: the bounds of the controls (JSON object as string).
        /// </summary>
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


        /// <summary>
        /// Resets the started state of the update service
        /// </summary>
        public void ResetStartedState()
        {
            // Only reset the started task if it is completed already
            // If ResetStartedState() is called twice in a row the second call should
            // have no effect.
            if (_waitForStartedTask.Task.IsCompleted)
            {
                // The field is replaced only once the old task has completed, so waiters already
                // pending on an uncompleted task are never orphaned. The next HandleStarted
                // completes this new task.
                _waitForStartedTask = new TaskCompletionSource<bool>();
                OnResetStartedState();
            }
        }

        /// <summary>
        /// Get a property value from JavaScript. The return value is dependent on the property
        /// specified and must match the chart update format as described in html_vipanel_model.cs.
        /// Today no properties are known to be both gettable and used with the chart update event,
        /// so either a chart update event will not be sent with the specified property or this
        /// source model will need to be updated.
        /// </summary>
        /// <param name="controlId">The ID of the control</param>
        /// <param name="querySelector">The query selector to specifiy the correct element(s).
        /// If more than one element matches the selector an error will be thrown</param>
        /// <param name="propertyName">The name of the property to look up</param>
        /// <returns>The property value</returns>
        public Task<JsonValue> GetPropertyValue(string controlId, string querySelector,
            string propertyName)
        {
            // Ids come from one counter shared by all three query kinds, so an id is unique across
            // the three pending-call maps. The counter is a uint, so after 4294967295 it wraps to
            // 0.
            uint requestId = _nextRequestId++;
            TaskCompletionSource<JsonValue> taskSource = new TaskCompletionSource<JsonValue>();
            // The entry stays until a matching completion arrives. If the client never answers,
            // the task never completes and the entry is never removed.
            _getPropertyValueCalls[requestId] = taskSource;

            // The id goes out as an invariant-culture string, and the completion handlers parse it
            // back with uint.TryParse to find the waiting task.
            Bridge.SendEventToJS(GetPropertyValueEventName, requestId.ToString(CultureInfo.InvariantCulture), controlId,
                querySelector, propertyName);
            return taskSource.Task;
        }

        /// <summary>
        /// Check if the control with the given ID exists
        /// </summary>
        /// <param name="controlId">The ID of the control</param>
        /// <returns>True if the control exists</returns>
        public Task<bool> ControlExists(string controlId)
        {
            uint requestId = _nextRequestId++;
            TaskCompletionSource<bool> taskSource = new TaskCompletionSource<bool>();
            _controlExistsCalls[requestId] = taskSource;

            Bridge.SendEventToJS(ControlExistsEventName, requestId.ToString(CultureInfo.InvariantCulture), controlId);
            return taskSource.Task;
        }

        /// <summary>
        /// Gets the zero-based index of the control in the Controls/VIControls collection.
        /// </summary>
        /// <param name="controlId">The ID of the control</param>
        /// <returns>The index, -1 if the ID is not found in the Controls/VIControls collection</returns>
        public Task<int> IndexOfControl(string controlId)
        {
            uint requestId = _nextRequestId++;
            TaskCompletionSource<int> taskSource = new TaskCompletionSource<int>();
            _indexOfControlCalls[requestId] = taskSource;

            Bridge.SendEventToJS(IndexOfControlEventName, requestId.ToString(CultureInfo.InvariantCulture), controlId);
            return taskSource.Task;
        }

        /// <summary>
        /// Called when the JavaScript calls startInternalEvent. Dispatches the event to the
        /// VI for execution.
        /// </summary>
        /// <param name="bridge">The HTML Bridge</param>
        /// <param name="viName">The name of the VI the event occurred on</param>
        /// <param name="id">The programmer-specified id of the event</param>
        /// <param name="eventDataJson">The event data that was supplied</param>
        protected void OnProcessInternalEvent(IHtmlBridge bridge, string viName, string id, string eventDataJson)
        {
            // The delegate is copied to a local so the null check and the invocation see the same
            // handler list.
            EventHandler<UpdateServiceProcessInternalEventEventArgs> handler =
                _processInternalEvent;
            if (handler != null)
            {
                UpdateServiceProcessInternalEventEventArgs args =
                    new UpdateServiceProcessInternalEventEventArgs()
                    {
                        VIName = viName,
                        Id = id,
                        Data = string.IsNullOrEmpty(eventDataJson)
                            ? null : JsonValue.Parse(eventDataJson)
                    };
                handler(this, args);
            }
        }

        /// <summary>
        /// Called when the JavaScript calls startBoundsUpdate. Dispatches the event to the
        /// VI for execution.
        /// </summary>
        /// <param name="bridge">The HTML Bridge</param>
        /// <param name="eventDataJson">The event data that was supplied</param>
        protected void OnBoundsUpdate(IHtmlBridge bridge, string eventDataJson)
        {
            EventHandler<UpdateServiceBoundsUpdateEventArgs> handler = _boundsUpdate;
            if (handler != null)
            {
                // The payload must be a JSON object keyed by control id. Each value must be an
                // object with numeric left, top, width and height, or the casts throw.
                JsonObject controlItems = string.IsNullOrEmpty(eventDataJson) ? null : (JsonObject)JsonObject.Parse(eventDataJson);
                if (controlItems == null) return;

                Dictionary<string, SMRect> controlBounds = new Dictionary<string, SMRect>();

                foreach (KeyValuePair<string, JsonValue> pair in controlItems)
                {
                    JsonObject bounds = (JsonObject)pair.Value;
                    // A duplicate key overwrites the earlier rect; the last bounds given for a
                    // control win.
                    controlBounds[pair.Key] = new SMRect(
                       (float)bounds["left"],
                       (float)bounds["top"],
                       (float)bounds["width"],
                       (float)bounds["height"]);
                }


                UpdateServiceBoundsUpdateEventArgs args =
                    new UpdateServiceBoundsUpdateEventArgs(controlBounds);
                handler(this, args);
            }
        }

        public virtual bool ProcessFocusEvent(UpdateServiceProcessInternalEventEventArgs e)
        {
            JsonValue data = e.Data;
            // Data is null when the internal event arrived with empty data.
            if (data == null || !data.ContainsKey(FocusChangeEventName))
            {
                return false;
            }

            // True means the panel control gained focus and false means the editor regains it.
            // With no browser, the event is still reported as handled.
            bool focusChanged = (bool)data[FocusChangeEventName];

            if (_browser != null)
            {
                if (focusChanged) // focus gained
                {
                    VIPanelControl.HandleFilterKeysWhenControlFocused(_browser);
                }
                else // focus lost
                {
                    VIPanelControl.HandleFilterKeysWhenEditorFocused(_browser);
                }
            }
            // Returns true whenever the Focus key is present, so callers can treat the event as
            // consumed even if no browser was attached.
            return true;
        }

        /// <summary>
        /// Called when the started state actually resets
        /// </summary>
        protected virtual void OnResetStartedState()
        {
        }

        private object HandleStarted(IHtmlBridge bridge)
        {
            // TrySetResult is used so that a repeated start notification without a reset between
            // does not throw. OnStarted still runs on each notification.
            _waitForStartedTask.TrySetResult(true);
            OnStarted(bridge);
            return null;
        }

        /// <summary>
        /// Called when the JavaScript client starts
        /// </summary>
        /// <param name="bridge">The HTML Bridge</param>
        protected virtual void OnStarted(IHtmlBridge bridge)
        {
        }

        private void OnGetPropertyValueComplete(IHtmlBridge bridge, string requestId, string value)
        {
            uint requestIdInt;
            // An unparsable id, or one that is not pending, throws here on the bridge's callback
            // path. An answer that arrives twice throws on its second delivery, because the first
            // delivery removed the entry.
            if (uint.TryParse(requestId, out requestIdInt) && _getPropertyValueCalls.ContainsKey(requestIdInt))
            {
                TaskCompletionSource<JsonValue> taskSource = _getPropertyValueCalls[requestIdInt];
                _getPropertyValueCalls.Remove(requestIdInt);
                // An empty or null answer completes the task with null. A non-empty answer that is
                // not valid JSON throws from Parse after the entry was already removed, so that
                // task never completes.
                JsonValue parsed = string.IsNullOrEmpty(value) ? null : JsonValue.Parse(value);

                taskSource.SetResult(parsed);
            }
            else
            {
                throw new ArgumentException("Invalid Request ID", nameof(requestId));
            }
        }

        private void OnControlExistsComplete(IHtmlBridge bridge, string requestId, bool result)
        {
            uint requestIdInt;
            if (uint.TryParse(requestId, out requestIdInt) && _controlExistsCalls.ContainsKey(requestIdInt))
            {
                TaskCompletionSource<bool> taskSource = _controlExistsCalls[requestIdInt];
                _controlExistsCalls.Remove(requestIdInt);
                taskSource.SetResult(result);
            }
            else
            {
                throw new ArgumentException("Invalid Request ID", nameof(requestId));
            }
        }

        private void OnIndexOfControlComplete(IHtmlBridge bridge, string requestId, int index)
        {
            uint requestIdInt;
            if (uint.TryParse(requestId, out requestIdInt) && _indexOfControlCalls.ContainsKey(requestIdInt))
            {
                TaskCompletionSource<int> taskSource = _indexOfControlCalls[requestIdInt];
                _indexOfControlCalls.Remove(requestIdInt);
                taskSource.SetResult(index);
            }
            else
            {
                throw new ArgumentException("Invalid Request ID", nameof(requestId));
            }
        }
    }
}
