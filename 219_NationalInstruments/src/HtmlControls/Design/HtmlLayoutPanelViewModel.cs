using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.DynamicProperties;
using System.Json;
using NationalInstruments.Design;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Offers a rectangular surface that can contain other controls.
    /// </summary>
    public class HtmlLayoutPanelViewModel : CanvasViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        /// <summary>
        /// Created in the constructor rather than in OnInitialized, so ConnectionHelper is already
        /// set when SetProperty, UpdateReadOnly or the visual-tree hooks first use it.
        /// </summary>
        private HtmlConnectionHelper _connectionHelper;
        private HtmlParentViewModelPositionMonitor _positionMonitor;
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;

        /// <summary>
        /// Indicates whether or not the view is in the visual tree.
        /// </summary>
        public bool IsInVisualTree => _isInVisualTree;

        /// <summary>
        /// Helper class for connection with the UI browser.
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        /// <summary>
        /// The constructor for the HTML LayoutPanel's viewmodel.
        /// </summary>
        /// <param name="model">The <see cref="Element"/> for the viewmodel.</param>
        public HtmlLayoutPanelViewModel(Element model) : base(model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <inheritdoc/>
        protected override void OnInitialized()
        {
            base.OnInitialized();
            // FirstOrDefault gives null when no editor service is offered. Bounds registration is
            // then skipped, and the panel still works without bounds updates.
            var updateService = this.DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (updateService != null)
            {
                updateService.RegisterForBoundsUpdates(this);
            }
            // Created only here, after base initialization. UpdateChildViewSize,
            // UpdateChildViewPosition and HandleAtomicActionComplete use it without a null check,
            // so they must not run before OnInitialized.
            _positionMonitor = new HtmlParentViewModelPositionMonitor(this);
        }

        /// <summary>
        /// Creates a Canvas which fills this viewmodel in the HTML.
        /// </summary>
        private void CreateSpecialView()
        {
            var newView = new Canvas();
            newView.Name = "LayoutPanel";
            // In WPF a Transparent brush, unlike a null background, makes the whole Canvas
            // hit-testable, so a click anywhere inside the panel reaches this view.
            newView.Background = System.Windows.Media.Brushes.Transparent;
            _specialView = newView;
        }

        /// <inheritdoc/>
        /// <remarks>
        /// Everything underneath the LayoutPanel is covered up by a Canvas. Because the Canvas is invisible, it transfers mouse
        /// events to whatever is underneath it. The effect is that, if the user clicks in the LayoutPanel, the event will be
        /// sent to whatever part of the LayoutPanel was clicked on. This includes triggering events that are specified as JS's
        /// onclick event.
        /// </remarks>
        public override object CreateView()
        {
            // Each call builds a new Canvas instead of handing back one that an earlier view may
            // already hold.
            _specialView = null;
            CreateSpecialView();
            if (_specialView == null)
            {
                _specialView = new Control();
            }
            return _specialView;
        }

        /// <summary>
        /// Updates the control in the HTML to be readonly or not.
        /// </summary>
        public void UpdateReadOnly()
        {

            JsonObject properties;
            var context = new HtmlGenerationContext(HtmlGenerationHints.UserInteraction);
            // A false result means there is nothing to send, and the browser is left unchanged.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, context, out properties))
            {
                ConnectionHelper.UpdateProperty(properties);
            }
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a directionality change on this panel's own model refreshes read-only state.
            // Changes reported for other elements go to base only.
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                UpdateReadOnly();
            }
            _callBaseModelPropertyChanged = true;

            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }

        /// <inheritdoc/>
        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();
            // AddChild adds nothing while the panel is outside the visual tree. This call comes
            // after base, so the panel is already in the tree when pending children are handled.
            AddPendingChildren();
        }

        /// <inheritdoc/>
        public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewSize(childViewModel);
            _positionMonitor.OnUpdateChildViewSize(childViewModel);
        }

        /// <inheritdoc/>
        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewPosition(childViewModel);
            _positionMonitor.OnUpdateChildViewPosition(childViewModel);
        }

        /// <inheritdoc/>
        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);
            _positionMonitor.OnAtomicActionComplete(args);
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Extras is never pushed as property JSON. While the proxied object is still being
            // initialized, no per-property updates are sent.
            if (identifier != HtmlLayoutPanelModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject properties;
                HtmlGenerationContext context = new HtmlGenerationContext(HtmlGenerationHints.UserInteraction);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, context, out properties))
                {
                    ConnectionHelper.UpdateProperty(properties);
                }
            }

            // Runs for every identifier, Extras included, and whether or not JSON was sent above.
            HtmlViewModelExtensions.OnSetProperty(this, identifier, value, ConnectionHelper);

            // Only geometry reaches base.SetProperty and so the WPF view. Every other property
            // lives only in the HTML. DoSetProperty skips both this filter and the JSON push.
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

        /// <inheritdoc/>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        /// <inheritdoc/>
        public bool CanSetToControl => true;

        /// <summary>
        /// Applies necessary chages to the control's HTML when added to the visual tree.
        /// </summary>
        public void AddElementToHtml()
        {
            var layoutPanel = (HtmlLayoutPanelModel)Element;
            _connectionHelper.AddElementToHtml(layoutPanel);
        }

        /// <inheritdoc/>
        protected override void OnAddedToVisualTree()
        {
            // Set before the base call, so AddChild calls made while base runs already see the
            // panel as in the tree.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <inheritdoc/>
        public override void BeginInteractiveOperation(InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        /// <inheritdoc/>
        public override void EndInteractiveOperation(InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Forwards the user interaction event to all relevant things.
        /// </summary>
        /// <param name="operationKind"></param>
        /// <param name="eventType"></param>
        private void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            //make sure to mark any html label as having a user interacion too
            HtmlLabelModel label = ((HtmlLayoutPanelModel)Element).ToPanelControl().Label as HtmlLabelModel;
            var viewmodel = EditControl.TryGetViewModelForModel(label) as IHtmlComponentViewModel;
            // The null-conditional skips a label that has no HTML view model.
            viewmodel?.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
        }

        /// <inheritdoc/>
        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared after base has run, so AddChild still adds children during the base removal
            // work.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        /// <inheritdoc/>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        #region IHtmlViewModel
        /// <inheritdoc/>
        public ContentId Identifier => ((Content)Element).Identifier;

        /// <inheritdoc/>
        public IElementServices ElementServices => ((Content)Element).ElementServices;
        #endregion IHtmlViewModel
        #region IAllowedInHtmlArrays
        /// <inheritdoc/>
        public bool IsAllowedInArrays => true;
        #endregion IAllowedInHtmlArrays

        /// <inheritdoc/>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            //Flexible Layout does not support Tabs currently. This must be blocked at model level, otherwise causes huge runtime
            //exception which cannot be virtualized
            if (Model.IsUsingFlexibleLayoutBehavior() && infos.Where(info => info.Element is HtmlTabControlModel).Any())
            {
                // One tab control anywhere in the batch rejects the whole batch.
                return false;
            }
            return base.CanAddChildren(infos);
        }

        /// <inheritdoc/>
        public override ReparentingStyle ReparentingStyle => ReparentingStyle.Exact;

        /// <inheritdoc/>
        public override void AddChild(IViewElementViewModel child)
        {
            // If we have not added ourselves to the platform visual, any children that we add will fail with our platform visual
            // is null.
            // Call EnsureViewCreated to make sure that our platform visual exists.
            this.EnsureViewCreated();

            // Only add a child to the visual tree if its parents are in the visual tree.
            if (_isInVisualTree)
            {
                // Checked before base.AddChild, because the add itself can change the answer.
                bool alreadyHadAParent = this.PlatformViewContainsChildView(child.View);
                base.AddChild(child);
                // If we already have a platform model we need to add the child manually
                if (alreadyHadAParent)
                {
                    child.PostAddedToVisualTree();
                }
            }
        }
    }
}
