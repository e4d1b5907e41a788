/*
 * Defines the while-loop structure for diagrams: creating it, parsing it from XML, visiting it,
 * and turning it into a for-loop. New loops get a loop condition placed at its default spot, while
 * parsed loops get theirs from the XML. When elements move to a for-loop, the iteration and a
 * connected condition are carried over with their placement. Terminal mappings are recorded so
 * wires can follow. ConvertToForLoop builds a merge script for a fresh for-loop and replaces this
 * loop with it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.VI.SourceModel;

public class WhileLoop : Loop
{
	private const string ElementName = "WhileLoop";

	/// <summary>
	/// Exposes the auto-grow property for this type, with auto-grow enabled.
	/// </summary>
	public static readonly PropertySymbol AutoGrowPropertySymbol = ExposeAutoGrowProperty<WhileLoop>(autoGrow: true);

	public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

	[XmlParserFactoryMethod("WhileLoop", "http://www.ni.com/LabVIEW.VI")]
	public static WhileLoop Create(IElementCreateInfo elementCreateInfo)
	{
		WhileLoop whileLoop = new WhileLoop();
		whileLoop.Initialize(elementCreateInfo);
		return whileLoop;
	}

	public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
	{
		get
		{
			// Keeps every compatibility entry from the base, then adds version zero of the
			// LabVIEW.VI namespace.
			foreach (ParsableNamespaceVersionCompatibility item in base.ParsableNamespaceVersionCompatibility)
			{
				yield return item;
			}
			yield return new ParsableNamespaceVersionCompatibility("http://www.ni.com/LabVIEW.VI", NamespaceSchema.VersionZero);
		}
	}

	protected WhileLoop()
	{
	}

	protected override void Initialize(IElementCreateInfo info)
	{
		// The base makes the nested diagram the condition is placed on (the structure's Initialize).
		base.Initialize(info);
		// When parsing, the condition comes from the persisted content. Only newly created loops
		// build one here, after the base has set up the structure.
		if (!info.ForParse)
		{
			LoopCondition = CreateLoopCondition(info);
			LoopCondition.LoopConditionMode = DefaultMode;
			LoopCondition.MoveToDefaultLocation(this);
		}
	}

	/// <summary>
	/// Override point for subclasses that need a different loop condition.
	/// </summary>
	protected virtual LoopCondition CreateLoopCondition(IElementCreateInfo info)
	{
		return LoopCondition.Create(info);
	}

	public override void AcceptVisitor(IElementVisitor visitor)
	{
		// Visitors aware of virtual instruments get the specific while-loop callback. All other
		// visitors fall back to base handling.
		if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
		{
			virtualInstrumentVisitor.VisitWhileLoop(this);
		}
		else
		{
			base.AcceptVisitor(visitor);
		}
	}

	protected override bool TryTransferToSiblingStructure(Structure destination)
	{
		// Only a for-loop is accepted as a sibling target for a transfer.
		if (destination is ForLoop)
		{
			return true;
		}
		return false;
	}

	protected override void TransferViewElement(IViewElement viewElement, Diagram endDiagram, ICollection<Mapping<WireableTerminal>> terminalMappings)
	{
		// forLoop is null when the destination diagram is not owned by a for-loop. The branches
		// below only use it when it is non-null.
		ForLoop forLoop = endDiagram.Owner as ForLoop;
		if (OwningDiagram == endDiagram)
		{
			base.TransferViewElement(viewElement, endDiagram, terminalMappings);
		}
		else if (!(viewElement is IStructureBuiltIn) || forLoop == null)
		{
			// Elements that are not structure built-ins, or that are not going to a for-loop, move
			// the ordinary way.
			base.TransferViewElement(viewElement, endDiagram, terminalMappings);
		}
		else if (viewElement is LoopIteration loopIteration)
		{
			// A loop iteration left at its default spot is placed at the for-loop's default spot.
			// Otherwise its exact bounds are copied.
			if (loopIteration.TopLeft == LoopIteration.GetDefaultTopLeftLocation(loopIteration.Structure as Loop))
			{
				LoopIteration.MoveToDefaultLocation(forLoop);
			}
			else
			{
				forLoop.LoopIteration.Bounds = loopIteration.Bounds;
			}
			// Maps the old output terminal to the for-loop's, so wires attached to the iteration
			// carry over.
			terminalMappings.Add(new Mapping<WireableTerminal>(loopIteration.OutputTerminal, forLoop.LoopIteration.OutputTerminal));
		}
		else if (viewElement is LoopCondition loopCondition && loopCondition.Connected)
		{
			// The conditional terminal is toggled on the for-loop before the condition mode is
			// copied and the terminal positioned. An unconnected condition is not transferred.
			forLoop.ToggleConditionalTerminal();
			forLoop.LoopCondition.LoopConditionMode = LoopCondition.LoopConditionMode;
			if (loopCondition.TopLeft == LoopCondition.GetDefaultTopLeftLocation(loopCondition.Structure as Loop))
			{
				LoopCondition.MoveToDefaultLocation(forLoop);
			}
			else
			{
				forLoop.LoopCondition.Bounds = loopCondition.Bounds;
			}
			// Maps the condition's input terminal so its incoming wire carries over.
			terminalMappings.Add(new Mapping<WireableTerminal>(loopCondition.InputTerminal, forLoop.LoopCondition.InputTerminal));
		}
	}

	/// <summary>
	/// The for-loop is added only long enough to record a merge script for it, then removed;
	/// Replace puts its copy in place of this loop, and that copy is returned.
	/// </summary>
	public ForLoop ConvertToForLoop()
	{
		ForLoop forLoop = ForLoop.Create(ElementCreateInfo.ForNew);
		OwningDiagram.AddNode(forLoop);
		// The script is built from a one-element sequence containing only the temporary for-loop.
		MergeScript mergeScript = MergeScript.FromString(MergeScriptBuilder.Create(Enumerable.Repeat(forLoop, 1), Host).ToString(), Host);
		OwningDiagram.RemoveNode(forLoop);
		var result = ((Content)this).Replace(mergeScript);
		// Prefers a for-loop among the primary added elements, then any added for-loop, and
		// finally the temporary one.
		return result.PrimaryElementsAdded.OfType<ForLoop>().FirstOrDefault()
			?? result.ElementsAdded.OfType<ForLoop>().FirstOrDefault()
			?? forLoop;
	}
}
