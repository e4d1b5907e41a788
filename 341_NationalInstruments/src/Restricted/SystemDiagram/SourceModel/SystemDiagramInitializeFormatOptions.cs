using System;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
	/// <summary>
	/// Specifies the formatting options useful for the SystemDiagramInitializeFormatProcessor.
	/// </summary>
	[Flags]
	internal enum SystemDiagramInitializeFormatOptions
	{
		/// <summary>
		/// No formatting commands will be performed.
		/// </summary>
		None = 0x0,
		
		/// <summary>
		/// Applies wire cleanup via the graph layout conductor.
		/// </summary>
		Cleanup = 0x1,
		
		/// <summary>
		/// Pans to the the default padding to ensure that operations are visible.
		/// </summary>
		PanToDefaultPadding = 0x2,
		
		/// <summary>
		/// Denotes that this initialization should force the VI Explorer alignment to be visible.
		/// </summary>
		StartWithExplorerOpen = 0x4,

		/// <summary>
		/// All of the formatting options at once.
		/// </summary>
		All = Cleanup | PanToDefaultPadding
	}
}
