using System;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.HtmlVI.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// A view model for <see cref="HtmlFlexibleLayoutGroupModel"/>.
    /// </summary>
    public class HtmlFlexibleLayoutGroupViewModel :
        HtmlFlexibleLayoutViewModel, IHtmlViewModel, IAllowedInHtmlArrays, IClusterable
    {
        /// <summary>
        /// Created in the constructor, so every member below can use the connection helper even
        /// before OnInitialized has run.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// Set only in OnInitialized. The child size, child position and atomic-action handlers
        /// dereference it, so they must not run before initialization.
        /// </summary>
        private HtmlParentViewModelPositionMonitor _positionMonitor;
        /// <summary>
        /// Set true just before base.OnAddedToVisualTree and cleared just after
        /// base.PreRemovedFromVisualTree. AddChild forwards children to the base only while it is
        /// true.
        /// </summary>
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;

        /// <summary>
        /// A boolean indicating whether the Html view is currently in the visual tree.
        /// </summary>
        public bool IsInVisualTree { get { return _isInVisualTree; } }

        /// <summary>
        /// Gets the connection helper.
        /// </summary>
        /// <value>The connection helper.</value>
        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlFlexibleLayoutGroupViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HtmlFlexibleLayoutGroupViewModel(Element model)
            : base((HtmlFlexibleLayoutModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <summary>
        /// Called after the view model is initialized by the framework.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // If the editor offers no bounds update service, registration is skipped and this view
            // model gets no bounds updates from it.
            var boundsUpdateEventService =
                DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (boundsUpdateEventService != null)
            {
                boundsUpdateEventService.RegisterForBoundsUpdates(this);
            }
            // Created after base initialization and bounds registration. Child size, position and
            // atomic-action handlers rely on it being non-null.
            _positionMonitor = new HtmlParentViewModelPositionMonitor(this);
        }
        
        #endregion

        #region Component Icon

        /// <summary>
        /// Creates icon to use when creating element in a component.
        /// </summary>
        private void CreateSpecialView()
        {
            var view = new Canvas();

            _specialView = view;
        }

        #endregion

        /// <summary>
        /// Creates the user interface visual tree.
        /// </summary>
        /// <returns>Returns the top level UI framework object representing the control.</returns>
        /// <remarks><para>Used only for <see cref="NationalInstruments.Design.UIViewModelCreationMode.Lazy"/>.</para></remarks>
        public override object CreateView()
        {
            // Cleared first so each call builds a new view instead of returning the one from an
            // earlier call.
            _specialView = null;

            CreateSpecialView();

            if (_specialView == null)
            {
                _specialView = new Control();
            }

            return _specialView;
        }

        /// <summary>
        /// Update the read only status for this control.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject readOnlyJson;
            HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.None);
            // If the generator produces no read-only JSON for the model, nothing is sent to the
            // preview.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out readOnlyJson))
            {
                ConnectionHelper.UpdateProperty(readOnlyJson);
            }
        }

        /// <summary>
        /// Handles model property changed events.
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="transactionItem">The transaction item.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this container's own model refreshes the read-only
            // state. Changes on other elements or properties go straight to the base handler.
            if (modelElement == Model &&
                propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }
        
        /// <summary>
        /// Performs actions after the view model is added to the visual tree.
        /// </summary>
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();
            // Runs after the base. AddChild only adds children once OnAddedToVisualTree has set
            // the in-tree flag.
            AddPendingChildren();
        }

        /// <summary>
        /// Updates the size of child view model in a <see cref="LayoutControlContainerViewModel"/>
        /// </summary>
        /// <param name="childViewModel">The child view model for which to update the position.</param>
        public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewSize(childViewModel);
            // The base resizes first, and the position monitor is told afterwards.
            _positionMonitor.OnUpdateChildViewSize(childViewModel);
        }

        /// <summary>
        /// Updates the position of child view model in a <see cref="LayoutControlContainerViewModel"/>
        /// </summary>
        /// <param name="childViewModel">The child view model for which to update the position.</param>
        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewPosition(childViewModel);
            _positionMonitor.OnUpdateChildViewPosition(childViewModel);
            // The editing element is placed last, using the child's Left and Top as they stand
            // after the base update.
            UpdateChildViewPositionCore(childViewModel);
        }

        /// <summary>
        /// Places the child's editing element on the canvas at the child's Left and Top, and copies
        /// the model margin. An editing element that is null or not a FrameworkElement is left
        /// untouched. A model that is not a VisualModel keeps the element's current margin.
        /// </summary>
        private void UpdateChildViewPositionCore(ViewElementViewModel childViewModel)
        {
            // Position the editing element.
            FrameworkElement editingElement = ((IUIViewModel)childViewModel).Entry.EditingElement as FrameworkElement;
            if (editingElement != null)
            {
                Canvas.SetLeft(editingElement, childViewModel.Left);
                Canvas.SetTop(editingElement, childViewModel.Top);
                VisualModel visualModel = childViewModel.Model as VisualModel;
                if (visualModel != null)
                {
                    // Inside a Canvas, the margin adds to the Left and Top offsets, so both move
                    // the element.
                    editingElement.Margin = (Thickness)visualModel.Margin;
                }
            }
        }

        /// <summary>
        /// Handles the atomic action complete.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="AtomicActionCompleteEventArgs"/> instance containing the event data.</param>
        protected override void HandleAtomicActionComplete(object sender, NationalInstruments.SourceModel.AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);
            // The base handles the completed action before the position monitor sees it.
            _positionMonitor.OnAtomicActionComplete(args);
        }
        
        #region LayoutControlViewModel Overrides
        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="value">The value.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Extras is never sent to the preview, and nothing is sent while the proxied object is
            // being initialized. Properties the generator has no JSON for are not sent either.
            if (identifier != HtmlFlexibleLayoutGroupModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                var context = new HtmlGenerationContext(HtmlGenerationHints.None);
                JsonObject propertyJson;
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out propertyJson))
                {
                    ConnectionHelper.UpdateProperty(propertyJson);
                }
            }

            // Runs for every property, including Extras and during initialization.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Only these four geometry properties reach the base SetProperty. Every other property
            // skips the base implementation.
            if (identifier.Name == "Width" ||
                identifier.Name == "Height" ||
                identifier.Name == "Left" ||
                identifier.Name == "Top")
            {
                base.SetProperty(identifier, value);
            }
        }

        /// <summary>
        /// Sets the property.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="value">The value.</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Unlike SetProperty, this passes any property straight to the base and sends nothing
            // to the preview.
            base.SetProperty(identifier, value);
        }

        /// <summary>
        /// Indicates whether this container can have children assigned to properties of bound FlexContainer elements.
        /// </summary>
        public bool CanSetToControl { get { return true; } }

        /// <summary>
        /// Adds the element into the HTML.
        /// </summary>
        public void AddElementToHtml()
        {
            // Element must be an HtmlFlexibleLayoutGroupModel, or the cast throws
            // InvalidCastException.
            var layoutGroupModel = (HtmlFlexibleLayoutGroupModel)Element;
            _connectionHelper.AddElementToHtml(layoutGroupModel);
        }

        /// <summary>
        /// Called after the visual element has been added to the visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is raised before the base and the helper run, so anything during them that
            // reads IsInVisualTree or calls AddChild sees true.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <summary>
        /// Begins an interactive operation.
        /// </summary>
        /// <param name="kind">The kind of interactive operation.</param>
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            // The base operation starts first, then the preview and the label are told it has
            // begun.
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <summary>
        /// Ends an interactive operation.
        /// </summary>
        /// <param name="kind">The kind of interactive operation.</param>
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            // Track when the user is dragging or resizing this control, to help throttle traffic.
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            // If the label is not an HtmlLabelModel, it becomes null here.
            var flexModel = ((HtmlFlexibleLayoutGroupModel)Element).ToPanelControl();
            var label = flexModel.Label as HtmlLabelModel;

            // The wrapped label also needs to know this is going on.
            var labelViewModel = (IHtmlViewModel)EditControl.TryGetViewModelForModel(label);
            labelViewModel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <summary>
        /// Creates the editing presenter.
        /// </summary>
        /// <param name="proxiedElement">The proxied element.</param>
        /// <returns>A UIElement.</returns>
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            // Without a document editor or a registered IHtmlBrowser, the presenter gets a null
            // design browser. proxiedElement must be a FrameworkElement.
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }
            return new HtmlContentPresenter(htmlBrowser != null ? htmlBrowser.DesignBrowser : null, (FrameworkElement)proxiedElement);
        }

        /// <summary>
        /// Sets the view's font from the model's font.
        /// </summary>
        protected override void SetViewFontFromModel()
        {
            JsonObject fontElement;
            HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.None);
            // If the generator yields no font JSON for the model, nothing is sent.
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out fontElement))
            {
                ConnectionHelper.UpdateProperty(fontElement);
            }
        }

        /// <summary>
        /// Performs actions before the view model is removed from the visual tree.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            // The base runs while the flag is still true. The flag is cleared before the
            // connection helper is told.
            base.PreRemovedFromVisualTree();
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }
        #endregion LayoutControlViewModel Overrides

        #region IRunTimeInterface Implementations
        /// <summary>
        /// Handle an HTML event received by the browser designer.
        /// </summary>
        /// <param name="eventName">The name of the event.</param>
        /// <param name="eventData">The payload of the event.</param>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }
        #endregion IRunTimeInterface Implementations

        #region Public Methods and Properties
        /// <inheritdoc/>
        public ContentId Identifier
        {
            get { return ((Content)Element).Identifier; }
        }
        /// <inheritdoc/>
        public IElementServices ElementServices
        {
            get { return ((Content)((Element)Element)).ElementServices; }
        }
        /// <inheritdoc/>
        public bool IsAllowedInArrays
        {
            get { return false; }
        }
        /// <inheritdoc/>
        public bool IsClusterable
        {
            get { return false; }
        }

        /// <inheritdoc/>
        public override bool CanCustomize
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the list of children visuals within the proxied element.
        /// </summary>
        protected override System.Collections.IList VisualChildrenList
        {
            get
            {
                // Null until a proxied element exists. After that, it must be a Canvas, or the
                // cast throws.
                if (ProxiedElement == null)
                {
                    return null;
                }
                return ((Canvas)ProxiedElement).Children;
            }
        }

        /// <summary>
        /// Adds a child view model to the layout.
        /// </summary>
        /// <param name="child">Child view model to be added.</param>
        public override void AddChild(IViewElementViewModel child)
        {
            // The view is created first. Children offered while the container is outside the
            // visual tree are not added here.
            UIViewModelHelpers.EnsureViewCreated(this);
            if (_isInVisualTree)
            {
                // Checked before base.AddChild, so it reflects whether the child's view was
                // already in this container's view. Only then is the child told it was added.
                bool platformViewContainsChildView = PlatformViewContainsChildView(child.View);
                base.AddChild(child);
                if (platformViewContainsChildView)
                {
                    child.PostAddedToVisualTree();
                }
            }
        }
        #endregion
    }
}
