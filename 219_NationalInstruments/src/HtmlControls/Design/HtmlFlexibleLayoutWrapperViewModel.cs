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
using NationalInstruments.Controls;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// A view model for <see cref="HtmlFlexibleLayoutWrapperModel"/>.
    /// </summary>
    public class HtmlFlexibleLayoutWrapperViewModel :
        HtmlFlexibleLayoutViewModel, IHtmlViewModel, IAllowedInHtmlArrays, IClusterable
    {
        /// <summary>
        /// Created in the constructor, so the helper is available to every member even before
        /// OnInitialized.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// Assigned only in OnInitialized. The size, position and atomic-action handlers use it
        /// without a null check, so they depend on initialization having run.
        /// </summary>
        private HtmlParentViewModelPositionMonitor _positionMonitor;
        /// <summary>
        /// Becomes true just before base.OnAddedToVisualTree and false just after
        /// base.PreRemovedFromVisualTree. AddChild forwards to the base only while it is true.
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
        /// Initializes a new instance of the <see cref="HtmlFlexibleLayoutWrapperViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        public HtmlFlexibleLayoutWrapperViewModel(Element model)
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
            // If no bounds update service is registered with the editor, this view model is not
            // registered for bounds updates.
            var boundsUpdateEventService =
                DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (boundsUpdateEventService != null)
            {
                boundsUpdateEventService.RegisterForBoundsUpdates(this);
            }
            // Built after base initialization and bounds registration. Later child and
            // atomic-action handlers require it.
            _positionMonitor = new HtmlParentViewModelPositionMonitor(this);
        }

        #endregion

        #region Component Icon

        /// <summary>
        /// Creates icon to use when creating element in a component.
        /// </summary>
        private void CreateSpecialView()
        {
            Canvas view = new Canvas();
            // The flag is set on the canvas before it becomes the view, so the designer sees it
            // from the first use.
            DesignerSurfaceProperties.SetHighlightDesignerParents(view, false);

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
            // Reset so every call builds a fresh canvas rather than reusing an earlier view.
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
            // If the generator yields no read-only JSON for the model, the preview is not updated.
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
            // Read-only state is refreshed only when the directionality of this container's own
            // model changes. Everything goes on to the base handler.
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
            // Runs after the base. AddChild only adds children once OnAddedToVisualTree has raised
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
            // The base sizes the child first, and the position monitor is notified afterwards.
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
            // The editing element is placed last, from the child's Left and Top after the base
            // update.
            UpdateChildViewPositionCore(childViewModel);
        }

        /// <summary>
        /// Moves the child's editing element to the child's Left and Top on the canvas. An editing
        /// element that is null or not a FrameworkElement is not moved.
        /// </summary>
        private void UpdateChildViewPositionCore(ViewElementViewModel childViewModel)
        {
            // Position the editing element.
            FrameworkElement editingElement = ((IUIViewModel)childViewModel).Entry.EditingElement as FrameworkElement;
            if (editingElement != null)
            {
                Canvas.SetLeft(editingElement, childViewModel.Left);
                Canvas.SetTop(editingElement, childViewModel.Top);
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
            // The base processes the completed action before the position monitor is notified.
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
            // Extras never goes to the preview, and nothing is sent while the proxied object
            // initializes. Properties without generated JSON are skipped.
            if (identifier != HtmlFlexibleLayoutWrapperModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                var context = new HtmlGenerationContext(HtmlGenerationHints.None);
                JsonObject propertyJson;
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out propertyJson))
                {
                    ConnectionHelper.UpdateProperty(propertyJson);
                }
            }

            // Called for every property, including Extras and during initialization.
            this.OnSetProperty(identifier, value, ConnectionHelper);

            // The base SetProperty sees only Width, Height, Left and Top. All other properties
            // bypass it.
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
            // Sends any property straight to the base, with no preview update and no OnSetProperty
            // call.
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
            // Element must be an HtmlFlexibleLayoutWrapperModel, or the cast throws
            // InvalidCastException.
            var layoutWrapperModel = (HtmlFlexibleLayoutWrapperModel)Element;
            _connectionHelper.AddElementToHtml(layoutWrapperModel);
        }

        /// <summary>
        /// Called after the visual element has been added to the visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // Raised before the base and the helper run, so anything reading IsInVisualTree or
            // calling AddChild during them sees true.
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
            // The base operation begins first, and then the preview and the label are notified of
            // Begin.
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

            // A label that is not an HtmlLabelModel becomes null here.
            var flexModel = ((HtmlFlexibleLayoutWrapperModel)Element).ToPanelControl();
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
            // With no document editor or no IHtmlBrowser service, a null design browser is passed.
            // proxiedElement must be a FrameworkElement.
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
            // The font is sent only when the generator produces JSON for it.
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
            // The base removal still sees the flag as true. It is cleared before the connection
            // helper is told.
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
                // Null while there is no proxied element. Otherwise, the proxied element must be a
                // Canvas, or the cast throws.
                if (ProxiedElement == null)
                {
                    return null;
                }
                return ((Canvas)ProxiedElement).Children;
            }
        }

        /// <inheritdoc/>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            // Runs after the base load and attaches this view model to the first Canvas found in
            // the view's visual tree.
            ViewModelBase.SetViewModel(VisualTreeWalker.FindVisualChild<Canvas>(View),this);
        }

        /// <summary>
        /// Adds a child view model to the layout.
        /// </summary>
        /// <param name="child">Child view model to be added.</param>
        public override void AddChild(IViewElementViewModel child)
        {
            // The view is created first. A child offered while the container is outside the visual
            // tree is not added here.
            UIViewModelHelpers.EnsureViewCreated(this);
            if (_isInVisualTree)
            {
                // Evaluated before base.AddChild, so it tells whether the child's view was already
                // in this view. Only then does the child get PostAddedToVisualTree.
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
