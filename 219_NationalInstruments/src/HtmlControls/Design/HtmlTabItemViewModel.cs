using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// HtmlTabItemViewModel is the view model for the HtmlTabItem control in the LabVIEW editor.
    /// <para> HtmlTabItem control is essentially a HtmlCanvas with the Tab control's customizations. </para>
    /// </summary>
    public class HtmlTabItemViewModel : LVTabItemViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        #region HtmlConnectionHelper

        /// <summary>
        /// HtmlConnectionHelper instance that takes care of proper establishment and teardown
        /// of the connection with HTML code running in browser.
        /// </summary>
        /// <value>Is initialized in the ctor.</value>
        HtmlConnectionHelper _connectionHelper;

        /// <summary>
        /// Gets the Browser connection helper of the current Model
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper
        {
            get { return _connectionHelper; }
        }

        #endregion

        #region Bounds

        /// <summary>
        /// The position monitor associated with this viewmodel.
        /// </summary>
        HtmlParentViewModelPositionMonitor _positionMonitor;

        #endregion

        #region Visual Tree

        /// <summary>
        /// If true, this element's view is in the visual tree
        /// </summary>
        private bool _isInVisualTree = false;

        /// <summary>
        /// Gets whether this element is in the visual tree.
        /// </summary>
        public bool IsInVisualTree { get { return _isInVisualTree; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the HtmlTabItemViewModel class.
        /// </summary>
        /// <param name="model">The model</param>
        public HtmlTabItemViewModel(NationalInstruments.SourceModel.Element model)
            : base(model)
        {
            // Initialize the HtmlConnectionHelper
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the identifier of the model content.
        /// </summary>
        public ContentId Identifier
        {
            get { return (Element as Content).Identifier; }
        }

        #region IHtmlComponentViewModel implementation


        /// <summary>
        /// Gets the ElementServices of the Model.
        /// </summary>
        public IElementServices ElementServices
        {
            // This throws InvalidCastException if the element is not Content, while Identifier
            // would throw NullReferenceException in the same case.
            get { return (((Content)Element).ElementServices); }
        }

        #endregion

        #region IAllowedInHtmlArrays implementation

        /// <summary>
        /// Gets whether this element can be in a GObject array.
        /// </summary>
        public bool IsAllowedInArrays
        {
            get
            {
                return true;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region IViewModel Implementation

        /// <summary>
        /// Override of the OnInitialized method to register for bounds updates and create the position monitor.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Register for bounds update events
            var updateService = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            // Without a bounds update service the element is not registered for bounds updates,
            // but the position monitor is still created.
            if (updateService != null)
            {
                updateService.RegisterForBoundsUpdates(this);
            }

            // Now lets create a Parent View Model Bound Monitor for the GObject so we can detect changes to the size of the HTML GObject.
            _positionMonitor = new HtmlParentViewModelPositionMonitor(this);
        }

        private void CreateSpecialView()
        {
            // A transparent brush, unlike a null background, makes the canvas hit-testable across
            // its whole area. AllowDrop false keeps drag-and-drop from targeting it.
            _specialView = new Canvas() {
                                            Background = Brushes.Transparent, AllowDrop = false
                                        };
        }

        /// <summary>
        /// CreateView wrapper
        /// </summary>
        /// <returns>The view</returns>
        public override object CreateView()
        {
            // Every call builds a fresh view; the previous one is never reused.
            _specialView = null;
            CreateSpecialView();

            if (_specialView == null)
            {
                _specialView = new Control();
            }

            return _specialView;
        }

        /// <summary>
        /// Sends the read-only state of the model to the browser.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject content;

            HtmlGenerationContext generationContext = new HtmlGenerationContext(HtmlGenerationHints.ForFrontPanel);
            // If generation fails, nothing is sent and the browser keeps its previous read-only
            // state.
            if (HtmlGenerator.TryGenerateReadOnlyJson(this.Model, generationContext, out content))
            {
                ConnectionHelper.UpdateProperty(content);
            }
        }

        /// <summary>
        /// Overrides ModelPropertyChanged to detect changed properties on the model
        /// </summary>
        /// <param name="modelElement">The model element.</param>
        /// <param name="propertyName">the name of the property which changed</param>
        /// <param name="transactionItem">the transaction that changed the property</param>
        public override
        void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // The read-only JSON is resent only when directionality changes on this element's own
            // model. Changes on other elements or to other properties do not resend it.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }

            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                // call base implementation
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <summary>
        /// Update the Canvas children after we have been post added.
        /// </summary>
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();
            // Handle pending children
            AddPendingChildren();
        }

        /// <summary>
        /// Notifies when a child's size has been updated
        /// </summary>
        /// <param name="childViewModel">The child viewmodel</param>
        public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewSize(childViewModel);
            // The monitor is notified only after the base has handled the new size.
            _positionMonitor.OnUpdateChildViewSize(childViewModel);        
        }

        /// <summary>
        /// Notifies when a child's position has been updated
        /// </summary>
        /// <param name="childViewModel">The child viewmodel</param>
        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewPosition(childViewModel);
            _positionMonitor.OnUpdateChildViewPosition(childViewModel);
            // The order is base handling, then the position monitor, then the margin. The child's
            // WPF placement is therefore applied last.
            UpdateChildViewPositionCore(childViewModel);
        }
        
        private void UpdateChildViewPositionCore(ViewElementViewModel childViewModel)
        {
            var childControl = childViewModel.View.AsFrameworkElement;
            var uiModel = childViewModel.Model as VisualModel;
            // Children whose model is not a VisualModel keep their existing margin.
            if (uiModel != null)
            {
                // Position the child control by the left and top of its model
                var margin = new Thickness(uiModel.Left, uiModel.Top, 0, 0);
                // The model's Left and Top become the margin offsets inside the canvas. A child at
                // 40,16 gets a margin of 40,16,0,0.
                childControl.Margin = margin;
            }
        }
        
        #endregion

        #region IPlatformViewElement Implementation
        /// <summary>
        /// Handles the atomic action complete event and notifies the position monitor.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="args">Upon atomic action complete.</param>
        protected override void HandleAtomicActionComplete(Object sender, AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);
            // The monitor sees the completed atomic action only after the base handling has
            // finished.
            _positionMonitor.OnAtomicActionComplete(args);
        }

        #endregion
        #region ViewModelBase Implementation

        /// <summary>
        /// Sets the property value for the Model
        /// </summary>
        /// <param name="identifier">the name of the property</param>
        /// <param name="value">the value of the property</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            JsonObject content;
            HtmlGenerationContext generationContext;
            // Changes to the extras symbol are never pushed to the browser, and nothing is pushed
            // while the proxied object is still being initialized. OnSetProperty below still runs
            // for every identifier in both cases.
            if (identifier != HtmlTabItemModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                generationContext = new HtmlGenerationContext(HtmlGenerationHints.ForFrontPanel);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext, out content))
                {
                    ConnectionHelper.UpdateProperty(content);
                }
            }

            this.OnSetProperty(identifier, value, ConnectionHelper);

            // Only the four bounds properties reach the base implementation, so only they move or
            // resize the WPF-side view. Every other property is reflected solely through the JSON
            // sent to the browser.
            switch (identifier.Name)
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
        /// Sets a property value on the model.
        /// </summary>
        /// <param name="identifier">the name of the property</param>
        /// <param name="value">the new value of the property</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            SetProperty(identifier, value);
        }
        #endregion


        #region IHtmlComponentViewModel Implementation

        /// <summary>
        /// Flag that shows wether this model can be updated
        /// </summary>
        public bool CanSetToControl
        {
            get { return true; }
        }

        /// <summary>
        /// Adds the element to the HTML page.
        /// </summary>
        public void AddElementToHtml()
        {
            var tabItemModel = (HtmlTabItemModel)Element;
            // This throws InvalidCastException if the element is not an HtmlTabItemModel.
            _connectionHelper.AddElementToHtml(tabItemModel);
        }

        #endregion

        /// <summary>
        /// Override of OnAddedToVisualTree to indicate when this element is put in the visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base call, so any AddChild reached from it already takes
            // the HTML path.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();

            _connectionHelper.OnAddedToVisualTree();
        }
                
        /// <summary>
        /// Called when an interactive operation begins. Forwards the invocation to the proxied view, if needed.
        /// </summary>
        /// <param name="kind">The kind of InteractiveOperation that is occurring</param>
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <summary>
        /// Called when an interactive operation ends. Forwards the invocation to the proxied view, if needed.
        /// </summary>
        /// <param name="kind">The kind of InteractiveOperation that has finished</param>
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Sends data to the browser about the kind of user interaction that is occurring
        /// currently or that occurred most recently.
        /// </summary>
        /// <param name="operationKind">the kind of user interaction that is starting
        /// or the kind that is finishing</param>
        /// <param name="eventType">the type of the user interaction event</param>
        private void UserInteractionChanged(InteractiveOperationKind operationKind,
            ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);
            // The label has its own browser connection, so the interaction is forwarded to it as
            // well. The null-conditional call skips this when no view model is found for the
            // label.
            var labelModel = ((HtmlTabItemModel)Element).ToPanelControl().Label as HtmlLabelModel;
            ((IHtmlViewModel)this.EditControl.TryGetViewModelForModel(labelModel))?.ConnectionHelper.
                 UserInteractionChanged(operationKind, eventType);
        }


        /// <summary>
        /// Called just before this element is removed from the visual tree.
        /// </summary>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // The flag is cleared only after the base removal has run, and the browser connection
            // is torn down last.
            _isInVisualTree = false;

            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <summary>
        /// Reacts to the names and data sent from the browser by invoking
        /// methods defined on this element's model.
        /// </summary>
        /// <param name="eventName">the name of the event</param>
        /// <param name="eventData">the "eventData" json object specified in the event(native responsibility)</param>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
            //do nothing HTML GObject extras does not react to events
        }

        #endregion

        /// <summary>
        /// Adds the given ViewModel as a child of this view.
        /// Overridden to forcefully create a view for canvas type children so that the children can see the EditorDataModel.
        /// </summary>
        /// <param name="child">The child to be added.</param>
        public override void AddChild(IViewElementViewModel child)
        {
            // The view is created first so that AddChildHtml can treat View as a Canvas. Children
            // that arrive before the element is in the visual tree are not attached here;
            // PostAddedToVisualTree calls AddPendingChildren once the element is added.
            this.EnsureViewCreated();
            if (_isInVisualTree)
            {
                AddChildHtml(child);
            }
        }

        /// <summary>
        /// Adds child control to the view
        /// </summary>
        /// <param name="child"> Child view model to be added </param>
        private void AddChildHtml(IViewElementViewModel child)
        {
            var childCanvasViewModel = child as NationalInstruments.Design.CanvasViewModel;

            // Only canvas view models are hosted. Any other child is ignored and never appears
            // inside the tab item.
            if (childCanvasViewModel == null)
            {
                return;
            }
            
            // We shouldn't handle the selection of this type of canvas as it is a substitute for the Panel in HTML.
            childCanvasViewModel.SetSelectable(false);
            ((CanvasModel)childCanvasViewModel.Element).WriteBoundsPropertiesInXaml = false;

            // The child view must exist before its View is cast to a Canvas below.
            childCanvasViewModel.EnsureViewCreated();

            var canvasView = child.View.AsPlatformSpecificView as Canvas;
            // Unsubscribing before subscribing keeps exactly one Loaded handler when the same
            // child canvas is added more than once.
            canvasView.Loaded -= CanvasLoaded;
            canvasView.Loaded += CanvasLoaded;

            // A WPF element can have only one visual parent, so the child view is added only if it
            // is not already present.
            if (!((Canvas)View).Children.Contains(childCanvasViewModel.View))
            {
                ((Canvas)View).Children.Add(childCanvasViewModel.View);
            }

            // Call PostAddedToVisualTree to make the child the correct sizing properties.
            child.PostAddedToVisualTree();
        }

        /// <summary>
        /// When a child canvas inside the tab strip is loaded, updates its bounds and minimum flexible height
        /// to match the tab control.
        /// </summary>
        private void CanvasLoaded(object sender, RoutedEventArgs args)
        {
            // Without a transaction manager the bounds cannot be changed inside a transaction, so
            // the canvas keeps its current bounds.
            if (((NationalInstruments.SourceModel.Element)Model).TransactionManager == null)
            {
                return;
            }

            HtmlTabControlViewModel tabControlViewModel = this.ParentViewModel as HtmlTabControlViewModel;
            var tabStripView = tabControlViewModel.ProxiedElement as FrameworkElement;
            var canvas = (Canvas)sender;

            // Only canvases that sit inside the tab strip's visual subtree are resized. Canvases
            // loaded anywhere else keep their bounds.
            if (tabStripView.IsAncestorOf(canvas))
            {
                ((NationalInstruments.SourceModel.Element)this.Model).TransactionManager.TransactViewControlsSizeBehavior("Update Canvas position and size", () =>
                {
                    var htmlTabControlmodel = (HtmlTabControlModel)tabControlViewModel.Model;
                    // The canvas bounds follow the current tab strip placement, so the canvas
                    // fills whatever area the strip leaves.
                    var bounds = tabControlViewModel.CalculateTabItemCanvasBounds(tabControlViewModel.TabStripPlacement);

                    UpdateCanvasBounds(bounds);

                    // The minimum uses the same bounds routine, applied to the control's width and
                    // its MinFlexibleHeight, and only the resulting height is kept. For example, a
                    // control 300 wide with a MinFlexibleHeight of 100 gives the canvas the height
                    // computed for a 300 by 100 control.
                    var minBounds = tabControlViewModel.CalculateTabItemCanvasBounds(new SMSize(htmlTabControlmodel.Width, htmlTabControlmodel.MinFlexibleHeight));
                    UpdateCanvasMinFlexibleHeight(minBounds.Height);
                });
            }
        }

        private HtmlLayoutPanelModel CanvasChild
        {
            get
            {
                // At least one HtmlLayoutPanelModel component is required, because First throws
                // InvalidOperationException when there is none. When there are several, only the
                // first one is updated.
                return ((NationalInstruments.SourceModel.Element)this.Model).Components.OfType<HtmlLayoutPanelModel>().First();
            }
        }

        internal void UpdateCanvasBounds(SMRect bounds)
        {
            CanvasChild.Bounds = bounds;
        }

        internal void UpdateCanvasMinFlexibleHeight(float minHeight)
        {
            CanvasChild.MinFlexibleHeight = minHeight;
        }

        #region FIELDS
        /// <summary>
        /// Border width of a tab item.
        /// </summary>
        public const float TabItemBorderWidth = 1.0f;

        /// <summary>
        /// The special view that will be shown in LabVIEW instead of the <see cref="ViewModelBase.ParentPresenter">ParentPresenter</see>.
        /// </summary>
        private object _specialView;

        // A flag to indicate whether or not to call base.ModelPropertyChanged, which causes dirty problem
        private bool _callBaseModelPropertyChanged;
        #endregion
    }
}
