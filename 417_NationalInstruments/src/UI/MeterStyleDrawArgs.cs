using System.Drawing;

namespace NationalInstruments.UI
{
	/// <summary>
	/// An object that contains all the state used by a <see cref="MeterStyle"/>
	/// to draw. 
	/// </summary>
	public class MeterStyleDrawArgs : RadialNumericPointerStyleDrawArgs
	{
		/// <summary>
		/// Creates a new instance of the MeterStyleDrawArgs class.
		/// </summary>
        /// <param name="graphics">The Graphics to draw onto.</param>
        /// <param name="bounds">The bounds to draw within.</param>
        public MeterStyleDrawArgs(Graphics graphics,Rectangle bounds) :
			base(graphics, bounds)
		{
		}
	}
}
