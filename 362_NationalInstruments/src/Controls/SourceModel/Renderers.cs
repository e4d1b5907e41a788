using System;
using System.Windows;

namespace NationalInstruments.Controls.SourceModel {
	/// <summary>
	/// Specifies the types of renderers supported by a plot.
	/// </summary>
	[Flags]
	public enum Renderers {
		// No renderer (the plot model asks for it before falling back to Line).
		None = 0,

	/// <summary>
	/// The point renderer is supported by the plot.
	/// </summary>
		Point = 0x8,

	/// <summary>
	/// Line renderer is supported by the plot.
	/// </summary>
		Line = 0x4,

	/// <summary>
	/// Bar renderer is supported by the plot.
	/// </summary>
		Bar = 0x2,

	/// <summary>
	/// Area renderer is supported by the plot.
	/// </summary>
		Area = 0x1,
	}
}
