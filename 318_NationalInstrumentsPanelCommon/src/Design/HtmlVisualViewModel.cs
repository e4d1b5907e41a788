using System.Json;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Represents the base view model for an HTML control.
    /// </summary>
    public abstract class HtmlVisualViewModel : VisualViewModel, IHtmlViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlVisualViewModel"/> class.
        /// </summary>
        /// <param name="model">The <see cref="Element"/> that this instance represents.</param>
        protected HtmlVisualViewModel(Element model)
            : base(model)
        {
            ConnectionHelper = new HtmlConnectionHelper(this);
        }

        /// <summary>
        /// Do any activation tasks prior to the view model instance being added to the visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // Set before the base call so code running during base activation already sees the
            // view model as in the tree.
            IsInVisualTree = true;
            base.OnAddedToVisualTree();
            ConnectionHelper.OnAddedToVisualTree();
        }

        /// <summary>
        /// Method to handle the <see cref="IHtmlComponentViewModel.HandleHtmlEvent"/> event. Note that only events
        /// registered with <see cref="IHtmlConnectionHelper.RegisterEventListener"/> will call into this method.
        /// </summary>
        /// <param name="eventName">The name of the incoming event.</param>
        /// <param name="eventData">The incoming event data.</param>
        protected virtual void OnHtmlEvent(string eventName, JsonValue eventData)
        {
            // Intentionally left blank.
        }

        /// <summary>
        /// Method called when this instance has been initialized. This can be used
        /// to perform tasks that rely on the associated <see cref="Element"/> model being
        /// fully initialized and added to an editor session.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Bounds updates are only registered when the editor offers the service; without it
            // this control never receives bounds from the page.
            var eventService = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (eventService != null)
            {
                eventService.RegisterForBoundsUpdates(this);
            }
        }

        /// <inheritdoc/>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared after the base call, the mirror of the order used when adding.
            IsInVisualTree = false;
            ConnectionHelper.PreRemovedFromVisualTree();
        }
        
        /// <summary>
        /// Determine if this view model is in the visual tree.
        /// </summary>
        protected bool IsInVisualTree { get; private set; }
        
        /// <summary>
        /// Method called when the <see cref="ElementViewModel.ParentViewModel"/> changes.
        /// </summary>
        protected override void OnParentViewModelChanged()
        {
            base.OnParentViewModelChanged();
            
            if (ParentViewModel != null)
            {
                // Re-selects whenever the view model is attached to a new parent; detaching does
                // nothing here.
                Reselect();
            }
        }

        /// <summary>
        /// Sets the value of a property identified by the given symbol.
        /// </summary>
        /// <param name="identifier">The identifier of the property.</param>
        /// <param name="value">The proposed new value of the property.</param>
        /// <remarks>
        /// The property change is sent to the HTML. Only location and size changes are also applied to the view.
        /// </remarks>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Property pushes are suppressed while the proxied object is initializing, so values
            // coming from HTML are not echoed back.
            if (!IsInitializingProxiedObject)
            {
                // Make sure not to update in response to an HTML update otherwise we could get a callback loop.
                var context = new HtmlGenerationContext(HtmlGenerationHints.RequiresInlineStyles, Model.GetRuntimeIdentifierProvider());
                JsonObject json;
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out json))
                {
                    ConnectionHelper.UpdateProperty(json);
                }
            }
            
            // Every property is sent to the HTML above, but only these four also reach the base
            // implementation; all other properties are never applied to the WPF view.
            switch (identifier.Name)
            {
                // Bridge shouldn't handle updates to location/size. WPF should handle it.
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Sends the model's font properties to the HTML element.
        /// </summary>
        protected override void SetViewFontFromModel()
        {
            var context = new HtmlGenerationContext(HtmlGenerationHints.RequiresInlineStyles, Model.GetRuntimeIdentifierProvider());
            JsonObject fontJson;
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out fontJson))
            {
                ConnectionHelper.UpdateProperty(fontJson);
            }
        }
        
        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            if (modelElement == Model)
            {
                // If Directionality has changed, we need to update this.
                if (propertyName == IDirectionalControlConstants.DirectionalityName)
                {
                    // Read-only state is regenerated when directionality changes, for example
                    // switching a control between indicator and control.
                    UpdateReadOnly();
                }
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <inheritdoc />
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <inheritdoc />
        public override void AddConfigurationPanelHeaderContent(ICommandPresentationContext context)
        {
            ConfigurationHeaderHelpers.AddConfigurationHeaderContent(context, IconCommand, PanelCommonCommands.HeaderInstanceNameCommand, PanelCommonCommands.HeaderTypeNameCommand);
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            //don't draw anything since we are using the browser
            //Even though we don't create anything, it still has to be non-null.
            return new System.Windows.Controls.Control();
        }

        /// <inheritdoc />
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <inheritdoc/>
        public IElementServices ElementServices => Model.ElementServices;

        /// <inheritdoc/>
        public ContentId Identifier => Model.Identifier;

        /// <summary>
        /// Gets the <see cref="IHtmlConnectionHelper"/> associated with this view model.
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper { get; private set; }
        
        /// <inheritdoc />
        public void AddElementToHtml()
        {
            // Initial setup
            ConnectionHelper.AddElementToHtml(Model);
            // The element itself is added first so child components have a parent in the page.
            AddChildComponentsToHtml();
        }

        /// <inheritdoc />
        public virtual bool CanSetToControl => true;

        /// <summary>
        /// Updates the HTML panel control's ReadOnly state.
        /// </summary>
        public virtual void UpdateReadOnly()
        {
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model,
                new HtmlGenerationContext(HtmlGenerationHints.RequiresInlineStyles, Model.GetRuntimeIdentifierProvider()),
                out var json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        /// <inheritdoc />
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
            OnHtmlEvent(eventName, eventData);
        }

        /// <inheritdoc />
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            SetProperty(identifier, value);
        }

        /// <inheritdoc />
        protected virtual void InitializeEditingPresenter(HtmlContentPresenter contentPresenter)
        {
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // With no editor or browser service the presenter is still built, with a null design
            // browser.
            var browser = DocumentEditor?.QueryService<IHtmlBrowser>().FirstOrDefault();

            var presenter = new HtmlContentPresenter(browser?.DesignBrowser, (System.Windows.FrameworkElement) proxiedElement);
            InitializeEditingPresenter(presenter);
            return presenter;
        }

        /// <summary>
        /// Overridable method to add any child components to html.
        /// </summary>
        protected virtual void AddChildComponentsToHtml()
        {
            // Intentionally left blank
        }

        private void UserInteractionChanged(
            InteractiveOperationKind operationKind,
            ConnectionHelperUserInteractionEvent eventType)
        {
            ConnectionHelper.UserInteractionChanged(operationKind, eventType);

            // The control's label, if it is a LabelModel with a view model, gets the same
            // interaction start or end so both move together in the page.
            var description = Model.ToPanelControl().Label as LabelModel;
            var labelVM = (IHtmlViewModel)EditControl.TryGetViewModelForModel(description);
            labelVM?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }
    }
}
