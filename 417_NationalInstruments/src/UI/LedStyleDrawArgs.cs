using System.Drawing;

namespace NationalInstruments.UI
{
	/// <summary>The arguments an LED style draws with (written new, like SwitchStyleDrawArgs: declared nowhere in the tree).</summary>
	[System.Diagnostics.DebuggerDisplay(@"\{State={State} Bounds={Bounds}}")]
	public class LedStyleDrawArgs : BooleanStyleDrawArgs
	{
		public LedStyleDrawArgs(Graphics graphics, Rectangle bounds, Color color, bool value)
			: base(graphics, bounds, color, value)
		{
		}
	}
}
