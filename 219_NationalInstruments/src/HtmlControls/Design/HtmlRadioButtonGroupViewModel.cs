using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Json;
using System.Linq;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Design-time view model for a radio-button group drawn by the embedded browser. Property,
    /// font, read-only and interaction changes are sent to the page as JSON through the connection
    /// helper. Only geometry is passed to the base view model.
    /// </summary>
    public class HtmlRadioButtonGroupViewModel : RadioButtonGroupViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Per-item cell used by MinimumSize. For example, 3 items laid out horizontally need 180 x
        /// 24, and laid out vertically need 60 x 72.
        /// </summary>
        private const float _defaultHeight = 24;
        private const float _defaultWidth = 60;
        private HtmlConnectionHelper _connectionHelper;
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;

        public bool IsInVisualTree => _isInVisualTree;
        
        /// <summary>
        /// The connection for JS to HTML communication.
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">The model that the View Model is associated with.</param>
        public HtmlRadioButtonGroupViewModel(Element model)
            : base((RadioButtonGroupModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <summary>
        /// The bounds-update service is optional. Without it the control is not registered for
        /// bounds updates, and initialization still completes.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            var service = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (service != null)
            {
                service.RegisterForBoundsUpdates(this);
            }
        }

        /// <summary>
        /// Helper is built from the selector's runtime value type. _specialView always ends up as a
        /// plain Control, whatever view CreateViewForType returns.
        /// </summary>
        private void CreateSpecialView()
        {
            var elementTypeSymbol = PFTypes.ValriTorToRuntimeType(this.SelectorModel.ValueType);
            var specialView = CreateViewForType(elementTypeSymbol);
            this.Helper = CreateHelper(elementTypeSymbol, this, specialView);
            this._specialView = new Control();
        }

        /// <summary>
        /// Creates the view.
        /// </summary>
        /// <returns>Returns an object for the new view.</returns>
        public override object CreateView()
        {
            _specialView = null;

            // For the types we don't yet support, just create a plain control.
            CreateSpecialView();
            if (_specialView == null)
            {
                _specialView = new Control();
            }

            return _specialView;
        }

        /// <summary>
        /// Clears _callBaseModelPropertyChanged for selector-info changes. The items are refreshed
        /// here, so ModelPropertyChanged then skips the base handler for that change.
        /// </summary>
        private void OnModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            var siModel = modelElement as SelectorInfoModel;
            if (siModel != null)
            {                                
                this.UpdateSelectorItems();
                _callBaseModelPropertyChanged = false;
            }
        }

        /// <summary>
        /// Sends the read-only state to the page. Nothing is sent when no JSON can be generated for
        /// the model.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject property;
            var context = new HtmlGenerationContext(HtmlGenerationHints.PreviewMode);
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out property))
            {
                this.ConnectionHelper.UpdateProperty(property);
            }
        }

        /// <summary>
        /// Called whenever the model property changes.
        /// </summary>
        /// <param name="modelElement">The model element that the modification occurred on.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">A transaction item can contain custom information about the change.
        /// If a transaction item is null, it means the action was done by undo/redo.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // A directionality change can change read-only state, so the page is updated before
            // the change is otherwise handled.
            if (modelElement == this.Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                this.UpdateReadOnly();
            }

            // The flag must be reset to true before each dispatch. OnModelPropertyChanged may
            // clear it, and a stale false would suppress the base handler for unrelated changes.
            _callBaseModelPropertyChanged = true;
            OnModelPropertyChanged(modelElement, propertyName, transactionItem);
            if(_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }                

        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Extras are never pushed to the page. While the proxied object is initializing, no
            // JSON is sent, but OnSetProperty still runs.
            if(identifier != HtmlRadioButtonGroupModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject property;
                var context = new HtmlGenerationContext(HtmlGenerationHints.PreviewMode);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out property))
                {
                    this.ConnectionHelper.UpdateProperty(property);
                }
            }

            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Only position and size reach the base view model. Every other property is shown
            // solely through the JSON update and OnSetProperty. DoSetProperty bypasses this
            // filter.
            switch(identifier.Name)
            {
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Call the proxied base set property.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="value">The value.</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        /// <summary>
        /// Returns whether a given property can be set to the HTML control
        /// </summary>
        public bool CanSetToControl => true;

        /// <summary>
        /// Called from the create view command to tell the connection helper to
        /// generate JSON request to add the html element to the browser.
        /// </summary>
        public void AddElementToHtml()
        {
            // The cast throws if Element is not an HtmlRadioButtonGroupModel.
            var model = (HtmlRadioButtonGroupModel)Element;
            _connectionHelper.AddElementToHtml(model);
        }

        /// <summary>
        /// Called when the model element has been added to the visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before base and helper run, so IsInVisualTree already reads true
            // during their callbacks.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }
        
        /// <summary>
        /// Starts an interactive operation. Interactive operations are sequences of user actions 
        /// that generate multiple events and expect results online, such as changing a property with a spinner.
        /// </summary>
        /// <param name="kind">Describes the kind of interactive operation starting.</param>
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            // Base runs first, then the control and its label are told the interaction began.
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <summary>
        /// Ends an interactive operation.  Interactive operations are sequences of user actions 
        /// that generate multiple events and expect results online, such as changing a property with a spinner.
        /// </summary>
        /// <param name="kind">Describes the kind of interactive operation ending.</param>
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            // Base runs first, then the control and its label are told the interaction ended.
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Notifies the connection helpers of the control and of its label that a user interaction began or ended.
        /// </summary>
        /// <param name="operationKind">Operation kind.</param>
        /// <param name="eventType">Event.</param>
        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            // The control's own page element is notified first.
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // The label is null when it is missing or is not an HtmlLabelModel. The
            // null-conditional call below skips the label when no view model is found for it.
            var label = ((HtmlRadioButtonGroupModel)Element).ToPanelControl().Label as HtmlLabelModel;

            ((IHtmlViewModel)EditControl.TryGetViewModelForModel(label))?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <summary>
        /// Create an editing presenter for this element.
        /// </summary>
        /// <param name="proxiedElement">A PlatformVisual that this view model has defined.  This will most likely be set as the Source of the
        /// returned editing presenter.
        /// </param>
        /// <returns>The created editing presenter for this view model</returns>
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // With no DocumentEditor or no browser service, the presenter is created with a null
            // design browser.
            IHtmlBrowser browser = null;
            if (DocumentEditor != null)
            {
                browser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlVI.Design.HtmlContentPresenter(browser?.DesignBrowser, proxiedElement);
        }

        /// <summary>
        /// The font goes to the page as JSON instead of to a WPF view. Nothing is sent when
        /// generation fails.
        /// </summary>
        protected override void SetViewFontFromModel()
        {
            JsonObject property;
            var context = new HtmlGenerationContext(HtmlGenerationHints.PreviewMode);
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out property))
            {
                this.ConnectionHelper.UpdateProperty(property);
            }
        }

        /// <summary>
        /// Determines whether this viewmodel supports editing its text.
        /// </summary>
        /// <param name="source">The source element.</param>
        /// <returns>Returns true if the VM supports editing its text. Returns False if it does not.</returns>
        public override bool CanEditText(PlatformVisual source)
        {
            // In-place text editing is disabled. The EditText overloads return NullVisual and
            // FinishEdit reports failure.
            return false;
        }

        /// <summary>
        /// Begins text editing.
        /// </summary>
        /// <param name="source">The visual that is being edited.</param>
        /// Returns an PlatformVisual.
        public override PlatformVisual EditText(PlatformVisual source)
        {
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Begins text editing.
        /// </summary>
        /// <param name="source">The visual element that is being edited.</param>
        /// <param name="navigate">Used to move between text item editors.</param>
        /// Returns an PlatformVisual.
        public override PlatformVisual EditText(PlatformVisual source, TextEditorNavigation navigate)
        {
            return PlatformVisual.NullVisual;
        }

        /// <summary>
        /// Ends text editing. Places the edited text into the model.
        /// </summary>
        /// <param name="source">The visual that is being edited.</param>
        /// <param name="result">Specifies whether the edit was committed or cancelled.</param>
        /// Returns true if edit is successful else false.
        public override bool FinishEdit(PlatformVisual source, TextEntryEditResult result)
        {
            return false;
        }

        /// <summary>
        /// Called just before the element is removed from the visual tree.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            // The flag is cleared after base runs and before the connection helper is told about
            // the removal.
            base.PreRemovedFromVisualTree();
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Handle html event request from browser
        /// </summary>
        /// <param name="eventName">Name of the event to handle</param>
        /// <param name="eventData">Incoming event data</param>
        /// <remarks>
        /// <note type="note">
        /// This method should not access any UI thread resource,
        /// as it's going to be called on CEF UI thread.(which is not the same with the .Net UI thread)
        /// </note>
        /// </remarks>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {

        }

        /// <summary>
        /// Gets a <see cref="ContentId"/> for the View Model's ProxiedElement's Model, if it has one.
        /// </summary>
        public ContentId Identifier => ((Content)Element).Identifier;

        /// <summary>
        /// Gets the <see cref="IElementServices" /> that has information about the Element.
        /// </summary>
        public IElementServices ElementServices => Element.ElementServices;

        /// <summary>
        /// Gets whether this control can be added to an array.
        /// </summary>
        public bool IsAllowedInArrays => true;

        /// <summary>
        /// Specifies whether the designer can customize this viewmodel.
        /// </summary>
        public override bool CanCustomize => false;

        /// <summary>
        /// Gets a value indicating in which directions this view can be resized.
        /// </summary>
        public override ResizeDirections ResizeDirections => ResizeDirections.Default;

        // Allow all resizing behavior since we hub.js automatically resizes the control based on Width/Height and content.
        public override ViewSizeMode ViewSizeMode => ViewSizeMode.Local;

        /// <summary>
        /// Font size changes do not resize the control's height.
        /// </summary>
        protected override bool ShouldUpdateHeightWhenFontSizeChanges => false;

        /// <summary>
        /// Handles size changes to this view.
        /// </summary>
        protected override void ViewSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Because we know that hub.js will take care of resizing the radio button group,
            // we don't need to set the height back to the model.
            // This overrides base behavior.
        }

        /// <summary>
        /// Informs the <seealso cref="Element"/> that a new component has been added to it. A component here is defined
        /// as an <seealso cref="Element"/> that has it's <see cref="Element.Parent"/> set to the current element, but is
        /// not a child (in the catgeory sense) of the current <seealso cref="Element"/>.
        /// </summary>
        /// <param name="owner"> The <see cref="Element"/> whose components were modified</param>
        /// <param name="newComponent"> The newly added component</param>
        /// <param name="insertedAtIndex">The index, in the owner's components list, of the newly added component</param>
        /// <param name="transactionItem"> The transactionItem representing the transaction generating this method call</param>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // A new selector info adds a row or column, so the bounds are grown to the new
            // minimum.
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            if (owner == this.Model && newComponent is RadioButtonGroupInfoModel)
            {
                EnsureModelBoundsExceedMinimumSize();
            }
        }

        /// <summary>
        /// Gets the minimum size.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                // The cast has no null check, so this assumes the model is an
                // HtmlRadioButtonGroupModel.
                var selector = this.Model as HtmlRadioButtonGroupModel;
                float height, width;
                // Only the axis along which items are laid out scales with the item count. With
                // zero items that dimension is 0.
                if (selector.Orientation == SMOrientation.Horizontal)
                {
                    height = _defaultHeight;
                    width = selector.SelectorInfos.Count() * _defaultWidth;                    
                }
                else
                {
                    height = selector.SelectorInfos.Count() * _defaultHeight;                    
                    width = _defaultWidth;
                }

                return new SMSize(width, height);
            }
        }

        /// <summary>
        /// Only grows the model, never shrinks it. A NaN width or height counts as below the
        /// minimum. The size comes from MinimumSize.
        /// </summary>
        protected void EnsureModelBoundsExceedMinimumSize()
        {
            var size = MinimumSize;
            var view = ProxiedElement as Control;
            if (double.IsNaN(Model.Width)
                || Model.Width < size.Width
                || double.IsNaN(Model.Height)
                || Model.Height < size.Height)
            {
                // Width and height are re-checked separately inside one transaction, so only the
                // dimension that is too small changes.
                var model = this.Model as HtmlRadioButtonGroupModel;
                model.TransactionManager.TransactViewControlsSizeBehavior("Update size", delegate
                {
                    if (double.IsNaN(this.Model.Width) || model.Width < size.Width)
                    {
                        model.Width = size.Width;
                        // The WPF view is kept in step only when the proxied element is a Control.
                        if (view != null)
                        {
                            view.Width = (double)size.Width;
                        }
                    }

                    if (double.IsNaN(this.Model.Height) || model.Height < size.Height)
                    {
                        model.Height = size.Height;
                        if (view != null)
                        {
                            view.Height = (double)size.Height;
                        }
                    }
                });
            }
        }

        public override ResizeAdornerOptions GetResizeAdornerOptions(bool softSelect)
        {
            var options = base.GetResizeAdornerOptions(softSelect);
            if (Model is HtmlRadioButtonGroupModel)
            {
                // Models of exactly this HTML type get a ResizeAdornerHelper bound to the edit
                // control.
                options.ResizeAdornerHelper = new ResizeAdornerHelper(EditControl, this);
            }

            return options;
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Base adds its commands first, so the removals below find them.
            base.CreateCommandContent(context);

            // Remove not supported commands 
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(LVSelectorCommands.ShowBackgroundCommand);
                context.Remove(LVSelectorCommands.WrapRadioButtonTextCommand);
            }
        }

        public override void AddComponent(IUIViewModel componentViewModel)
        {
            // Base registers the component before the HTML helper acts on it.
            base.AddComponent(componentViewModel);
            this.AddComponentHelper(componentViewModel);
        }

        public override void RemoveComponent(IUIViewModel componentViewModel)
        {
            // Base removes the component before the HTML helper acts on it.
            base.RemoveComponent(componentViewModel);
            this.RemoveComponentHelper(componentViewModel);
        }

        /// <summary>
        /// Called from the model to have the size updated which will invoke
        /// Height and Width on the property change service.
        /// </summary>
        /// <param name="identifierName">Identifier name of the property</param>
        /// <param name="value">Updated value from the model</param>
        internal void UpdateViewSizeFromModel(string identifierName, object value)
        {
            switch (identifierName)
            {
                case "Width":
                    this.UpdateViewSize();
                    this.NotifyPropertyChanged("Width");
                    break;

                case "Height":
                    this.UpdateViewSize();
                    this.NotifyPropertyChanged("Height");
                    break;

                // Orientation swaps which axis scales with item count, so the minimum is
                // re-applied.
                case "Orientation":
                    EnsureModelBoundsExceedMinimumSize();
                    break;
            }
        }
    }
}
