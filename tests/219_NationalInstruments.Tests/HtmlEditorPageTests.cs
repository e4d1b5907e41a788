using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Json;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    // What the HTML controls' view models tell the editor's page, through their own connection helpers.
    public class HtmlEditorPageTests
    {
        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class TestHtmlViewModels : IProvideViewModels
        {
            public IElementViewModel CreateViewModel(Element model) => model is HtmlHyperlinkControlModel ? new HtmlHyperlinkControlViewModel(model) : null;

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
            {
            }
        }

        // An editor whose page records the messages it is sent (the edit control is its own first service).
        private sealed class RecordingEditControl : DocumentEditControl, IHtmlEditorUpdateService
        {
            public List<string> Messages { get; } = new List<string>();

            public event EventHandler<UpdateServiceProcessInternalEventEventArgs> ProcessInternalEvent { add { } remove { } }

            public event EventHandler<UpdateServiceBoundsUpdateEventArgs> BoundsUpdate { add { } remove { } }

            public event EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> ProcessModelUpdate { add { } remove { } }

            public Task WaitForStartedAsync() => Task.FromResult(true);

            public void ResetStartedState() => Messages.Add("Reset");

            public Task<JsonValue> GetPropertyValueAsync(string controlId, string querySelector, string propertyName) => Task.FromResult<JsonValue>(null);

            public Task<bool> ControlExistsAsync(string controlId) => Task.FromResult(true);

            public Task<int> IndexOfControlAsync(string controlId) => Task.FromResult(0);

            public void UserInteractionChanged(string controlId, string operationKind, string eventType) => Messages.Add($"{controlId} {operationKind} {eventType}");

            public void PropertyChange(string controlId, JsonValue dataJsonValue) => Messages.Add($"{controlId} {dataJsonValue}");

            public void PropertyChangeMultiple(JsonArray controlIds, JsonArray dataJsonValues) => Messages.Add("PropertyChangeMultiple");

            public void AddElementToHtml(JsonObject controlSettings, string parentId, string nextModelId) => Messages.Add("AddElement");

            public void AddOrUpdateHtmlElement(JsonObject controlSettings, string parentId) => Messages.Add("AddOrUpdateElement");

            public void RemoveElementFromHtml(string controlId, bool isModelAttached) => Messages.Add("RemoveElement");

            public Task<JsonValue> InvokeHtmlControlFunctionAsync(string controlId, string functionName, JsonValue functionArgs) => Task.FromResult<JsonValue>(null);

            public void SetPanelPosition(SMPoint position) => Messages.Add("SetPanelPosition");

            public IDisposable InitializePage() => null;
        }

        private static T CreateInEditor<T>(UIModel model, out RecordingEditControl page)
            where T : class, IElementViewModel
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(HtmlTestDefinition), typeof(TestHtmlViewModels)));
            var definition = new HtmlTestDefinition();
            var file = SourceFile.Create(host, definition);
            file.TransactionManager.TransactTopLevel("Control", TransactionPurpose.User, () => definition.AddComponent(model));
            page = new RecordingEditControl();
            var designer = new DesignerEditControlViewModel(page) { Definition = definition };
            return (T)designer.FindOrCreateViewModelForModel(null, model);
        }

        [Fact]
        public void AHyperlinksInteractiveOperationIsToldToThePageWhenItStartsAndEnds()
        {
            var viewModel = CreateInEditor<HtmlHyperlinkControlViewModel>(HtmlHyperlinkControlModel.Create(ElementCreateInfo.ForNew), out var page);
            var id = viewModel.ConnectionHelper.HtmlId;

            viewModel.BeginInteractiveOperation(InteractiveOperationKind.Move);
            viewModel.EndInteractiveOperation(InteractiveOperationKind.Move);

            Assert.Equal(new[] { $"{id} Move Start", $"{id} Move End" }, page.Messages);
        }
    }
}
