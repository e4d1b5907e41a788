/*
 * Mirrors a Cartesian axis from the designer into an HTML page and gives it no native visuals of
 * its own. Model property changes are turned into JSON by HtmlGenerator and sent through an
 * HtmlConnectionHelper that the constructor creates. Only Width, Height, Left and Top also reach
 * the base view model's SetProperty. The in-tree flag is set in OnAddedToVisualTree and cleared in
 * PreRemovedFromVisualTree, around the helper's own attach and detach calls. Adding or removing
 * grid-line or labeled-division components under the axis resends the matching axis property, and
 * interactive operations go to both the axis and its label.
 */
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DynamicProperties;
using System.Json;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Html Implementation of CartesianAxisViewModel.
    /// </summary>
    public class HtmlCartesianAxisViewModel : Restricted.Controls.LabVIEW.Design.Designer.CartesianAxisViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created once in the constructor and owned by this view model; every JSON update, HTML
        /// add and interaction notice below goes through it.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// True from OnAddedToVisualTree until PreRemovedFromVisualTree; exposed read-only through
        /// IsInVisualTree.
        /// </summary>
        private bool _isInVisualTree;
        /// <summary>
        /// Holds the placeholder returned by CreateView.
        /// </summary>
        private object _specialView;

        /// <summary>
        /// Indicates if the component is in the visual tree.
        /// </summary>
        public bool IsInVisualTree
        {
            get { return _isInVisualTree; }
        }

        /// <inheritdoc />
        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }
        
        /// <inheritdoc />
        public HtmlCartesianAxisViewModel(Element model)
            : base((CartesianAxisModel)model)
        {
            // Built here so that every later member can use the helper without checking it for
            // null.
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            // Each call returns a new, empty WPF Control, so the axis has no native visuals of its
            // own.
            _specialView = null;
            if (_specialView == null)
            {
                _specialView = new Control();
            }
            
            return _specialView;
        }

        /// <inheritdoc />
        public void UpdateReadOnly()
        {
            // When TryGenerateReadOnlyJson returns false, nothing is sent to the HTML side.
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.IncludeAllDispatchables);
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, generationContext,
                out var readOnlyJson))
                ConnectionHelper.UpdateProperty(readOnlyJson);
        }

        private bool _callBaseModelPropertyChanged;

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A directionality change resends the read-only JSON before the base handler runs. The
            // reference check makes notifications from other elements, such as grid lines, skip
            // this step.
            if (ReferenceEquals(modelElement, Model) && propertyName == IDirectionalControlConstants.DirectionalityName)
                UpdateReadOnly();

            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Sets a model property.
        /// We override SetProperty so that commands can set properties without being public.
        /// </summary>
        /// <param name="identifier">the property identifier</param>
        /// <param name="value">the value</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            JsonObject jsonOutput;

            // No JSON is sent for the Extras symbol, and none is sent while the proxied object is
            // initializing. In that case only OnSetProperty and the layout switch below run.
            if (identifier != HtmlCartesianAxisModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                var generationContext = new HtmlGenerationContext(HtmlGenerationHints.IncludeAllDispatchables);
                var generated = HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext,
                    out jsonOutput);
                if (generated)
                {
                    ConnectionHelper.UpdateProperty(jsonOutput);
                }
            }

            // Runs for every identifier, including Extras and during initialization, and receives
            // the helper so it can send updates of its own.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Only the four layout properties also reach the base SetProperty. For example, a
            // change to MajorDivisions ends after the JSON push, while a change to Width is also
            // applied by the base view model.
            switch (identifier.Name)
            {
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc />
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Skips both the JSON push and the layout filter and hands the value straight to the
            // base SetProperty. The font methods below rely on this.
            base.SetProperty(identifier, value);
        }

        /// <inheritdoc />
        public bool CanSetToControl
        {
            get { return true; }
        }

        /// <inheritdoc />
        public void AddElementToHtml()
        {
            // The cast throws InvalidCastException if Element is not an HtmlCartesianAxisModel.
            var cartesianAxisModel = (HtmlCartesianAxisModel)Element;
            _connectionHelper.AddElementToHtml(cartesianAxisModel);
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base and helper calls, so code they trigger already sees
            // the axis as in the tree.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <inheritdoc />
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // The base handler runs first, then Start is forwarded. EndInteractiveOperation does
            // the same with End.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <inheritdoc />
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);
            
            // Also send the label resizing notifications
            var model = (HtmlCartesianAxisModel)Element;
            // If the label is not an HtmlLabelModel, or its view model is not an
            // IHtmlComponentViewModel, labelVM is null and only the axis's own helper is notified.
            var label = model.ToPanelControl().Label as HtmlLabelModel;
            var labelVM = EditControl.TryGetViewModelForModel(label) as IHtmlComponentViewModel;
            labelVM?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        #region ContentFont support

        /// <inheritdoc />
        public override void SetContentFontToView()
        {
            // A null setting leaves the view untouched. Otherwise DoSetProperty applies the
            // setting without the JSON push that SetProperty would make.
            var contentFontSetting = ((UIComponentModel)Model).ContentFontSetting;
            if (contentFontSetting != null)
                DoSetProperty(UIComponentModel.ContentFontSymbol, contentFontSetting);
        }
        #endregion

        #region LabelFont support

        /// <inheritdoc />
        public override void SetLabelFontToView()
        {
            // Works like SetContentFontToView, but with the label font setting and symbol.
            var labelSetting = ((UIComponentModel)Model).LabelFontSetting;
            if (labelSetting != null)
                DoSetProperty(UIComponentModel.LabelFontSymbol, labelSetting);
        }
        #endregion

        /// <inheritdoc />
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <inheritdoc />
        public ContentId Identifier
        {
            get { return ((Content)Element).Identifier; }
        }

        /// <inheritdoc />
        public IElementServices ElementServices
        {
            get { return Element.ElementServices; }
        }

        /// <inheritdoc />
        public bool IsAllowedInArrays
        {
            // Axes report true here, while the graph view model reports false.
            get { return true; }
        }

        #region Graph
        /// <summary>
        /// Called when a new visual component has been added. Ensures that the view of the
        /// component is created.
        /// </summary>
        /// <param name="componentViewModel">the view model of the component added</param>
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            // Does not call the base AddComponent; it only makes sure the component's view exists.
            UIViewModelHelpers.EnsureViewCreated(componentViewModel);
        }

        /// <summary>
        /// Handle removal of grid lines or labeled divisions and update the HTML.
        /// </summary>
        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Unlike ComponentAdded, this does not call the base handler. Removing a
            // GridLinesModel resends MajorGridLines, removing a RangeLabeledDivisionsModel resends
            // MajorDivisions, and any other component changes nothing.
            if (oldComponent is GridLinesModel)
            {
                UpdateGridLinesProperties();
            }
            else if (oldComponent is RangeLabeledDivisionsModel)
            {
                UpdateLabeledDivisionsProperties();
            }
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // The base handler runs first, then the matching axis property is resent as JSON.
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            if (newComponent is GridLinesModel)
            {
                UpdateGridLinesProperties();
            }
            else if (newComponent is RangeLabeledDivisionsModel)
            {
                UpdateLabeledDivisionsProperties();
            }
        }
        #endregion

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base fills in the command content first, then nine scale, grid-line and
            // label-font commands are taken out of the configuration pane.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(GraphScaleCommands.InvertScaleCommand);
                context.Remove(GraphScaleCommands.ScaleLimitsGroupCommand);
                context.Remove(GraphCommands.LabelFontSubgroupCommand);
                context.Remove(ContentFontSettingCommand.UIComponentModelLabelFontFamilyCommand);
                context.Remove(ContentFontSettingCommand.UIComponentModelLabelFontSizeCommand);
                context.Remove(ContentFontSettingCommand.UIComponentModelLabelFontStyleCommand);
                context.Remove(GraphScaleCommands.ScaleColorCommand);
                context.Remove(GraphScaleCommands.MajorGridLinesColorCommand);
                context.Remove(GraphScaleCommands.MinorGridLinesColorCommand);
            }
        }

        #region grid lines
        /// <summary>
        /// Adds this cartesian axis to the HTML.
        /// </summary>
        public void AddToHtml()
        {
            _connectionHelper.AddToHtml();
        }

        /// <summary>
        /// Updates the html gridlines properties.
        /// </summary>
        public void UpdateGridLinesProperties()
        {
            // Any grid-line change resends the whole MajorGridLines property of the axis model
            // rather than the component itself.
            UpdateProperty(NationalInstruments.Controls.SourceModel.AxisModel.MajorGridLinesSymbol);
        }

        /// <summary>
        /// Updates the html labeled division properties.
        /// </summary>
        public void UpdateLabeledDivisionsProperties()
        {
            // Labeled-division changes are sent as the axis's MajorDivisions property.
            UpdateProperty(ScaleModel.MajorDivisionsSymbol);
        }

        /// <summary>
        /// Updates a given property of the CartesianAxisModel.
        /// </summary>
        /// <param name="propertySymbol">The propertySymbol to update.</param>
        private void UpdateProperty(PropertySymbol propertySymbol)
        {
            // Shared by both update methods above. When generation returns false, nothing is sent.
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.IncludeAllDispatchables);
            if (HtmlGenerator.TryGeneratePropertyJson(Model, propertySymbol, generationContext,
                out var output))
            {
                ConnectionHelper.UpdateProperty(output);
            }
        }

        #endregion

        #region IHtmlComponentViewModel

        /// <summary>
        /// Gets or sets the bounds in design-time document coordinates.
        /// </summary>
        public SMRect Bounds { get; set; }
        #endregion

        /// <inheritdoc cref="IHtmlViewModel.PreRemovedFromVisualTree"/>
        public void PreRemovedFromVisualTree()
        {
            // Detaches this axis from the HTML and clears the in-tree flag.
            _connectionHelper.PreRemovedFromVisualTree();
            // This method is not an override and does not call a base PreRemovedFromVisualTree;
            // the helper detaches before the flag is cleared.
            _isInVisualTree = false;
        }
    }
}
