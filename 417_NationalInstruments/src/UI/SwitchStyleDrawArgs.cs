using System.Drawing;

namespace NationalInstruments.UI
{
	/// <summary>Represents the arguments for a draw operation on an instance of a <see cref="IBooleanStyle"/>.</summary>
	/// <seealso cref="IBooleanStyle"></seealso>
	[System.Diagnostics.DebuggerDisplay(@"\{State={State} Bounds={Bounds}}")]
	public class SwitchStyleDrawArgs : BooleanStyleDrawArgs
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SwitchStyleDrawArgs"/> class.
		/// </summary>
		/// <param name="graphics">The graphics context to draw into.</param>
		/// <param name="bounds">The bounds of the drawing area.</param>
		/// <param name="color">The control's current color.</param>
		/// <param name="value">A value indicating whether the element is checked.</param>
		public SwitchStyleDrawArgs(Graphics graphics, Rectangle bounds, Color color, bool value)
			: base(graphics, bounds, color, value)
		{
		}
	}
}
