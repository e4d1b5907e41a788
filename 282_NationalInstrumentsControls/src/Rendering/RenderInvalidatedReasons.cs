using System;

namespace NationalInstruments.Controls.Rendering
{
	/// <summary>
	/// Gets the reasons why the UIElement was invalidated.
	/// These flags can be ORed to represent main reasons
	/// for invalidation such as VisualAndPositionalChange.
	/// </summary>
	[Flags]
	public enum RenderInvalidatedReasons
	{
		/// <summary>
		/// The visual state of the item was invalidated.
		/// </summary>
		VisualChange = 1,

		/// <summary>
		/// The positional state of the item was invalidated.
		/// </summary>
		PositionalChange = 2,

		/// <summary>
		/// Both the visual and positional state were invalidated.
		/// </summary>
		VisualAndPositionalChange = VisualChange | PositionalChange,

		/// <summary>
		/// The render mode for the plot has changed.
		/// </summary>
		LayerChange = 4,
	}
}
