namespace NationalInstruments.SourceModel.Modeling
{
	/// <summary>
	/// A view element that a wire attaches to. The hotspot is where a wire meets it, kept relative
	/// to the size so that a resize does not move it off the element.
	/// </summary>
	public interface IViewTerminal : IViewElement
	{
		/// <summary>
		/// Gets the side to which a terminal is currently snapped.
		/// </summary>
		TerminalSide Side { get; }
		
		/// <summary>
		/// Gets or sets the x value of the hotspot as a percentage (0-1) of this element's width.
		/// </summary>
		double RelativeHotspotX { get; set; }
		
		/// <summary>
		/// Gets or sets the y value of the hotspot as a percentage (0-1) of this element's height.
		/// </summary>
		double RelativeHotspotY { get; set; }

		/// <summary>
		/// The location along the edge that the terminal is anchored to. (0,0) is top-left corner, and (100, 100) is bottom right corner.
		/// </summary>
		/// <remarks>
		/// The relative hotspot is stored as a percentage rather than an absolute location in the model to insulate responding
		/// to size changes by moving the hotspots in the view. If the hotspot was stored as an absolute location the moving the hotspots
		/// becomes an onerous responsibility for all layout operations that may change the size of the terminal.
		/// </remarks>
		System.Windows.Point RelativeHotspot { get; set; }
		
		/// <summary>
		/// Gets a hotspot in the Diagram's coordinate system.
		/// </summary>
		System.Windows.Point ActualHotspot { get; }
	}
}
