using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    /// <summary>
    /// The view model of a wire: besides the wire, it knows which of the wire's segments are selected. The wire view
    /// models of later parts (309's, 341's cables) override how it is drawn, when it is broken and how its selected
    /// segments move.
    /// </summary>
    public partial class WireViewModel : ViewElementViewModel
    {
        /// <summary>How far the arrow keys move the selected segments.</summary>
        protected const float MovementDelta = 1;

        private const double JunctionDotRadius = 2.5;

        /// <summary>Initializes a new instance of the <see cref="WireViewModel"/> class.</summary>
        public WireViewModel(Wire wire)
            : base(wire)
        {
        }

        /// <summary>Gets the wire.</summary>
        public Wire Wire => Model as Wire;

        /// <summary>Gets the selected segments of the wire; it tells of segments selected and deselected.</summary>
        public ObservableCollection<WireSegment> SelectedSegments { get; } = new ObservableCollection<WireSegment>();

        /// <summary>Gets the segments drawn selected (the selected segments); a wire that draws more of itself selected
        /// (341's cables) tells a change of it as a change of this property.</summary>
        public IEnumerable<WireSegment> Selection => SelectedSegments;

        /// <summary>Gets or sets whether the wire's pens must be worked out again (its type or what it connects to
        /// changed); <see cref="NotifyTypeChanged"/> does it.</summary>
        public bool NeedsRender { get; set; }

        /// <summary>Tells that the wire's type (and so its pens) changed: its view draws it again.</summary>
        protected void NotifyTypeChanged()
        {
            NeedsRender = false;
            NotifyPropertyChanged(nameof(DataType));
            NotifyPropertyChanged(nameof(WireRenderInfo));
        }

        /// <summary>Once the user's edit is done, a wire whose pens must be worked out again is drawn again.</summary>
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            if (NeedsRender)
            {
                NotifyTypeChanged();
            }
        }

        /// <summary>Gets the first selected segment, or null.</summary>
        public WireSegment SelectedSegment => SelectedSegments.FirstOrDefault();

        /// <summary>Gets the selected segments that are still segments of the wire.</summary>
        public IEnumerable<WireSegment> ValidSelectedSegments => SelectedSegments.Where(segment => Wire?.Segments.Contains(segment) == true);

        /// <summary>Gets the wire's terminals, each with the terminal it is connected to (those connected only).</summary>
        public IDictionary<WireTerminal, WireableTerminal> ConnectedTerminals =>
            Wire?.WireTerminals.Where(terminal => terminal.ConnectedWireableTerminal != null)
                .ToDictionary(terminal => terminal, terminal => terminal.ConnectedWireableTerminal)
            ?? new Dictionary<WireTerminal, WireableTerminal>();

        /// <summary>Gets the data type the wire carries.</summary>
        public ValriTor DataType => Wire?.DataType ?? default(ValriTor);

        /// <summary>Gets whether a terminal the wire is connected to has a message that breaks the wire: none by default.</summary>
        protected virtual bool HasWireBreakingMessagesOnTerminals => false;

        /// <summary>Gets whether the wire is drawn broken: when a terminal it is connected to has a message that breaks
        /// it.</summary>
        public virtual bool IsBroken => HasWireBreakingMessagesOnTerminals;

        /// <summary>Gets the pens the wire is drawn with: those of its data type's type assets (none for an unset type).</summary>
        public virtual WireRenderInfoEnumerable WireRenderInfo
        {
            get
            {
                var type = DataType;
                var assets = type.IsUnset() ? null : Host?.GetSharedExportedValue<StockDiagramUIResources>()?.GetTypeAssets(this, type) as TypeAssetProvider;
                return assets?.GetWireRenderInfo(type.IsArray() ? type.GetRank() : 0) ?? default(WireRenderInfoEnumerable);
            }
        }

        /// <summary>
        /// Chooses the pens the wire's view draws it with (<see cref="WireControl"/> asks on each render): by default the
        /// valid pens, or the preview pens while the wire is previewed; a wire kind with a pen of its own for a broken
        /// wire (341's cables) chooses it here.
        /// </summary>
        /// <param name="renderInfo">The pens chosen.</param>
        /// <param name="validInfo">The pens of a valid wire (<see cref="WireRenderInfo"/>).</param>
        /// <param name="previewInfo">The pens of a previewed wire.</param>
        /// <param name="brokenAreaRenderHint">Which part of a broken wire is drawn.</param>
        /// <param name="isBroken">Whether the wire is broken (<see cref="IsBroken"/>).</param>
        /// <param name="isBackground">Whether the pens are for the wire's background.</param>
        /// <param name="isPreview">Whether the wire is previewed.</param>
        protected virtual void ChoosePen(out WireRenderInfoEnumerable renderInfo, WireRenderInfoEnumerable validInfo, WireRenderInfoEnumerable previewInfo,
            BrokenAreaHint brokenAreaRenderHint, bool isBroken, bool isBackground, bool isPreview)
        {
            renderInfo = isPreview ? previewInfo : validInfo;
        }

        /// <summary>Gets the pens the wire's view draws it with now (<see cref="ChoosePen"/>).</summary>
        internal WireRenderInfoEnumerable ChooseRenderInfo()
        {
            var validInfo = WireRenderInfo;
            WireRenderInfoEnumerable renderInfo;
            ChoosePen(out renderInfo, validInfo, validInfo, BrokenAreaHint.None, IsBroken, false, false);
            return renderInfo;
        }

        /// <summary>
        /// Draws the dots that mark the wire's junctions (joints where more than two segments meet) in the brush of the
        /// wire's first pen; <see cref="WireControl"/> calls it after drawing the wire while
        /// <see cref="DiagramCanvas.DrawJunctionDots"/> is set. A wire kind without dots (300's hierarchy wires) overrides it.
        /// </summary>
        /// <param name="drawingContext">The context to draw in, in the coordinates of the wire's diagram.</param>
        /// <param name="wireJointPairs">The wire's joints (<see cref="SourceModel.Wire.WalkJoints()"/>).</param>
        protected internal virtual void DrawJunctionDots(DrawingContext drawingContext, IEnumerable<AdjacentOrderedPair<WireJoint>> wireJointPairs)
        {
            var pen = ChooseRenderInfo().FirstOrDefault();
            var brush = pen == null ? Brushes.Black : (Brush)pen.Brush ?? Brushes.Black;
            foreach (var joint in wireJointPairs.Select(pair => pair.Current).Where(joint => joint.AdjacentJoints.Count() > 2))
            {
                drawingContext.DrawEllipse(brush, null, new Point(joint.X, joint.Y), JunctionDotRadius, JunctionDotRadius);
            }
        }

        /// <summary>Takes the broken segments out of the wire; nothing by default (309's wires remove the segments at the
        /// terminals with messages).</summary>
        public virtual void RemoveBrokenSegments()
        {
        }

        /// <summary>Makes the visual of one of the wire's joints: none by default.</summary>
        /// <param name="joint">The joint.</param>
        /// <returns>The visual, or the null visual.</returns>
        public virtual PlatformVisual CreateWireVisual(WireJoint joint)
        {
            return PlatformVisual.NullVisual;
        }

        /// <summary>Makes the wire's view: a <see cref="WireControl"/>, which draws the wire's segments.</summary>
        /// <param name="parent">The parent's view.</param>
        /// <returns>The view.</returns>
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new WireControl();
        }

        /// <summary>Makes the visual that shows the wire's selection: none by default.</summary>
        /// <returns>The visual, or null.</returns>
        protected virtual FrameworkElement CreateSelectionVisual()
        {
            return null;
        }

        private FrameworkElement SelectionVisual => _selectionVisual ?? (_selectionVisual = CreateSelectionVisual());

        private FrameworkElement _selectionVisual;

        /// <summary>Gets whether the selection is outlined by the standard rectangles: only for a wire that makes no
        /// selection visual of its own (<see cref="CreateSelectionVisual"/>).</summary>
        public override bool ShowStandardSelectionAdorner => SelectionVisual == null;

        /// <summary>Gets the wire's selection visual (made once, <see cref="CreateSelectionVisual"/>), or the null visual.</summary>
        /// <returns>The visual.</returns>
        public override PlatformVisual GetSelectionVisual() => SelectionVisual == null ? PlatformVisual.NullVisual : (PlatformVisual)(DependencyObject)SelectionVisual;

        /// <summary>Selects a segment of the wire.</summary>
        /// <param name="segment">The segment.</param>
        public void AddToSelection(WireSegment segment)
        {
            if (segment != null && !SelectedSegments.Contains(segment))
            {
                SelectedSegments.Add(segment);
            }
        }

        /// <summary>Deselects a segment of the wire.</summary>
        /// <param name="segment">The segment.</param>
        public void RemoveFromSelection(WireSegment segment)
        {
            SelectedSegments.Remove(segment);
        }

        /// <summary>Selects the segments whose middle lies in a rectangle (and deselects the others).</summary>
        /// <param name="testRect">The rectangle, in the diagram's coordinates.</param>
        /// <returns>Whether a segment is selected.</returns>
        public virtual bool RubberBandSelect(SMRect testRect)
        {
            var inside = (Wire?.Segments ?? Enumerable.Empty<WireSegment>()).Where(segment => testRect.Contains(new SMPoint(
                (segment.FirstJoint.Point.X + segment.SecondJoint.Point.X) / 2,
                (segment.FirstJoint.Point.Y + segment.SecondJoint.Point.Y) / 2))).ToList();
            foreach (var segment in SelectedSegments.Except(inside).ToList())
            {
                RemoveFromSelection(segment);
            }
            foreach (var segment in inside)
            {
                AddToSelection(segment);
            }
            return inside.Any();
        }

        /// <summary>Moves the selected segments up by one step.</summary>
        /// <returns>Whether a segment was moved.</returns>
        public virtual bool MoveSelectedUp() => MoveSelectedSegments(0, -MovementDelta);

        /// <summary>Moves the selected segments down by one step.</summary>
        /// <returns>Whether a segment was moved.</returns>
        public virtual bool MoveSelectedDown() => MoveSelectedSegments(0, MovementDelta);

        /// <summary>Moves the selected segments left by one step.</summary>
        /// <returns>Whether a segment was moved.</returns>
        public virtual bool MoveSelectedLeft() => MoveSelectedSegments(-MovementDelta, 0);

        /// <summary>Moves the selected segments right by one step.</summary>
        /// <returns>Whether a segment was moved.</returns>
        public virtual bool MoveSelectedRight() => MoveSelectedSegments(MovementDelta, 0);

        /// <summary>Moves the joints of the selected segments that are not at a terminal, in one transaction.</summary>
        /// <param name="deltaX">The horizontal move.</param>
        /// <param name="deltaY">The vertical move.</param>
        /// <returns>Whether a joint was moved.</returns>
        protected bool MoveSelectedSegments(float deltaX, float deltaY)
        {
            var joints = ValidSelectedSegments.SelectMany(segment => new[] { segment.FirstJoint, segment.SecondJoint })
                .Distinct().Where(joint => !joint.Terminating).ToList();
            if (!joints.Any() || TransactionManager == null)
            {
                return false;
            }
            using (var transaction = TransactionManager.BeginTransaction("Move wire segments", TransactionPurpose.User))
            {
                foreach (var joint in joints)
                {
                    joint.Location = new SMPoint(joint.Location.X + deltaX, joint.Location.Y + deltaY);
                }
                transaction.Commit();
            }
            return true;
        }
    }

    /// <summary>Which part of a broken wire its view draws broken (this generation's wire view draws no part apart).</summary>
    public enum BrokenAreaHint
    {
        /// <summary>No part is drawn apart: the wire's pens are chosen for the whole wire.</summary>
        None,
    }
}
