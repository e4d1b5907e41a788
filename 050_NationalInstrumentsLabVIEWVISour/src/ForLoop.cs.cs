/*
 * A for loop whose constructor sets an outer border of 6 on the right and bottom and adds a count
 * built-in, aliasing the count's outer terminal on the loop and its first inner terminal on the
 * nested diagram. ReplaceWithWhileLoop adds a WhileLoop to the same diagram, transfers content
 * through the sibling-transfer hooks and then deletes this loop.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	public class ForLoop : NationalInstruments.LabVIEW.VI.SourceModel.Loop
	{
		private LoopCount _count;

		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "TODO")]
		public ForLoop()
		{
			OuterBorderThickness = new Thickness(1, 1, 6, 6);
			// CreateCount is virtual and runs inside the constructor, so an override runs before
			// any derived constructor body; a null result adds no count child.
			_count = CreateCount();
			if (_count != null)
			{
				Children.Add(_count);
			}
		}

		public LoopCount Count
		{
			get { return _count; }
		}

		public override void AcceptVisitor(IElementVisitor visitor)
		{
			var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
			if (virtualInstrumentVisitor != null)
			{
				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
				{
					base.AcceptVisitor(visitor);
				}
				virtualInstrumentVisitor.VisitForLoop(this);
				if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
				{
					base.AcceptVisitor(visitor);
				}
			}
			else
			{
				base.AcceptVisitor(visitor);
			}
		}

		protected virtual LoopCount CreateCount()
		{
			var count = new LoopCount();
			Terminals.AddAlias(count.PrimaryOuterTerminal);
			NestedDiagram.Terminals.AddAlias(count.PrimaryInnerTerminals.FirstOrDefault());
			return count;
		}

		protected override bool TryTransferToSiblingStructure(SimpleStructure destination)
		{
			return destination is WhileLoop;
		}

		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "TODO")]
		protected override List<Mapping<WireableTerminal>> TransferBuiltIn(SimpleStructure destination, StructureBuiltIn sourceBuiltin)
		{
			var whileLoop = (WhileLoop)destination;
			// Only the iteration built-in maps across: the while loop's iteration takes its bounds
			// and its first terminal pairs with the source's, and any other built-in yields an
			// empty mapping.
			if (sourceBuiltin is LoopIteration)
			{
				whileLoop.Iteration.Bounds = sourceBuiltin.Bounds;
				return new List<Mapping<WireableTerminal>>
				{
					new Mapping<WireableTerminal>(sourceBuiltin.NodeTerminals[0], whileLoop.Iteration.NodeTerminals[0])
				};
			}
			return new List<Mapping<WireableTerminal>>();
		}

		public WhileLoop ReplaceWithWhileLoop()
		{
			var whileLoop = new WhileLoop();
			Diagram.Nodes.Add(whileLoop);
			TransferToSiblingStructure(whileLoop);
			Delete();
			return whileLoop;
		}
	}
}
