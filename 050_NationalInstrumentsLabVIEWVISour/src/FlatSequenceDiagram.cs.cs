/*
 * A resizable flat-sequence frame, 140 wide when created; deleting it first deletes each border
 * node of its structure that has a terminal on this frame, then runs the base deletion.
 */
using System.Linq;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
	public class FlatSequenceDiagram : NationalInstruments.SourceModel.Modeling.NestedDiagram
	{
		public FlatSequenceDiagram()
		{
			Width = 140;
		}

		public override bool Resizable
		{
			get { return true; }
		}

		public override bool ShouldDiagramWidthResizeMoveElement
		{
			// Only the first nested diagram of the parent sequence reports true; this reads Parent
			// as a FlatSequence.
			get { return FlatSequence.NestedDiagrams[0] == this; }
		}

		public FlatSequence FlatSequence
		{
			get { return Parent as FlatSequence; }
		}

		protected override void OnDeleting()
		{
			// The border nodes are collected with ToList first, so deleting them does not change
			// the sequence that is being enumerated.
			var borderNodesToDelete = Structure.BorderNodes
				.SelectMany(borderNode => borderNode.BorderNodeTerminals)
				.Where(terminal => terminal.Diagram == this)
				.Select(terminal => terminal.BorderNode)
				.ToList();
			foreach (BorderNode borderNode in borderNodesToDelete)
			{
				borderNode.Delete();
			}
			base.OnDeleting();
		}
	}
}
