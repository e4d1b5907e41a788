/*
 * Builds a designer over a recording edit control and a single test control, then checks what the
 * control's view model sends to the page. A view model provider exported for the edit control
 * makes the HTML view model for the test control. The edit control records each page call as a
 * text message, and the test compares that list exactly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Json;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The HTML panel's editor: the view models of its controls tell the page of the user's interactive operations and
    // send it no property while their views are being made.
    public class HtmlEditorTests
    {
        /// <summary>
        /// Adds nothing to its base. It exists so the provider returns a known type that the test
        /// can cast to.
        /// </summary>
        public sealed class TestHtmlViewModel : HtmlVisualViewModel
        {
            public TestHtmlViewModel(Element model)
                : base(model)
            {
            }
        }

        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class TestHtmlViewModels : IProvideViewModels
        {
            /// <summary>
            /// Returns null for any model other than the test control.
            /// </summary>
            public IElementViewModel CreateViewModel(Element model) => model is PanelTestControl ? new TestHtmlViewModel(model) : null;

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
            {
            }
        }

        // An HTML panel's edit control whose update service records the messages sent to the page (the edit control
        // is its own first service).
        private sealed class RecordingEditControl : DocumentEditControl, IHtmlEditorUpdateService
        {
            /// <summary>
            /// Holds the messages in the order the calls arrive.
            /// </summary>
            public List<string> Messages { get; } = new List<string>();

            /// <summary>
            /// The events accept handlers and discard them, so none is ever raised.
            /// </summary>
            public event EventHandler<UpdateServiceProcessInternalEventEventArgs> ProcessInternalEvent { add { } remove { } }

            public event EventHandler<UpdateServiceBoundsUpdateEventArgs> BoundsUpdate { add { } remove { } }

            public event EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> ProcessModelUpdate { add { } remove { } }

            /// <summary>
            /// Reports the page as already started.
            /// </summary>
            public Task WaitForStartedAsync() => Task.FromResult(true);

            public void ResetStartedState() => Messages.Add("Reset");

            public Task<JsonValue> GetPropertyValueAsync(string controlId, string querySelector, string propertyName) => Task.FromResult<JsonValue>(null);

            public Task<bool> ControlExistsAsync(string controlId) => Task.FromResult(true);

            public Task<int> IndexOfControlAsync(string controlId) => Task.FromResult(0);

            /// <summary>
            /// Writes "&lt;id&gt; &lt;kind&gt; &lt;event&gt;", which is the form the test expects,
            /// such as "&lt;id&gt; Move Start".
            /// </summary>
            public void UserInteractionChanged(string controlId, string operationKind, string eventType) => Messages.Add($"{controlId} {operationKind} {eventType}");

            public void PropertyChange(string controlId, JsonValue dataJsonValue) => Messages.Add($"{controlId} PropertyChange");

            public void PropertyChangeMultiple(JsonArray controlIds, JsonArray dataJsonValues) => Messages.Add("PropertyChangeMultiple");

            public void AddElementToHtml(JsonObject controlSettings, string parentId, string nextModelId) => Messages.Add("AddElement");

            public void AddOrUpdateHtmlElement(JsonObject controlSettings, string parentId) => Messages.Add("AddOrUpdateElement");

            public void RemoveElementFromHtml(string controlId, bool isModelAttached) => Messages.Add("RemoveElement");

            public Task<JsonValue> InvokeHtmlControlFunctionAsync(string controlId, string functionName, JsonValue functionArgs) => Task.FromResult<JsonValue>(null);

            public void SetPanelPosition(SMPoint position) => Messages.Add("SetPanelPosition");

            public IDisposable InitializePage() => null;
        }

        private static (TestHtmlViewModel viewModel, RecordingEditControl page) CreateHtmlControlInEditor()
        {
            // TestHtmlViewModels is in the catalog so that the designer finds the provider.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PanelTestDefinition), typeof(TestHtmlViewModels)));
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            var control = new PanelTestControl();
            file.TransactionManager.TransactTopLevel("Control", TransactionPurpose.User, () => definition.AddComponent(control));
            var page = new RecordingEditControl();
            var designer = new DesignerEditControlViewModel(page) { Definition = definition };
            // The cast relies on the provider above; the view model is created with no parent.
            var viewModel = (TestHtmlViewModel)designer.FindOrCreateViewModelForModel(null, control);
            return (viewModel, page);
        }

        [Fact]
        public void AnInteractiveOperationOnAnHtmlControlIsToldToThePageWhenItStartsAndEnds()
        {
            var (viewModel, page) = CreateHtmlControlInEditor();
            // The id the page knows the control by, which starts each expected message.
            var id = viewModel.ConnectionHelper.HtmlId;

            viewModel.BeginInteractiveOperation(InteractiveOperationKind.Move);
            viewModel.EndInteractiveOperation(InteractiveOperationKind.Move);

            // Exact equality also proves that nothing else was sent, including while the view
            // model was being created.
            Assert.Equal(new[] { $"{id} Move Start", $"{id} Move End" }, page.Messages);
        }
    }
}
