using System.Collections.Generic;
using System.ComponentModel;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    using Restricted.Controls.LabVIEW.Design.Designer;

    /// <summary>
    /// Interaction logic for HtmlStringControlViewModel
    /// </summary>
    public class HtmlStringControlViewModel :
        StringControlViewModel,
        IHtmlViewModel,
        IAllowedInHtmlArrays
    {
        /// <summary>
        /// Unlike the tank, this view model has no entangled properties and no shared
        /// replace/create guards.
        /// </summary>
        private PanelCommon.Design.HtmlConnectionHelper _connectionHelper;
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;

        /// <summary>
        /// Public accessor for IsInVisualTree
        /// </summary>
        public bool IsInVisualTree => _isInVisualTree;

        /// <summary>
        /// Gets the connection-helper for the current viewmodel
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        public HtmlStringControlViewModel(Element model)
            : base(model)
        {
            // One connection helper per view model. It carries every property, font and
            // interaction message to this control's HTML element.
            _connectionHelper = new PanelCommon.Design.HtmlConnectionHelper(this);
        }

        /// <summary>
        /// Called when this HtmlStringControlViewModel is created and added to the visual
        /// tree of the document editor.  This is the appropriate place to initialize
        /// HTML change-listeners and load properties from the viewmodel.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // hook up to the HTML bounds service
            var boundsService = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            // If there is no bounds service, this control gets no bounds updates and nothing
            // fails.
            if (boundsService != null)
            {
                boundsService.RegisterForBoundsUpdates(this);
            }
        }

        /// <summary>
        /// Creates a WPF FrameworkElement representing the visual aspect of
        /// this ViewModel.
        /// </summary>
        /// <returns>WPF FrameworkElement representing the ViewModel.</returns>
        /// <remarks>
        /// If the ViewModel has a Document Editor, the returned view is
        /// shared across document editors from the same document.
        /// </remarks>
        public override object CreateView()
        {
            // Each call returns a new empty Control. The text box is drawn by its HTML element in
            // the browser, not by this WPF view.
            _specialView = null;
            if (_specialView == null)
            {
                _specialView = new Control();
            }

            return _specialView;
        }

        /// <summary>
        /// Updates the ReadOnly property
        /// </summary>
        public void UpdateReadOnly()
        {
            var hintsContext = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
            // Uses the design-view hint. When the generator returns false, nothing is sent to the
            // browser.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, hintsContext, out JsonObject jsonObject))
            {
                ConnectionHelper.UpdateProperty(jsonObject);
            }
        }

        /// <summary>
        /// Called when a model property is changed
        /// </summary>
        /// <param name="modelElement">The model element</param>
        /// <param name="propertyName">Name of the proerty that was change</param>
        /// <param name="transactionItem">The transaction item</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this control's own model resends the read-only
            // state. Every change still reaches the base class.
            if (modelElement == Model
                && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        #region IHtmlViewModel, IAllowedInHtmlArrays Implementation

        /// <summary>
        /// Set the property
        /// </summary>
        /// <param name="identifier">Identifier for the proxied element</param>
        /// <param name="value">The value to set</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // avoid infinite recursion and do not bother generating JSON for extra properties.
            if (identifier != HtmlStringControlModel.ExtrasSymbol &&
                !IsInitializingProxiedObject)
            {
                var hintsContext = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
                // Identifiers with no JSON mapping are not sent to the browser.
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, hintsContext, out JsonObject jsonObject))
                {
                    ConnectionHelper.UpdateProperty(jsonObject);
                }
            }

            // Runs for every property, including Extras and changes made during initialization.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            /* Those four widget ops never call DoSetProperty but instead call base.SetProperty
             * since their changes are always allowed to reach the control. */
            switch (identifier.Name)
            {
                // Only geometry is passed to the base here. Any other property reaches the base
                // only if DoSetProperty is called.
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Perform the set property
        /// </summary>
        /// <param name="identifier">Identifier for the proxied element</param>
        /// <param name="value">The value to set</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        /// <summary>
        /// Gets a value indicating whether this element can still be set to its 
        /// control counterpart.
        /// </summary>
        public bool CanSetToControl => true;

        /// <summary>
        /// Adds Element To HTML
        /// </summary>
        public void AddElementToHtml()
        {
            // Throws InvalidCastException if Element is not an HtmlStringControlModel. Called
            // without a replacing flag, so the connection helper always treats it as a normal
            // insertion.
            var model = (HtmlStringControlModel) Element;
            _connectionHelper.AddElementToHtml(model);
        }

        /// <summary>
        /// This function is called whenever the component is added to the visual three
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // Set before the base call, so IsInVisualTree is already true during base and
            // connection-helper handling.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <summary>
        /// Begins the interactive operation.
        /// </summary>
        /// <param name="kind">Kind of interactive operation</param>
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <summary>
        /// Ends the interactive operation.
        /// </summary>
        /// <param name="kind">Kind of interactive operation</param>
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            // When the element is being modified we need to tell the connection helpers about it.
            // This will create/destroy the iframe overlay which will make the element quick edit-able.
            this._connectionHelper.UserInteractionChanged(operationKind, eventType);
            // Get the label and send the event to it too
            var stringControlLabel = ((UIModel)this.Element).ToPanelControl().Label as HtmlLabelModel;
            // If the label is not an HtmlLabelModel or has no HTML view model, the label gets no
            // begin/end event.
            var labelViewModel = this.EditControl.TryGetViewModelForModel(stringControlLabel) as IHtmlViewModel;
            labelViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }
        
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // With no DocumentEditor or no browser service, the presenter is built with a null
            // design browser.
            IHtmlBrowser htmlBrowser = null;
            if (this.DocumentEditor != null)
            {
                htmlBrowser = this.DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }

            return new HtmlVI.Design.HtmlContentPresenter(htmlBrowser?.DesignBrowser, proxiedElement);
        }

        protected override void SetViewFontFromModel()
        {
            // don't propagate the font to the view since this is taken care of by the html.
            // Do generate the Json so that the font gets updated in the browser
            var hintsContext = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
            // The WPF view font is left unchanged. Only the browser gets the font, and nothing is
            // sent when no JSON is generated.
            if (HtmlGenerator.TryGenerateFontJson(Model, hintsContext,
                out JsonObject jsonObject))
            {
                ConnectionHelper.UpdateProperty(jsonObject);
            }
        }

        /// <summary>
        /// This method is about to be called before the subview is removed from the visual tree.
        /// Allowing subviews to unload.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared after the base call, so IsInVisualTree stays true while the base unloads.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }
        
        /// <summary>
        /// This view model registers for no panel events, so any event that arrives is ignored.
        /// </summary>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        #endregion IHtmlViewModel, IAllowedInHtmlArrays Implementation

        #region IEditElementViewModel Implementation

        /// <summary>
        /// Gets the identifier of the model element.
        /// </summary>
        /// <value>The identifier.</value>
        public ContentId Identifier => ((Content)Element).Identifier;

        /// <summary>
        /// Gets the services for the model element.
        /// </summary>
        /// <value>The services.</value>
        public IElementServices ElementServices =>  ((Content)Element).ElementServices;
        
        /// <summary>
        /// Text boxes may be placed as elements of HTML arrays.
        /// </summary>
        public bool IsAllowedInArrays => true;

        public override bool CanCustomize => false;

        #endregion IEditElementViewModel Implementation

        #region ICommandProvider Implementation

        /// <summary>
        /// Adds commands to context.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // Removes the escape-text option from the configuration pane because the HTML text
                // box does not offer it.
                context.Remove(Controls.Design.StringCommands.EscapeTextCommand);
            }
        }

        #endregion ICommandProvider Implementation
    }
}
