using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.HierarchyViewer.Design
{
    /// <summary>View Model for a <see cref="HierarchyNode"/></summary>
    public class HierarchyNodeViewModel : NodeViewModel
    {
        /// <summary>Get the HierarchyNode</summary>
        internal HierarchyNode HierarchyNode => Model as HierarchyNode;

        /// <summary>Gets the IconModel</summary>
        internal Icon IconModel => HierarchyNode.IconModel;

        /// <inheritdoc/>
        public override bool IsShowInPaletteAvailable => false;

        /// <inheritdoc/>
        public override bool IsShowPropertiesAvailable => false;

        /// <summary>
        /// Gets the height of the expand/collapse button
        /// </summary>
        public float ExpandCollapseButtonHeight => HierarchyNode.ExpandCollapseButtonHeight;

        /// <summary>
        /// Gets whether the expand/collapse button is visible
        /// </summary>
        public bool IsExpandCollapseButtonVisible => HierarchyViewerFeatureToggles.IsShowOrHideDependenciesEnabled && !HierarchyNode.IsLeafNode;

        /// <summary>
        /// Gets the height of the icon
        /// </summary>
        public float IconHeight => HierarchyNode.IconHeight;

        /// <summary>
        /// Gets the ToolTip of the button.
        /// </summary>
        public virtual string ToolTipText => HierarchyNode.UserVisibleName;

        /// <inheritdoc/>
        public override IEnumerable<NineGridData> IconData => ViewModelImageHelpers.GetIconDataForMethodCall(this, Icon);

        /// <summary>Gets this ViewModel's icon.</summary>
        public ImageSource Icon => IconModel?.CreateImage();

        /// <inheritdoc/>
        public override bool CanCopy => false;

        /// <inheritdoc/>
        public override bool CanDelete => false;

        /// <inheritdoc/>
        public override bool Moveable => false;

        /// <inheritdoc/>
        public override bool Resizable => false;

        /// <summary>Gets the border thickness of this node.</summary>
        public double BorderThickness => HierarchyNode.BorderThickness;

        /// <summary>Gets the margin for the NodePresenter.</summary>
        public Thickness NodeMargin => new Thickness(-BorderThickness, -BorderThickness, 0, 0);

        /// <summary>Gets the brush to use for the border stroke.</summary>
        public virtual Brush BorderBrush => PlatformBrushes.NIGrayNeutral68;

        /// <summary>Gets whether the expand all callers command is available on the context menu.</summary>
        public virtual bool IsExpandAllCallersContextMenuCommandAvailable => true;

        /// <summary>Gets the command to toggle show dependencies</summary>
        public ICommand ToggleShowDependenciesCommand { get; }

        /// <summary>Gets the <see cref="AdornerManager"/> that manages adorners in this view.</summary>
        private AdornerManager AdornerManager => AdornerManager.GetAdornerManager(View);

        /// <summary>Gets the default button color resolver.</summary>
        public static IColorResolver DefaultButtonColorTable
        {
            get
            {
                // Built on first access and then shared by every node, since the backing field is
                // static.
                if (_defaultButtonColorTable == null)
                {
                    _defaultButtonColorTable = CreateColorTableForExpandCollapseButton(PlatformBrushes.NIMediumGrayBrush, PlatformBrushes.NIGrayNeutral68, PlatformBrushes.NIGrayNeutral68);
                }

                return _defaultButtonColorTable;
            }
        }

        /// <summary>Gets the mouse over button color resolver.</summary>
        public IColorResolver MouseOverButtonColorTable
        {
            get
            {
                // The backing field is static, so although this is an instance property, all nodes
                // share one resolver, built by whichever node reads it first.
                if (_mouseOverButtonColorTable == null)
                {
                    _mouseOverButtonColorTable = CreateColorTableForExpandCollapseButton(PlatformBrushes.NIHighlightBrush, PlatformBrushes.NITrueWhiteBrush, PlatformBrushes.NIHighlightBrush);
                }

                return _mouseOverButtonColorTable;
            }
        }

        /// <summary>Gets the mouse down button color resolver.</summary>
        public IColorResolver MouseDownButtonColorTable
        {
            get
            {
                // Static backing field, so this resolver is also created once and shared by all
                // nodes.
                if (_mouseDownButtonColorTable == null)
                {
                    _mouseDownButtonColorTable = CreateColorTableForExpandCollapseButton(PlatformBrushes.NITrueWhiteBrush, PlatformBrushes.NIHighlightBrush, PlatformBrushes.NIHighlightBrush);
                }

                return _mouseDownButtonColorTable;
            }
        }

        /// <summary>Gets the expand node glyph to be used as ExpandCollapseIcon.</summary>
        internal static RenderDataCollection ExpandIcon
        {
            get
            {
                // Both arrow glyphs are loaded once and cached for the whole process.
                if (_expandIcon == null)
                {
                    _expandIcon = LoadExpandCollapseNineGridData("Resources/ExpandArrow.xml");
                }

                return _expandIcon;
            }
        }

        /// <summary>Gets the Collapse node glyph to be used as ExpandCollapseIcon.</summary>
        internal static RenderDataCollection CollapseIcon
        {
            get
            {
                if (_collapseIcon == null)
                {
                    _collapseIcon = LoadExpandCollapseNineGridData("Resources/CollapseArrow.xml");
                }

                return _collapseIcon;
            }
        }

        /// <summary>Gets the NineGridPainter data for the expand/collapse visual based on if the children are expanded.</summary>
        public RenderDataCollection ExpandCollapseIcon
        {
            get
            {
                // Dependencies are hidden, so the button shows the expand arrow. Once they are
                // shown, it shows the collapse arrow.
                if (!HierarchyNode.IsShowingDependencies)
                {
                    return ExpandIcon;
                }
                else
                {
                    return CollapseIcon;
                }
            }
        }

        /// <summary>Gets the NineGridPainter data for the hidden caller glyph.</summary>
        public virtual RenderDataCollection HiddenInputDependenciesGlyph
        {
            get
            {
                // Loaded once into a static field and shared by all nodes. An override of this
                // property does not use the cache.
                if (_hiddenInputDependenciesGlyph == null)
                {
                    var germanNineGridData = new NineGridData();
                    germanNineGridData.LoadImage(ResourceHelpers.MakeResourceUri(typeof(HierarchyNodeViewModel), "Resources/HiddenCallerGlyph.xml"));
                    _hiddenInputDependenciesGlyph = new RenderDataCollection(germanNineGridData);
                }

                return _hiddenInputDependenciesGlyph;
            }
        }

        /// <inheritdoc/>
        protected override IEnumerable<CommandBinding> CommandBindings
        {
            get
            {
                // Keeps the base bindings and adds double-click. HandleDoubleClick then filters by
                // where the click came from.
                return base.CommandBindings.Append(new CommandBinding(ShellCommands.DoubleClick, HandleDoubleClick));
            }
        }

        /// <summary><see cref="HierarchyNodeViewModel"/> Constructor</summary>
        /// <param name="node">A HierarchyNode to associate with this HierarchyNodeViewModel's View.</param>
        public HierarchyNodeViewModel(HierarchyNode node) : base(node)
        {
            // The command parameter is ignored. Each invocation toggles based on the current model
            // state.
            ToggleShowDependenciesCommand = new RelayCommand(HandleToggleShowDependencies);
        }

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Add stuff above the line in the header...
            using (context.AddConfigurationPaneHeaderContent())
            {
                // First group is for icon & name.
                using (context.AddGroup(ConfigurationPaneCommands.HeaderGroupCommand, GridLayoutFactory.ForConfigurationPaneHeaderOneRow))
                {
                    // The header shows the icon and the name in one row. The name wraps rather
                    // than widening the pane.
                    context.AddHeaderIconCommand(ElementViewModel.IconCommand);
                    context.Add(HierarchyNodeCommands.ShowNameCommand, new StaticTextFactory { CreateLabel = false, TextVerticalAlignment = VerticalAlignment.Center, TextWrapping = TextWrapping.Wrap });
                }
            }

            // Add stuff below the line in the header...
            using (context.AddConfigurationPaneContent())
            {
                // Hierarchy nodes expose no terminals, so the terminals group is dropped from the
                // pane.
                context.Remove(ConfigurationPaneCommands.TerminalsGroupCommand);
            }
        }

        /// <inheritdoc/>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new HierarchyNodeControl();
        }

        /// <inheritdoc/>
        public override bool Select(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            // The base result is returned unchanged. Only the wire highlighting depends on the
            // mode.
            bool hardSelect = base.Select(mode, source, elementSelection, position);

            // Soft selection does not fade the other wires. Only a hard select does.
            if (mode.IsHardSelect)
            {
                OnSelected(mode, source, elementSelection, position);
            }

            return hardSelect;
        }

        /// <inheritdoc/>
        public override void Deselect(bool wasHardSelected, bool deselectSoftSelectionOnly)
        {
            if (wasHardSelected)
            {
                // Every wire returns to the standard look before the connected wires are
                // deselected. Otherwise the unconnected wires would stay faded.
                SetStatusOnAllDiagramWires(HierarchyViewerWireState.Standard);

                foreach (var wire in HierarchyNode.GetConnectedWires())
                {
                    // Wires that have no view model yet are skipped.
                    EditControl.TryGetViewModelForModel(wire)?.Deselect(wasHardSelected, deselectSoftSelectionOnly);
                }
            }

            // The base deselect runs last, after the wire states have been restored.
            base.Deselect(wasHardSelected, deselectSoftSelectionOnly);
        }

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // ExpandCollapseIcon is computed from IsShowingDependencies, so bindings must be told
            // to re-read it.
            if (propertyName == nameof(HierarchyNode.IsShowingDependencies))
            {
                NotifyPropertyChanged(nameof(ExpandCollapseIcon));
            }
            else if (propertyName == nameof(HierarchyNode.HasHiddenInputDependencies))
            {
                UpdateAdornerVisibility();
            }
        }

        /// <summary>
        /// Updates the visibility of hidden caller glyph
        /// </summary>
        internal void UpdateAdornerVisibility()
        {
            // The manager is looked up from View on every call. Before the view exists this does
            // nothing, and the glyph state is applied on a later call.
            if (AdornerManager == null)
            {
                return;
            }

            if (HierarchyNode.HasHiddenInputDependencies)
            {
                AddAdorner();
            }
            else
            {
                RemoveAdorner();
            }
        }

        /// <summary>
        /// Adds hidden caller glyph if has hidden callers
        /// </summary>
        private void AddAdorner()
        {
            // Prevents a second glyph while one is already added. Without a view, nothing is
            // added.
            if (_hiddenInputDependenciesAdorner != null || View == null)
            {
                return;
            }

            // The glyph is placed at the horizontal center of the top edge. For example, a node 80
            // wide gets the point (40, 0).
            HiddenInputDependenciesAdorner hiddenInputDependenciesAdorner = new HiddenInputDependenciesAdorner(View, new SMPoint(HierarchyNode.Width / 2f, 0), HiddenInputDependenciesGlyph);
            AdornerManager.AddActiveAdorner(this, hiddenInputDependenciesAdorner);
            // This field is the only record of the added glyph. RemoveAdorner relies on it.
            _hiddenInputDependenciesAdorner = hiddenInputDependenciesAdorner;
        }

        /// <summary>
        /// Removes the hidden caller glyph if no hidden callers exist
        /// </summary>
        private void RemoveAdorner()
        {
            if (_hiddenInputDependenciesAdorner == null)
            {
                return;
            }

            // Clearing the field lets a later AddAdorner add the glyph again.
            AdornerManager.RemoveAdorner(this, _hiddenInputDependenciesAdorner);
            _hiddenInputDependenciesAdorner = null;
        }

        /// <summary> Method to hard select the incoming and outgoing wires of the node when user clicks on it </summary>
        /// <param name="mode">How to select.</param>
        /// <param name="source">The visual that caused this selection.</param>
        /// <param name="elementSelection">Not used; the wires are selected with this node as the selection.</param>
        /// <param name="position">The position of the selection.</param>
        private void OnSelected(DesignerSelectionMode mode, PlatformVisual source, ElementSelection elementSelection, UIPosition position)
        {
            // All wires are faded first, then the connected ones are selected. The order matters
            // so the connected wires do not end up faded.
            SetStatusOnAllDiagramWires(HierarchyViewerWireState.ScreenedBack);
            var selection = new ElementSelection();
            // The wires receive a selection holding only this node, not the caller's
            // elementSelection.
            selection.SelectedElements.Add(Model);

            foreach (Wire wire in HierarchyNode.GetConnectedWires())
            {
                EditControl.TryGetViewModelForModel(wire)?.Select(mode, source, selection, position);
            }
        }

        /// <summary>
        /// Sets status for all the wire view models
        /// </summary>
        /// <param name="status"> Desired status</param>
        private void SetStatusOnAllDiagramWires(HierarchyViewerWireState status)
        {
            // If the node or its diagram is missing, no wire state changes.
            var diagramWires = HierarchyNode?.HierarchyDiagram?.Wires;

            if (diagramWires != null)
            {
                foreach (Wire wire in diagramWires)
                {
                    // Only hierarchy wire view models carry a WireState. Other wires are left as
                    // they are.
                    if (EditControl.TryGetViewModelForModel(wire) is HierarchyWireViewModel wireVM)
                    {
                        wireVM.WireState = status;
                    }
                }
            }
        }

        /// <summary>For double clicking a node, open the associated document.</summary>
        protected virtual void HandleDoubleClick(object sender, ExecutedRoutedEventArgs eventArguments)
        {
            // The click must originate on the node's own visual. Double-clicks on a child element
            // inside it do not open the document.
            if (Equals(eventArguments.OriginalSource, View.Visual))
            {
                // Fire and forget. Load errors are logged inside OpenAssociatedDocumentAsync.
                AsyncHelpers.IgnoreAwait(OpenAssociatedDocumentAsync());
            }
        }

        /// <summary>Opens the HierarchyNodeViewModel's AssociatedGraphNode document</summary>
        private async System.Threading.Tasks.Task OpenAssociatedDocumentAsync()
        {
            // When the name resolves to several envoys, the first is used. No match shows an error
            // box instead.
            var envoy = GetAssociatedEnvoy();
            if (envoy != null)
            {
                try
                {
                    await envoy.EditAsync(new EditDocumentInfo { ActivateExistingMode = ActivateExistingMode.Active });
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    // Only exceptions that ExceptionHelper accepts are logged here. Any others
                    // propagate out of the task.
                    Log.LogError(2908418780U, e, string.Format(System.Globalization.CultureInfo.InvariantCulture, "Error while loading envoy {0}.", envoy.Name));
                }
            }
            else
            {
                ShowAssociatedDocumentNotFoundErrorMessage();
            }
        }

        /// <summary>Gets the HierarchyNodeViewModel's AssociatedGraphNode document</summary>
        /// <returns>The associated disk envoy if found; otherwise, <see langword="null"/>.</returns>
        private Envoy GetAssociatedEnvoy() => HierarchyNode.GetOwningTrueTargetScope().TargetScope.LocalResolve(HierarchyNode.AssociatedGraphNode.AssociatedDependencyName).FirstOrDefault();

        /// <summary>Shows an error message that the associated document was not found</summary>
        private void ShowAssociatedDocumentNotFoundErrorMessage()
        {
            new NIMessageBox
            {
                // Informational only, with a single OK button.
                Button = NIMessageBoxButton.OK,
                MessageBoxText = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.LocalizedStrings.HierarchyNode_AssociatedDocumentNotFoundErrorMessage, HierarchyNode.AssociatedDependencyName.ToUserVisibleString()),
                Caption = Resources.LocalizedStrings.HierarchyNode_AssociatedDocumentNotFoundErrorMessageBoxCaption
            }.Show();
        }

        /// <summary>
        /// Invokes the ToggleShowDependenciesCommand
        /// </summary>
        /// <param name="unused">The parameter passed to the command.</param>
        internal void HandleToggleShowDependencies(object unused)
        {
            // Update the visual only after update the model.
            // ExpandCollapseIcon will be notified as model updated
            if (HierarchyNode.IsShowingDependencies)
            {
                // Only the model is changed here. ExpandCollapseIcon follows through
                // ModelPropertyChanged.
                HideDependencies();
            }
            else
            {
                // Only the immediate dependencies are shown, not the whole subtree.
                ShowImmediateDependencies();
            }
        }

        /// <summary>Removes any dependencies displayed on the diagram</summary>
        public void HideDependencies()
        {
            // Wrapping the change in a named transaction groups it as one step. Commit is reached
            // only if HideDependencies returns normally.
            using (var transaction = HierarchyNode.TransactionManager.BeginTransaction("Hide dependencies"))
            {
                HierarchyNode.HideDependencies();
                transaction.Commit();
            }
        }

        /// <summary>Adds the immediate dependencies to the diagram</summary>
        public void ShowImmediateDependencies()
        {
            using (var transaction = HierarchyNode.TransactionManager.BeginTransaction("Show dependencies"))
            {
                // Same pattern as HideDependencies. Commit is skipped if ShowImmediateDependencies
                // throws.
                HierarchyNode.ShowImmediateDependencies();
                transaction.Commit();
            }
        }

        /// <inheritdoc/>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // The base menu items are added only inside this check. When the command is
            // unavailable or the toggle is off, this node contributes no menu items at all.
            if (IsExpandAllCallersContextMenuCommandAvailable && HierarchyViewerFeatureToggles.IsShowExpandAllCallersCommandOnContextMenuEnabled)
            {
                base.OnCreateContextMenu(args);
                args.Add(HierarchyNodeCommands.ExpandAllCallers);
            }
        }

        /// <summary>Loads a NineGridData and returns the RenderDataCollection for it</summary>
        /// <param name="nineGridPath">Path to the nine grid data.</param>
        private static RenderDataCollection LoadExpandCollapseNineGridData(string nineGridPath)
        {
            // Each glyph is the shared button frame plus one arrow, added in that order.
            var nineGridDataCollection = new List<NineGridData>();

            var germanNineGridData = new NineGridData();
            germanNineGridData.LoadImage(ResourceHelpers.MakeResourceUri(typeof(HierarchyNodeViewModel), "Resources/ExpandCollapseButton.xml"));

            var exandCollapseDataData = new NineGridData();
            exandCollapseDataData.LoadImage(ResourceHelpers.MakeResourceUri(typeof(HierarchyNodeViewModel), nineGridPath));

            nineGridDataCollection.Add(germanNineGridData);
            nineGridDataCollection.Add(exandCollapseDataData);
            return new RenderDataCollection(nineGridDataCollection);
        }

        /// <summary>Creates an <see cref="IColorResolver"/> for the expand-callers button with the given arrow & button colors.</summary>
        private static IColorResolver CreateColorTableForExpandCollapseButton(PlatformBrush arrow, PlatformBrush background, PlatformBrush border)
        {
            var colorResolver = new SimpleColorResolver();
            // These three names label the parts of the button glyph that are colored. They must
            // stay in step with the names the glyph resources use.
            colorResolver.AddBrush("Arrow", arrow);
            colorResolver.AddBrush("Background", background);
            colorResolver.AddBrush("Border", border);
            return colorResolver;
        }

        #region fields

        /// <summary>
        /// These caches are static and filled lazily by the properties above. After the first load
        /// they are never reset.
        /// </summary>
        private static RenderDataCollection _expandIcon;
        private static RenderDataCollection _collapseIcon;
        private static RenderDataCollection _hiddenInputDependenciesGlyph;
        private static IColorResolver _defaultButtonColorTable;
        private static IColorResolver _mouseOverButtonColorTable;
        private static IColorResolver _mouseDownButtonColorTable;
        /// <summary>
        /// Per node. This is non-null exactly while the hidden caller glyph is added.
        /// </summary>
        private Adorner _hiddenInputDependenciesAdorner;

        #endregion
    }
}
