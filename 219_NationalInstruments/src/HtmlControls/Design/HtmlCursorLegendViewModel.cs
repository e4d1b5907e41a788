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
using System.Windows.Controls;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// View Model for the HTML CursorLegend control.
    /// </summary>
    public class HtmlCursorLegendViewModel : GraphLegendViewModel, IHtmlViewModel
    {
        /// <summary>
        /// This helper carries every property, font, read-only and interaction update for the
        /// cursor legend to the browser.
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
        /// Initializes a new instance of the <see cref="HtmlCursorLegendViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HtmlCursorLegendViewModel(Element model)
            : base((NationalInstruments.Controls.SourceModel.GraphLegendModel)model)
        {
            // There is one helper per view model, created here and never replaced.
            _connectionHelper = new NationalInstruments.PanelCommon.Design.HtmlConnectionHelper(this);
        }

        /// <summary>
        /// Performs custom initialization after the model and editor have been hooked up
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // DocumentEditor is assumed to be set before OnInitialized runs. Without a
            // bounds-update service, the legend is not registered.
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
            // Each call yields a fresh empty Control. The cursor legend is drawn by the browser,
            // so CreateLegendView is bypassed.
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
            // If no descriptor is generated, the browser's read-only state is left unchanged.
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
            // Only this legend's own directionality change triggers a read-only refresh.
            if (modelElement == this.Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }
            _callBaseModelPropertyChanged = true;
            if (_callBaseModelPropertyChanged)
            {
                // The base handler receives every change, after any read-only update.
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
            // Extras never yields a per-property descriptor. During proxied-object initialization,
            // no individual updates are sent.
            if (identifier != NationalInstruments.VI.SourceModel.HtmlCursorLegendModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject descriptor;
                var context = new HtmlGenerationContext(HtmlGenerationHints.ResourceReferencesSupported);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out descriptor))
                {
                    ConnectionHelper.UpdateProperty(descriptor);
                }
            }
            // This runs for every identifier, including Extras and during initialization.
            HtmlViewModelExtensions.OnSetProperty(this, identifier, value, ConnectionHelper);
            // Only the four bounds properties reach the base, keeping native position and size
            // current. Everything else is rendered by the browser alone. The names are compared as
            // strings.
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
            // This gives callers outside the class hierarchy access to the protected SetProperty
            // and its forwarding rules.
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
            // An Element that is not an HtmlCursorLegendModel makes this cast throw
            // InvalidCastException.
            var _cursorLegend = (NationalInstruments.VI.SourceModel.HtmlCursorLegendModel)Element;
            _connectionHelper.AddElementToHtml(_cursorLegend);
        }

        /// <summary>
        /// Performs custom actions when this view model was added to a visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set first, so the base and helper calls see the legend as already in the
            // tree.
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
            // The base handler runs before the browser is notified.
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

            // The label is also rendered in the browser, so it receives the same interaction
            // events. It is skipped when its view model is not an IHtmlViewModel.
            var label = ((NationalInstruments.VI.SourceModel.HtmlCursorLegendModel)Element).ToPanelControl().Label as NationalInstruments.VI.SourceModel.HtmlLabelModel;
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
            // If the document editor or the IHtmlBrowser service is absent, the presenter gets a
            // null browser.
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
            // The font is sent to the browser as a descriptor, and only when one is generated.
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
            // The flag is cleared before the helper is told, so the helper sees the legend as
            // already leaving the tree.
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
        protected override IEnumerable<UIComponentViewModel> LegendItems => (GraphModel as IGraphViewModelWithCursors)?.Cursors ?? Enumerable.Empty<UIComponentViewModel>();

        /// <summary>
        /// Creates the view for the legend.
        /// </summary>
        protected override object CreateLegendView()
        {
            // This is never reached through CreateView, which is overridden. An exception here
            // means a base path still asked for a native legend view.
            throw new NotSupportedException("The HTML cursor legend creates its view through a direct override of 'CreateView', thus bypassing the code path that would call this method.");
        }

        /// <summary>
        /// Performs custom actions after this view model has been added to the visual tree.
        /// </summary>
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();
            // Edit mode is applied after the base post-add step, once the helper has already been
            // told of the addition.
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
        /// Gets the size mode for the view.
        /// </summary>
        public override ViewSizeMode ViewSizeMode => ViewSizeMode.AllowAutosizing;

        /// <summary>
        /// Returns an URI for the foreground contents of the GraphLegend.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(Restricted.Controls.LabVIEW.Design.ControlsModelResources), @"Resources/FrontPanel/NeutralCursorLegend");

        #endregion
    }
}
