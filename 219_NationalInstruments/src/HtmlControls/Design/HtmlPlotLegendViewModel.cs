using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// View Model for the HTML PlotLegend control.
    /// </summary>
    public class HtmlPlotLegendViewModel : GraphLegendViewModel, IHtmlViewModel
    {
        /// <summary>
        /// All browser traffic for this legend goes through this helper: property, font, read-only,
        /// interaction and atomic-action notifications.
        /// </summary>
        private PanelCommon.Design.HtmlConnectionHelper _connectionHelper;
        private bool _isInVisualTree;

        private object _specialView;

        private bool _callBaseModelPropertyChanged;

        /// <summary>
        /// Gets a value indicating whether this view model is in the visual tree.
        /// </summary>
        public bool IsInVisualTree
        {
            get { return _isInVisualTree; }
        }

        /// <summary>
        /// Gets the IHtmlConnectionHelper for this IHtmlComponentViewModel.
        /// </summary>
        /// <value>
        /// The IHtmlConnectionHelper.
        /// </value>
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlPlotLegendViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HtmlPlotLegendViewModel(Element model)
            : base((NationalInstruments.Controls.SourceModel.GraphLegendModel)model)
        {
            // The helper is created once per view model and is never replaced.
            _connectionHelper = new NationalInstruments.PanelCommon.Design.HtmlConnectionHelper(this);
        }

        /// <summary>
        /// Performs custom initialization after the model and editor have been hooked up
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // DocumentEditor must be set before OnInitialized, because it is not null-checked
            // here. If there is no bounds-update service, registration is skipped.
            var updateEventService = (NationalInstruments.PanelCommon.IHtmlBoundsUpdateEventService)this.DocumentEditor.QueryService<NationalInstruments.PanelCommon.IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (updateEventService != null)
            {
                updateEventService.RegisterForBoundsUpdates(this);
            }
        }

        /// <summary>
        /// Creates a view to represent this view model's element in the view.
        /// </summary>
        /// <returns>The Control representing this view model's element in the view.</returns>
        public override object CreateView()
        {
            // A new empty Control is returned on each call. The legend's content is drawn by the
            // browser, which is also why CreateLegendView is never reached.
            _specialView = null;
            if (_specialView == null)
            {
                _specialView = new System.Windows.Controls.Control();
            }
            return _specialView;
        }

        /// <summary>
        /// Update the read only state of the HTML representation for this view model's element.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject descriptor;
            // Without a generated descriptor, nothing is sent and the browser keeps its current
            // read-only state.
            var context = new HtmlGenerationContext(HtmlGenerationHints.ResourceReferencesSupported);
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out descriptor))
            {
                ConnectionHelper.UpdateProperty(descriptor);
            }
        }

        /// <summary>
        /// Callback that OnModelPropertyChanged calls to handle the actual mapping of model changes to the view.
        /// </summary>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Read-only state is refreshed only for a directionality change on this legend's own
            // model.
            if (modelElement == this.Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }
            _callBaseModelPropertyChanged = true;
            if (_callBaseModelPropertyChanged)
            {
                // Every change still reaches the base handler, after the read-only update.
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <summary>
        /// Sets the value for a property that has the specified identifier. 
        /// </summary>
        /// <param name="identifier">The property identifier.</param>
        /// <param name="value">The property value.</param>
        protected override void SetProperty(DynamicProperties.PropertySymbol identifier, object value)
        {
            // Extras is excluded from per-property descriptors. During proxied-object
            // initialization, no individual property is pushed to the browser.
            if (identifier != NationalInstruments.VI.SourceModel.HtmlPlotLegendModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject descriptor;
                var context = new HtmlGenerationContext(HtmlGenerationHints.ResourceReferencesSupported);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out descriptor))
                {
                    ConnectionHelper.UpdateProperty(descriptor);
                }
            }
            // This is called for every identifier, whether or not a descriptor was sent above.
            HtmlViewModelExtensions.OnSetProperty(this, identifier, value, ConnectionHelper);
            // Only Width, Height, Left and Top are passed to the base, so native bounds stay in
            // step with the model. All other properties live only in the browser. Matching is by
            // name string.
            if (identifier.Name == "Width" ||
                identifier.Name == "Height" ||
                identifier.Name == "Left" ||
                identifier.Name == "Top")
            {
                base.SetProperty(identifier, value);
            }
        }

        /// <summary>
        /// Sets the specified property to the specified value.
        /// </summary>
        /// <param name="identifier">The property identifier.</param>
        /// <param name="value">The property value.</param>
        public void DoSetProperty(DynamicProperties.PropertySymbol identifier, object value)
        {
            // This exposes the protected SetProperty, forwarding rules included, to callers
            // outside the class hierarchy.
            SetProperty(identifier, value);
        }

        /// <summary>
        /// Gets whether this model can be set to its HTML value.
        /// </summary>
        public bool CanSetToControl => true;

        /// <summary>
        /// Adds the element via javascript to the html platform.
        /// </summary>
        public void AddElementToHtml()
        {
            // This throws InvalidCastException when Element is not an HtmlPlotLegendModel.
            var plotLegend = (NationalInstruments.VI.SourceModel.HtmlPlotLegendModel)Element;
            _connectionHelper.AddElementToHtml(plotLegend);
        }

        /// <summary>
        /// Performs custom actions when this view model was added to a visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base and helper run, so IsInVisualTree already reads true
            // while they do.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <summary>
        /// Called when a new, ongoing interactive operation for this view model begins.
        /// </summary>
        /// <param name="kind">The kind of interactive operation the model is starting to be involved with.</param>
        /// <remarks>
        /// This override is provided to allow the IHtmlConnectionHelper to get notified.
        /// </remarks>
        public override void BeginInteractiveOperation(NationalInstruments.SourceModel.InteractiveOperationKind kind)
        {
            // The browser notification follows the base handler.
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <summary>
        /// Called when an ongoing interactive operation for this view model ends.
        /// </summary>
        /// <param name="kind">The kind of interactive operation the model is ending involvement with.</param>
        /// <remarks>
        /// This override is provided to allow the IHtmlConnectionHelper to get notified.
        /// </remarks>
        public override void EndInteractiveOperation(NationalInstruments.SourceModel.InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // The label's browser rendering also gets the begin and end events. A label without an
            // IHtmlViewModel view model is skipped.
            var label = ((NationalInstruments.VI.SourceModel.HtmlPlotLegendModel)Element).ToPanelControl().Label as NationalInstruments.VI.SourceModel.HtmlLabelModel;
            var labelViewModel = EditControl.TryGetViewModelForModel(label) as IHtmlViewModel;
            labelViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <summary>
        /// Creates the presenter which will be used by the ElementEditor for displaying an editor for this object.
        /// </summary>
        /// <param name="proxiedElement">The proxied element.</param>
        /// <returns>
        /// The presenter object which should provide an editing UI for this object.
        /// </returns>
        protected override NationalInstruments.Core.PlatformVisual CreateEditingPresenter(NationalInstruments.Core.PlatformVisual proxiedElement)
        {
            NationalInstruments.PanelCommon.IHtmlBrowser htmlBrowser = null;
            // A missing document editor or IHtmlBrowser service leaves the presenter with a null
            // browser.
            if (this.DocumentEditor != null)
            {
                htmlBrowser = (NationalInstruments.PanelCommon.IHtmlBrowser)this.DocumentEditor.QueryService<NationalInstruments.PanelCommon.IHtmlBrowser>().FirstOrDefault();
            }
            return new NationalInstruments.HtmlVI.Design.HtmlContentPresenter(htmlBrowser?.DesignBrowser, proxiedElement);
        }

        /// <summary>Sets the view font from model.</summary>
        protected override void SetViewFontFromModel()
        {
            JsonObject descriptor;
            var context = new HtmlGenerationContext(HtmlGenerationHints.ResourceReferencesSupported);
            // The font reaches the browser as a descriptor. Nothing is sent if none is generated.
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out descriptor))
            {
                ConnectionHelper.UpdateProperty(descriptor);
            }
        }

        /// <summary>
        /// Performs action before this instance was removed from the visual tree.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // The flag is false by the time the helper is told of the removal.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Handle Html event for the represented element.
        /// </summary>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        #region IHtmlViewModel
        public NationalInstruments.Core.ContentId Identifier => ((Content)Element).Identifier;

        public IElementServices ElementServices => Element.ElementServices;

        public bool IsAllowedInArrays => true;
        #endregion

        #region Intialization and Core Factory

        /// <summary>
        /// The list of items to display in the legend.
        /// </summary>
        protected override IEnumerable<UIComponentViewModel> LegendItems => (GraphModel as IGraphViewModelWithPlots)?.Plots ?? Enumerable.Empty<UIComponentViewModel>();

        /// <summary>
        /// Creates the view for the legend.
        /// </summary>
        protected override object CreateLegendView()
        {
            // CreateView is overridden and never calls this method, so an exception here means a
            // base code path still expected a native legend view.
            throw new NotSupportedException("The HTML plot legend creates its view through a direct override of 'CreateView', thus bypassing the code path that would call this method.");
        }

        /// <summary>
        /// Performs custom actions after this view model has been added to the visual tree.
        /// </summary>
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();
            // Edit mode is set only after the base post-add step. By then, OnAddedToVisualTree has
            // already notified the helper.
            _connectionHelper.SetIsInEditMode();
        }

        /// <summary>
        /// Gets the valid resize directions for the legend.
        /// </summary>
        /// <value>
        /// The direction of the resize.
        /// </value>
        public override NationalInstruments.SourceModel.ResizeDirections ResizeDirections => ResizeDirections.All;

        /// <summary>
        /// Handles the AtomicActionComplete event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="NationalInstruments.SourceModel.AtomicActionCompleteEventArgs"/> instance containing the event data.</param>
        protected override void HandleAtomicActionComplete(object sender, NationalInstruments.SourceModel.AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);
            // The browser hears about the atomic action only on its final pass. Intermediate
            // passes that need another pass are not forwarded.
            if (!args.NeedsAnotherPass)
            {
                var eventType = ConnectionHelperUserInteractionEvent.AtomicActionComplete;
                // The operation kind is null because this event is not tied to an interactive
                // operation.
                _connectionHelper.UserInteractionChanged(null, eventType);
            }
        }

        /// <summary>
        /// Gets the size mode for the view.
        /// </summary>
        public override ViewSizeMode ViewSizeMode => ViewSizeMode.AllowAutosizing;

        /// <summary>
        /// Returns an URI for the foreground contents of the GraphLegend.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(Restricted.Controls.LabVIEW.Design.ControlsModelResources), @"Resources/FrontPanel/NeutralPlotLegend");

        #endregion
    }
}
