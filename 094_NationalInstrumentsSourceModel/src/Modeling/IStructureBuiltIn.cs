using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// Denotes an element as a Structure builtin, which manages
	/// the tunnels and border nodes inside its diagram.
	/// </summary>
	public interface IStructureBuiltIn
	{
		/// <summary>
		/// Gets the structure built in helper.
		/// </summary>
		/// <value>The structure built in helper.</value>
		StructureBuiltInHelper StructureBuiltInHelper { get; }

		/// <summary>
		/// Gets whether or not to handle the view element's resize, move, create and delete.
		/// </summary>
		/// <value>The do handle view element.</value>
		bool DoHandleViewElement { get; }

		/// <summary>
		/// Gets a value indicating whether [do handle overlapping structures].
		/// </summary>
		/// <value>
		/// 	<c>true</c> if [do handle overlapping structures]; otherwise, <c>false</c>.
		/// </value>
		bool DoHandleOverlappingStructures { get; }
		
		/// <summary>
		/// Gets a value indicating whether this instance will vertically adjust nested borders when structure resized.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the nested borders will vertically adjust when structure resized; otherwise, <c>false</c>.
		/// </value>
		bool DoVerticalAdjustmentForStructureResize { get; }
		/// <summary>
		/// Gets a value indicating whether this instance will horizontally adjust nested borders when structure resized.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if horizontally adjust nested borders when structure resized; otherwise, <c>false</c>.
		/// </value>
		bool DoHorizontalAdjustmentForStructureResize { get; }

		/// <summary>
		/// Gets a value indicating whether this instance will vertically adjust nested borders overlaid with the
		/// ancestor structure or its nested diagrams when the nested diagram size changes.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if the nested borders will vertically adjust when ancestor structure or its nested diagrams sizes change; otherwise, <c>false</c>.
		/// </value>
		bool DoHandleNestedDiagramBoundsChangeVertical { get; }

		/// <summary>
		/// Gets a value indicating whether this instance will horizontally adjust nested borders overlaid with the
		/// ancestor structure or its nested diagrams when the nested diagram size changes.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if horizontally adjust nested borders when ancestor structure or its nested diagrams sizes change; otherwise, <c>false</c>.
		/// </value>
		bool DoHandleNestedDiagramBoundsChangeHorizontal { get; }
	}
}
