using System.ComponentModel.Composition;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.VI;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.UI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.HtmlVI.Design;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// View model for a flexible layout component on an HTML panel.
    /// </summary>
    public class HtmlFlexibleLayoutComponentViewModel : HtmlFlexibleLayoutViewModel, IHtmlViewModel, IHtmlComponentViewModel, IAllowedInHtmlArrays, IClusterable
    {
        /// <summary>
        /// Created in the constructor, so ConnectionHelper is never null once the instance exists.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// Assigned only in OnInitialized. UpdateChildViewSize, UpdateChildViewPosition and
        /// HandleAtomicActionComplete use it without a null check, so they must not run before
        /// initialization.
        /// </summary>
        private HtmlParentViewModelPositionMonitor _positionMonitor;
        /// <summary>
        /// True between OnAddedToVisualTree and PreRemovedFromVisualTree. AddChild ignores children
        /// while this is false.
        /// </summary>
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;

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
        /// Creates an instance of a HtmlFlexibleLayoutComponentViewModel.
        /// </summary>
        /// <param name="model">SourceModel element that this viewmodel will display.</param>
        public HtmlFlexibleLayoutComponentViewModel(Element model)
            : base((HtmlFlexibleLayoutModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc />
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // The bounds update service is optional. When none is registered, FirstOrDefault
            // yields null, registration is skipped and initialization continues.
            var boundsUpdate = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (boundsUpdate != null)
            {
                boundsUpdate.RegisterForBoundsUpdates(this);
            }
            // Must exist before any child size or position update or atomic action notification
            // arrives.
            _positionMonitor = new HtmlParentViewModelPositionMonitor(this);
        }

        private void CreateSpecialView()
        {
            // The view stays a Canvas because VisualChildrenList casts ProxiedElement to Canvas,
            // OnViewLoaded looks up a Canvas, and children are placed with Canvas.SetLeft and
            // Canvas.SetTop.
            var newSpecial = new Canvas();

            _specialView = newSpecial;
        }

        /// <inheritdoc />
        public override object CreateView()
        {
            // Create our special view canvas if possible.
            _specialView = null;
            // Each call replaces any earlier special view, so repeated CreateView calls never hand
            // back a shared view.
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
            // The out parameter replaces this object. When generation fails, nothing is sent to
            // the browser.
            var json = new JsonObject();
            var context = new HtmlGenerationContext(HtmlGenerationHints.ForRuntimeHtml);

            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this element refreshes read-only state. Every
            // change, on any element, still reaches the base handler below.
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
            // AddChild does nothing until the view model is in the visual tree, so pending
            // children are added only after the base has finished attaching.
            AddPendingChildren();
        }

        /// <inheritdoc />
        public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewSize(childViewModel);

            // The monitor is told after the base has applied the new size.
            _positionMonitor.OnUpdateChildViewSize(childViewModel);
        }

        /// <inheritdoc />
        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewPosition(childViewModel);

            _positionMonitor.OnUpdateChildViewPosition(childViewModel);

            // The browser element is placed last, from the Left and Top that the base call has
            // just handled.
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
                // When setting position on any child, we have to worry about the margin that's on the
                // child, used to emulate the current parent's content alignment.
                Canvas.SetLeft(childBrowserSwinger, childViewModel.Left);
                Canvas.SetTop(childBrowserSwinger, childViewModel.Top);
                var childModel = childViewModel.Model as VisualModel;
                if (childModel != null)
                {
                    // Canvas offsets and margin add up. Left 10 with a left margin of 5 draws the
                    // element 15 from the canvas edge.
                    childBrowserSwinger.Margin = (Thickness)childModel.Margin;
                }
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
            // Changes to Extras, and any change made while the proxied object is initializing, are
            // not pushed to the browser. OnSetProperty still receives them.
            if (identifier != (PropertySymbol)NationalInstruments.VI.SourceModel.HtmlFlexibleLayoutComponentModel.ExtrasSymbol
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
            // Only Width, Height, Left and Top reach base.SetProperty. Every other property
            // affects only the browser element, through the JSON push and OnSetProperty.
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
            // Skips the JSON push, OnSetProperty and the four-name filter, so any property goes
            // straight to the base.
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
            // The constructor accepts any HtmlFlexibleLayoutModel, but this cast requires an
            // HtmlFlexibleLayoutComponentModel and throws InvalidCastException otherwise.
            HtmlFlexibleLayoutComponentModel model = (HtmlFlexibleLayoutComponentModel)Element;

            _connectionHelper.AddElementToHtml(model);
        }

        /// <inheritdoc />
        protected override void OnAddedToVisualTree()
        {
            // Set before the base call, so an AddChild reached during base.OnAddedToVisualTree
            // does not drop its child.
            _isInVisualTree = true;

            base.OnAddedToVisualTree();

            // The helper is notified only after the base has attached the view model.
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
            var countdownLabelModel = ((HtmlFlexibleLayoutComponentModel)Element).ToPanelControl().Label as HtmlLabelModel;
            // A view model that is not an IHtmlViewModel makes the cast throw. A null view model
            // or helper skips the label notification.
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

            // The presenter receives a null browser when there is no document editor or no
            // IHtmlBrowser service.
            return new HtmlContentPresenter((htmlBrowser != null) ? htmlBrowser.DesignBrowser : null, (FrameworkElement)proxiedElement); ;
        }

        /// <inheritdoc />
        protected override void SetViewFontFromModel()
        {
            // generate the font json
            var json = new JsonObject();
            var context = new HtmlGenerationContext(HtmlGenerationHints.ForRuntimeHtml);

            // The font is pushed only when JSON could be generated. Otherwise the browser keeps
            // its current font.
            if (HtmlGenerator.TryGenerateFontJson(Model, context, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        /// <inheritdoc />
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared only after the base has run, so base removal code still sees the view model
            // as in the tree.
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
        protected override System.Collections.IList VisualChildrenList
        {
            get
            {
                if (ProxiedElement == null)
                {
                    // Before the proxied element exists there is no child collection.
                    return null;
                }
                else
                {
                    return ((Canvas)ProxiedElement).Children;
                }
            }
        }

        /// <inheritdoc />
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            // Maps the inner Canvas back to this view model so visuals under it resolve to this
            // view model.
            ViewModelBase.SetViewModel((PlatformVisual)VisualTreeWalker.FindVisualChild<Canvas>(View), this);
        }

        /// <inheritdoc />
        public override void AddChild(IViewElementViewModel child)
        {
            // The view must exist before PlatformViewContainsChildView and base.AddChild can use
            // it.
            UIViewModelHelpers.EnsureViewCreated(this);

            if (_isInVisualTree)
            {
                // Checked before base.AddChild, so PostAddedToVisualTree is sent only to children
                // whose view was already inside this view.
                bool containsChildView = PlatformViewContainsChildView(child.View);

                base.AddChild(child);

                if (containsChildView)
                {
                    child.PostAddedToVisualTree();
                }
            }
        }
    }
}
