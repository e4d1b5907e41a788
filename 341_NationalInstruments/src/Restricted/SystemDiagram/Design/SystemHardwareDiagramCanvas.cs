using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	///	Diagram canvas for SystemHardware diagrams.
	/// </summary>
	public class SystemHardwareDiagramCanvas : DiagramCanvas
	{
		/// <summary>
		/// Create instance of a <see cref="SystemHardwareDiagramCanvas"/> class.
		/// </summary>
		public SystemHardwareDiagramCanvas()
		{
			// Children of a hardware diagram may draw past the canvas edge; with clipping on they
			// would be cut off.
			UIHelpers.SetClipToBounds(this, false);
		}
	}
}
