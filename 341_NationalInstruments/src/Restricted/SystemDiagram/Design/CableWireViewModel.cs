/*
 * Provides the editing view model for a cable wire on a system diagram and keeps the wire in step
 * with the wires joined to it through invisible tunnels. When this wire's selected segments
 * change, a weak collection-change event arrives through ReceiveWeakEvent.
 * HandleSelectedSegmentsChanged then copies the "drawn as selected" flag to each tunnel-connected
 * cable view model. Highlighting comes from the model element, which calls OnHighlightChanged once
 * this object is registered as its observer. Strokes come from the CableKind wire service, or from
 * the broken-cable pattern when the cable is broken. Deleting and some context menu entries depend
 * on a diagram policy that is resolved on first use.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Implements IObservePathHighlights so that a highlightable model element can report highlight
    /// changes to OnHighlightChanged after the constructor registers it.
    /// </summary>
    internal class CableWireViewModel : WireViewModel, IObservePathHighlights
    {
        /// <summary>
        /// Becomes true while this wire has any selected segment. A tunnel-connected cable can also
        /// set or clear it through SetSelected.
        /// </summary>
        private bool _drawEntireWireAsSelected;
        /// <summary>
        /// Resolved on the first call to DiagramSupportsWiringEdits from the policy attached to the
        /// document editor. The cast requires that editor to be a SystemDiagramEditControl, or the
        /// first access throws InvalidCastException.
        /// </summary>
        private readonly Lazy<IDiagramPolicy> _diagramPolicy;

        public CableWireViewModel(Wire element)
            : base(element)
        {
            // Uses the weak event pattern, so changes are delivered to ReceiveWeakEvent rather
            // than to a strong handler.
            CollectionChangedEventManager.AddListener(SelectedSegments, this);

            // Registration happens only when the model element implements IHighlightable;
            // otherwise OnHighlightChanged is never triggered by the model.
            if (element is IHighlightable highlightable)
                highlightable.AttachObserver(this);

            _diagramPolicy = new Lazy<IDiagramPolicy>(
                                    () => DiagramPolicy.GetAttachedPolicy<IDiagramPolicy>(
                                                        (SystemDiagramEditControl)EditControl.DocumentEditor));
        }

        public override PlatformVisual CreateWireVisual(WireJoint joint)
        {
            return new CableWireJointVisual();
        }

        private void HandleSelectedSegmentsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Removing the last selected segment gives false here, and that false is then pushed
            // to every tunnel-connected cable.
            _drawEntireWireAsSelected = SelectedSegments.Any();

            // This loop does not exclude this wire itself, unlike
            // NotifyPropertyChangedForCompositeWires. Models without a CableWireViewModel are
            // skipped.
            foreach (var wire in WireInternal.WiresConnectedByInvisibleTunnels)
            {
                if (EditControl.TryGetViewModelForModel(wire) is CableWireViewModel wireViewModel)
                {
                    wireViewModel.SetSelected(_drawEntireWireAsSelected);
                }
            }

            // Only this view model raises the Selection change; the other cables receive just the
            // flag through SetSelected.
            NotifyPropertyChanged(LocalizationHelpers.NotLocalized(nameof(Selection)));
        }

        /// <summary>
        /// Sets the flag without notifying or propagating further, so updating a tunnel-connected
        /// cable cannot start another round of updates back to this one.
        /// </summary>
        private void SetSelected(bool selectedState)
        {
            _drawEntireWireAsSelected = selectedState;
        }

        public bool Highlight
        {
            // Reads the view element rather than the constructor's model argument, and returns
            // false when that element is not IHighlightable.
            get { return ViewElement is IHighlightable highlightable && highlightable.Highlight; }
        }

        public override string ViewTemplate
        {
            get { return LocalizationHelpers.NotLocalized("CableWireStyle"); }
        }

        public override IEnumerable<NineGridData> IconData
        {
            get { return Enumerable.Empty<NineGridData>(); }
        }

        public override bool IsBroken
        {
            get { return WireInternal.IsBroken; }
        }

        private CableWire WireInternal
        {
            // Null when the wire is not a CableWire, in which case members that dereference
            // WireInternal throw NullReferenceException.
            get { return Wire as CableWire; }
        }

        public static TypeAssetProvider CableBrokenAssets
        {
            get
            {
                // Keeps only the file name of the pattern's base path. For example, a name such as
                // "CableBrokenPattern.xml" becomes "Images/Diagram/CableBroken" after the prefix
                // is added, "Pattern.xml" is stripped and backslashes become forward slashes.
                var imagePath = LongPath.GetFileName(SystemDiagramDesignImages.CableBroken.BasePath);
                imagePath = LongPath.Combine("Images/Diagram", imagePath).Replace("Pattern.xml", string.Empty)
                                                                         .Replace('\\', '/');

                // A new provider is built on every access, with a fixed opaque colour and an empty
                // final argument.
                return new TypeAssetProvider(typeof(SystemDiagramDesignImages), imagePath,
                                             PlatformColor.FromArgb(255, 77, 83, 89), string.Empty);
            }
        }

        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new CableWireControl();
        }

        protected override FrameworkElement CreateSelectionVisual()
        {
            return new WireSegmentHighlightPanel(this);
        }

        public override WireRenderInfoEnumerable WireRenderInfo
        {
            get
            {
                // Takes the first ISystemDiagramWireService offered by the CableKind.
                // FirstOrDefault yields null when none is registered, and the following call would
                // then fail.
                var systemModel = WireInternal.Definition.FindSystemModelFacade();
                var serviceProvider = systemModel.Curator.GetKind<CableKind>();
                return serviceProvider.QueryService<ISystemDiagramWireService>().FirstOrDefault().
                    GetWireRenderCollection(false, this);
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // When a cable terminal is removed, the wire is flagged for re-render. During a user
            // modification the type notification is deferred through NeedUserModificationComplete;
            // otherwise it is raised at once.
            if (propertyName == "CableTerminalRemoved")
            {
                NeedsRender = true;
                if (InUserModification)
                {
                    NeedUserModificationComplete();
                }
                else
                {
                    NotifyTypeChanged();
                }
            }
        }

        /// <inheritdoc />
        public override bool RubberBandSelect(SMRect testRect)
        {
            // Tests each segment by its midpoint only. For example, a segment from (0,0) to (10,4)
            // counts as inside when (5,2) lies in the rectangle. If the wire has no segments,
            // allInside stays true and anyOn stays false, so previously selected segments are
            // removed and false is returned.
            var anyOn = false;
            // Ensure all wire segments touch the test area. 
            // Note: this is a special case because intersecting a test area with a wire segment's path would 
            // also result in considering segments that just touch the edge of a rectangle touched.
            IEnumerable<WireSegment> segments = Wire.Segments;
            bool allInside = true;
            List<WireSegment> testSegments = new List<WireSegment>();
            foreach (WireSegment testSegment in segments)
            {
                var testPoint = new SMPoint(
                    (testSegment.FirstJoint.Point.X + testSegment.SecondJoint.Point.X) / 2,
                    (testSegment.FirstJoint.Point.Y + testSegment.SecondJoint.Point.Y) / 2);

                if (testRect.Contains(testPoint))
                {
                    testSegments.Add(testSegment);
                    anyOn = true;
                }
                else
                {
                    allInside = false;
                    // One segment outside the rectangle ends the test and returns false with the
                    // selection left as it was.
                    break;
                }
            }

            if (!allInside)
                return false;

            // The snapshot keeps the comparison fixed while the loops below add and remove
            // selection, so the selection ends up as exactly the segments inside the rectangle.
            var preSelectedSegments = SelectedSegments.ToList();
            foreach (WireSegment testSegment in testSegments.Except(preSelectedSegments))
                AddToSelection(testSegment);

            foreach (WireSegment unselectedSegment in preSelectedSegments.Except(testSegments))
                RemoveFromSelection(unselectedSegment);

            return anyOn;
        }

        /// <inheritdoc />
        public override bool MoveSelectedUp()
        {
            // Up uses a negative Y delta, so Y grows downward; each key press moves by
            // MovementDelta.
            return KeyboardMoveSelected(0, -MovementDelta);
        }

        /// <inheritdoc />
        public override bool MoveSelectedDown()
        {
            return KeyboardMoveSelected(0, MovementDelta);
        }

        /// <inheritdoc />
        public override bool MoveSelectedLeft()
        {
            return KeyboardMoveSelected(-MovementDelta, 0);
        }

        /// <inheritdoc />
        public override bool MoveSelectedRight()
        {
            return KeyboardMoveSelected(MovementDelta, 0);
        }

        private bool KeyboardMoveSelected(float deltaX, float deltaY)
        {
            // Returns true only when at least one valid segment is selected; otherwise nothing
            // moves and false is returned.
            if (ValidSelectedSegments.Any())
            {
                MoveSelectedSegments(deltaX, deltaY);
                return true;
            }

            return false;
        }

        protected override void ChoosePen(
            out WireRenderInfoEnumerable renderInfo,
            WireRenderInfoEnumerable validInfo,
            WireRenderInfoEnumerable previewInfo,
            BrokenAreaHint brokenAreaRenderHint,
            bool isBroken,
            bool isBackground,
            bool isPreview)
        {
            // The pen ignores every parameter passed in: a broken cable always uses the
            // broken-cable pattern, and any other state uses WireRenderInfo.
            if (IsBroken)
            {
                var cableBrokenAssets = CableBrokenAssets;
                renderInfo = cableBrokenAssets.GetWireRenderInfo();
            }
            else
            {
                renderInfo = WireRenderInfo;
            }
        }

        private void UpdateWireVisuals()
        {
            // Skips the stroke update when the view has no visual yet; otherwise the view is
            // treated as a WireControl and restroked in the Normal state.
            if (View.Visual != null)
            {
                ((WireControl)View).UpdateStroke(WirePathPresentationState.Normal);
            }
        }

        public void OnHighlightChanged(bool state)
        {
            UpdateWireVisuals();
            // The stroke is refreshed first, and the Highlight value is then re-read from the view
            // element for bindings rather than taken from the state argument.
            NotifyPropertyChanged(LocalizationHelpers.NotLocalized(nameof(Highlight)));
        }

        /// <inheritdoc />
        public override bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only collection-change events are handled here. Every event, including these, still
            // reaches the base class, whose result is returned.
            if (managerType == typeof(CollectionChangedEventManager))
                HandleSelectedSegmentsChanged(sender, (NotifyCollectionChangedEventArgs)e);

            return base.ReceiveWeakEvent(managerType, sender, e);
        }

        /// <summary>
        /// Notifies the properties changed for this wire view model and all other wires
        /// This is needed so that the wires connected by tunnel behaves in synchronized fashion
        /// </summary>
        /// <param name="property">property name</param>
        internal void NotifyPropertyChangedForCompositeWires(string property)
        {
            // Skips this wire, so only the other tunnel-connected cables raise the property
            // change, each on its own view model.
            foreach (var cable in WireInternal.WiresConnectedByInvisibleTunnels.Where(x => x != WireInternal))
            {
                if (EditControl.TryGetViewModelForModel(cable) is CableWireViewModel wireViewModel)
                {
                    wireViewModel.NotifyPropertyChangedForCable(property);
                }
            }
        }

        /// <summary>
        /// Notifies the properties changed for this cable wire
        /// Allows this wire to control its own usage because the default implementation
        /// prevents direct invoking the functions because it controls usage for targeting
        /// other wires with this particular wire. So it is intentional and its better
        /// not to remove this method. The difference in style helps to preserve this intent
        /// </summary>
        /// <param name="property">property name</param>
        [SuppressMessage("Microsoft.StyleCop.CSharp.OrderingRules", "SA1201:ElementsMustAppearInTheCorrectOrder", Justification = "Property intentionally located by function.")]
        private void NotifyPropertyChangedForCable(string property)
        {
            NotifyPropertyChanged(property);
        }

        public override bool Moveable
        {
            // Only wires on a RootDiagram can be moved; the same test governs selection in
            // IsSelectable.
            get { return Wire.Diagram is RootDiagram; }
        }

        public override bool IsSelectable(PlatformVisual source)
        {
            return Wire.Diagram is RootDiagram;
        }

        public override bool CanDelete
        {
            // Deletion follows the diagram policy's wire-editing setting.
            get { return DiagramSupportsWiringEdits(); }
        }

        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);

            // Entries are added only when this view model is the source of the request. The order
            // is cleanup, then an optional branch command, then policy-gated delete-branch and
            // comment commands with their separators, and the properties command always last.
            if (args.ViewModelSource == this)
            {
                // Allow only 1 wire at a time to be manipulated by the context menu commands.
                args.AllowMultipleSelectionContextMenu = false;

                args.Add(new ShellCommandInstance(CleanupWireCommand) { SmallImageSource = null });
                args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(CleanupWireCommand)));

                // Only show the branch command if this is a valid branch
                if (Wire.GetWiringBehavior().SupportsSegmentBranching && (WireInternal.CurrentlyWireable))
                {
                    args.Add(new ShellCommandInstance(CreateBranchCommand));
                }

                if (DiagramSupportsWiringEdits())
                {
                    args.Add(new ShellCommandInstance(DeleteBranchCommand));
                    args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(DeleteBranchCommand)));
                    args.Add(new ShellCommandInstance(CreateWireCommentCommand));
                    args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(CreateWireCommentCommand)));
                }

                args.Add(new ShellCommandInstance(DocumentCommands.ShowSelectionPropertiesCommand));
            }
        }

        private bool DiagramSupportsWiringEdits()
        {
            // The first call triggers the lazy policy lookup set up in the constructor.
            return _diagramPolicy.Value.SupportsWireEditing;
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                context.AddConfigurationCustomHeaderContent(
                    ElementViewModel.IconCommand,
                    null,
                    ElementViewModel.TypeNameCommand,
                    ConfigurationPaneCommands.HeaderGroupCommand);
            }

            // The configuration header is always added, but the comment text box (50 high, without
            // a label) appears only when exactly one item is selected.
            if (context.Selection.HasExactly(1))
            {
                using (context.AddConfigurationPaneContent())
                using (context.AddGroup(CommentHeaderCommand))
                {
                    context.Add(
                        WireCommentCommand,
                        new TextBoxFactory()
                        {
                            CreateLabel = false,
                            Height = 50
                        });
                }
            }
        }
    }
}
