/*
 * Connects a data grid's design-time view model to an HTML page shown in a design browser.
 * Property changes on the model become JSON fragments from HtmlGenerator, which the connection
 * helper pushes to the page; only geometry properties reach the base setter. Column view models
 * are added to or removed from the page as the grid enters or leaves the visual tree, or gains or
 * loses components while in it, with an in-tree flag deciding which path handles each column.
 * Events coming back from the page update the selected column, and the configuration pane commands
 * are reshaped when no column is selected.
 */
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using DataGridColumnsEditorVisualFactory =
    NationalInstruments.Controls.Design.DataGridColumnsEditorVisualFactory;
using TabularControlCommands =
    NationalInstruments.Controls.Design.TabularControlCommands;
using IHtmlEditorUpdateService = NationalInstruments.PanelCommon.Design.IHtmlEditorUpdateService;
using IHtmlPanelEventDispatcher = NationalInstruments.PanelCommon.Design.IHtmlPanelEventDispatcher;
using JsonModelDataTypeSerializer = NationalInstruments.PanelCommon.SourceModel.JsonModelDataTypeSerializer;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Provides a design time abstraction of a data grid view in the context of a compositor.
    /// </summary>
    public class HtmlDataGridViewModel
        : LVDataGridViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// The same string registers the listener in OnInitializedCore and recognises the event in
        /// OnHtmlEvent, so the two stay in step.
        /// </summary>
        private const string DataGridSelectedIndexChangedEventName = "DataGridSelectedIndexChanged";

        /// <summary>
        /// Created in the constructor and used for every JSON update, user-interaction notice and
        /// visual-tree transition sent to the page.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// Gets first refusal in SetProperty, and finishes its pending work in
        /// UserModificationComplete.
        /// </summary>
        private EntangledPropertiesHelper _entangledPropertiesHelper;
        /// <summary>
        /// Set in OnAddedToVisualTree and cleared in PreRemovedFromVisualTree. AddComponent and
        /// RemoveComponent only touch the page while it is true; columns that exist before then are
        /// pushed by AddPendingChildrenViewModels instead.
        /// </summary>
        private bool _isInVisualTree;
        private object _specialView;
        /// <summary>
        /// Reset to true on each ModelPropertyChanged call; OnModelPropertyChanged may clear it to
        /// keep the base handler from running for that one change.
        /// </summary>
        private bool _callBaseModelPropertyChanged;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlDataGridViewModel"/> class.
        /// </summary>
        /// <param name="model">The data grid element</param>
        public HtmlDataGridViewModel(Element model) : base((LVDataGridModel)model)
        {
            // The helper is built before the entangled properties so that both exist before any
            // initialization callback runs.
            _connectionHelper = new HtmlConnectionHelper(this);
            RegisterEntangledProperties();
        }

        /// <summary>
        /// Gets if item is in the visual tree.
        /// </summary>
        public bool IsInVisualTree => _isInVisualTree;

        /// <summary>
        /// Gets the connection helper.
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        private void RegisterEntangledProperties()
        {
            // Ties the data grid type symbol to an array holding only the value symbol.
            _entangledPropertiesHelper = new EntangledPropertiesHelper(
                this,
                LVDataGridModel.DataGridTypeSymbol,
                new[] { LVDataGridModel.ValueSymbol });
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Make sure that the control gets bounds updates since it is a child of a DynamicControl.
            var htmlBoundsUpdateEventService =
                DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>()
                    .FirstOrDefault();
            // When the service is absent, no bounds registration is made and initialization simply
            // continues.
            if (htmlBoundsUpdateEventService != null)
            {
                htmlBoundsUpdateEventService.RegisterForBoundsUpdates(this);
            }

            // Runs after the bounds registration, so the selected-index listener is added last.
            OnInitializedCore();
        }

        /// <summary>
        /// Called when initialized.
        /// </summary>
        private void OnInitializedCore()
        {
            // Register the selected index event.
            var documentEditorEventDispatcher =
                DocumentEditor.QueryService<IHtmlPanelEventDispatcher>()
                    .FirstOrDefault();
            // Without a dispatcher the listener is never registered, and column selections made in
            // the page are not observed.
            if (documentEditorEventDispatcher != null)
            {
                documentEditorEventDispatcher
                    .RegisterEventListener(
                        DataGridSelectedIndexChangedEventName,
                        this);
            }
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            _specialView = null;

            if (_specialView == null)
            {
                _specialView = new Control();
            }

            return _specialView;
        }

        /// <summary>
        /// Handles the property changed event of the model.
        /// </summary>
        /// <param name="modelElement">The model element</param>
        /// <param name="propertyName">The name of the property</param>
        /// <param name="transactionItem">The transaction item</param>
        private void OnModelPropertyChanged(
            Element modelElement,
            string propertyName,
            TransactionItem transactionItem)
        {
            // Only column models changed through a property-expression set or replace transaction
            // clear the flag. For example, replacing a column's expression skips base handling,
            // while any change to the grid model itself still reaches the base.
            if (modelElement is HtmlDataGridColumnModel &&
                (transactionItem is
                    PropertyExpressionSetTransactionItem ||
                transactionItem is
                    PropertyExpressionReplaceValueTransactionItem))
            {
                _callBaseModelPropertyChanged = false;
            }
        }

        /// <summary>
        /// Update the read only directionality on Html.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject directionalityJson;
            // Execution hints are used here, as in SetProperty and SetViewFontFromModel, so every
            // JSON fragment is generated the same way.
            var context =
                new HtmlGenerationContext(
                    HtmlGenerationHints.ExecutionHints);
            // When the generator yields nothing, the page is left unchanged.
            if (HtmlGenerator.TryGenerateReadOnlyJson(
                        Model,
                        context,
                        out directionalityJson))
            {
                ConnectionHelper.UpdateProperty(directionalityJson);
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(
            Element modelElement,
            string propertyName,
            TransactionItem transactionItem)
        {
            // Only the directionality property of the grid itself triggers a read-only refresh; a
            // property with the same name on a column does not.
            if (modelElement == Model &&
                propertyName ==
                IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            // Resetting before each dispatch keeps a suppression from an earlier change from
            // carrying over.
            _callBaseModelPropertyChanged = true;
            OnModelPropertyChanged(
                modelElement,
                propertyName,
                transactionItem);

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(
                    modelElement,
                    propertyName,
                    transactionItem);
            }
        }

        /// <inheritdoc />
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            // The base completes first, then the entangled helper handles the work deferred by
            // SetProperty.
            _entangledPropertiesHelper.HandleUserModificationComplete();
        }

        /// <inheritdoc />
        protected override void SetProperty(
            PropertySymbol identifier,
            object value)
        {
            // A set consumed by the entangled helper skips JSON generation, OnSetProperty and the
            // base setter. NeedUserModificationComplete makes sure UserModificationComplete runs
            // later so the helper can finish.
            if (_entangledPropertiesHelper.HandleSetProperty(identifier, value))
            {
                NeedUserModificationComplete();
                return;
            }

            // Extras, and any set made while the proxied object is initializing, skip the page
            // update. They still pass through OnSetProperty and the geometry forwarding below.
            if (identifier != HtmlDataGridModel.ExtrasSymbol &&
                !IsInitializingProxiedObject)
            {
                JsonObject propertyJson;
                var context =
                    new HtmlGenerationContext(
                        HtmlGenerationHints.ExecutionHints);
                if (HtmlGenerator.TryGeneratePropertyJson(
                        Model,
                        identifier,
                        context,
                        out propertyJson))
                {
                    ConnectionHelper.UpdateProperty(propertyJson);
                }
            }

            // Runs for every property not consumed by the entangled helper, including Extras.
            OnSetProperty(identifier, value, ConnectionHelper);

            // Only Width, Height, Left and Top reach base.SetProperty; every other property is
            // applied to the page alone.
            switch (identifier.Name)
            {
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    {
                        base.SetProperty(identifier, value);
                        break;
                    }
            }
        }

        /// <inheritdoc/>
        public void DoSetProperty(
            PropertySymbol identifier,
            object value)
        {
            // Bypasses the entangled helper, JSON generation and the geometry filter, and sets the
            // property straight through the base.
            base.SetProperty(identifier, value);
        }

        /// <inheritdoc />
        public bool CanSetToControl => true;

        /// <inheritdoc />
        public void AddElementToHtml()
        {
            // The cast throws if the element is not an HtmlDataGridModel.
            var htmlDataGridModel = (HtmlDataGridModel)Element;
            _connectionHelper.AddElementToHtml(htmlDataGridModel);
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base call, so any AddComponent reached during base
            // handling already treats the grid as in the tree.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <inheritdoc />
        public override void BeginInteractiveOperation(
            InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(
                kind,
                ConnectionHelperUserInteractionEvent.Start);
        }

        /// <inheritdoc />
        public override void EndInteractiveOperation(
            InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(
                kind,
                ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Sends the start or end of a move or resize to the page for both the grid and its own
        /// label, so the two stay aligned while dragging.
        /// </summary>
        private void UserInteractionChanged(
            InteractiveOperationKind operationKind,
            ConnectionHelperUserInteractionEvent eventType)
        {
            // Calling UserInteractionChanged either when this is resizing or moving.
            _connectionHelper.UserInteractionChanged(
                operationKind,
                eventType);

            // Control changes to the Html Label control.
            // This is because Data grids already contain a label control.
            var htmlDataGridModel =
                ((HtmlDataGridModel)this.Element).ToPanelControl();
            var htmlLabelModel =
                htmlDataGridModel.Label as HtmlLabelModel;
            var htmlLabelViewModel =
                (IHtmlViewModel)EditControl.TryGetViewModelForModel(htmlLabelModel);
            // When no view model is found for the label, only the grid itself is notified.
            htmlLabelViewModel?.ConnectionHelper.UserInteractionChanged(
                operationKind,
                eventType);
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // If there is no document editor or no browser service, the presenter receives a null
            // design browser.
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>()
                    .FirstOrDefault();
            }

            return new HtmlContentPresenter(htmlBrowser?.DesignBrowser,
                (FrameworkElement)proxiedElement);
        }

        /// <inheritdoc />
        protected override void SetViewFontFromModel()
        {
            JsonObject fontJson;
            var context = new HtmlGenerationContext(
                HtmlGenerationHints.ExecutionHints);
            // Fonts go to the page as JSON instead of being applied to a WPF view.
            if (HtmlGenerator.TryGenerateFontJson(
                        Model,
                        context,
                        out fontJson))
            {
                ConnectionHelper.UpdateProperty(fontJson);
            }
        }

        private void OnPreRemovedFromVisualTree()
        {
            // Each HTML column is removed from the page before the connection helper tears down
            // the grid. The flag is already false at this point, so a RemoveComponent during
            // teardown does not remove a column a second time.
            foreach (var columnModel in LVDataGridModel.Columns)
            {
                // Verify HTML data grid column view model.
                if (EditControl
                        .TryGetViewModelForModel(columnModel) is
                    HtmlDataGridColumnViewModel columnViewModel)
                {
                    ColumnRemoved(columnViewModel);
                }
            }
        }

        /// <inheritdoc />
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Order matters: the base runs first, then the flag is cleared, then the columns are
            // removed, and the helper goes last.
            _isInVisualTree = false;
            OnPreRemovedFromVisualTree();
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Handle the html event.
        /// </summary>
        /// <param name="eventName">The name of the event.</param>
        /// <param name="eventData">The event parameter.</param>
        private void OnHtmlEvent(string eventName, JsonValue eventData)
        {
            if (eventName == DataGridSelectedIndexChangedEventName)
            {
                // -1 means no column; a payload that is not an integer leaves it at -1, which
                // clears the selection.
                var columnIndex = -1;
                try
                {
                    columnIndex = (int)eventData;
                }
                catch (InvalidCastException)
                {
                }

                // Accepts -1 or an index that matches some column's Index. For example, with
                // columns indexed 0, 1 and 2, an event carrying 5 is ignored, while an event
                // carrying 1 selects that column.
                if (columnIndex == -1 || LVDataGridModel
                        .Columns
                        .Any(x => x.Index == columnIndex))
                {
                    SelectedColumnIndex = columnIndex;
                    // A forced refresh lets CreateCommandContent switch between grid-level and
                    // column-level content, since it checks SelectedColumn.
                    EditSite.RefreshCommandContent(
                        RefreshCommandOption.ForceRefresh);
                }
            }
        }

        /// <inheritdoc/>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
            OnHtmlEvent(eventName, eventData);
        }

        /// <inheritdoc />
        public ContentId Identifier => ((Content)Element).Identifier;

        /// <inheritdoc />
        public IElementServices ElementServices => Element.ElementServices;

        /// <inheritdoc />
        public bool IsAllowedInArrays => false;

        /// <summary>
        /// Queried on each access, so callers must handle a null result.
        /// </summary>
        private IHtmlEditorUpdateService EditorUpdateService
        {
            get
            {
                return this.DocumentEditor.QueryService<IHtmlEditorUpdateService>()
                    .FirstOrDefault();
            }
        }

        private void UpdateColumnFieldsAndIndices()
        {
            var editorUpdateService = EditorUpdateService;
            if (editorUpdateService != null)
            {
                // Create runtime ids array.
                JsonArray columnIdArray = new JsonArray();
                JsonArray columnJsonArray = new JsonArray();

                // Create array with the index and field name.
                var htmlDataGridColumnModel =
                    LVDataGridModel.Columns.OfType<HtmlDataGridColumnModel>();
                // Columns that are not HtmlDataGridColumnModel are skipped in both arrays, so the
                // arrays stay aligned.
                foreach (HtmlDataGridColumnModel columnModel in
                         htmlDataGridColumnModel)
                {
                    columnIdArray.Add(
                        new JsonPrimitive(
                            HtmlRuntimeIdentifierHelpers
                                .GetHtmlRuntimeIdentifier(
                                    columnModel)));
                    columnJsonArray.Add(columnModel.SerializeIndexAndFieldName());
                }

                // All columns are sent in one batched call instead of one update per column.
                editorUpdateService.PropertyChangeMultiple(columnIdArray,
                    columnJsonArray);
            }
        }

        /// <inheritdoc />
        public override void Deselect(
            bool wasHardSelected,
            bool deselectSoftSelectionOnly)
        {
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);

            // A deselect limited to the soft selection leaves the page's column selection alone;
            // otherwise the page is told that no column is selected (-1).
            if (!deselectSoftSelectionOnly)
            {
                var selectedColumnJson = new JsonObject();
                selectedColumnJson["selectedColumn"] =
                    JsonModelDataTypeSerializer.SerializeInt(-1);
                ConnectionHelper.UpdateProperty(selectedColumnJson);
            }
        }

        /// <inheritdoc />
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();

            // Pending columns are pushed before the helper enters edit mode.
            AddPendingChildrenViewModels();

            _connectionHelper.SetIsInEditMode();
        }

        /// <summary>
        /// Add pending children view models.
        /// </summary>
        /// <remarks>
        /// This must be done in PostAddedToVisualTree, because when the data grid is
        /// beind created, the DataGridViewModel.AddComponent is called while the visual
        /// tree is being updated still.
        /// Because of this that gets called, we fail to get the view model for the
        /// column model.
        /// </remarks>
        private void AddPendingChildrenViewModels()
        {
            // Every HTML column view model that exists once the grid is in the tree is added to
            // the page here.
            foreach (var columnModel in LVDataGridModel.Columns)
            {
                // Verify HTML data grid column view model.
                if (EditControl
                        .TryGetViewModelForModel(columnModel) is
                    HtmlDataGridColumnViewModel columnViewModel)
                {
                    ColumnAdded(columnViewModel);
                }
            }
        }

        /// <inheritdoc />
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            base.AddComponent(componentViewModel);

            // Verify HTML data grid column.
            if (componentViewModel is HtmlDataGridColumnViewModel
                    columnViewModel &&
                _isInVisualTree)
            {
                ColumnAdded(columnViewModel);
            }
        }

        /// <inheritdoc />
        public override void RemoveComponent(
            IUIViewModel componentViewModel)
        {
            base.RemoveComponent(componentViewModel);

            // Verify HTML data grid column.
            if (componentViewModel is HtmlDataGridColumnViewModel
                    columnViewModel &&
                _isInVisualTree)
            {
                ColumnRemoved(columnViewModel);
            }
        }

        /// <summary>
        /// Gets a column's width as the page shows it. Not an override: 362's grid base of this generation reads its
        /// columns' widths from its own WPF grid.
        /// </summary>
        protected async Task<double> GetColumnViewActualWidthAsync(
            LVDataGridColumnModel columnModel,
            bool checkAbsolute)
        {
            // Asks the page for its current column widths and picks the one at the column's
            // position in the model's column list.
            const string getColumnWidthFunctionName = "getColumnWidths";
            var columnWidths = await ConnectionHelper
                .TriggerHtmlControlFunctionAsync(ConnectionHelper.HtmlId,
                    getColumnWidthFunctionName);

            var columnIndex =
                LVDataGridModel.Columns.IndexOf(columnModel);

            // Falls back to the model's width when the page returns nothing or too few entries.
            // For example, with three columns and two widths returned, index 2 is greater than 1,
            // so the model width is used.
            if (columnWidths == null || columnIndex > columnWidths.Count - 1)
            {
                return columnModel.Width.Value;
            }

            return (double)columnWidths[columnIndex];
        }

        private void ColumnAdded(
            HtmlDataGridColumnViewModel columnViewModel)
        {
            // The column's view must exist before the column can be added to the page.
            columnViewModel.EnsureViewCreated();
            columnViewModel.AddToHtml();
        }

        private void ColumnRemoved(
            HtmlDataGridColumnViewModel columnViewModel)
        {
            columnViewModel.RemoveFromHtml();
        }

        /// <inheritdoc />
        public override void CreateCommandContent(
            ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            // Grid-level configuration applies only while no column is selected; otherwise the
            // base content stays as is.
            if (SelectedColumn == null)
            {
                // The inherited column, header and grid-line commands are removed, and the
                // HTML-specific commands are added in their place.
                using (context.AddConfigurationPaneContent())
                {
                    context.Remove(TabularControlCommands.HeaderStyleGroupCommand);
                    context.Remove(DataGridCommands.EditDataGridColumnsCommand);
                    context.Remove(
                        DataGridCommands.ColumnWidthStretchOptionCommand);
                    context.Remove(
                        DataGridCommands.LockColumnSeparatorsCommand);
                    context.Remove(
                        TabularControlCommands.ShowGridLinesCommand);

                    using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                    {
                        // The column editor appears only when exactly one item is selected.
                        if (context.Selection.HasExactly(1))
                        {
                            context.Add(
                                HtmlDataGridCommands.EditDataGridColumnsCommand,
                                DataGridColumnsEditorVisualFactory
                                    .ForConfigurationPane);
                        }

                        // Row height accepts values from 1 up to double.MaxValue, starts at 1, and
                        // shows stepping buttons.
                        context.Add(
                            HtmlDataGridCommands.RowHeightCommand,
                            new NumericTextBoxFactory(
                                PFTypes.Double,
                                NationalInstruments.Controls
                                    .Range.Create(1.0, double.MaxValue),
                                defaultValue: 1.0,
                                showButtons: true));
                    }

                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        context.Add(
                            HtmlDataGridCommands.AllowPagingCommand,
                            CheckBoxFactory.ForConfigurationPane);
                        context.Add(
                            HtmlDataGridCommands.AllowFilteringCommand,
                            CheckBoxFactory.ForConfigurationPane);
                        context.Add(
                            HtmlDataGridCommands.AllowGroupingCommand,
                            CheckBoxFactory.ForConfigurationPane);
                        context.Add(
                            HtmlDataGridCommands.ShowAddRowsToolBarCommand,
                            CheckBoxFactory.ForConfigurationPane);
                        context.Add(CommandHelpers.SeparatorItem);
                    }
                }
            }
        }

        /// <summary>
        /// Called when a property is set.
        /// </summary>
        /// <param name="symbol">The symbol identifying the property.</param>
        /// <param name="value">The value of the property.</param>
        /// <param name="connectionHelper">The connectionHelper.</param>
        private void OnSetProperty(
            PropertySymbol symbol,
            object value,
            IHtmlConnectionHelper connectionHelper)
        {
            // A change of data grid type resends each column's runtime id along with its index and
            // field name.
            if (symbol == LVDataGridModelBase.DataGridTypeSymbol)
            {
                UpdateColumnFieldsAndIndices();
            }
        }
    }
}
