using NationalInstruments.Core;
using NationalInstruments.Design;
using System;
using NationalInstruments.Controls;
using NationalInstruments.PanelCommon;
using System.Json;
using System.Threading.Tasks;
using NationalInstruments.PanelCommon.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary> This is a service enables communication to and from the HTML panel editor</summary>
    public class HtmlEditorUpdateService : HtmlUpdateService, NationalInstruments.PanelCommon.IHtmlEditorUpdateService
    {
        private string _viName;
        private bool _isInitializingPage;

        /// <summary>
        /// This completes when the page reports SetPanelPositionComplete, and it is replaced only
        /// after completion.
        /// </summary>
        private TaskCompletionSource<bool> _waitForSetPanelPositionTask;

        private const string ProcessModelUpdateEventName = "ProcessModelUpdate";
            private const string PropertyChangeEventName = "PropertyChange";
            private const string PropertyChangeMultipleEventName = "PropertyChangeMultiple";
        public const string AddElementEventName = "AddElement";
        private const string AddOrUpdateElementEventName = "AddOrUpdateHtmlElement";
            private const string RemoveElementEventName = "RemoveElement";
        private const string UserInteractionChangedEventName = "UserInteractionChanged";
        private const string SetPanelPositionEventName = "SetPanelPosition";

        private const string SetPanelPositionCompleteEventName = "SetPanelPositionComplete";

        private EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> _processModelUpdate;

        /// <summary>
        ///  Constructor for HtmlEditorUpdateService
        /// </summary>               
        public HtmlEditorUpdateService(IHtmlBridge bridge, string viName, WellaVan browser) : base(bridge, browser)
        {
            _viName = viName;
            // Starts out incomplete, so waiters block until the first panel position reply
            // arrives.
            _waitForSetPanelPositionTask = new TaskCompletionSource<bool>();
            this.Bridge.RegisterEvent(SetPanelPositionCompleteEventName, OnSetPanelPositionComplete);
        }

        /// <summary> Informa the JS what the user interaction is during interactive gestures </summary> 
        public void UserInteractionChanged(string controlId, string operationKind, string eventType)
        {
            Bridge.SendEventToJS(UserInteractionChangedEventName, _viName, controlId, operationKind, eventType);
        }

        /// <summary>
        /// Inform the JS containing the html that it should update the given control with new properties
        /// </summary>
        /// <param name = "controlId">The control id to update.</param>
        /// <param name = "dataJsonValue">The new properties for the control.</param>
        public void PropertyChange(string controlId, JsonValue dataJsonValue)
        {
            Bridge.SendEventToJS(PropertyChangeEventName, _viName, controlId, dataJsonValue.ToString());
        }

        /// <summary>
        /// Update multiple controls with new properties
        /// </summary>
        /// <param name = "controlIds">The control id to update.</param>
        /// <param name = "dataJsonValues">The new properties for the control.</param>
        public void PropertyChangeMultiple(JsonArray controlIds, JsonArray dataJsonValues)
        {
            Bridge.SendEventToJS(PropertyChangeMultipleEventName, _viName, controlIds.ToString(), dataJsonValues.ToString());
        }

        /// <summary>
        /// Inform the html panel to add an html control element with the given properties.
        /// </summary>
        /// <param name="controlSettings">The control settings to use to add the element.</param>
        /// <param name="parentId">The parent control id that the new element will be added to.</param>
        /// <param name="nextModelId">The id of the element the new element is placed in front of.</param>
        public void AddElementToHtml(JsonObject controlSettings, string parentId, String nextModelId)
        {
            // This message does not include the VI name, unlike most of the others.
            Bridge.SendEventToJS(AddElementEventName, controlSettings.ToString(), parentId, nextModelId, _isInitializingPage);
        }

        /// <summary> Add an html element if it does not exist, to update if already present
        /// </summary>
        public void AddOrUpdateHtmlElement(JsonObject controlSettings, string parentId)
        {
            // The initializing flag lets the page tell bulk loading apart from edits made one at a
            // time.
            Bridge.SendEventToJS(AddOrUpdateElementEventName, _viName, controlSettings.ToString(), parentId, _isInitializingPage);
        }

        /// <summary> Remove an html element with the given id.
        /// </summary>
        /// <param name="controlId"> the conrol in the path that needs to be removed.</param>
        public void RemoveElementFromHtml(string controlId, bool isModelAttached)
        {
            Bridge.SendEventToJS(RemoveElementEventName, controlId, isModelAttached);
        }

        /// <summary> Sets the panel position </summary>
        /// <param name="position">Position to set panel to</param>
        public void SetPanelPosition(SMPoint position)
        {
            // Fractional coordinates are cut off toward zero, not rounded. Example: 12.9 becomes
            // 12.
            int x = (int)position.X;
            int y = (int)position.Y;

            // If we already have an outstanding request we'll pass a true value to overwrite
            // any possibly unsent panel position requests.
            bool overwrite = !_waitForSetPanelPositionTask.Task.IsCompleted;
            ResetSetPanelPositionState();
            // While a request is still unanswered, the overwrite flag lets the page replace a
            // queued position instead of adding another.
            Bridge.SendEventToJS(SetPanelPositionEventName, new JsonArray(x, y).ToString(), overwrite);
        }

        private void OnSetPanelPositionComplete(IHtmlBridge bridge)
        {
            // TrySetResult ignores a second reply that arrives before the task is reset.
            _waitForSetPanelPositionTask.TrySetResult(true);
        }

        private void ResetSetPanelPositionState()
        {         
            // Only recreate the taskcompletionsource if the current one is completed and is not the result of unhanded event
            if (_waitForSetPanelPositionTask.Task.IsCompleted)
            {
                _waitForSetPanelPositionTask = new TaskCompletionSource<bool>();
            }           
        }

        /// <summary>
        /// Returns a task that completes when html panel responds to the set panel position event.
        /// </summary>
        public async Task WaitForPanelPositionSetAsync()
        {
            // The field is read at call time; a task replaced later does not affect a waiter that
            // is already awaiting.
            await _waitForSetPanelPositionTask.Task;
        }

        /// <inheritdoc/>
        protected override void OnResetStartedState()
        {
            base.OnResetStartedState();
            ResetSetPanelPositionState();
        }

        /// <inheritdoc/>
        public IDisposable InitializePage()
        {
            return new InitializePageDisposable(this);
        }

        /// <summary>
        /// Sets the flag for the lifetime of the returned object. Nested scopes are not counted, so
        /// the first Dispose clears the flag for every scope.
        /// </summary>
        private class InitializePageDisposable : IDisposable
        {
            private HtmlEditorUpdateService _parent;
            public InitializePageDisposable(HtmlEditorUpdateService parent)
            {
                _parent = parent;
                _parent._isInitializingPage = true;
            }

            public void Dispose()
            {
                _parent._isInitializingPage = false;
            }
        }

        /// <summary>
        /// Notifies that a property of HTML control has been updated in the HTML panel
        /// </summary>
        public event EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> ProcessModelUpdate
        {
            add
            {
                // The bridge callback is registered only for the first subscriber and removed
                // after the last one, so it is never registered twice.
                if (_processModelUpdate is null)
                {
                    Bridge.RegisterEvent<string, string, string>(ProcessModelUpdateEventName, OnProcessModelUpdate);
                }
                _processModelUpdate += value;
            }
            remove
            {
                _processModelUpdate -= value;
                if (_processModelUpdate is null)
                {
                    Bridge.UnregisterEvent(ProcessModelUpdateEventName);
                }
            }
        }

        /// <summary>
        /// Switches to the new VI and resets the started state
        /// </summary>
        /// <param name="newVIName">Name of the new VI</param>
        public void ReloadVI(string newVIName)
        {
            _viName = newVIName;
            // The VI name is changed before the reset, so anything sent once the reset is done
            // carries the new name.
            ResetStartedState();
        }

        private void OnProcessModelUpdate(IHtmlBridge bridge, string viName, string controlId, string jsonValue)
        {
            // The handler is copied first, so an unsubscribe during dispatch cannot cause a null
            // call.
            EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> handler = _processModelUpdate;
            if (handler != null)
            {
                var e = new EditorUpdateServiceProcessModelUpdateEventArgs();

                e.VIName = viName;
                e.ControlId = controlId;
                // An empty payload becomes a null value; invalid JSON makes Parse throw on the
                // bridge callback.
                e.Value = string.IsNullOrEmpty(jsonValue) ? null : JsonValue.Parse(jsonValue);

                handler(this, e);
            }
        }
    }
}
