/*
 * Models a timed loop: a while loop whose left and right borders carry fixed built-in border nodes
 * for timing source, timing statistics, execution system and timing error. When the loop is
 * created new, Init builds five of those nodes and adds them as components. When it is parsed,
 * AddParsedComponent stores each built-in it meets in the matching field. The layout overrides
 * size each built-in by its terminal count and dock it on its own side, while
 * TimedLoopArrangeBehavior moves built-ins when the loop's bounds change.
 */
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
    public class TimedLoop : WhileLoop
    {
        /// <summary>
        /// Local name of the XML element, used both for the parser factory registration and for
        /// XmlElementName, so the two must stay equal.
        /// </summary>
        private const string ElementName = "TimedLoop";

        #region Fields
        /// <summary>
        /// These fields are set either in Init, for a new loop, or in AddParsedComponent, for a
        /// parsed one; any of them may stay null.
        /// </summary>
        private LeftTimingSourceBorderNode _leftTimingSourceBorderNode;
        private LeftTimingStatisticsBorderNode _timingStatisticsBorderNode;
        private RightTimingSourceBorderNode _rightTimingSourceBorderNode;
        private LeftExecutionSystemBorderNode _leftExecutionSystemBorderNode;
        private RightExecutionSystemBorderNode _rightExecutionSystemBorderNode;
        private LeftTimingErrorBorderNode _leftTimingErrorBorderNode;
        private RightTimingErrorBorderNode _rightTimingErrorBorderNode;

        /// <summary>
        /// Layout constants: the vertical border is 18 units thick and built-in nodes are 22 wide,
        /// so a built-in overlaps the border slightly.
        /// </summary>
        private const int VerticalBorderNodeTopOffset = 10;
        private const int VerticalBorderNodeBottomOffset = 10;
        private const int VerticalBorderThickness = 18;
        private const int VerticalBorderCustomEdgeOverflow = 2;
        private const int VerticalBorderNodeCustomWidth = 22;
        private const float TimedLoopMinWidth = 90f;
        private const float TimedLoopMinHeight = 260f;
        #endregion

        #region Properties

        public LeftTimingSourceBorderNode LeftTimingSourceBorderNode { get { return _leftTimingSourceBorderNode; } }
        public RightTimingSourceBorderNode RightTimingSourceBorderNode { get { return _rightTimingSourceBorderNode; } }
        public LeftTimingStatisticsBorderNode TimingStatisticsBorderNode { get { return _timingStatisticsBorderNode; } }
        public LeftExecutionSystemBorderNode LeftExecutionSystemBorderNode { get { return _leftExecutionSystemBorderNode; } }
        public RightExecutionSystemBorderNode RightExecutionSystemBorderNode { get { return _rightExecutionSystemBorderNode; } }
        public LeftTimingErrorBorderNode LeftTimingErrorBorderNode { get { return _leftTimingErrorBorderNode; } }
        public RightTimingErrorBorderNode RightTimingErrorBorderNode { get { return _rightTimingErrorBorderNode; } }

        #endregion

        #region Factory Methods

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static TimedLoop Create(IElementCreateInfo elementCreateInfo)
        {
            TimedLoop element = new TimedLoop();
            element.Init(elementCreateInfo);

            return element;
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        #endregion

        #region WhileLoop Overrides
        public override SMSize MinimumSize
        {
            get
            {
                return new SMSize(TimedLoopMinWidth, TimedLoopMinHeight);
            }
        }

        public override SMThickness OuterBorderThickness
        {
            get
            {
                // Left and right borders are thick enough to hold the built-in nodes; top and
                // bottom stay 5.
                return new SMThickness(VerticalBorderThickness, 5, VerticalBorderThickness, 5);
            }
        }

        /// <summary>
        /// Built-ins are 22 wide, and their height grows with the terminal index span. For example,
        /// a max index of 5 gives 10 * 5 = 50, while any max below 3 gives a fixed 25. Other
        /// side-docked or undocked nodes keep their default height but take the custom width. Top
        /// and bottom nodes use the base sizing.
        /// </summary>
        public override SMSize GetDesiredBorderNodeSize(BorderNode borderNode)
        {
            if (borderNode is TimedLoopBuiltIn)
            {
                var max = ((TimedLoopBuiltIn)borderNode).MaxTerminalIndex();

                if (max < 3)
                    return new SMSize(VerticalBorderNodeCustomWidth, 25);
                else
                    return new SMSize(VerticalBorderNodeCustomWidth, 10 * max);
            }
            else if(!IsTopOrBottomBorderNode(borderNode))
            {
                return new SMSize(VerticalBorderNodeCustomWidth, borderNode.DefaultSize.Height);
            }
            return base.GetDesiredBorderNodeSize(borderNode);
        }

        private bool IsTopOrBottomBorderNode(BorderNode borderNode)
        {
            return borderNode.Docking == BorderNodeDocking.Top || borderNode.Docking == BorderNodeDocking.Bottom;
        }

        /// <summary>
        /// Builds a placement guide that treats every other border node's bounds as blocked, so the
        /// node cannot be placed over a sibling.
        /// </summary>
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            // Guide based on restricted zones for a single border node.
            SMThickness borderNodeMargins = new SMThickness(0, 0, 0, 0);

            SMRect[] blockedZones = BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds).ToArray();

            // A built-in is confined to the loop's own rectangle and packed and docked on the side
            // it is already docked to. Any docking other than Right is treated as Left.
            if (borderNode is TimedLoopBuiltIn)
            {
                var isRightSide = ((TimedLoopBuiltIn)borderNode).Docking == BorderNodeDocking.Right;
                var packing = isRightSide ? RectangleSides.Right : RectangleSides.Left;
                var dockingSide = isRightSide ? BorderNodeDocking.Right : BorderNodeDocking.Left;
                RectangleBorderNodeGuide timedLoopBuiltInGuide = new RectangleBorderNodeGuide(
                    new SMRect(0, 0, Width, Height),
                    packing,
                    dockingSide,
                    borderNodeMargins,
                    blockedZones);
                timedLoopBuiltInGuide.EdgeOverflow = VerticalBorderCustomEdgeOverflow;
                return timedLoopBuiltInGuide;
            }

            // Other nodes may pack on any side, except shift registers, which are held to their
            // own side.
            RectangleSides packingSide = RectangleSides.Top | RectangleSides.Left | RectangleSides.Bottom | RectangleSides.Right;
            if (borderNode is LeftShiftRegister)
            {
                packingSide = RectangleSides.Left;
            }
            else if (borderNode is RightShiftRegister)
            {
                packingSide = RectangleSides.Right;
            }

            // The guide rectangle extends 2 units above and below the loop, a total of 4 units
            // taller than Height.
            var verticalOffset = 2;
            RectangleBorderNodeGuide guide = new RectangleBorderNodeGuide(
                new SMRect(0, -verticalOffset, Width, Height + verticalOffset * 2),
                packingSide,
                BorderNodeDocking.None,
                borderNodeMargins,
                blockedZones);
            guide.EdgeOverflow = VerticalBorderCustomEdgeOverflow;
            return guide;
        }
        #endregion

        #region Constructor and Initializer
        /// <summary>
        /// The size is set before base.Init so the base works with the timed-loop minimum of 90 x
        /// 260.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            Width = TimedLoopMinWidth;
            Height = TimedLoopMinHeight;

            // Built-ins are created only for a new loop; a parse restores them through
            // AddParsedComponent. The right timing source and right execution system nodes are not
            // created here, so their fields stay null for a new loop.
            if (!info.ForParse)
            {
                // Create may return null, in which case the field stays null and nothing is added.
                if ((_leftTimingSourceBorderNode = LeftTimingSourceBorderNode.Create(info)) != null)
                {
                    AddComponent(_leftTimingSourceBorderNode);
                    _leftTimingSourceBorderNode.EnsureView(EnsureViewHints.EnsureDisplayVisibility | EnsureViewHints.EnsureTunnelDecorations);
                }
                if ((_timingStatisticsBorderNode = LeftTimingStatisticsBorderNode.Create(info)) != null)
                {
                    AddComponent(_timingStatisticsBorderNode);
                    _timingStatisticsBorderNode.EnsureView(EnsureViewHints.EnsureDisplayVisibility | EnsureViewHints.EnsureTunnelDecorations);
                }
                if ((_leftExecutionSystemBorderNode = LeftExecutionSystemBorderNode.Create(info)) != null)
                {
                    AddComponent(_leftExecutionSystemBorderNode);
                    _leftExecutionSystemBorderNode.EnsureView(EnsureViewHints.EnsureDisplayVisibility | EnsureViewHints.EnsureTunnelDecorations);
                }
                if ((_leftTimingErrorBorderNode = LeftTimingErrorBorderNode.Create(info)) != null)
                {
                    AddComponent(_leftTimingErrorBorderNode);
                    _leftTimingErrorBorderNode.EnsureView(EnsureViewHints.EnsureDisplayVisibility | EnsureViewHints.EnsureTunnelDecorations);
                }
                if ((_rightTimingErrorBorderNode = RightTimingErrorBorderNode.Create(info)) != null)
                {
                    AddComponent(_rightTimingErrorBorderNode);
                    _rightTimingErrorBorderNode.EnsureView(EnsureViewHints.EnsureDisplayVisibility | EnsureViewHints.EnsureTunnelDecorations);
                }
            }

            // The base initializer runs after the built-ins are added.
            base.Init(info);
        }

        /// <summary>
        /// Routes each parsed built-in into its field as well as into the component list. Any other
        /// component goes to the base, which handles ordinary tunnels and shift registers.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            if (component is LeftTimingSourceBorderNode)
            {
                _leftTimingSourceBorderNode = component as LeftTimingSourceBorderNode;
                AddComponent(this._leftTimingSourceBorderNode);
            }
            else if (component is RightTimingSourceBorderNode)
            {
                _rightTimingSourceBorderNode = component as RightTimingSourceBorderNode;
                AddComponent(this._rightTimingSourceBorderNode);
            }
            else if (component is LeftTimingStatisticsBorderNode)
            {
                _timingStatisticsBorderNode = component as LeftTimingStatisticsBorderNode;
                AddComponent(this._timingStatisticsBorderNode);
            }
            else if (component is LeftExecutionSystemBorderNode)
            {
                _leftExecutionSystemBorderNode = component as LeftExecutionSystemBorderNode;
                AddComponent(this._leftExecutionSystemBorderNode);
            }
            else if (component is RightExecutionSystemBorderNode)
            {
                _rightExecutionSystemBorderNode = component as RightExecutionSystemBorderNode;
                AddComponent(this._rightExecutionSystemBorderNode);
            }
            else if (component is LeftTimingErrorBorderNode)
            {
                _leftTimingErrorBorderNode = component as LeftTimingErrorBorderNode;
                AddComponent(this._leftTimingErrorBorderNode);
            }
            else if (component is RightTimingErrorBorderNode)
            {
                _rightTimingErrorBorderNode = component as RightTimingErrorBorderNode;
                AddComponent(this._rightTimingErrorBorderNode);
            }
            else
            {
                base.AddParsedComponent(component);
            }
        }

        /// <summary>
        /// Both the timing source name and type are assigned inside one user-edit transaction, so
        /// they commit together. The call needs LeftTimingSourceBorderNode to be non-null.
        /// </summary>
        public void SetTimedLoopTimingSource(TimingSourceChoice timingSource)
        {
            using (var trans = TransactionManager.BeginTransaction("set timing source", TransactionPurpose.UserEdit))
            {
                LeftTimingSourceBorderNode.DefaultTimingSourceName = timingSource.TimingSourceName;
                LeftTimingSourceBorderNode.DefaultTimingSourceType = timingSource.TimingSourceType;
                trans.Commit();
            }
        }
        #endregion

        #region IElementVisitor 
        /// <summary>
        /// For a VI visitor, VisitTimedLoop runs, and the base visit runs before or after it
        /// according to BaseCalling. Any other visitor gets only the base visit.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var timedLoopVisitor = visitor as IVirtualInstrumentVisitor;

            if (timedLoopVisitor != null)
            {
                if (timedLoopVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeDerived)
                {
                    base.AcceptVisitor(visitor);
                }

                timedLoopVisitor.VisitTimedLoop(this);

                if (timedLoopVisitor.BaseCalling == ElementVisitorBaseCalling.AfterDerived)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
        #endregion

        #region LoopConditionMode Overrides
        /// <summary>
        /// A new timed loop starts as an infinite loop rather than with a stop condition.
        /// </summary>
        public override LoopConditionMode DefaultMode
        {
            get { return LoopConditionMode.Infinite; }
        }

        public override IEnumerable<LoopConditionMode> AllowedLoopConditionModes
        {
            get
            {
                // A new list is returned on every get, so callers may change it without affecting
                // the loop.
                return new List<LoopConditionMode>
                { 
                    LoopConditionMode.StopIfTrue,
                    LoopConditionMode.ContinueIfTrue,
                    LoopConditionMode.Infinite,
                };
            }
        }
        #endregion

        /// <summary>
        /// Creates a diagram for the <see cref="TimedLoop"/> structure.
        /// </summary>
        /// <returns>A new <see cref="TimedLoopDiagram"/>.</returns>
        public override NestedDiagram CreateNestedDiagram()
        {
            return new TimedLoopDiagram();
        }
    }

    /// <summary>
    /// Arrange rule for timed loops that gives built-in border nodes their own response to a change
    /// in the loop's bounds. All other components go to the loop rule.
    /// </summary>
    public class TimedLoopArrangeBehavior : LoopArrangeBehavior
    {
        #region Component Position and Ordering
        protected override void UpdateComponentPosition(IViewElement element,
            NestedDiagram diagram,
            RectDifference change,
            IRuleExecuteContext context)
        {
            // No positioning is done during a replace, or when an auto-layout tag says the loop
            // rule should not handle tunnels.
            var autoLayoutTag = context.GetFirstTag<AutoLayoutTag>();
            if (context.HasTag(Loop.ReplaceTag) || (autoLayoutTag != null && !autoLayoutTag.LoopRuleShouldHandleTunnels))
            {
                return;
            }

            var timedLoopBuiltIn = element as TimedLoopBuiltIn;
            if (timedLoopBuiltIn != null)
            {
                UpdateTimedLoopBuiltInPosition(diagram, timedLoopBuiltIn, change, context);
            }
            else
            {
                base.UpdateComponentPosition(element, diagram, change, context);
            }
        }

        /// <summary>
        /// Left and Top first move by change.X and change.Y. A built-in whose first terminal is
        /// wired stays there and is only checked against the diagram bounds. An unwired one then
        /// also loses change.X + change.Width and change.Y + change.Height, a net shift of minus
        /// Width and minus Height. For example, a change of (0, 0, -20, 0) moves it 20 to the
        /// right. It is then pulled back inside its parent.
        /// </summary>
        private void UpdateTimedLoopBuiltInPosition(NestedDiagram diagram, TimedLoopBuiltIn timedLoopBuiltIn, RectDifference change, IRuleExecuteContext context)
        {
            float changeInLeft = change.X;
            float changeInTop = change.Y;
            float changeInBottom = change.Y + change.Height;
            float changeInRight = change.X + change.Width;
            timedLoopBuiltIn.Left += changeInLeft;
            timedLoopBuiltIn.Top += changeInTop;
            if (timedLoopBuiltIn.Terminals.Any() && timedLoopBuiltIn.Terminals.ElementAt(0).Connected)
            {
                // The width and height flags tell the check which dimensions actually changed.
                CoreBatchRule.CheckForResizeTooSmall(context, diagram.Bounds, !(change.Width == 0), !(change.Height == 0), timedLoopBuiltIn);
            }
            else
            {
                // Only Move the node if it's not already attached.
                timedLoopBuiltIn.Left -= changeInRight;
                timedLoopBuiltIn.Top -= changeInBottom;
                timedLoopBuiltIn.CoercePositionToParent();
            }

            // The view is refreshed in both branches so terminals and tunnel decorations follow
            // the new position.
            timedLoopBuiltIn.EnsureView(EnsureViewHints.EnsureDisplayVisibility | EnsureViewHints.EnsureTunnelDecorations);
        }
        #endregion
    }
}
