/*
 * Panel that enables double buffering so its repaints do not flicker.
 */
using System.Windows.Forms;

namespace NationalInstruments.UI.Internal.Design
{
	internal class ColorScalePreviewPanel : Panel
	{
		public ColorScalePreviewPanel()
		{
			this.DoubleBuffered = true;
		}
	}
}
