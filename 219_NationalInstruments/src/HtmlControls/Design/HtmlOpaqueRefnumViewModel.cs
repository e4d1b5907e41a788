using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Json;
using System.Linq;
using System.Windows.Controls;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// View Model for the HTML OpaqueRefnum control.
    /// </summary>
    public class HtmlOpaqueRefnumViewModel : NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer.OpaqueRefnumViewModel, IHtmlViewModel
    {
        /// <summary>
        /// This helper is the only channel to the embedded browser. Property, font, read-only and
        /// interaction changes for this element are all sent through it instead of being drawn
        /// natively.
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
        /// Initializes a new instance of the <see cref="HtmlOpaqueRefnumViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HtmlOpaqueRefnumViewModel(Element model)
            : base((NationalInstruments.Controls.SourceModel.OpaqueRefnumModel)model)
        {
            // The helper is built once with this view model and is never replaced, so every later
            // update goes through the same instance.
            _connectionHelper = new NationalInstruments.PanelCommon.Design.HtmlConnectionHelper(this);
        }

        /// <summary>
        /// Performs custom initialization after the model and editor have been hooked up
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // DocumentEditor is dereferenced without a check, so it must already be set when
            // OnInitialized runs. If the editor offers no bounds-update service, the element is
            // simply not registered for bounds updates.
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
            // Every call hands out a new empty Control. The visible content comes from the browser
            // through the editing presenter, not from this view.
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
            // This runs when directionality changes. If no descriptor is generated, nothing is
            // sent and the browser keeps its previous read-only state.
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
            // Only a directionality change on this element's own model refreshes read-only state.
            // Other properties, and changes reported for other elements, go straight to the base
            // handler.
            if (modelElement == this.Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }
            _callBaseModelPropertyChanged = true;
            if (_callBaseModelPropertyChanged)
            {
                // The base handler runs for every change, after any read-only update has been
                // sent.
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
            // The Extras symbol never produces a per-property descriptor. While the proxied object
            // is being initialized, no individual updates are pushed to the browser.
            if (identifier != NationalInstruments.VI.SourceModel.HtmlOpaqueRefnumModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject descriptor;
                var context = new HtmlGenerationContext(HtmlGenerationHints.ResourceReferencesSupported);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out descriptor))
                {
                    ConnectionHelper.UpdateProperty(descriptor);
                }
            }
            // This runs for every identifier, including Extras, and also during initialization.
            HtmlViewModelExtensions.OnSetProperty(this, identifier, value, ConnectionHelper);
            // Only bounds properties reach the base implementation, so the native side still
            // tracks position and size. Every other property is rendered by the browser alone. The
            // names are matched as plain strings, so a symbol with a different name would not
            // reach the base.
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
            // This public wrapper lets code outside the class hierarchy run the protected
            // SetProperty with all of its forwarding rules.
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
            // The cast throws InvalidCastException if Element is not an HtmlOpaqueRefnumModel.
            var _refnum = (NationalInstruments.VI.SourceModel.HtmlOpaqueRefnumModel)Element;
            _connectionHelper.AddElementToHtml(_refnum);
        }

        /// <summary>
        /// Performs custom actions when this view model was added to a visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base and helper calls, so anything they query through
            // this view model already sees the element as in the tree.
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
            // The base handler runs first, and the browser is told only afterwards.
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

            // The label is rendered by the browser too, so it receives the same begin and end
            // notifications. If its view model is not an IHtmlViewModel, only this element is
            // notified.
            var label = ((NationalInstruments.VI.SourceModel.HtmlOpaqueRefnumModel)Element).ToPanelControl().Label as NationalInstruments.VI.SourceModel.HtmlLabelModel;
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
            // Without a document editor or an IHtmlBrowser service, the presenter is created with
            // a null browser.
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
            // The font is sent to the browser instead of being applied to a native view. Nothing
            // is sent when no descriptor is generated.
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
            // The flag is cleared after the base call but before the helper is told, so the helper
            // already sees the element as out of the tree.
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

        /// <summary>
        ///<para> Gets a value indicating whether this view model allows you to customize it.</para>
        ///<para> A value indicating whether this view model allows you to customize it. If false, you are not able to drag out nor select programmatically the customized version.</para>
        /// <para> Default is true.</para>
        /// </summary>

        public override bool CanCustomize => false;
    }
}
