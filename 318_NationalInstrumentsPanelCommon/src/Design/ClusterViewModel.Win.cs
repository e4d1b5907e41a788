using NationalInstruments.Controls;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// <see cref="ClusterViewModel"/> is the view model used to manage Cluster controls.
    /// </summary>
    public class ClusterViewModel : PanelLayoutControlViewModel, IViewElementParentView, IDesignerParentAdornerProvider, IClusterViewModel
    {
        /// <summary>
        /// Cached inner canvas of the cluster skin, found lazily by FindContentPanel and reset
        /// whenever a view is created or the cluster is loaded or unloaded.
        /// </summary>
        private PlatformVisual   _contentPanel;

        /// <summary>
        /// Creates a new instance of <see cref="ClusterViewModel"/>.
        /// </summary>
        /// <param name="model">Design model object.</param>
        public ClusterViewModel(Element model)
            : base(model)
        {
        }

        /// <summary>
        /// Gets if this container's child prefers being selected over this container being selected.
        /// </summary>
        public override bool FavorChildSelection
        {
            get { return DesignerEditControlViewModel.ContainersFavorChildSelection; }
        }

        /// <summary>
        /// Returns list of skintypes for the ClusterViewModel.
        /// </summary>
        public override IEnumerable<Type> SkinTypes
        {
            get
            {
                return Enumerable.Empty<Type>();
            }
        }

        /// <summary>
        /// Determines if the specified source is selectable.
        /// </summary>
        /// <param name="source">Source to be verified.</param>
        /// <returns>True if source can be selected, otherwise false.</returns>
        public override bool IsSelectable(PlatformVisual source)
        {
            // When containers do not favor child selection, clicks on the content panel select the
            // cluster as usual.
            if (!DesignerEditControlViewModel.ContainersFavorChildSelection)
            {
                return base.IsSelectable(source);
            }

            // If the container was clicked, determine if the only area clicked was the CC's Content Panel.
            if ((View != PlatformVisual.NullVisual) && (source != PlatformVisual.NullVisual)
                && (source == FindContentPanel()))
            {
                return false;
            }

            return base.IsSelectable(source);
        }

        /// <summary>
        /// Creates a new instance of the view, the UIElement on Silverlight or FrameworkElement on WPF.
        /// </summary>
        /// <returns>Object created.</returns>
        public override object CreateView()
        {
            // We want to refresh _contentPanel every time we create a new View because we may be using a new cluster skin,
            // and the visual tree may have new panels.
            _contentPanel = PlatformVisual.NullVisual;
            // A fresh view may use a different skin, so the previously cached panel cannot be
            // reused for it.
            Cluster clusterView = new Cluster();

            // Cache the panel once the cluster is loaded and clear it when the cluster is unloaded.
            // This is automatic on interactive, but in IEC unloaded is not raised.
            clusterView.Loaded += ClusterOnLoadedOrUnloaded;
            // Clearing on both events forces FindContentPanel to search the visual tree again
            // after any load or unload.
            clusterView.Unloaded += ClusterOnLoadedOrUnloaded;

            return clusterView;
        }


        private void ClusterOnLoadedOrUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            // The handler resets the cache to NullVisual, so the next FindContentPanel call
            // searches the visual tree again.
            _contentPanel = PlatformVisual.NullVisual;
        }

        private PlatformVisual FindContentPanel()
        {
            // A non-NullVisual cache is returned as is; only NullVisual (a wrapped null) triggers
            // a search.
            if (_contentPanel != PlatformVisual.NullVisual)
            {
                return _contentPanel;
            }

            if (View != PlatformVisual.NullVisual)
            {
                // The panel is the first Canvas under the first ItemsControl of the view; if
                // either is absent, the cache keeps its previous value.
                var clusterPanel =
                    VisualTreeWalker.FindVisualChild<ItemsControl>(View);

                if (clusterPanel != null)
                {
                    _contentPanel = VisualTreeWalker.FindVisualChild<Canvas>(clusterPanel);
                }
            }

            // Tagging the panel with this view model lets hit tests on it resolve to the cluster.
            ViewModelBase.SetViewModel(_contentPanel, this);
            return _contentPanel;
        }

        /// <summary>
        /// Adds a child visual and view model for this view model.
        /// This operation will create a child view model from the specified model element,
        /// and use it's view as a child view.
        /// </summary>
        /// <param name="child">A child model element.</param>
        /// <remarks>
        /// This designer element view model may have a template element view model which
        /// has designer view model's <see cref="Directionality"/> and <see cref="ClusterType"/>.
        /// The <paramref name="child"/> determines the <see cref="Directionality"/>.
        /// </remarks>
        public override void AddChild(IViewElementViewModel child)
        {
            base.AddChild(child);

            IUIViewModel childUiViewModel = child as IUIViewModel;
            // Only an externally managed cluster needs manual view insertion, and only for a child
            // whose view is not yet in the panel.
            if (childUiViewModel != null
                && Entry.IsExternallyManaged
                && !childUiViewModel.Entry.IsExternallyManaged
                && ProxiedElement != null
                && !PlatformViewContainsChildView(child.View)
                && child.View != PlatformVisual.NullVisual)
            {
                // A child not found in the child list gets no view, which keeps the visual order
                // matched to the model order.
                int indexOfChild = IndexOfChild(child);
                if (indexOfChild != -1)
                {
                    PlatformAddChildView(indexOfChild, PlatformVisual.CastToVisual(childUiViewModel.Entry.EditingElement));
                    child.PostAddedToVisualTree();
                }
            }
        }

        /// <summary>
        /// Removes a child visual and view model from this view model.
        /// </summary>
        /// <param name="child">Child object to be removed.</param>
        public override void RemoveChild(IViewElementViewModel child)
        {
            // Mirrors AddChild: views inserted manually for an externally managed cluster are
            // taken out before the base removal.
            if (null != Entry && Entry.IsExternallyManaged)
            {
                IUIViewModel childUiViewModel = child as IUIViewModel;

                // child could be Label
                if (childUiViewModel != null
                    && childUiViewModel.Entry != null
                    && !childUiViewModel.Entry.IsExternallyManaged
                    && View != PlatformVisual.NullVisual
                    && child.View != PlatformVisual.NullVisual)
                {
                    // PreRemovedFromVisualTree is called before the view is detached, in reverse
                    // of the add order.
                    child.PreRemovedFromVisualTree();
                    PlatformRemoveChildView(PlatformVisual.CastToVisual(childUiViewModel.Entry.EditingElement));
                }
            }

            base.RemoveChild(child);
        }

        /// <summary>The children whose views the cluster's view holds.</summary>
        IEnumerable<IViewElementViewModel> IViewElementParentView.Children => ChildViewModels;

        /// <summary>Nothing to do: <see cref="AddChild"/> put the child's view into the cluster's view.</summary>
        void IViewElementParentView.EnsureVisual(IViewElementViewModel child)
        {
        }

        /// <summary>Nothing to do: the cluster grows to hold its children through the model's container size rule.</summary>
        void IViewElementParentView.ChildBoundsUpdated(IViewElementViewModel child)
        {
        }

        /// <summary>
        /// Gets the <see cref="IClusterModel"/> interface of the ClusterElement element.
        /// </summary>
        public IClusterModel ClusterElement
        {
            get { return Model as ClusterModel; }
        }

        /// <summary>
        /// Gets the Cluster element for the ClusterViewModel.
        /// </summary>
        public ClusterModel Cluster
        {
            get { return Model as ClusterModel; }
        }

        /// <summary>
        /// Returns true if this view model supports <see cref="IFieldNavigationInfo"/>.
        /// </summary>
        public virtual bool SupportsFieldTabOrdering
        {
            // Field tab ordering is offered only for indicator clusters.
            get { return Cluster.Directionality == Directionality.Indicator; }
        }

        /// <summary>
        /// Gets the procedural label placement position derived from this view model.
        /// </summary>
        public override PlacementPosition PlacementPosition
        {
            // If a cluster has components, it can be an active subcontainer.
            // In this case we do not want to position individual labels to the left of the item.
            get
            {
                if (Cluster.Components.Any())
                {
                    return PlacementPosition.Cluster;
                }
                return base.PlacementPosition;
            }
        }

        /// <summary>
        /// Gets the active secondary container of this view element.
        /// </summary>
        public override IViewElement ActiveSubContainer
        {
            get
            {
                if (Cluster.Components.Any())
                {
                    return null;
                }

                return base.ActiveSubContainer;
            }
        }

        /// <summary>
        /// This method associates the existing visual tree with the design time view tree.
        /// This method is called from the Enter action of the Visual State Model.
        /// </summary>
        /// <remarks>
        /// For model-driven composite elements, the view was created separately from the design elements
        /// (i.e. in XAML) and the design element structure doesn't exactly match the visual tree structure.  
        /// This method ensures each design element is bound to the correct visual element, and for simple
        /// model-driven elements there are no discrepancies and there is nothing else to do.
        /// </remarks>
        public override void BindChildViewsToViewModels()
        {
            // Only visible, visual child models are paired with visible visual children, so both
            // sequences must line up one to one and in order.
            IEnumerable<IElementViewModel> childViewModels =
                Element.Components.OfType<VisualModel>()
                    .Where(vm => vm.IsVisualChild)
                    .Select(vm => EditControl.FindOrCreateViewModelForModel(this, vm))
                    .Where(vm => vm.Visible);

            IEnumerable<UIElement> visualChildren = VisualChildrenList.Cast<UIElement>().Where(v => v.Visibility == Visibility.Visible);

            // A count mismatch means the pairing would bind the wrong views, so binding stops with
            // an exception.
            if (childViewModels.Count() != visualChildren.Count())
            {
                throw new InvalidOperationException("Mismatch between child view and view model lists.");
            }

            foreach (KeyValuePair<IElementViewModel, UIElement> pair in EnumerableHelper.Zip(childViewModels, visualChildren))
            {
                IUIViewModel vm = (IUIViewModel)pair.Key;
                // A child without an externally managed entry gets a new one before binding,
                // replacing any existing entry.
                if (vm.Entry == null || !vm.Entry.IsExternallyManaged)
                {
                    ViewEntry entry = new ViewEntry(true);
                    vm.Entry = entry;
                }
                vm.Entry.BindToView(pair.Value, pair.Value);
                vm.BindChildViewsToViewModels();
            }
        }

        /// <summary>
        /// Called only if the cluster is ClusterType is not a bound to the datafield clusters
        /// </summary>
        /// <param name="newView">The new view.</param>
        protected override void SetDataContextOnBoundView(PlatformVisual newView)
        {
            // On WPF binding is handled by XAML, not the ViewModel.  Overriden to disable code that is used in Silverlight.
        }

        /// <summary>
        /// Returns foreground image for the ClusterViewModel.
        /// </summary>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // Error clusters use ErrorIn for indicators and ErrorOut otherwise; for example an
                // indicator error cluster yields "Resources/FrontPanel/NeutralErrorIn".
                string resourceName = ClusterElement.ClusterType.IsError()
                    ? Cluster.Directionality == Directionality.Indicator ? "ErrorIn" : "ErrorOut"
                    : "Cluster";
                return new ResourceUri(typeof(PanelCommonResource),
                    string.Format(CultureInfo.InvariantCulture, "Resources/FrontPanel/Neutral{0}", resourceName));
            }
        }

        /// <summary>
        /// This method checks if the the reparenting infos can be added.
        /// If the child fails this check but is wrapped in a label, the label should pass this check.
        /// </summary>
        public override bool CanAddChildren(IEnumerable<ReparentingInformation> infos)
        {
            // Set when any dragged item is a label owned by this cluster; such a drop is always
            // refused.
            bool containsClusterLabel = false;
            bool possibleCluterableElementOnly = infos
                .Select(info =>
                {
                    // Get the controls without the label wrapped.
                    LabelModel label = info.ViewModel.Element as LabelModel;
                    if (label != null)
                    {
                        containsClusterLabel |= label.LabelOwner == Cluster;
                        // For a label of another element, its owner is checked for clusterability
                        // instead of the label itself.
                        if (!containsClusterLabel)
                        {
                            // Owners with no view model yield null and are skipped by the Where
                            // below, so they do not block the drop.
                            return info.EditControl.TryGetViewModelForModel(label.LabelOwner);
                        }
                    }
                    return info.ViewModel;
                })
                .Where(viewModel => viewModel != null)
                .All(viewModel =>
                {
                    IClusterable clusterable = viewModel.QueryService<IClusterable>().FirstOrDefault();
                    // Elements that expose no IClusterable service can never be placed in a
                    // cluster.
                    if (clusterable == null)
                    {
                        return false;
                    }

                    return clusterable.IsClusterable;
                });

            return !containsClusterLabel
                   && possibleCluterableElementOnly
                   && base.CanAddChildren(infos);
        }
        
        /// <summary>
        /// Determines whether the visualChild is visual child of this view model's view.
        /// </summary>
        /// <param name="visualChild">Visual object to be verified.</param>
        /// <returns>True if the specified visual is child of this view model's view, otherwise false.</returns>
        protected override bool HasVisualChild(PlatformVisual visualChild)
        {
            return ((Cluster)ProxiedElement).Children.Contains(visualChild.AsFrameworkElement);
        }
        
        private int FindIndexOfNthGroupedControl(int n)
        {
            // Zero and negative positions are returned unchanged because the caller adjusts them
            // itself.
            if (n <= 0)
            {
                return n; // MoveTo already accounts for the addition
            }
            var groupedControlInfoService = ClusterElement.QueryService<IGroupedControlInfoService>().FirstOrDefault();
            if (groupedControlInfoService == null)
            {
                // Without the grouped-control service no position can be mapped, so -1 is
                // returned, the same as for an out-of-range n.
                return -1;
            }

            int i = 0;
            // Only controls with grouped info, or with neither kind of info, count toward n;
            // attached labels and help do not. For example, with children control, label, control
            // and n = 2, the result is 3.
            foreach (IViewElement child in Cluster.Children)
            {
                var hasGroupedInfo = groupedControlInfoService.GetHasGroupedControlsInfo(child as UIModel);
                var groupedInfo = groupedControlInfoService.GetGroupedControlInfo(child as UIModel);
                if (hasGroupedInfo != null)
                {
                    n--;
                }
                else if (groupedInfo == null) // doesn't have labels/help attached so it counts
                {
                    n--;
                }
                i++; // MoveTo has an off by one which is why this is here rather than at the start of the loop
                if (n == 0)
                {
                    return i; // MoveTo already accounts for the addition
                }
            }
            return -1;
        }

        /// <summary>
        /// Gets the type of reparenting for this view model.
        /// </summary>
        public override ReparentingStyle ReparentingStyle
        {
            get { return ReparentingStyle.ContentControl; }
        }

        /// <summary>
        /// Gets the Visual children list.
        /// </summary>
        protected override IList VisualChildrenList
        {
            // Null until a proxied element exists; callers must handle null.
            get { return (ProxiedElement == null) ? null : ((Cluster)ProxiedElement).Children; }
        }

        /// <summary>
        /// Called when the view element is loaded.
        /// </summary>
        /// <remarks>
        /// Used to update Cluster view size.
        /// </remarks>
        protected override void OnViewLoaded()
        {
            base.OnViewLoaded();
            UpdateViewSize();
        }

        /// <summary>
        /// This method sets the property given to this ViewModelBase to the value specified, if bindable.
        /// </summary>
        /// <param name="identifier">
        /// Property Identifier to bind.
        /// </param>
        /// <param name="value">
        /// Value to bind.
        /// </param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            Cluster proxied = ProxiedElement as Cluster;
            if (proxied == null)
            {
                base.SetProperty(identifier, value);
                return;
            }

            switch (identifier.Name)
            {
                case "Background":
                    // A value that is not an SMBrush clears the brush to null instead of throwing.
                    proxied.Background = (value as SMBrush)?.ToBrush();
                    break;
                case "BorderBrush":
                    proxied.BorderBrush = (value as SMBrush)?.ToBrush();
                    break;
                case "BorderThickness":
                    // BorderThickness is cast directly, so a null or wrong-typed value throws
                    // here.
                    SMThickness thickness = (SMThickness)value;
                    proxied.BorderThickness = (Thickness)thickness;
                    break;
                case "Value":
                    proxied.Value = (ICluster)value;
                    // Bound items are updated after the proxied value is set, so they read the new
                    // cluster value.
                    Cluster.BindingManager.UpdateBoundItems(EditControl, this, (ICluster)value);
                    break;
                case "ControlDesignInfo":
                    ControlDesignPair designInfo = (ControlDesignPair)value;
                    // The palette is applied asynchronously and not awaited, so the call returns
                    // before the colors change.
                    ControlColorTable.SetThemeColorPaletteAsync(proxied, designInfo, base.Model, base.Host).IgnoreAwait();
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Called when a property of a design model changed.
        /// </summary>
        /// <param name="modelElement">The source model object.</param>
        /// <param name="propertyName">Name of the property that has changed.</param>
        /// <param name="transactionItem">Transaction item in which the change occurred.</param>
        /// <remarks>
        /// This method triggers a refresh of the commands when the <c>ControlIndicatorChange</c> is fired.
        /// </remarks>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            if (propertyName == "ControlIndicatorChange")
            {
                // Switching between control and indicator changes which commands apply, so visible
                // commands are refreshed.
                EditSite.RefreshCommandContent(RefreshCommandOption.ShowVisibleCommands);
            }
        }

        /// <summary>
        /// This method will be called when the child element needs to update its position and size in Design time.
        /// </summary>
        /// <param name="childViewModel">Child ViewModel to be updated.</param>
        public override void UpdateChildViewPosition(ViewElementViewModel childViewModel)
        {
            base.UpdateChildViewPosition(childViewModel);
            FrameworkElement child = childViewModel.View.AsFrameworkElement;
            if (child != null)
            {
                // Children are positioned absolutely on the cluster's canvas using the view model
                // coordinates.
                Canvas.SetLeft(child, childViewModel.Left);
                Canvas.SetTop(child, childViewModel.Top);
            }
        }

        /// <summary>
        /// Create the commands for design time.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        /// <remarks>
        /// Calls ClusterCommands.AddClusterArrangeContent() to generate the core of the design-time commands for the Cluster.
        /// </remarks>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // Add a command for future ClusterElement specific commands.
                if (context.Selection.HasExactly(1))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.DataItemsGroupCommand))
                    {
                        context.Add(ClusterCommands.EditClusterItemsCommand, ClusterItemsEditorVisualFactory.ForConfigurationPane);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    ClusterCommands.AddClusterArrangeContent(context);
                }

                // Adapt-to-type is offered only when every selected element allows it.
                if (context.Selection.All(AdaptToTypeCommandsHelper.ShouldAdaptToDiagramTypeBeVisible))
                {
                    using (context.AddGroup(ConfigurationPaneCommands.AdaptToSourceGroupCommand))
                    {
                        context.Add(AdaptToTypeCommands.AdaptToTypeCommand);
                    }
                }
            }
        }

        /// <summary>
        /// Called when raising the <see cref="UIEvents.CreateContextMenuEvent"/>.
        /// </summary>
        /// <param name="args">Event args used for creating the context menu.</param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // The event bubbles from nested elements; only menus raised for this cluster itself
            // get arrange items.
            if (args.ViewModelSource != this)
            {
                return;
            }

            var vm = (ClusterViewModel)args.ViewModelSource;
            // Arrange items are left out for content-panel clicks, read-only editors and clusters
            // that depend on a type definition.
            if (vm.IsSelectable(PlatformVisual.CastToVisual(args.OriginalSource))
                && !vm.DocumentEditor.IsReadOnly
                && !TypeDefinitionSupport.HasTypeDefinitionDependency(vm.Model))
            {
                ClusterCommands.AddClusterArrangeContextMenu(args);
            }
        }
    }
}
