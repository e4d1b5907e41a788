using System;

namespace NationalInstruments.UI
{
	/// <summary>
	/// Specifies how the user can interact with a complex graph (written new: declared nowhere in the tree; the complex
	/// graph's smart tags in 125 read it, and its caption alignment preview sets DragAnnotationCaption). The complex graph
	/// has the interactions of the other cartesian graphs.
	/// </summary>
	[Flags]
	public enum ComplexGraphInteractionModes
	{
		ZoomX = 1,
		ZoomY = 2,
		ZoomAroundPoint = 4,
		PanX = 8,
		PanY = 16,
		DragCursor = 32,
		DragAnnotationCaption = 64,
		EditRange = 128
	}
}
