using System;
using System.Collections.Generic;
using System.Globalization;
using System.Json;
using System.Threading.Tasks;
using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// The update service of an HTML panel's editor: sends the editor's changes to the page of the edited panel
    /// and reports the page's model updates back.
    /// </summary>
    public class HtmlEditorUpdateService : HtmlUpdateService, IHtmlEditorUpdateService
    {
        // The names the page sends and listens for over the bridge.
        private const string ProcessModelUpdateEventName = "ProcessModelUpdate";
        private const string PropertyChangeEventName = "PropertyChange";
        private const string PropertyChangeMultipleEventName = "PropertyChangeMultiple";
        private const string AddElementEventName = "AddElement";
        private const string AddOrUpdateElementEventName = "AddOrUpdateHtmlElement";
        private const string RemoveElementEventName = "RemoveElement";
        private const string UserInteractionChangedEventName = "UserInteractionChanged";
        private const string SetPanelPositionEventName = "SetPanelPosition";
        private const string SetPanelPositionCompleteEventName = "SetPanelPositionComplete";
        private const string InvokeControlFunctionEventName = "InvokeControlFunction";
        private const string InvokeControlFunctionCompleteEventName = "InvokeControlFunctionComplete";

        private readonly Dictionary<uint, TaskCompletionSource<JsonValue>> _invokeControlFunctionCalls =
            new Dictionary<uint, TaskCompletionSource<JsonValue>>();

        private string _viName;
        private bool _isInitializingPage;
        private uint _nextInvokeRequestId;
        private TaskCompletionSource<bool> _panelPositionSet = new TaskCompletionSource<bool>();
        private EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> _processModelUpdate;

        /// <summary>
        /// Constructs a new instance of the <see cref="HtmlEditorUpdateService"/> class.
        /// </summary>
        /// <param name="bridge">The bridge to the editor's page.</param>
        /// <param name="viName">The name of the edited panel's VI, which the page's messages carry.</param>
        /// <param name="browser">The browser that shows the editor's page.</param>
        public HtmlEditorUpdateService(IHtmlBridge bridge, string viName, WellaVan browser)
            : base(bridge, browser)
        {
            _viName = viName;
            Bridge.RegisterEvent(SetPanelPositionCompleteEventName, bridgeSender => _panelPositionSet.TrySetResult(true));
            Bridge.RegisterEvent<string, string>(InvokeControlFunctionCompleteEventName, OnInvokeControlFunctionComplete);
        }

        /// <inheritdoc />
        public event EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> ProcessModelUpdate
        {
            add
            {
                // The page sends model updates only while someone listens.
                if (_processModelUpdate == null)
                {
                    Bridge.RegisterEvent<string, string, string>(ProcessModelUpdateEventName, OnProcessModelUpdate);
                }
                _processModelUpdate += value;
            }
            remove
            {
                _processModelUpdate -= value;
                if (_processModelUpdate == null)
                {
                    Bridge.UnregisterEvent(ProcessModelUpdateEventName);
                }
            }
        }

        /// <inheritdoc />
        public void UserInteractionChanged(string controlId, string operationKind, string eventType)
        {
            Bridge.SendEventToJS(UserInteractionChangedEventName, _viName, controlId, operationKind, eventType);
        }

        /// <inheritdoc />
        public void PropertyChange(string controlId, JsonValue dataJsonValue)
        {
            Bridge.SendEventToJS(PropertyChangeEventName, _viName, controlId, dataJsonValue.ToString());
        }

        /// <inheritdoc />
        public void PropertyChangeMultiple(JsonArray controlIds, JsonArray dataJsonValues)
        {
            Bridge.SendEventToJS(PropertyChangeMultipleEventName, _viName, controlIds.ToString(), dataJsonValues.ToString());
        }

        /// <inheritdoc />
        public void AddElementToHtml(JsonObject controlSettings, string parentId, string nextModelId)
        {
            Bridge.SendEventToJS(AddElementEventName, controlSettings.ToString(), parentId, nextModelId, _isInitializingPage);
        }

        /// <inheritdoc />
        public void AddOrUpdateHtmlElement(JsonObject controlSettings, string parentId)
        {
            Bridge.SendEventToJS(AddOrUpdateElementEventName, _viName, controlSettings.ToString(), parentId, _isInitializingPage);
        }

        /// <inheritdoc />
        public void RemoveElementFromHtml(string controlId, bool isModelAttached)
        {
            Bridge.SendEventToJS(RemoveElementEventName, controlId, isModelAttached);
        }

        /// <inheritdoc />
        public Task<JsonValue> InvokeHtmlControlFunctionAsync(string controlId, string functionName, JsonValue functionArgs)
        {
            var requestId = _nextInvokeRequestId++;
            var completion = new TaskCompletionSource<JsonValue>();
            _invokeControlFunctionCalls[requestId] = completion;
            Bridge.SendEventToJS(InvokeControlFunctionEventName, requestId.ToString(CultureInfo.InvariantCulture), controlId, functionName, functionArgs?.ToString());
            return completion.Task;
        }

        /// <inheritdoc />
        public void SetPanelPosition(SMPoint position)
        {
            // While a position is still unanswered, the page replaces it rather than queuing another.
            bool overwrite = !_panelPositionSet.Task.IsCompleted;
            Bridge.SendEventToJS(SetPanelPositionEventName, new JsonArray((int)position.X, (int)position.Y).ToString(), overwrite);
        }

        /// <summary>
        /// Returns a task that completes when the page has answered a panel position.
        /// </summary>
        public Task WaitForPanelPositionSetAsync()
        {
            return _panelPositionSet.Task;
        }

        /// <inheritdoc />
        public IDisposable InitializePage()
        {
            return new InitializingPage(this);
        }

        /// <summary>
        /// Switches the service to the page of the renamed VI and waits for it to start again.
        /// </summary>
        /// <param name="newVIName">The new name of the VI.</param>
        public void ReloadVI(string newVIName)
        {
            _viName = newVIName;
            ResetStartedState();
        }

        /// <inheritdoc />
        protected override void OnResetStartedState()
        {
            base.OnResetStartedState();
            if (_panelPositionSet.Task.IsCompleted)
            {
                _panelPositionSet = new TaskCompletionSource<bool>();
            }
        }

        private void OnProcessModelUpdate(IHtmlBridge bridge, string viName, string controlId, string jsonValue)
        {
            _processModelUpdate?.Invoke(this, new EditorUpdateServiceProcessModelUpdateEventArgs
            {
                VIName = viName,
                ControlId = controlId,
                Value = string.IsNullOrEmpty(jsonValue) ? null : JsonValue.Parse(jsonValue),
            });
        }

        private void OnInvokeControlFunctionComplete(IHtmlBridge bridge, string requestId, string value)
        {
            uint id;
            TaskCompletionSource<JsonValue> completion;
            if (!uint.TryParse(requestId, out id) || !_invokeControlFunctionCalls.TryGetValue(id, out completion))
            {
                throw new ArgumentException("Invalid Request ID", nameof(requestId));
            }
            _invokeControlFunctionCalls.Remove(id);
            completion.SetResult(string.IsNullOrEmpty(value) ? null : JsonValue.Parse(value));
        }

        /// <summary>
        /// Marks the page as initializing until it is disposed; scopes are not counted.
        /// </summary>
        private sealed class InitializingPage : IDisposable
        {
            private readonly HtmlEditorUpdateService _service;

            public InitializingPage(HtmlEditorUpdateService service)
            {
                _service = service;
                _service._isInitializingPage = true;
            }

            public void Dispose()
            {
                _service._isInitializingPage = false;
            }
        }
    }
}
