namespace NationalInstruments.MetaDiagram.Design
{
	/// <summary>
	/// Provides a central place to specify policy for user interaction with a diagram.
	/// </summary>
	internal interface IDiagramPolicy
	{
		/// <summary>
		/// Gets a value indicating whether wire editing is supported in the diagram. 
		/// </summary>
		bool SupportsWireEditing { get; }
		
		/// <summary>
		/// Gets a value indicating whether decorations are supported in the diagram. 
		/// </summary>
		bool SupportsDecorations { get; }
		
		/// <summary>
		/// Gets a value indicating whether the diagram supports the wire context palette.
		/// </summary>
		bool SupportsContextPalette { get; }
		
		/// <summary>
		/// Gets a value indicating whether the diagram supports wire selecting and moving.
		/// </summary>
		bool SupportsWireSelectingAndMoving { get; }
		
		/// <summary>
		/// Gets a value indicating whether the diagram supports design commands like reparent.
		/// </summary>
		bool SupportsDesignCommands { get; }
		
		/// <summary>
		/// Gets a value indicating whether the diagram supports rename using the label.
		/// </summary>
		bool SupportsLabelRename { get; }
		
		/// <summary>
		/// Gets a value indicating whether the diagram should automatically increase the node size based on the size
		/// of the edit control used during label rename.
		/// </summary>
		bool FitNodesToEditControl { get; }
	}
}
