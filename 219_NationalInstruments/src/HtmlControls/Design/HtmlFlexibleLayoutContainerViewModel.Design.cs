using NationalInstruments.VI;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.UI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.HtmlVI.Design;
using ResizeAdorner = NationalInstruments.Design.ResizeAdorner;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// View model for a flexible layout container on an HTML panel.
    /// </summary>
    public class HtmlFlexibleLayoutContainerViewModel : HtmlFlexibleLayoutViewModel, IHtmlViewModel, IHtmlComponentViewModel, IAllowedInHtmlArrays, IClusterable
    {
        private HtmlConnectionHelper _connectionHelper;
        private HtmlParentViewModelPositionMonitor _positionMonitor;
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;
        /// <summary>
        /// Cached content canvas. NullVisual means not looked up yet. It is cleared whenever the
        /// container loads or unloads.
        /// </summary>
        private PlatformVisual _canvasChild;

        /// <summary>
        /// Returns true when the view model is placed in the visual tree, otherwise returns false.
        /// </summary>
        public bool IsInVisualTree
        {
            get { return _isInVisualTree; }
        }

        /// <inheritdoc/>
        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }

        /// <summary>
        /// Creates an instance of a HtmlFlexibleLayoutContainerViewModel.
        /// </summary>
        /// <param name="model">SourceModel element that this viewmodel will display.</param>
        public HtmlFlexibleLayoutContainerViewModel(Element model)
            : base((HtmlFlexibleLayoutModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The bounds update service is optional. When it is missing, registration is skipped.
            var boundsUpdate = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (boundsUpdate != null)
            {
                boundsUpdate.RegisterForBoundsUpdates(this);
            }
            // Must exist before any child size, position or atomic action notification, which use
            // it without a null check.
            _positionMonitor = new HtmlParentViewModelPositionMonitor(this);
        }

        private void CreateSpecialView()
        {
            // We add children to this container's Children collection because we're faking the design
            // behavior of WinForms-type containers. If HTML ever supports the hierarchiacal
            // control structure, this should become a grid or stackpanel or something
            _canvasChild = PlatformVisual.NullVisual;
            var specialView = new HtmlFlexibleLayoutContainer();
            // Loaded and Unloaded share one handler because either one can change the cached
            // canvas.
            specialView.Loaded += ContainerOnLoadedOrUnloaded;
            specialView.Unloaded += ContainerOnLoadedOrUnloaded;
            // Keeps designer parent highlighting off for the container itself.
            DesignerSurfaceProperties.SetHighlightDesignerParents(specialView, false);
            _specialView = specialView;
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            _specialView = null;
            // Each call replaces the earlier special view. FindContentPanel casts _specialView to
            // HtmlFlexibleLayoutContainer, which this method provides.
            CreateSpecialView();

            // If we still don't have a special view, use a plain Control.
            if (_specialView == null)
            {
                _specialView = new Control();
            }

            return _specialView;
        }

        /// <summary>
        /// Update the read-only state based on the directionality.
        /// </summary>
        public void UpdateReadOnly()
        {
            var json = new JsonObject();
            var context = new HtmlGenerationContext(HtmlGenerationHints.ForRuntimeHtml);

            // Nothing is sent when read-only JSON cannot be generated.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this element refreshes read-only state. All changes
            // still reach the base handler.
            if (modelElement == Model)
            {
                if (propertyName == IDirectionalControlConstants.DirectionalityName)
                {
                    UpdateReadOnly();
                }
            }

            //We add a bool flag to mask the interval where the element is added to the parent html.
            //Because after the element is added to its parent, the element has no parent. In other words, the element is removed from the proxied parent.
            //The remove behavior would trigger the HtmlViewModelExtensions.OnModelPropertyChanged to be executed which we don't want to happen in this interval.
            _callBaseModelPropertyChanged = true;
            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <inheritdoc />
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();
            // Pending children are added only after the base has attached, since AddChild ignores
            // children until the view model is in the tree.
            AddPendingChildren();
        }

        /// <inheritdoc />
        public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewSize(childViewModel);

            _positionMonitor.OnUpdateChildViewSize(childViewModel);
        }

        /// <inheritdoc />
        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewPosition(childViewModel);

            _positionMonitor.OnUpdateChildViewPosition(childViewModel);

            // The browser element is placed after the base and the monitor have handled the move.
            UpdateChildViewPositionCore(childViewModel);
        }

        private void UpdateChildViewPositionCore(ViewElementViewModel childViewModel)
        {
            // Update the canvas for the child's actual front panel browser element (swinger),
            // not childViewModel.View which will be the observer.
            var childBrowserSwinger = ((IUIViewModel)childViewModel).Entry.EditingElement as FrameworkElement;
            // A child without a FrameworkElement editing element is left unpositioned.
            if (childBrowserSwinger != null)
            {
                // When setting position on any child, we have to take the container's padding into account.
                var padding = (ProxiedElement as HtmlFlexibleLayoutContainer)?.Padding ?? new Thickness();
                Canvas.SetLeft(childBrowserSwinger, childViewModel.Left - padding.Left);
                Canvas.SetTop(childBrowserSwinger, childViewModel.Top - padding.Top);
            }
        }

        /// <inheritdoc />
        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);
            _positionMonitor.OnAtomicActionComplete(args);
        }

        /// <summary>
        /// Sets the value of the property for the View Model.
        /// </summary>
        /// <param name="identifier">The symbol identifier of the property to be changed.</param>
        /// <param name="value">The new property value.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Changes to Extras, and changes made during proxied-object initialization, are not
            // pushed to the browser. OnSetProperty still gets them.
            if (identifier != (PropertySymbol)NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutContainerModel.ExtrasSymbol
                && !this.IsInitializingProxiedObject)
            {
                var json = new JsonObject();
                var context = new HtmlGenerationContext(HtmlGenerationHints.ForRuntimeHtml);
                if (HtmlGenerator.TryGeneratePropertyJson(this.Model, identifier, context, out json))
                {
                    this.ConnectionHelper.UpdateProperty(json);
                }
            }

            this.OnSetProperty(identifier, value, this.ConnectionHelper);
            // Only the four geometry names reach base.SetProperty. Other properties affect only
            // the browser element.
            switch (identifier.Name)
            {
                //the property Width, Height, Top, Left that interacts with the html/css view
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Used to set the value of a property without extra processing.
        /// </summary>
        /// <param name="identifier">The symbol identifier of the property to be changed.</param>
        /// <param name="value">The new property value.</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Bypasses the JSON push, OnSetProperty and the name filter.
            base.SetProperty(identifier, value);
        }

        /// <inheritdoc/>
        public bool CanSetToControl
        {
            get { return true; }
        }

        /// <inheritdoc/>
        public void AddElementToHtml()
        {
            // Requires an HtmlFlexibleLayoutContainerModel. Any other HtmlFlexibleLayoutModel
            // throws InvalidCastException here.
            HtmlFlexibleLayoutContainerModel model = (HtmlFlexibleLayoutContainerModel)Element;

            _connectionHelper.AddElementToHtml(model);
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            // Set before the base call, so an AddChild reached during attachment keeps its child.
            _isInVisualTree = true;

            base.OnAddedToVisualTree();

            _connectionHelper.OnAddedToVisualTree();
        }

        /// <inheritdoc />
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);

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

            // there is a bug where the _connectionHelper doesn't always get notified of the user interactions
            var countdownLabelModel = ((HtmlFlexibleLayoutContainerModel)Element).ToPanelControl().Label as HtmlLabelModel;
            // A null view model or helper skips the label notification. A view model that is not
            // an IHtmlViewModel makes the cast throw.
            var countdownLabelviewModel = ((IHtmlViewModel)EditControl.TryGetViewModelForModel(countdownLabelModel))?.ConnectionHelper;
            countdownLabelviewModel?.UserInteractionChanged(operationKind, eventType);
        }

        /// <inheritdoc />
        protected override PlatformVisual CreateEditingPresenter(PlatformVisual proxiedElement)
        {
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }

            // The presenter gets a null browser when no editor or browser service is available.
            return new HtmlContentPresenter(htmlBrowser != null ? htmlBrowser.DesignBrowser : null, (FrameworkElement)proxiedElement);
        }

        /// <inheritdoc />
        protected override void SetViewFontFromModel()
        {
            // generate the font json
            var json = new JsonObject();
            var context = new HtmlGenerationContext(HtmlGenerationHints.ForRuntimeHtml);

            if (HtmlGenerator.TryGenerateFontJson(Model, context, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        /// <inheritdoc />
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared after the base has run, so removal code in the base still sees the view
            // model as in the tree.
            _isInVisualTree = false;

            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <inheritdoc />
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <inheritdoc />
        public NationalInstruments.Core.ContentId Identifier
        {
            get { return ((Content)Element).Identifier; }
        }

        /// <inheritdoc />
        public IElementServices ElementServices
        {
            get { return Element.ElementServices; }
        }

        /// <summary>
        /// Returns false on HTML element view models as they are not allowed to be in control arrays.
        /// </summary>
        public bool IsAllowedInArrays
        {
            get { return false; }
        }

        /// <summary>
        /// Returns false on HTML element view models as they are not clusterable.
        /// </summary>
        public bool IsClusterable
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool CanCustomize
        {
            get
            {
                return false;
            }
        }
        
        /// <inheritdoc />
        public override bool Resizable
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc />
        public override bool ShowStandardSelectionAdorner
        {
            get { return false; }
        }

        /// <inheritdoc />
        public override bool Moveable
        {
            get{return false;}
        }

        /// <inheritdoc />
        public override bool CanCopy
        {
            get{return false;}
        }

        /// <inheritdoc/>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // The search starts at this view model and skips every HtmlFlexibleLayoutViewModel. If
            // all of them are flexible layouts, First throws InvalidOperationException.
            ViewElementParentViewModel firstLayoutViewModel =
                GetSelfAndAncestors().NotOfType<HtmlFlexibleLayoutViewModel, IViewModel>().First() as ViewElementParentViewModel;

            // An ancestor that is not a ViewElementParentViewModel imposes no limit, and the
            // children are accepted.
            return (firstLayoutViewModel == null) || firstLayoutViewModel.CanAddChildren(infos);
        }

        /// <inheritdoc />
        public override ResizeAdorner CreateResizeAdorner(bool softSelect)
        {
            // Don't show a resize adorner for the container.
            // This prevents it from showing up when you click on it to select the text editor.
            return null;
        }

        /// <inheritdoc />
        protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri
        {
            get
            {
                // We are using a different icon here as the standard one is too big for the tile.
                return new NationalInstruments.SourceModel.ResourceUri(typeof(HtmlFlexibleLayoutContainerViewModel), "Resources/FrontPanel/NeutralFlexibleLayoutContainer");
            }
        }

        /// <inheritdoc />
        public override PlatformVisual GetSelectionVisual()
        {
            // Only for now, container shouldn't be selectable.
            return PlatformVisual.NullVisual;
        }

        /// <inheritdoc />
        public override bool IsSelectable(PlatformVisual source)
        {
            // Allow the container to be selected via the tree view, but not via clicking within the Flexible Layout Container.
            if ((View != PlatformVisual.NullVisual) && (source != PlatformVisual.NullVisual) && IsSelectionSourceCanvasChildOrDescendant(source))
            {
                // A click on the content canvas or anything inside it cannot select the container.
                // A NullVisual source, or no view, falls through to true.
                return false;
            }

            return true;
        }

        /// <inheritdoc />
        protected override System.Collections.IList VisualChildrenList
        {
            get
            {
                if (ProxiedElement == null)
                {
                    return null;
                }
                else
                {
                    // The proxied element must be the HtmlFlexibleLayoutContainer built in
                    // CreateSpecialView, or this cast throws.
                    return ((HtmlFlexibleLayoutContainer)ProxiedElement).Children;
                }
            }
        }

        /// <inheritdoc />
        public override ContextPaletteType PaletteType
        {
            get { return ContextPaletteType.Standard; }
        }

        /// <inheritdoc />
        public override void AddChild(IViewElementViewModel child)
        {
            // The view must exist before the containment check and base.AddChild.
            UIViewModelHelpers.EnsureViewCreated(this);

            // (!) Reuse the trick from containers (e.g. FrontPanelCanvasViewModel).
            // Let the owners of nore real visual children drive their visual add/remove view
            // model management to avoid unnecessary creation of view model data during view model activation.
            if (_isInVisualTree)
            {
                // Taken before base.AddChild, so only children whose view was already present get
                // PostAddedToVisualTree.
                bool containsChildView = PlatformViewContainsChildView(child.View);

                base.AddChild(child);

                // Add the child to the elementView. This may normally happen on AfterViewLayOut,
                // however, since LVFlexibleLayoutFrontPanel isn't a typical control in the editor (extraneous visual container)
                // we may not get AfterViewLayout notifications. Therefore we'll add the child views on creation.
                // In fact, since we control the creation of the visual tree for LVFlexibleLayoutFrontPanel, we'll add to the
                // elementView visual as soon as the LVFlexibleLayoutFrontPanel visual becomes available.
                if (containsChildView)
                {
                    child.PostAddedToVisualTree();
                }
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    // Direction and both content alignment commands appear in the layout group of
                    // the configuration pane.
                    context.Add(HtmlFlexibleLayoutCommands.DirectionCommand);
                    context.Add(HtmlFlexibleLayoutCommands.FlexibleLayoutHorizontalContentAlignmentCommand);
                    context.Add(HtmlFlexibleLayoutCommands.FlexibleLayoutVerticalContentAlignmentCommand);
                }
            }
        }
        #region Support methods

        private void ContainerOnLoadedOrUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // If the container is reparented/loaded in a window (but not the same window) its
            // style can change as loaded styles may be different from his parent's loaded style.
            // This invalidates our CanvasChild cache since it is dependent on HitTesting.
            _canvasChild = null;
        }

        // Notes:
        // - This is only relevant to selection order
        private bool IsSelectionSourceCanvasChildOrDescendant(PlatformVisual source)
        {
            PlatformVisual contentPanel = FindContentPanel();
            // When no content panel is found, no source counts as inside it, so IsSelectable
            // allows selection.
            return (contentPanel != PlatformVisual.NullVisual) && ((source == contentPanel) || (source.IsDescendantOf(contentPanel)));
        }

        /// <summary>
        /// Returns the Canvas child of the container's special view.
        /// This is our content area for which top/left elements are relative to.
        /// </summary>
        /// <returns>The child object.</returns>
        private PlatformVisual FindContentPanel()
        {
            //cache the child content area
            if (_canvasChild != PlatformVisual.NullVisual)
            {
                return _canvasChild;
            }

            if (View != PlatformVisual.NullVisual)
            {
                // CreateView in this class always makes _specialView an
                // HtmlFlexibleLayoutContainer.
                HtmlFlexibleLayoutContainer elementView = (HtmlFlexibleLayoutContainer)_specialView;
                _canvasChild = (PlatformVisual)VisualTreeWalker.FindVisualChild<Canvas>(elementView);

                // Parent highlighting is turned off on the inner canvas as well as on the
                // container.
                DesignerSurfaceProperties.SetHighlightDesignerParents(_canvasChild, false);
            }

            // Runs on every lookup that misses the cache, mapping the canvas back to this view
            // model.
            ViewModelBase.SetViewModel(_canvasChild, this);

            return _canvasChild;
        }

        #endregion
    }
}
