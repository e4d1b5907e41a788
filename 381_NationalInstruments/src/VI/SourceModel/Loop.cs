using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon;
using NationalInstruments.NIQuantities;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Compatibility;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.Shell;

using SourceModel = NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Super class for wile and for loop
    /// </summary>
    public abstract class Loop : SimpleStructure
	{
		/// <summary>
		/// Fixup loop
		/// </summary>
		protected static void FixupLoop(Element element, IElementServices services)
		{
			Loop loop = (Loop)element;

			// Verify the shift registers and register them AS our tunnels
            List<BorderNode> borderNodes = new List<BorderNode>();
            // The list is copied before EnsureView, which can remove shift registers, so those
            // nodes can be re-added below.
            foreach(BorderNode node in loop.BorderNodes)
            {
                borderNodes.Add(node);
                LeftShiftRegister left = node as LeftShiftRegister;
                if (left != null)
                {
                    // First throws if no border node has the parsed identifier, and the cast
                    // throws if the match is not a RightShiftRegister.
                    RightShiftRegister right = (RightShiftRegister)loop.BorderNodes.First(r => r.Identifier == left.RightShiftRegisterIdentifierFromParse.Identifier);
                    left.RightShiftRegister = right;
                    right.LeftShiftRegister = left;
                }
            }

            // The loop's own view is ensured before its border nodes and built-ins.
            loop.EnsureView(EnsureViewHints.None);
            foreach (var node in borderNodes)
            {
                if (!loop.BorderNodes.Contains(node))
                {
                    //shift registers call Ensure View and remove themselves if they  are missing one of their counterparts
                    loop.AddBorderNode(node);
                }
                node.EnsureView(EnsureViewHints.None);
            }
            

			//loop internal nodes
			foreach (LoopBuiltIn loopBuiltIn in loop.NestedDiagram.Components
				.OfType<LoopBuiltIn>())
			{
				// Built-ins such as a condition left at (0,0) are moved to their default location
				// here.
				loopBuiltIn.EnsureView(EnsureViewHints.None);
			}
			
		}
		#region Protected/Private methods 

		/// <summary>
		/// Constructor
		/// </summary>
		protected Loop(){}

        /// <summary>
        /// Inits this loop
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
			base.Init(info);

			// For parsing, register the fixup callback and return.  Loop construction will be completed within the fixup (FixupLoop method)
			if (info.ForParse)
			{
				// Parsing stops here without creating an iteration; FixupLoop completes the loop
				// after the whole document is read.
				info.FixupRegistrar.RegisterPostParseFixup(this, FixupLoop);
				return;
			}

			//The loop iteration cannot be parsed until the termination mode is known, so only create and initialize the loop iteration #645044
			Iteration = CreateLoopIteration(info);

			//must initialize the iteration before moving the condition so that the transaction is recorded correctly #641806
			LoopIteration.MoveToDefaultLocation(this);
        }

		/// <summary>
		/// Create an iteration
		/// </summary>
		protected virtual LoopIteration CreateLoopIteration(IElementCreateInfo info)
		{
			// Virtual so derived loops can supply their own iteration node.
			return LoopIteration.Create(info);
		}

		#endregion

		#region Public Properties


		/// <summary>
		/// Nested Diagram
		/// </summary>
		public override NestedDiagram CreateNestedDiagram()
		{
			return new LoopDiagram();
		}

        /// <summary>
        /// Xml tag to replace
        /// </summary>
        public static string ReplaceTag
        {
            // Tag added to the active composite transaction by Replace.
            get { return "replace loop"; }
        }

        /// <summary>
        /// Get the iteration
        /// </summary>
        public LoopIteration Iteration
		{
			// Searched for on every access; null when the nested diagram has no LoopIteration.
			get { return NestedDiagram.Nodes.FirstOrDefault(t => t is LoopIteration) as LoopIteration; }
            
			internal set
			{
				// Any existing iteration is removed first; assigning null only removes.
				if (Iteration != null)
				{
					NestedDiagram.RemoveNode(Iteration);
				}
				if (value != null)
				{
					NestedDiagram.AddNode(value);
				}
			}
		}


		/// <summary>
		/// Gets and sets a Ctrl Condition.
		/// 3 Types will be available: Stop if true, continue if true and Infinite.
		/// </summary>
		public LoopCondition Condition
		{
			get { return NestedDiagram.Nodes.FirstOrDefault(t => t is LoopCondition) as LoopCondition; }
			internal set
            {
				if (value != null && !AllowedLoopConditionModes.Contains(value.LoopConditionMode))
				{
					return;
				}
				bool changed = false;
				if (Condition != null)
				{
					NestedDiagram.RemoveNode(Condition);
					changed = true;
				}
				if (value != null)
                {
					//Validate
					if (!AllowedLoopConditionModes.Contains(value.LoopConditionMode))
					{
						return;
					}

					NestedDiagram.AddNode(value);
					changed = true;
				}
				// Enlisted only when a condition was actually removed or added.
				if (changed)
				{
					// Notify the property changed for XPath testing
					TransactionRecruiter.EnlistPropertyChanged(this, "Condition");
				}
			}
		}

        /// <summary>
        /// Gets the default mode
        /// </summary>
        public virtual LoopConditionMode DefaultMode
        {
			get { return LoopConditionMode.StopIfTrue; }
        }

        /// <summary>
        /// Gets the allowed loop condition mode
        /// </summary>
        public virtual IEnumerable<LoopConditionMode> AllowedLoopConditionModes
        {
			get
            {
				// Infinite is not allowed unless a derived loop overrides this; a new list is
				// built on every call.
				return new List<LoopConditionMode>
				{
					LoopConditionMode.ContinueIfTrue,
					LoopConditionMode.StopIfTrue,
				};
			}
        }
		#endregion

		#region Overridden methods for support of borderNodes

		/// <summary>
		/// Creates a new tunnel and insrts it into this as a border node.
		/// </summary>
		public virtual LoopTunnel MakeDefaultTunnel()
		{
			return MakeSimpleTunnel<LoopTunnel>();
		}

        /// <summary>
		/// Create the default tunnel
		/// </summary>
		public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram,
												Wire wire, StructureIntersection intersection)
		{
			return MakeDefaultTunnelCore<LoopTunnel>(startDiagram, endDiagram, wire);
		}

        /// <summary>
        /// Create the default tunnel
        /// </summary>
        protected Tunnel MakeDefaultTunnelCore<T>(Diagram startDiagram, Diagram endDiagram, Wire wire) where T : LoopTunnel, new()
		{
			// The wire must run between this loop's outer diagram and its nested diagram, in
			// either direction.
			Log.Assert(3909479134,
				   ((startDiagram == Diagram && endDiagram == NestedDiagram) || (startDiagram == NestedDiagram && endDiagram == Diagram)),
				   "Loop assertion failure");
			return MakeSimpleTunnel<T>();
		}

		
		#endregion

		/// <summary>
		/// Returns the guide for the for loop
		/// </summary>
		public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
			RightShiftRegister rightShiftRegister = borderNode as RightShiftRegister;
			if (rightShiftRegister != null)
			{
				float minY = GetMaxXYForBorderNode(this, borderNode).Y + borderNode.Height + OuterBorderThickness.Bottom;
				// Both halves of the pair are excluded from the obstacles, so the right register
				// is not blocked by its own partner.
				List<BorderNode> borderNodes = new List<BorderNode>();
				borderNodes.Add(rightShiftRegister.LeftShiftRegister);
				borderNodes.Add(rightShiftRegister);
				return new RightShiftRegisterGuide(new SMRect(0, 0, Width, minY),
											   borderNode as RightShiftRegister,
											   OuterBorderThickness,
											   BorderNodes.Except(borderNodes).Select(node => node.Bounds)) { EdgeOverflow = 4};
			}

			if (borderNode is LeftShiftRegister)
			{
				float minY = GetMaxXYForBorderNode(this, borderNode).Y + borderNode.Height + OuterBorderThickness.Bottom;

				// Left shift registers are limited to the left side, with every other border node
				// treated as an obstacle.
				return new RectangleBorderNodeGuide(new SMRect(0, 0, Width, minY), RectangleSides.Left, BorderNodeDocking.None, OuterBorderThickness, BorderNodes.Where(node => node != borderNode)
					.Select(node => node.Bounds)) { EdgeOverflow = 4};
			}

			if (borderNode is LoopTunnel)
            {
				// Conditional tunnels may sit on the left or the bottom side.
				if (!((LoopTunnel)borderNode).IsConditional)
                {//for plain loop tunnels, return the base class's border node guide
					return base.GetGuide(borderNode);
                }
				else
                {
					//for conditional loop tunnels, use their special guide
					RectangleBorderNodeGuide guide = new RectangleBorderNodeGuide(
						new SMRect(0, 0, Width, Height), RectangleSides.Left | RectangleSides.Bottom,
						BorderNodeDocking.None, OuterBorderThickness, BorderNodes.Where(node => node != borderNode)
					.Select(node => node.Bounds)) { EdgeOverflow = 4};
					return guide;
				}
            }
			return base.GetGuide(borderNode);
		}

		/// <summary>
		/// Calls the visitor based on the current instance on the vi visitor for loop
		/// </summary>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
			if (viVisitor != null)
			{
				if (viVisitor.BaseCalling == ElementVisitorBaseCalling.First) base.AcceptVisitor(visitor);
				viVisitor.VisitLoop(this);
				if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Last) base.AcceptVisitor(visitor);
			}
			else base.AcceptVisitor(visitor);
		}

		/// <summary>
		/// Replaces this loop with another loop
		/// </summary>
		public override MergeResult Replace(MergeScript replacement)
		{
			// Tagged before base.Replace so the tag lands in the same composite transaction as the
			// replacement.
			TransactionManager.ActiveCompositeTransaction.AddTag(new BasicTag(ReplaceTag));
			MergeResult result = base.Replace(replacement);
			// Primary added elements are preferred; otherwise any added Loop is accepted.
			Loop newLoop = result.PrimaryElementsAdded.OfType<Loop>().FirstOrDefault()
				?? result.ElementsAdded.OfType<Loop>().FirstOrDefault();
			if (newLoop == null)
			{
				// Thrown after base.Replace has already made its changes.
				throw new ArgumentException("Replacement must be a Loop");
			}
			return result;
		}

		/// <summary>
		/// Transfers the properties and keeps the grid alignment of the destination
		/// </summary>
		public override void TransferProperties(Content destination, PropertyTransferOptions options)
		{
			base.TransferProperties(destination, options);
			Structure destinationStructure = destination as Structure;
			SMPoint destinationOffset = StockDiagramGeometries.GetSnapToGridOffset(destinationStructure);
			SMPoint sourceOffset = StockDiagramGeometries.GetSnapToGridOffset(this);
			// Shifts by destination offset minus source offset; offsets (3,1) and (1,1) move the
			// destination by (2,0), keeping the destination's own grid alignment.
			IViewElementHelper.Offset(destinationStructure, destinationOffset - sourceOffset);
		}

		/// <summary>
		/// Transfers the tunnels and shift registers to the destination loop
		/// </summary>
		protected override List<Mapping<WireableTerminal>> TransferBorderNodes(Structure destination, IEnumerable<BorderNode> sourceBorderNodes)
		{
			List<Mapping<WireableTerminal>> mappings = new List<Mapping<WireableTerminal>>();
			// Throws InvalidCastException if the destination is not a Loop.
			Loop destinationLoop = (Loop)destination;

			foreach (LoopTunnel sourceTunnel in sourceBorderNodes.OfType<LoopTunnel>())
			{
				LoopTunnel destinationTunnel = destinationLoop.MakeSimpleTunnel<LoopTunnel>();
				sourceTunnel.TransferProperties(destinationTunnel);
				mappings.Add(new Mapping<WireableTerminal>(sourceTunnel.PrimaryOuterTerminal, destinationTunnel.PrimaryOuterTerminal));
				// Outer terminals and first inner terminals are mapped so wires can be reconnected
				// on the new loop.
				mappings.Add(new Mapping<WireableTerminal>(sourceTunnel.PrimaryInnerTerminals.First(), destinationTunnel.PrimaryInnerTerminals.First()));
				if (sourceTunnel.IsConditional)
				{
					// A conditional tunnel has one more inner terminal, mapped by taking the last
					// one on each side.
					mappings.Add(new Mapping<WireableTerminal>(sourceTunnel.InnerTerminals.Last(), destinationTunnel.InnerTerminals.Last()));
				}
				SMPoint destinationOffset = StockDiagramGeometries.GetSnapToGridOffset(destinationTunnel);
				SMPoint sourceOffset = StockDiagramGeometries.GetSnapToGridOffset(sourceTunnel);
				IViewElementHelper.Offset(destinationTunnel, destinationOffset - sourceOffset);
			}

			// Only right registers are enumerated; each brings its left partner, so every pair is
			// copied once.
			foreach (RightShiftRegister sourceRight in sourceBorderNodes.OfType<RightShiftRegister>())
			{
				LeftShiftRegister sourceLeft = sourceRight.LeftShiftRegister;
				RightShiftRegister destinationRight = destinationLoop.MakeShiftRegisters();
				LeftShiftRegister destinationLeft = destinationRight.LeftShiftRegister;
				TransferRightShiftRegisterProperties(sourceRight, destinationRight);
				mappings.AddRange(TransferLeftShiftRegisterProperties(sourceLeft, destinationLeft));
				mappings.Add(new Mapping<WireableTerminal>(sourceRight.PrimaryOuterTerminal, destinationRight.PrimaryOuterTerminal));
				mappings.Add(new Mapping<WireableTerminal>(sourceRight.PrimaryInnerTerminals.First(), destinationRight.PrimaryInnerTerminals.First()));
			}
			return mappings;
		}

		private List<Mapping<WireableTerminal>> TransferLeftShiftRegisterProperties(LeftShiftRegister leftShiftRegister, LeftShiftRegister destinationLeftShiftRegister)
		{
			List<Mapping<WireableTerminal>> mappings = new List<Mapping<WireableTerminal>>();
			destinationLeftShiftRegister.Bounds = leftShiftRegister.Bounds;
			foreach (TerminalPair sourcePair in leftShiftRegister.HistoryTerminals)
			{
				// The first history pair reuses the one the new left register already has; each
				// later pair adds one, so the counts match.
				TerminalPair destinationPair = sourcePair == leftShiftRegister.HistoryTerminals.First()
					? destinationLeftShiftRegister.HistoryTerminals.First()
					: destinationLeftShiftRegister.AddHistory();
				mappings.Add(new Mapping<WireableTerminal>(sourcePair.Inner, destinationPair.Inner));
				mappings.Add(new Mapping<WireableTerminal>(sourcePair.Outer, destinationPair.Outer));
			}
			SMPoint destinationOffset = StockDiagramGeometries.GetSnapToGridOffset(destinationLeftShiftRegister);
			SMPoint sourceOffset = StockDiagramGeometries.GetSnapToGridOffset(leftShiftRegister);
			IViewElementHelper.Offset(destinationLeftShiftRegister, destinationOffset - sourceOffset);
			// Bounds and offset are applied before EnsureView.
			destinationLeftShiftRegister.EnsureView(EnsureViewHints.None);
			return mappings;
		}

		private void TransferRightShiftRegisterProperties(RightShiftRegister rightShiftRegister, RightShiftRegister destinationRightShiftRegister)
		{
			destinationRightShiftRegister.Bounds = rightShiftRegister.Bounds;
			destinationRightShiftRegister.EnsureView(EnsureViewHints.None);
		}

		/// <summary>
		/// Creates a pair of shift registers and returns the right one
		/// </summary>
		public RightShiftRegister MakeShiftRegisters()
		{
			// The right register is added through MakeSimpleTunnel, while the left one is added
			// explicitly below.
			RightShiftRegister right = MakeSimpleTunnel<RightShiftRegister>();
			LeftShiftRegister left = new LeftShiftRegister();
			AddBorderNode(left);
			// Both links are set before EnsureTerminals, so each register sees its partner when
			// its terminals are built.
			left.RightShiftRegister = right;
			right.LeftShiftRegister = left;
			left.EnsureTerminals();
			right.EnsureTerminals();
			return right;
		}
	}
}
