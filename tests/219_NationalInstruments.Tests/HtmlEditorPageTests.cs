/*
 * Puts HTML control view models into a designer whose edit control is also the page update
 * service, so each message a view model sends to the page can be checked as a recorded string.
 * RecordingEditControl appends a string to Messages for each page call the tests watch. Its other
 * members return fixed results, and its events ignore handlers. CreateInEditor builds a host with
 * one IProvideViewModels export chosen by the test, adds the model in a transaction, and wraps the
 * recording control in a DesignerEditControlViewModel. Each provider class here makes a view model
 * for only one model type. The tests drive a view model through interactive operations, HTML
 * events, commands or model changes, then compare the recorded messages or model state, using Undo
 * to confirm one command made one step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Json;
using System.Linq;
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
        /// <summary>
        /// Default provider for CreateInEditor: it builds view models only for hyperlinks.
        /// </summary>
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
            /// <summary>
            /// Messages are kept in the order they were sent, which the sequence assertions rely
            /// on.
            /// </summary>
            public List<string> Messages { get; } = new List<string>();

            /// <summary>
            /// The accessors discard handlers, so none of these events is ever raised during a
            /// test.
            /// </summary>
            public event EventHandler<UpdateServiceProcessInternalEventEventArgs> ProcessInternalEvent { add { } remove { } }

            public event EventHandler<UpdateServiceBoundsUpdateEventArgs> BoundsUpdate { add { } remove { } }

            public event EventHandler<EditorUpdateServiceProcessModelUpdateEventArgs> ProcessModelUpdate { add { } remove { } }

            public Task WaitForStartedAsync() => Task.FromResult(true);

            public void ResetStartedState() => Messages.Add("Reset");

            public Task<JsonValue> GetPropertyValueAsync(string controlId, string querySelector, string propertyName) => Task.FromResult<JsonValue>(null);

            public Task<bool> ControlExistsAsync(string controlId) => Task.FromResult(true);

            public Task<int> IndexOfControlAsync(string controlId) => Task.FromResult(0);

            /// <summary>
            /// Recorded as "id kind event", for example "&lt;id&gt; Move Start" when a move begins.
            /// </summary>
            public void UserInteractionChanged(string controlId, string operationKind, string eventType) => Messages.Add($"{controlId} {operationKind} {eventType}");

            /// <summary>
            /// Recorded as the id, a space, and the JSON text, which the tree test matches against
            /// a readOnly object.
            /// </summary>
            public void PropertyChange(string controlId, JsonValue dataJsonValue) => Messages.Add($"{controlId} {dataJsonValue}");

            public void PropertyChangeMultiple(JsonArray controlIds, JsonArray dataJsonValues) => Messages.Add("PropertyChangeMultiple");

            public void AddElementToHtml(JsonObject controlSettings, string parentId, string nextModelId) => Messages.Add("AddElement");

            public void AddOrUpdateHtmlElement(JsonObject controlSettings, string parentId) => Messages.Add("AddOrUpdateElement");

            public void RemoveElementFromHtml(string controlId, bool isModelAttached) => Messages.Add("RemoveElement");

            public Task<JsonValue> InvokeHtmlControlFunctionAsync(string controlId, string functionName, JsonValue functionArgs) => Task.FromResult<JsonValue>(null);

            public void SetPanelPosition(SMPoint position) => Messages.Add("SetPanelPosition");

            /// <summary>
            /// Returns null, so no page scope is created.
            /// </summary>
            public IDisposable InitializePage() => null;
        }

        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class TestLegendViewModels : IProvideViewModels
        {
            public IElementViewModel CreateViewModel(Element model) => model is HtmlPlotLegendModel ? new HtmlPlotLegendViewModel(model) : null;

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
            {
            }
        }

        /// <summary>
        /// The provider defaults to the hyperlink one. The cast to T throws if the chosen provider
        /// does not build that view model type, and page hands back the recording control that
        /// receives the messages.
        /// </summary>
        private static T CreateInEditor<T>(UIModel model, out RecordingEditControl page, Type provider = null)
            where T : class, IElementViewModel
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(HtmlTestDefinition), provider ?? typeof(TestHtmlViewModels)));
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
            // The page addresses controls by the connection helper's HTML id, so the expected
            // messages are built from it.
            var id = viewModel.ConnectionHelper.HtmlId;

            viewModel.BeginInteractiveOperation(InteractiveOperationKind.Move);
            viewModel.EndInteractiveOperation(InteractiveOperationKind.Move);

            // Exactly two messages arrive, start before end, and nothing else is sent.
            Assert.Equal(new[] { $"{id} Move Start", $"{id} Move End" }, page.Messages);
        }

        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class TestDataGridViewModels : IProvideViewModels
        {
            public IElementViewModel CreateViewModel(Element model) => model is HtmlDataGridModel ? new HtmlDataGridViewModel(model) : null;

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
            {
            }
        }

        [Fact]
        public void AColumnChosenInThePageGetsItsAggregatesTurnedOnWithAFirstAggregateInOneUndoStep()
        {
            // Two columns: name keeps the default element, while price gets a numeric text box and
            // a double value type, so only price can show aggregates.
            var grid = HtmlDataGridModel.Create(ElementCreateInfo.ForNew);
            var name = (HtmlDataGridColumnModel)grid.CreateColumnModel();
            grid.InsertColumn(name);
            var price = (HtmlDataGridColumnModel)grid.CreateColumnModel();
            price.ColumnElement = HtmlNumericTextBoxModel.Create(ElementCreateInfo.ForNew);
            price.ValueType = NationalInstruments.DataTypes.PFTypes.Double;
            grid.InsertColumn(price);
            var viewModel = CreateInEditor<HtmlDataGridViewModel>(grid, out var page, typeof(TestDataGridViewModels));
            // Gives the recording page a DocumentEditSite before the command runs.
            page.SetValue(DocumentEditSite.EditSiteProperty, new DocumentEditSite(null));
            var selection = new IViewModel[] { viewModel };
            var command = (NationalInstruments.Controls.Shell.ShellSelectionCommand)HtmlDataGridCommands.ColumnAggregatesCommand;
            var parameter = new CheckableCommandParameter();

            // No column has been chosen in the page yet, so the command is unavailable.
            Assert.False(command.CanExecute(parameter, selection, null, null));
            // The page's selection event carries the chosen column's index; price was inserted
            // second, so this is 1.
            viewModel.HandleHtmlEvent("DataGridSelectedIndexChanged", new JsonPrimitive(price.Index));
            Assert.True(command.CanExecute(parameter, selection, null, null));
            // CanExecute reports unchecked because price's aggregates are still off.
            Assert.False(parameter.IsChecked);
            parameter.IsChecked = true;
            // Executing with IsChecked set turns aggregates on and adds one aggregate to the
            // column.
            command.Execute(parameter, selection, null, null);

            Assert.True(price.AggregatesEnabled);
            Assert.Single(price.Aggregates.Aggregates);
            // One Undo reverts both changes, leaving no aggregates object at all.
            Assert.True(grid.TransactionManager.Undo());
            Assert.False(price.AggregatesEnabled);
            Assert.Null(price.Aggregates);
            // Choosing the name column, which cannot show aggregates, makes the command
            // unavailable again.
            viewModel.HandleHtmlEvent("DataGridSelectedIndexChanged", new JsonPrimitive(name.Index));
            Assert.False(command.CanExecute(parameter, selection, null, null));
        }
    
        [Fact]
        public void APlotLegendsInteractiveOperationIsToldToThePage()
        {
            // Uses the legend provider in place of the default hyperlink one.
            var viewModel = CreateInEditor<HtmlPlotLegendViewModel>(HtmlPlotLegendModel.Create(ElementCreateInfo.ForNew), out var page, typeof(TestLegendViewModels));
            var id = viewModel.ConnectionHelper.HtmlId;

            viewModel.BeginInteractiveOperation(InteractiveOperationKind.Resize);
            viewModel.EndInteractiveOperation(InteractiveOperationKind.Resize);

            // The same start and end messages are sent, here for a resize.
            Assert.Equal(new[] { $"{id} Resize Start", $"{id} Resize End" }, page.Messages);
        }

        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class TestTreeViewModels : IProvideViewModels
        {
            /// <summary>
            /// Matches the TreeControlModel from the controls source model and wraps it in the HTML
            /// tree view model.
            /// </summary>
            public IElementViewModel CreateViewModel(Element model) => model is NationalInstruments.Controls.SourceModel.TreeControlModel ? new HtmlTreeControlViewModel(model) : null;

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
            {
            }
        }

        [Fact]
        public void ATreeControlMadeAnIndicatorTellsThePageItIsReadOnly()
        {
            var tree = NationalInstruments.Controls.SourceModel.TreeControlModel.Create(ElementCreateInfo.ForNew);
            var viewModel = CreateInEditor<HtmlTreeControlViewModel>(tree, out var page, typeof(TestTreeViewModels));
            // The HTML tree view model offers a TreeControlCommonViewModel service over the same
            // model.
            Assert.Same(tree, viewModel.QueryService<NationalInstruments.Controls.Design.TreeControlCommonViewModel>().First().Model);

            // The directionality change is made in its own transaction, the way an edit in the
            // editor would be.
            tree.TransactionManager.TransactTopLevel("Indicator", TransactionPurpose.User, () => tree.Directionality = Directionality.Indicator);

            // The doubled braces are literal braces in the interpolated string, so the expected
            // message is the id followed by the readOnly JSON.
            Assert.Contains($"{viewModel.ConnectionHelper.HtmlId} {{\"readOnly\": true}}", page.Messages);
        }
    }
}
