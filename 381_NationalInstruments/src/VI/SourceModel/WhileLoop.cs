using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
	/// <summary>
	/// Definition and implementation of a while loop structure.
	/// </summary>
	public class WhileLoop : Loop
	{
		/// <summary>
		/// The name of the xml element that serializes this <see cref="Element"/>.
		/// </summary>
		public const string ElementName = "WhileLoop";

		/// <summary>
		/// Gets the XML element name for the <see cref="WhileLoop"/> class.
		/// </summary>
		public override XName XmlElementName { get { return XName.Get(ElementName, Namespaces.VirtualInstrument); } }

		/// <summary>
        /// Factory method for the structure.
        /// </summary>
        /// <param name="elementCreateInfo">Element create data.</param>
        /// <returns>The newly created <see cref="Structure"/>.</returns>
        [XmlParserFactoryMethod(WhileLoop.ElementName, Namespaces.VirtualInstrument)]
        public static WhileLoop Create(IElementCreateInfo elementCreateInfo)
		{
			WhileLoop whileLoop = new WhileLoop();
			whileLoop.Init(elementCreateInfo);
			return whileLoop;
		}

		/// <summary>
		/// Identifier for the auto-grow property
		/// </summary>
		public static readonly PropertySymbol AutoGrowPropertySymbol = ExposeAutoGrowProperty<WhileLoop>(defaultValue: true);

		/// <summary>
		/// Gets the parsable namespace versions that this structure is compatible with, from newest to oldest.
		/// </summary>
		public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
		{
			get
			{
				// Base compatibilities come first so the list stays ordered from newest to oldest,
				// as the summary describes, with this type's oldest entry added last.
				foreach (var compatibility in base.ParsableNamespaceVersionCompatibility)
					yield return compatibility;
				// Added loop conditional terminal and the bahiour of the stop sign.
				yield return new ParsableNamespaceVersionCompatibility(Namespaces.VirtualInstrument, NamespaceSchema.VersionZero);
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WhileLoop"/> class.
		/// </summary>
		protected WhileLoop()
		{  }

        /// <summary>
        /// Initializes this structure.
        /// </summary>
        /// <param name="info">Element construction data.</param>
        protected override void Init(IElementCreateInfo info)
		{
			// When parsing, the condition is restored from the saved file, so a default one is
			// created only for a new loop.
			if (!info.ForParse)
			{
				Condition = CreateLoopCondition(info);
				Condition.LoopConditionMode = DefaultMode;
				LoopCondition.MoveToDefaultLocation(this);
			}
			// base.Init runs after the condition is set up, so base initialization already sees a
			// Condition.
			base.Init(info);
		}
        /// <summary>
        /// Allows subclasses to create custom <see cref="LoopCondition"/> instances.
        /// </summary>
        /// <param name="info">Element construction data.</param>
        /// <returns>The newly created <see cref="LoopCondition"/>instance.</returns>
        protected virtual LoopCondition CreateLoopCondition(IElementCreateInfo info)
		{
			return LoopCondition.Create(info);
		}

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor that will handle this instance's <see cref="Element"/> tree.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
		{
			// Only IVirtualInstrumentVisitor receives VisitWhileLoop; BaseCalling decides whether
			// the base traversal runs before or after it, and other visitors get only the base
			// traversal.
			if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
			{
				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
				{
					base.AcceptVisitor(visitor);
				}

				virtualInstrumentVisitor.VisitWhileLoop(this);

				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.After)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		/// <summary>
		/// Attempts to transfer this <see cref="WhileLoop"/> to the <paramref name="destination"/> structure.
		/// </summary>
		/// <param name="destination">The structure to transfer to.</param>
		/// <returns><c>true</c> if the transfer succeeded; otherwise, <c>false</c></returns>
		protected override bool TryTransferToSiblingStructure(Structure destination)
		{
			// Only a ForLoop is accepted as a target; every other structure refuses the transfer.
			if(destination is ForLoop)
			{
				return true;
			}
			return false;
		}

        /// <summary>
        /// Transfers a view element from this to the given structure.
        /// </summary>
        /// <param name="viewElement">The view element to transfer.</param>
        /// <param name="endDiagram">The diagram transfer to.</param>
        /// <param name="terminalMappings">A map of old to new terminals, assumed to be null prior to this method call.</param>
        protected override void TransferViewElement(IViewElement viewElement, Diagram endDiagram, ICollection<Mapping<WireableTerminal>> terminalMappings)
		{
			ForLoop destinationLoop = endDiagram.Owner as ForLoop;
			// Moving an element within the same diagram needs no mapping of the loop's built-in
			// terminals.
			if (Diagram == endDiagram)
			{
				base.TransferViewElement(viewElement, endDiagram, terminalMappings);
				return;
			}

			if (!(viewElement is IStructureBuiltIn) || destinationLoop == null)
			{
				base.TransferViewElement(viewElement, endDiagram, terminalMappings);
				return;
			}

			LoopIteration iteration = viewElement as LoopIteration;
			LoopCondition condition = viewElement as LoopCondition;

			if (iteration != null)
			{
				// A built-in element left at its default spot is moved to the destination's
				// default spot, because the two loops may have different default positions.
				// Otherwise its exact bounds are copied.
				if (iteration.TopLeft == LoopIteration.GetDefaultTopLeftLocation(iteration.Structure as Loop))
				{
					LoopIteration.MoveToDefaultLocation(destinationLoop);
				}
				else
				{
					destinationLoop.Iteration.Bounds = iteration.Bounds;
				}
				
				terminalMappings.Add(new Mapping<WireableTerminal>(iteration.NodeTerminals.ElementAt(0), destinationLoop.Iteration.NodeTerminals.ElementAt(0)));
			}
			else if (condition != null && condition.Connected)
			{
				// A condition that is not wired is dropped. A wired one turns on the ForLoop's
				// conditional terminal and keeps its mode so that the wire can be mapped across.
				destinationLoop.ToggleConditionalTerminal();
				destinationLoop.Condition.LoopConditionMode = Condition.LoopConditionMode;
				if (condition.TopLeft == LoopCondition.GetDefaultTopLeftLocation(condition.Structure as Loop))
				{
					LoopCondition.MoveToDefaultLocation(destinationLoop);
				}
				else
				{
					destinationLoop.Condition.Bounds = condition.Bounds;
				}
				terminalMappings.Add(new Mapping<WireableTerminal>(condition.NodeTerminals.ElementAt(0), destinationLoop.Condition.NodeTerminals.ElementAt(0)));
			}
		}

		/// <summary>
		/// Converts this <see cref="WhileLoop"/> to an equivalent <see cref="ForLoop"/>.
		/// </summary>
		/// <returns>The new <see cref="ForLoop"/>.</returns>
		public ForLoop ConvertToForLoop()
		{
			// HACK: We need to create the left tunnel but we don't yet know how many
			// terminals we are going to need. The simplest way for us to see what the
			// diagram will look like is to create one link iteration, generate the merge
			// script, then use that merge script after removing the link iteration.
			ForLoop newFor = ForLoop.Create(ElementCreateInfo.ForNew);
			Diagram.AddNode(newFor);
			// The ForLoop is added to the diagram only long enough to build a merge script, which
			// records how the diagram will look with it in place.
			MergeScript mergeScript = MergeScript.FromString(MergeScriptBuilder.Create(Enumerable.Repeat(newFor, 1), Host).ToString(), Host);
			// The temporary loop is removed before Replace so that the script's contents are not
			// added on top of it.
			Diagram.RemoveNode(newFor);
			// This operation can get a little dangerous but there is no way to avoid it.  We are going
			// to replace this loop with the loop copy we just made.  If there are any errors applying
			// the merge script, we will want to roll everything back, however it is possible that
			// this invokable loop structure has already been disposed by the undo step. In this case
			// when this invokable loop structure is trying to rollback, it will fault and throw an exception
			// causing things to veer out of control.  This scenario is unlikely, but not impossible. 
			Replace(mergeScript);
			return newFor;
		}
	}
}
