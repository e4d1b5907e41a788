using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.AutoLayoutFramework.Wiring;
using NationalInstruments.VI.Design;
using NationalInstruments.Linking;
using NationalInstruments.Dfir;
using Structure = NationalInstruments.SourceModel.Structure;
using BorderNode = NationalInstruments.SourceModel.BorderNode;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary> Abstract loop structure. </summary>
	public abstract class Loop : SimpleStructure
	{
		/// <summary>
		/// Fixup loop.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="services">The services.</param>
		protected static void FixupLoop(Element element, IElementServices services)
		{
			// Runs as a post-parse fixup after IdReferenceFixup, so the shift-register references
			// below are already resolved.
			var loop = (Loop)element;

			// Replace references
			var borderNodes = new List<BorderNode>();
			// The border nodes are copied into a list first because EnsureView below may change
			// loop.BorderNodes while it is being walked.
			foreach (var node in loop.BorderNodes)
			{
				borderNodes.Add(node);
				var left = node as LeftShiftRegister;
				if (left != null)
				{
					// Restores the back-link from each right shift register to its left partner.
					// After parsing, only the left side's reference can be relied on.
					left.RightShiftRegister.LeftShiftRegister = left;
				}
			}

			// swallow view changes to prevent extra views being added to the DOM and to
			// save the expensive operation of updating views that have not yet been added
			loop.EnsureView(EnsureViewHints.SwallowChanges | EnsureViewHints.UpdateExistingContent | EnsureViewHints.FixupAndBatchState);

			// Re-adds any node that EnsureView dropped from the structure, then builds its view
			// with the same batched, change-swallowing hints as the loop.
			foreach (var node in borderNodes)
			{
				// Diagram.AddNode clears all fixup states, so terminals could
				// be added to the structure in archives from previous Loop
				// versions.
				if (!loop.BorderNodes.Contains(node))
				{
					loop.AddBorderNode(node);
				}
				node.EnsureView(EnsureViewHints.SwallowChanges |
					EnsureViewHints.UpdateExistingContent | EnsureViewHints.FixupAndBatchState);
			}

			// Built-in terminals such as the iteration and condition nodes live on the nested
			// diagram rather than on the border, so their views are updated separately.
			foreach (var builtIn in loop.NestedDiagram.Components.OfType<LoopBuiltIn>())
			{
				builtIn.EnsureView(EnsureViewHints.SwallowChanges | EnsureViewHints.UpdateExistingContent | EnsureViewHints.FixupAndBatchState);
			}
		}

		/// <summary>
		/// Initializes a new instance of the Loop class.
		/// </summary>
		[Obsolete(Serialization.ConstructorObsoleteMessage, Serialization.ConstructorObsoleteError)]
		protected Loop()
		{
		}

		/// <summary>
		/// Initializes this element using the specified serialization context.
		/// </summary>
		/// <param name="info">Information describing the source.</param>
		protected override void Initialize(IElementCreateInfo info)
		{
			base.Initialize(info);
			// Parsed loops get their iteration node from the archive and only need fixups. A newly
			// created loop makes its own iteration node and places it at the default location.
			if (info.ForParse)
			{
				const string FixupName = nameof(FixupLoop);
				info.FixupRegistrar.RegisterPostParseFixup(this, FixupLoop, FixupName);
				// Orders this fixup after IdReferenceFixup so that references between shift
				// registers resolve before FixupLoop reads them.
				info.FixupRegistrar.AddPostParseFixupOrder(nameof(IdReferenceFixup), FixupName);
			}
			else
			{
				LoopIteration = CreateLoopIteration(info);				
				VI.SourceModel.LoopIteration.MoveToDefaultLocation(this);
			}
		}
		
		/// <summary>
		/// Method that creates LoopIteration.
		/// </summary>
		/// <param name="info"> information. </param>
		/// <returns> the new created LoopiIteration. </returns>
		protected virtual LoopIteration CreateLoopIteration(IElementCreateInfo info)
		{
			return VI.SourceModel.LoopIteration.Create(info);
		}

		/// <summary> Creates a new diagram to hold the contents of this content. </summary>
		/// <returns> The new NestedDiagram. </returns>
		public override NestedDiagram CreateNestedDiagram()
		{
			return new LoopDiagram();
		}

		/// <summary> A tag to indicate this loop has just replaced another loop. </summary>
		public static string ReplaceTag => "replace loop";

		/// <summary>
		/// Gets the loop iteration.
		/// </summary>
		/// <value>
		/// The loop iteration.
		/// </value>
		public LoopIteration LoopIteration
		{
			get
			{
				// At most one LoopIteration is expected on the nested diagram. The setter removes
				// the existing one before adding its replacement.
				return NestedDiagram.Nodes.FirstOrDefault(t => t is LoopIteration) as LoopIteration;
			}
			internal set
			{
				if (LoopIteration != null)
				{
					NestedDiagram.RemoveNode(LoopIteration);
				}
				if (value != null)
				{
					NestedDiagram.AddNode(value);
				}
			}
		}

		/// <summary>
		/// Gets the loop condition.
		/// </summary>
		/// <value>
		/// The loop condition.
		/// </value>
		public LoopCondition LoopCondition
		{
			get
			{
				return NestedDiagram.Nodes.FirstOrDefault(t => t is LoopCondition) as LoopCondition;
			}
			internal set
			{
				// The mode is checked against the list from the derived class, so a subclass can
				// forbid one of the modes. A mode that is not allowed returns early, before any
				// existing condition is removed: the loop keeps its condition and no change
				// notification is sent.
				if (value != null && !AllowedLoopConditionModes.Contains(value.LoopConditionMode))
				{
					return;
				}
				bool conditionChanged = false;
				if (LoopCondition != null)
				{
					NestedDiagram.RemoveNode(LoopCondition);
					conditionChanged = true;
				}
				if (value != null)
				{
					NestedDiagram.AddNode(value);
					conditionChanged = true;
				}
				// A property change is enlisted only when a node was actually removed or added.
				// Setting null on a loop that has no condition is a no-op.
				if (conditionChanged)
				{
					TransactionRecruiter.EnlistPropertyChanged(this, nameof(LoopCondition));
				}
			}
		}

		/// <summary>
		/// Conditional Loop should return "StopIfTrue". May be overridden for While loops.
		/// </summary>
		public virtual LoopConditionMode DefaultMode => LoopConditionMode.StopIfTrue;

		/// <summary>
		/// Default is ContinueIfTrue and StopIfTrue. May be overridden by derived classes.
		/// </summary>
		public virtual IEnumerable<LoopConditionMode> AllowedLoopConditionModes => 
			new List<LoopConditionMode>{LoopConditionMode.ContinueIfTrue, LoopConditionMode.StopIfTrue};

		/// <summary>
		/// Makes the default tunnel.
		/// </summary>
		/// <returns></returns>
		public virtual LoopTunnel MakeDefaultTunnel()
        {
			return MakeSimpleTunnel<LoopTunnel>();
        }

        /// <summary>
		/// Makes the default border node.
		/// </summary>
		/// <param name="startDiagram">The start diagram.</param>
		/// <param name="endDiagram">The end diagram.</param>
		/// <param name="wire">The wire.</param>
		/// <param name="intersection">The intersection.</param>
		/// <returns></returns>
		public override NationalInstruments.SourceModel.BorderNode MakeDefaultBorderNode(NationalInstruments.SourceModel.Diagram startDiagram, NationalInstruments.SourceModel.Diagram endDiagram, NationalInstruments.SourceModel.Wire wire,
			StructureIntersection intersection)
		{
			return MakeDefaultTunnelCore<LoopTunnel>(startDiagram, endDiagram, wire);
		}

        /// <summary>
		/// Makes the default tunnel core.
		/// </summary>
		/// <typeparam name="T">tunnel type</typeparam>
		/// <param name="startDiagram">The start diagram.</param>
		/// <param name="endDiagram">The end diagram.</param>
		/// <param name="wire">The wire.</param>
		/// <returns>tunnel</returns>
		protected NationalInstruments.SourceModel.Tunnel MakeDefaultTunnelCore<T>(NationalInstruments.SourceModel.Diagram startDiagram, NationalInstruments.SourceModel.Diagram endDiagram, NationalInstruments.SourceModel.Wire wire)
			where T : LoopTunnel, new()
		{
			Log.Assert(3909479134, startDiagram == OwningDiagram && endDiagram == NestedDiagram || startDiagram == NestedDiagram && endDiagram == OwningDiagram, "Loop assertion failure");
			var tunnel = MakeSimpleTunnel<T>();
			return tunnel;
		}

        /// <summary>
        /// Gets the guide.
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        /// <returns></returns>
        public override IBorderNodeGuide GetGuide(NationalInstruments.SourceModel.BorderNode borderNode)
		{
			var rightShiftRegister = borderNode as RightShiftRegister;
			if (rightShiftRegister != null)
			{
				// The guide height stops at the lowest allowed Y plus the node's height and the
				// bottom border, so a register cannot be dragged past the limit that
				// GetMaxXYForBorderNode returns.
				var maxRight = Structure.GetMaxXYForBorderNode(this, borderNode).Y + borderNode.Height +
				               OuterBorderThickness.Bottom;
				// Both halves of the pair are excluded from the obstacle list, so the right
				// register is not blocked by its own partner.
				var excludeList = new List<BorderNode> { rightShiftRegister.LeftShiftRegister, rightShiftRegister };
				var unpinned = BorderNodes.Except(excludeList).Select(node => node.Bounds);
				return new RightShiftRegisterGuide(new SMRect(0, 0, Width, maxRight), borderNode as RightShiftRegister,
					OuterBorderThickness, unpinned) { EdgeOverflow = 4 };
			}
			// A left shift register docks only on the sides named by RectangleSides.Left. Every
			// other border node counts as an obstacle for it.
			if (borderNode is LeftShiftRegister)
			{
				var maxRight = Structure.GetMaxXYForBorderNode(this, borderNode).Y + borderNode.Height +
				               OuterBorderThickness.Bottom;
				return new RectangleBorderNodeGuide(new SMRect(0, 0, Width, maxRight),
					RectangleSides.Left, BorderNodeDocking.Relaxed, OuterBorderThickness,
					BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds)) { EdgeOverflow = 4 };
			}
			if (borderNode is LoopTunnel)
			{
				// Only conditional tunnels get a top-and-bottom guide. Ordinary tunnels use the
				// default structure guide.
				if (!(borderNode as LoopTunnel).IsConditional)
				{
					return base.GetGuide(borderNode);
				}
				return new RectangleBorderNodeGuide(new SMRect(0, 0, Width, Height),
					RectangleSides.Top | RectangleSides.Bottom, BorderNodeDocking.Relaxed, OuterBorderThickness,
					BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds)) { EdgeOverflow = 4 }; 
			}
			return base.GetGuide(borderNode);
		}

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor is IVirtualInstrumentVisitor vi)
			{
				vi.VisitLoop(this);
				return;
			}
			base.AcceptVisitor(visitor);
		}

		/// <summary>
		/// Replace these loops with the provided loop.
		/// </summary>
		/// <param name="replacement">The replacement.</param>
		/// <returns>MergeResult.</returns>
		/// <exception cref="ArgumentException">Replacement must be a Loop</exception>
		public override MergeResult Replace(MergeScript replacement)
		{
			// The tag is set before base.Replace runs so that LoopArrangeBehavior sees it during
			// the replace and leaves built-in terminals where they are.
			TransactionManager.ActiveCompositeTransaction.AddTag(new BasicTag(ReplaceTag));
			MergeResult result = base.Replace(replacement);
			// The primary added elements are searched first, then all added elements. If no Loop
			// is found, the replace throws after the base replace has already run.
			if ((result.PrimaryElementsAdded.OfType<Loop>().FirstOrDefault() ??
				result.ElementsAdded.OfType<Loop>().FirstOrDefault()) == null)
			{
				throw new ArgumentException("Replacement must be a Loop");
			}
			return result;
		}

		/// <summary>
		/// Sets Content Properties in the destination equal to this Content's properties
		/// </summary>
		/// <param name="destination">The Content to copy properties into.</param>
		/// <param name="options">The options.</param>
		public override void TransferProperties(Content destination, PropertyTransferOptions options)
		{
			base.TransferProperties(destination, options);
			var destinationStructure = destination as Structure;
			// The difference between the two snap-to-grid offsets is applied so the destination
			// lands on the grid the same way the source did. For example, offsets of (3,1) and
			// (1,1) shift the destination by (2,0).
			SMPoint destinationSnapToGrid = StockDiagramGeometries.GetSnapToGridOffset(new SMPoint(destinationStructure.Left, destinationStructure.Top));
			SMPoint snapToGrid = StockDiagramGeometries.GetSnapToGridOffset(new SMPoint(this.Left, this.Top));
			((IViewElement)destinationStructure).Offset(destinationSnapToGrid - snapToGrid);
		}

		/// <summary>
		/// Transfers the border nodes.
		/// </summary>
		/// <param name="destination">The destination.</param>
		/// <param name="sourceBorderNodes">The source border nodes.</param>
		/// <returns></returns>
        protected override List<Mapping<WireableTerminal>> TransferBorderNodes(NationalInstruments.SourceModel.Structure destination,
			IEnumerable<NationalInstruments.SourceModel.BorderNode> sourceBorderNodes)
		{
			var nodeMappings = new List<Mapping<WireableTerminal>>();
			var destinationAsLoop = (Loop)destination;
			// Each tunnel maps its outer terminal and its first inner terminal. A conditional
			// tunnel has one more inner terminal, which is last in InnerTerminals and is mapped as
			// well.
			foreach (var sourceTunnel in sourceBorderNodes.OfType<LoopTunnel>())
			{
				var destinationTunnel = destinationAsLoop.MakeSimpleTunnel<LoopTunnel>();
				sourceTunnel.TransferProperties(destinationTunnel);
				nodeMappings.Add(new Mapping<WireableTerminal>(sourceTunnel.PrimaryOuterTerminal,
					destinationTunnel.PrimaryOuterTerminal));
				nodeMappings.Add(new Mapping<WireableTerminal>(sourceTunnel.PrimaryInnerTerminals.First(),
					destinationTunnel.PrimaryInnerTerminals.First()));

				// for WhileConditional Tunnels, map the unique inner terminal
				if (sourceTunnel.IsConditional)
				{
					nodeMappings.Add(new Mapping<WireableTerminal>(sourceTunnel.InnerTerminals.Last(),
						destinationTunnel.InnerTerminals.Last()));
				}

				var snapToGrid = StockDiagramGeometries.GetSnapToGridOffset(new SMPoint(destinationTunnel.Left, destinationTunnel.Top));
				var sourceSnapToGrid = StockDiagramGeometries.GetSnapToGridOffset(new SMPoint(sourceTunnel.Left, sourceTunnel.Top));
				((IViewElement)destinationTunnel).Offset(snapToGrid - sourceSnapToGrid);
			}

			// Shift registers are recreated as a pair. The right side is transferred before the
			// left so that the left side's history terminals exist before its mappings are built.
			foreach (var right in sourceBorderNodes.OfType<RightShiftRegister>())
			{
				var left = right.LeftShiftRegister;
				var destinationRight = destinationAsLoop.MakeShiftRegisters();
				var destinationLeft = destinationRight.LeftShiftRegister;
				TransferRightShiftRegisterProperties(right, destinationRight);
				var leftwardPairMappings = TransferLeftShiftRegisterProperties(left, destinationLeft);
				nodeMappings.AddRange(leftwardPairMappings);
				nodeMappings.Add(new Mapping<WireableTerminal>(right.OuterTerminal, destinationRight.OuterTerminal));
				nodeMappings.Add(new Mapping<WireableTerminal>(right.InnerTerminal, destinationRight.InnerTerminal));
			}

			return nodeMappings;
		}

		List<Mapping<WireableTerminal>> TransferLeftShiftRegisterProperties(LeftShiftRegister leftShiftRegister,
			LeftShiftRegister destinationLeftShiftRegister)
		{
			var nodeMappings = new List<Mapping<WireableTerminal>>();

			destinationLeftShiftRegister.Bounds = leftShiftRegister.Bounds;
			// history terminals
			foreach (var sourcePair in leftShiftRegister.HistoryTerminals)
			{
				TerminalPair destinationPair;
				// The comparison is by reference against the first source pair. Only that pair
				// reuses the destination's existing first pair; each later pair is added with
				// AddHistory.
				if (sourcePair == leftShiftRegister.HistoryTerminals.First())
				{
					// There will always be at least one pair.
					// Use the first pair.
					destinationPair = destinationLeftShiftRegister.HistoryTerminals.First();
				}
				else
				{
					// Add a new pair.
					destinationPair = destinationLeftShiftRegister.AddHistory();
				}

				nodeMappings.Add(new Mapping<WireableTerminal>(sourcePair.Inner, destinationPair.Inner));
				nodeMappings.Add(new Mapping<WireableTerminal>(sourcePair.Outer, destinationPair.Outer));
			}

			var snapToGrid = StockDiagramGeometries.GetSnapToGridOffset(new SMPoint(destinationLeftShiftRegister.Left, destinationLeftShiftRegister.Top));
			var sourceSnapToGrid = StockDiagramGeometries.GetSnapToGridOffset(new SMPoint(leftShiftRegister.Left, leftShiftRegister.Top));
			((IViewElement)destinationLeftShiftRegister).Offset(snapToGrid - sourceSnapToGrid);
			// Every history pair beyond the first is added by AddHistory, so a source with three
			// pairs reuses the single default pair and adds two more. Each pair maps both its
			// Inner and Outer terminal.
			destinationLeftShiftRegister.EnsureView();

			return nodeMappings;
		}

		void TransferRightShiftRegisterProperties(RightShiftRegister rightShiftRegister,
			RightShiftRegister destinationRightShiftRegister)
		{
			// RightShiftRegister has no additional properties
			// and its LeftShiftRegister needs to be transferred
			// last after its history terminals are created.

			// Transfer geometry.
			destinationRightShiftRegister.Bounds = rightShiftRegister.Bounds;
			destinationRightShiftRegister.EnsureView();
		}

		/// <summary>
		/// Adds a LeftShiftRegister paired with a RightShiftRegister along the right border.
		/// </summary>
		/// <returns>The created RightShiftRegister, which lets you access the paired LeftShiftRegister using its <see cref="RightShiftRegister.LeftShiftRegister"/> property.</returns>
		public RightShiftRegister MakeShiftRegisters()
		{
			// create right first so that left tunnel's index stays correct
			var right = MakeSimpleTunnel<RightShiftRegister>();
			var left = new LeftShiftRegister();
			AddBorderNode(left);
			left.RightShiftRegister = right;
			right.LeftShiftRegister = left;
			left.EnsureTerminals();
			right.EnsureTerminals();
			return right;
		}
	}
	#region Loop Arrange Behavior

	/// <summary>
	/// Class that defines the behavior applied when Loop arranges its items.
	/// </summary>
	public class LoopArrangeBehavior : DiagramArrangeBehavior
	{
		/// <summary>
		/// Overrides the DiagramArrangeBehavior to do Loop-specific behavior. This determines the state when a while loop size is changed.
		/// </summary>
		/// <param name="element">For While Loops: any LoopTunnels (elements that belong to the loop), otherwise any component on the diagram.</param>
		/// <param name="diagram">The diagram.</param>
		/// <param name="change">The change in size, as a rectangle including x, y, width, and height.</param>
		/// <param name="context">The context (ties the loop and the loop content together).</param>
		protected override void UpdateComponentPosition(IViewElement element, NestedDiagram diagram,
			RectDifference change, IRuleExecuteContext context)
		{
			var autoLayout = context.GetFirstTag<AutoLayoutTag>();
			// While a loop is being replaced, or when auto layout handles the tunnels, built-in
			// and border positions are left unchanged.
			if (context.HasTag(Loop.ReplaceTag) ||
			    (autoLayout != null && !autoLayout.LoopRuleShouldHandleTunnels))
			{
				return;
			}
			var cond = element as LoopCondition;
			var iter = element as LoopIteration;
			if (cond != null)
			{
				UpdateConditionPosition(diagram, cond, change, context);
			}
			else
			{
				if (iter != null)
				{
					UpdateIterationPosition(diagram, iter, change, context);
				}
				else
				{
					// run all other loops through the standard function
					base.UpdateComponentPosition(element, diagram, change, context);
				}
			}
		}

		/// <summary> update the iteration position. </summary>
		/// <param name="diagram">    The diagram. </param>
		/// <param name="iteration">  The iteration. </param>
		/// <param name="change">     The change. </param>
		/// <param name="context">    The context. </param>
		private void UpdateIterationPosition(NestedDiagram diagram, LoopIteration iteration,
			RectDifference change, IRuleExecuteContext context)
		{
			float deltaX = change.X;
			float deltaY = change.Y;
			// Here "bottom" is the total shift of the lower edge, Y plus Height. For example, Y =
			// 0 and Height = 20 gives 20.
			float bottom = change.Y + change.Height;
			iteration.Top += deltaY; // adjust to diagram 'canvas' position
			// A connected iteration node moves with the top-left corner and snaps to the grid. An
			// unconnected one is pulled back by the bottom-edge shift so that it keeps its place
			// relative to the lower-left corner.
			if (iteration.OutputTerminal.Connected)
			{
				// if connected adjust to diagram space
				var newLeft = iteration.Left + deltaX;
				// iteration snap to grid
				iteration.Left = StockDiagramGeometries.CoerceToGrid(newLeft);
				iteration.Top = StockDiagramGeometries.CoerceToGrid(iteration.Top);
				CoreBatchRule.CheckForResizeTooSmall(context, diagram.Bounds, change.Width != 0, change.Height != 0,
					iteration);
			}
			else
			{
				// else if not connected move the top back by the change in height
				var newTop = iteration.Top - bottom;
				iteration.Top = StockDiagramGeometries.CoerceToGrid(newTop);
				// constrain top so as to not go out of bounds
				iteration.CoercePositionToParent();
			}
			iteration.EnsureView();
		}

		/// <summary> Updates the position of the condition comparison. </summary>
		/// <param name="diagram">   The diagram. </param>
		/// <param name="condition"> The condition. </param>
		/// <param name="change">    The change. </param>
		/// <param name="context">   The context. </param>
		private void UpdateConditionPosition(NestedDiagram diagram, LoopCondition condition,
			RectDifference change, IRuleExecuteContext context)
		{
			float deltaX = change.X;
			float deltaY = change.Y;
			// An unconnected condition keeps its place relative to the bottom-right corner. For
			// example, X = 0 and Width = 30 give right = 30, so Left moves back by 30 before it
			// snaps to the grid.
			float right = change.X + change.Width;
			float bottom = change.Y + change.Height;
			condition.Left += deltaX; // adjust to diagram 'canvas' position
			condition.Top += deltaY; // adjust to diagram 'canvas' position
			if (condition.InputTerminal.Connected)
			{
				// if connected adjust to diagram space
				condition.Left = StockDiagramGeometries.CoerceToGrid(condition.Left);
				condition.Top = StockDiagramGeometries.CoerceToGrid(condition.Top);
				CoreBatchRule.CheckForResizeTooSmall(context, diagram.Bounds, change.Width != 0, change.Height != 0,
					condition);
			}
			else // else if not connected
			{
				var newLeft = condition.Left - right;
				condition.Left = StockDiagramGeometries.CoerceToGrid(newLeft); // set the left equal to the change + width
				var newTop = condition.Top - bottom;
				condition.Top = StockDiagramGeometries.CoerceToGrid(newTop);
				condition.CoercePositionToParent(); // constrain top so as to not go out of bounds
			}
			condition.EnsureView();
		}
	}

	#endregion

	/// <summary>
	/// Base class for build in nodes to the loop structures.
	/// </summary>
	public abstract class LoopBuiltIn : StructureBuiltIn
	{
		/// <summary>
		/// Initializes a new instance of the LoopBuiltIn class.
		/// </summary>
		protected LoopBuiltIn()
		{
		}

		/// <summary>
		/// Gets the loop that owns this built-in node.
		/// </summary>
		public Loop Loop
		{
			get
			{
				// The built-in's owner is the nested diagram, and that diagram's owner is cast to
				// Loop. The cast throws if the owner is some other kind of structure.
				return Owner == null ? null : (Loop)Owner.Owner;
			}
		}

		/// <summary>
		/// Moves the built-in node, passing through wires to MakeSpaceHelper.
		/// </summary>
		/// <param name="helper">The MakeSpaceHelper helper.</param>
		/// <param name="deltaX">The delta X.</param>
		/// <param name="deltaY">The delta Y.</param>
		public override void MoveDelta(MakeSpaceHelper helper, float deltaX, float deltaY)
		{
			// If the built-in is connected to nothing, then don't move it at all.
			bool hasConnections = false;
			// Only the last terminal checked decides the result, so the loop stops at the first
			// connected one. A built-in with no terminals never moves.
			foreach (Element element in Components)
			{
				Terminal terminal = element as Terminal;
				hasConnections = terminal != null && terminal.Connected;
				if (hasConnections)
				{
					break;
				}
			}

			if (hasConnections)
			{
				Bounds = Bounds.Offseted(deltaX, deltaY);
			}
		}

        /// <summary>
        /// Determines whether the current Node supports the specified diagram flag.
        /// </summary>
        /// <typeparam name="T">The type of the flag.</typeparam>
        /// <returns>
        /// <c>true</c> if [supports diagram flag] [the specified Node]; otherwise, <c>false</c>.
        /// </returns>
        public override bool SupportsDiagramFlag<T>()
		{
			Type flagType = typeof(T);
			Type unsupportedType = typeof(Breakpoint);
			// Breakpoints and their subclasses cannot be placed on loop built-ins. Every other
			// flag type is decided by the base class.
			if (flagType == unsupportedType || flagType.IsSubclassOf(unsupportedType))
			{
				return false;
			}
			return base.SupportsDiagramFlag<T>();
		}
	}
}
