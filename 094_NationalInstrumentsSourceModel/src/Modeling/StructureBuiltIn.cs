// Written new: declared in no part. The node a structure holds on its nested diagram (a loop's iteration
// and condition terminals, 050's LoopBuiltIn); like 050's SequenceNode it leaves its bounds to the structure.
namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>A node that belongs to a structure and that the rules leave to the structure.</summary>
	public class StructureBuiltIn : Node, IStructureBuiltIn
	{
		private StructureBuiltInHelper _structureBuiltInHelper;

		/// <inheritdoc/>
		public StructureBuiltInHelper StructureBuiltInHelper
		{
			get { return _structureBuiltInHelper ?? (_structureBuiltInHelper = new StructureBuiltInHelper(this)); }
		}

		/// <inheritdoc/>
		public override bool CanDelete { get { return StructureBuiltInHelper.CanDelete; } }

		/// <inheritdoc/>
		public override bool Reparentable { get { return StructureBuiltInHelper.Reparentable; } }

		/// <inheritdoc/>
		public virtual bool DoHandleViewElement { get { return false; } }

		/// <inheritdoc/>
		public virtual bool DoHandleOverlappingStructures { get { return false; } }

		/// <inheritdoc/>
		public virtual bool DoVerticalAdjustmentForStructureResize { get { return false; } }

		/// <inheritdoc/>
		public virtual bool DoHorizontalAdjustmentForStructureResize { get { return false; } }

		/// <inheritdoc/>
		public virtual bool DoHandleNestedDiagramBoundsChangeVertical { get { return false; } }

		/// <inheritdoc/>
		public virtual bool DoHandleNestedDiagramBoundsChangeHorizontal { get { return false; } }
	}
}
