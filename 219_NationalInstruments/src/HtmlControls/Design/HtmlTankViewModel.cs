using System.Collections.Generic;
using System.ComponentModel;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using IHtmlPanelEventDispatcher = NationalInstruments.PanelCommon.Design.IHtmlPanelEventDispatcher;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Interaction logic for HtmlTankViewModel
    /// </summary>
    public class HtmlTankViewModel :
        Restricted.Controls.LabVIEW.Design.Designer.TankViewModel,
        IHtmlViewModel,
        IAllowedInHtmlArrays
    {
        private PanelCommon.Design.HtmlConnectionHelper _connectionHelper;
        private EntangledPropertiesHelper _entangledPropertiesHelper;
        /// <summary>
        /// Static, so the flag is shared by every tank view model: while any one of them is
        /// replacing its view, ReplaceHtmlView does nothing on all of them.
        /// </summary>
        private static bool _replacingView;
        /// <summary>
        /// Static like _replacingView. It is set only while the base class builds the visual
        /// control, so replacement requests made during creation are dropped.
        /// </summary>
        private static bool _creatingView;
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

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlTankViewModel"/> class.
        /// </summary>
        /// <param name="model">Element to be used by the viewmodel</param>
        public HtmlTankViewModel(Element model)
            : base(model)
        {
            _connectionHelper = new PanelCommon.Design.HtmlConnectionHelper(this);
            // Registered in the constructor so the entangled helper already sees the first
            // SetProperty call.
            RegisterEntangledProperties();
        }

        private void RegisterEntangledProperties()
        {
            // Value type, value, minimum, maximum, interval and label presenter are edited as one
            // linked group. SetProperty offers each change to this helper first, and
            // UserModificationComplete lets the helper finish the group.
            _entangledPropertiesHelper = new EntangledPropertiesHelper(
                this,
                NumericControlModel.ValueTypeSymbol,
                NumericControlModel.ValueSymbol,
                NumericControlModel.MinimumSymbol,
                NumericControlModel.MaximumSymbol,
                NumericControlModel.IntervalSymbol,
                NumericPointerModel.LabelPresenterSymbol);
        }

        /// <summary>
        /// Called when this HtmlTankViewModel is created and added to the visual
        /// tree of the document editor.  This is the appropriate place to initialize
        /// HTML change-listeners and load properties from the viewmodel.
        /// </summary>
        protected override void OnInitialized()
        {
            // DocumentEditor is used below without a null check, so this runs only once an editor
            // is attached.
            base.OnInitialized();

            // hook up to the HTML bounds service
            var boundsService = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            // If there is no bounds service, this control gets no bounds updates and nothing
            // fails.
            if (boundsService != null)
            {
                boundsService.RegisterForBoundsUpdates(this);
            }

            OnInitializedCore();
        }

        private void OnInitializedCore()
        {
            var mocHtmlPanelEventDispatcher = this.DocumentEditor.QueryService<IHtmlPanelEventDispatcher>().FirstOrDefault();
            if (mocHtmlPanelEventDispatcher != null)
            {
                // The browser reports size changes under this event name. They come back through
                // HandleHtmlEvent.
                mocHtmlPanelEventDispatcher.RegisterEventListener(LinearNumericPointerSizeHelper.DesiredSizeChangedEventName, this);
            }
        }

        /// <summary>
        /// Replaces the HTML view when the toggle button is hit
        /// </summary>
        public void ReplaceHtmlView()
        {
            // Skipped while a replacement or a CreateVisualControl is in progress, so replacing
            // cannot re-enter itself. The flag is cleared only on normal return; if CreateView or
            // ReplaceView throws, later calls stay skipped.
            if (!_replacingView && !_creatingView)
            {
                _replacingView = true;
                // The flag is still true while the new view is made and swapped in.
                // AddElementToHtml passes it on so the connection helper can tell a replacement
                // from a first insertion.
                var visual = (FrameworkElement)CreateView();
                ReplaceView(visual);
                _replacingView = false;
            }
        }

        /// <summary>
        /// Creates the visual control.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <returns></returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            // This guard stops ReplaceHtmlView calls made from inside base creation.
            _creatingView = true;
            var created = base.CreateVisualControl(parent);
            _creatingView = false;
            return created;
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
            // Each call returns a new empty Control. The tank itself is drawn by the HTML element
            // in the browser, not by this WPF view.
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
            // state. Every change, including this one, still reaches the base class.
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

        protected override void UserModificationComplete()
        {
            // The base finishes the modification first, then the entangled helper handles
            // completion of the linked numeric settings.
            base.UserModificationComplete();
            _entangledPropertiesHelper.HandleUserModificationComplete();
        }

        /// <summary>
        /// Set the property
        /// </summary>
        /// <param name="identifier">Identifier for the proxied element</param>
        /// <param name="value">The value to set</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // A change the entangled helper takes is neither sent to the browser nor passed to the
            // base here. NeedUserModificationComplete makes sure UserModificationComplete runs
            // later so the helper can apply the group.
            if (_entangledPropertiesHelper.HandleSetProperty(identifier, value))
            {
                NeedUserModificationComplete();
                return;
            }

            // avoid infinite recursion and do not bother generating JSON for extra properties.
            if (identifier != HtmlTankModel.ExtrasSymbol &&
                !IsInitializingProxiedObject)
            {
                var hintsContext = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
                // Identifiers with no JSON mapping are not sent to the browser.
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, hintsContext, out JsonObject jsonObject))
                {
                    ConnectionHelper.UpdateProperty(jsonObject);
                }
            }

            // Runs for every property that the entangled helper did not take, including Extras and
            // changes made during initialization.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            /* Those four widget ops never call DoSetProperty but instead call base.SetProperty
             * since their changes are always allowed to reach the control. */
            switch (identifier.Name)
            {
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
        /// <value>This element can still be set to its control counterpart.</value>
        public bool CanSetToControl => false;

        /// <summary>
        /// Adds Element To HTML
        /// </summary>
        public void AddElementToHtml()
        {
            // Throws InvalidCastException if Element is not an HtmlTankModel.
            var model = (HtmlTankModel) Element;
            this._connectionHelper.AddElementToHtml(model, _replacingView);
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
            var tankLabel = ((UIModel)this.Element).ToPanelControl().Label as HtmlLabelModel;
            // If the label is not an HtmlLabelModel or has no HTML view model, the label gets no
            // begin/end event.
            var labelViewModel = this.EditControl.TryGetViewModelForModel(tankLabel) as IHtmlViewModel;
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

            // The presenter is built on the design browser, not on WPF rendering.
            return new HtmlVI.Design.HtmlContentPresenter(htmlBrowser?.DesignBrowser, proxiedElement);
        }

        protected override void SetViewFontFromModel()
        {
            // don't propagate the font to the view since this is taken care of by the html.
            // Do generate the Json so that the font gets updated in the browser
            var hintsContext = new HtmlGenerationContext(HtmlGenerationHints.ForEditor);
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

        private void OnHtmlEvent(string eventName, JsonValue eventData)
        {
            if (eventName == LinearNumericPointerSizeHelper.DesiredSizeChangedEventName)
            {
                // The browser's desired size is written back to the model. All other event names
                // are ignored.
                LinearNumericPointerSizeHelper.HandleDesiredSizeChanged(Model, eventData);
            }
        }

        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
            OnHtmlEvent(eventName, eventData);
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
        /// Tanks may be placed as elements of HTML arrays.
        /// </summary>
        public bool IsAllowedInArrays => true;

        public override bool CanCustomize => false;

        public override IEnumerable<NumericDisplayFormat> GetFormatsSupported(DataTypes.ValriTor type)
        {
            // Only display formats that the HTML numeric supports are offered, not the full native
            // list.
            return HtmlNumericDisplayFormats.GetFormatsSupported(type);
        }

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
                // These scale and text-label options are removed from the configuration pane
                // because the HTML tank does not offer them.
                context.Remove(Controls.Design.NumericDesignerCommands.LinearNumericPointerInvertScaleCommand);
                context.Remove(Controls.Design.NumericDesignerCommands.TextLabelsCommand);
                context.Remove(Controls.Design.NumericDesignerCommands.EditTextLabelItemsCommand);
                context.Remove(Controls.Design.NumericDesignerCommands.SetScaleMappingCommandInstance);
                context.Remove(Controls.Design.NumericDesignerCommands.ScaleColorCommand);
            }
        }

        #endregion ICommandProvider Implementation

        /// <summary>
        /// The base class does not listen for range changes. Minimum, maximum and interval edits go
        /// through the entangled helper and SetProperty instead.
        /// </summary>
        protected override bool ListensForRangeProperty => false;

        protected override bool ShouldCreateViewHelper => false;

        /// <summary>
        /// The HTML element handles font size, so a font change does not resize the control height.
        /// </summary>
        protected override bool ShouldUpdateHeightWhenFontSizeChanges => false;
    }
}
