/*
 * Design-time view model for an HTML cluster, a container whose native view is an HtmlCluster
 * panel and whose properties go to the HTML side as JSON through an HtmlConnectionHelper. Only
 * bounds properties reach the base setter; every other write goes through HtmlGenerator and the
 * helper. A position monitor created in OnInitialized receives child size and position updates and
 * completed atomic actions. AddChild ignores children while the cluster is outside the visual
 * tree, and PostAddedToVisualTree then attaches every visual child of the model. Under an
 * externally managed entry, adds and removals call the children's visual-tree callbacks directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Json;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.LabVIEW.Design;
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
using NationalInstruments.HtmlControls;

namespace NationalInstruments.HtmlControls.Design
{
    public class HtmlClusterViewModel : ClusterViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        private HtmlConnectionHelper _connectionHelper;
        /// <summary>
        /// Created in OnInitialized rather than the constructor, so the child-size, child-position
        /// and atomic-action overrides rely on initialization having run before they are called.
        /// </summary>
        private HtmlParentViewModelPositionMonitor _positionMonitor;
        /// <summary>
        /// True between OnAddedToVisualTree and PreRemovedFromVisualTree. AddChild also reads it to
        /// decide whether a child is attached at all.
        /// </summary>
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged = false;
        /// <summary>
        /// Selection padding attached to the HtmlCluster view when it is created.
        /// </summary>
        private const double Inset = 15.0;

        public bool IsInVisualTree => _isInVisualTree;
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        public HtmlClusterViewModel(Element model) : base((ClusterModel)model)
        {
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Registration is skipped when the editor offers no bounds-update service; the
            // position monitor is created in either case.
            IHtmlBoundsUpdateEventService eventService = DocumentEditor.QueryService<IHtmlBoundsUpdateEventService>().FirstOrDefault();
            if (eventService != null)
            {
                eventService.RegisterForBoundsUpdates(this);
            }

            _positionMonitor = new HtmlParentViewModelPositionMonitor(this);
        }

        /// <summary>
        /// CreateSpecialView always assigns an HtmlCluster, so the returned view is that panel.
        /// VisualChildrenList and HasVisualChild rely on this when they cast ProxiedElement back to
        /// HtmlCluster.
        /// </summary>
        public override object CreateView()
        {
            _specialView = null;
            CreateSpecialView();

            if (_specialView == null)
            {
                _specialView = new Control();
            }
            return _specialView;
        }

        private void CreateSpecialView()
        {
            var htmlCluster = new HtmlCluster();
            SelectionToolViewModel.SetSelectionPaddingThickness(htmlCluster, Inset);
            htmlCluster.Name = "Cluster";
            // A transparent brush, unlike a null background, lets WPF hit-test the whole panel
            // area rather than only its children.
            htmlCluster.Background = Brushes.Transparent;
            _specialView = htmlCluster;
        }

        public void UpdateReadOnly()
        {
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.HasConnectionHelper);
            JsonObject json;
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, generationContext, out json))
            {
                ConnectionHelper.UpdateProperty(json);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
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

        public override void PostAddedToVisualTree()
        {
            base.PostAddedToVisualTree();

            // Children offered through AddChild before the cluster entered the tree were dropped,
            // so every visual child is attached here, after the base work has finished.
            AddPendingChildren();
        }

        private void AddPendingChildren()
        {
            // adding the children is a little hacky; we need to preempt the part of the visual tree logic that relies on stuff like PreAdded and PostAddedToVisualTree
            IEnumerable<VisualModel> childVisuals = ((Element)Model).Components.OfType<VisualModel>().Where(visual => visual.IsVisualChild);
            // Each visual-child component of the model is mapped to its view model through the
            // edit control; only components whose IsVisualChild is true are considered.
            IEnumerable<IViewElementViewModel> childViewModels = childVisuals.Select(EditControl.TryGetViewModelForModel).Select(viewModel => viewModel as IViewElementViewModel);

            foreach (var childVM in childViewModels)
            {
                AddChildHtml(childVM);
            }
        }

        public override void UpdateChildViewSize(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewSize(childViewModel);
            // The base size update runs first, so the position monitor sees the child after its
            // native size has been applied.
            _positionMonitor.OnUpdateChildViewSize(childViewModel);
        }

        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewPosition(childViewModel);
            _positionMonitor.OnUpdateChildViewPosition(childViewModel);
        }

        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);
            // The monitor is told about the completed atomic action after the base class has
            // handled it.
            _positionMonitor.OnAtomicActionComplete(args);
        }

        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Extras is never translated to JSON, and writes made while the proxied object is
            // initializing are not pushed.
            if (identifier != HtmlClusterModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                var generationContext = new HtmlGenerationContext(HtmlGenerationHints.HasConnectionHelper);
                JsonObject json;
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext, out json))
                {
                    ConnectionHelper.UpdateProperty(json);
                }
            }

            this.OnSetProperty(identifier, value, ConnectionHelper);
            // Only position and size reach the base setter; this method applies no other property
            // to the native view.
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
        /// Public route straight to the base setter for any property, bypassing the JSON push and
        /// the bounds-only filter.
        /// </summary>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            base.SetProperty(identifier, value);
        }

        public bool CanSetToControl => true;

        public void AddElementToHtml()
        {
            var cluster = (HtmlClusterModel)Element;
            _connectionHelper.AddElementToHtml(cluster);
        }

        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base call so base code already sees the cluster as in the
            // tree; the helper is notified last.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        public override void BeginInteractiveOperation(NationalInstruments.SourceModel.InteractiveOperationKind kind)
        {
            base.BeginInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.Start);
        }

        public override void EndInteractiveOperation(NationalInstruments.SourceModel.InteractiveOperationKind kind)
        {
            base.EndInteractiveOperation(kind);
            UserInteractionChanged(kind, ConnectionHelperUserInteractionEvent.End);
        }

        /// <summary>
        /// Sends the start or end of an operation to this cluster's helper and, when the label has
        /// an HTML view model, to the label's helper as well.
        /// </summary>
        void UserInteractionChanged(InteractiveOperationKind operationKind, ConnectionHelperUserInteractionEvent eventType)
        {
            _connectionHelper.UserInteractionChanged(operationKind, eventType);

            HtmlLabelModel label = ((HtmlClusterModel)Element).ToPanelControl().Label as HtmlLabelModel;
            IHtmlViewModel labelViewModel = EditControl.TryGetViewModelForModel(label) as IHtmlViewModel;
            if (labelViewModel != null)
            {
                labelViewModel.ConnectionHelper.UserInteractionChanged(operationKind, eventType);
            }
        }

        protected override Core.PlatformVisual CreateEditingPresenter(Core.PlatformVisual proxiedElement)
        {
            // The browser stays null when there is no DocumentEditor or no IHtmlBrowser service,
            // and the presenter then receives a null DesignBrowser.
            IHtmlBrowser htmlBrowser = null;
            if (DocumentEditor != null)
            {
                htmlBrowser = DocumentEditor.QueryService<IHtmlBrowser>().FirstOrDefault();
            }

            return new HtmlContentPresenter(htmlBrowser?.DesignBrowser, (FrameworkElement)proxiedElement);
        }

        public override void PreRemovedFromVisualTree()
        {
            base.PreRemovedFromVisualTree();
            // Cleared after the base removal runs, mirroring the order used in
            // OnAddedToVisualTree.
            _isInVisualTree = false;
            _connectionHelper.PreRemovedFromVisualTree();
        }

        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        public NationalInstruments.Core.ContentId Identifier => ((HtmlClusterModel)Element).Identifier;
        public IElementServices ElementServices => ((Element)Element).ElementServices;

        public bool IsAllowedInArrays => true;

        public override bool CanCustomize => false;

        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Do not allow adding array viewer to a cluster within a LabViewArrayViewer.
            // The array viewer will be possible but we do not want to create nested arrays in
            // a single dimension.
            if (ParentViewModel is HtmlArrayViewerViewModel &&
                infos.Select(info => info.ViewModel)
                    .Where(viewModel => viewModel != null)
                    .Any(vm => vm.IsOrContainsArrayDescendant()))
            {
                // The whole batch is rejected if any single incoming view model is or contains an
                // array; entries with a null view model are ignored.
                return false;
            }

            return base.CanAddChildren(infos);
        }

        protected override IList VisualChildrenList
        {
            get
            {
                // Null until a proxied element exists; after that, the HtmlCluster's own Children
                // collection.
                if (ProxiedElement == null)
                {
                    return null;
                }
                return ((HtmlCluster)ProxiedElement).Children;
            }
        }

        protected override bool HasVisualChild(NationalInstruments.Core.PlatformVisual visualChild)
        {
            // Compares the child's FrameworkElement against the HtmlCluster panel's Children.
            return ((HtmlCluster)ProxiedElement).Children.Contains(visualChild.AsFrameworkElement);
        }

        public override ReparentingStyle ReparentingStyle => ReparentingStyle.StackLayout;

        public override bool SupportsFieldTabOrdering => false;

        /// <summary>
        /// True only while the base OnBoundViewChanged runs, so RemoveChild can tell removals
        /// caused by swapping the bound view apart from ordinary ones.
        /// </summary>
        bool _boundViewChanging;
        protected override void OnBoundViewChanged(NationalInstruments.Core.PlatformVisual oldView)
        {
            _boundViewChanging = true;
            base.OnBoundViewChanged(oldView);
            _boundViewChanging = false;
        }

        private void AddChildHtml(IViewElementViewModel child)
        {
            // Checked before base.AddChild so the result reflects whether the child's view was
            // already in the native panel before this add.
            bool platformContainsChild = child.View != NationalInstruments.Core.PlatformVisual.NullVisual && PlatformViewContainsChildView(child.View);
            base.AddChild(child);
            // During paste the child is added to the parent model without going through the tree update
            // machinery, so it won't be added until the parent tree update occurs. Therefore let's do
            // a special case here: if the view is already in the tree, then add it to the Html tree now.
            if ((Entry != null && Entry.IsExternallyManaged) || platformContainsChild)
            {
                // Also covers an externally managed entry, where the normal tree-update
                // notifications do not reach the child.
                child.PostAddedToVisualTree();
            }
        }

        /// <summary>
        /// Adds are ignored while the cluster is outside the visual tree; AddPendingChildren picks
        /// those children up later. AddChildHtml calls base.AddChild directly and so bypasses this
        /// check.
        /// </summary>
        public override void AddChild(IViewElementViewModel child)
        {
            if (_isInVisualTree)
            {
                base.AddChild(child);
            }
        }

        public override void RemoveChild(IViewElementViewModel child)
        {
            base.RemoveChild(child);
            // This is the removal side of the paste case: under an externally managed entry the
            // child is told it is leaving the tree, except when the removal comes from a
            // bound-view change.
            if (!_boundViewChanging && Entry != null && Entry.IsExternallyManaged)
            {
                child.PreRemovedFromVisualTree();
            }
        }
    }
}
