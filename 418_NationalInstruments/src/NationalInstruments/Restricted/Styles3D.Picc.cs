// Stand-in for the native picc renderer. This assembly was a mixed C++ module (see yl), and the
// shaded 3D pictures named by PiccLabVIEW were drawn by native code compiled into it. A renderer is
// not rebuilt: this plain stand-in lets the drawing code run. Each picture is a flat fill of its
// bounds in the given color, and a picture's bounds are the bounds it is given.
using System.Drawing;


namespace NationalInstruments.Restricted
{
	public sealed partial class Styles3D
	{
		private static void DrawPicc(Graphics g, Rectangle bounds, Color color, PiccLabVIEW picture)
		{
			using (SolidBrush brush = new SolidBrush(color))
			{
				g.FillRectangle(brush, bounds);
			}
		}

		private static Rectangle CalcPiccBounds(Rectangle bounds, int part, int picture)
		{
			return bounds;
		}

		private static Rectangle AdjustForClipArea(Rectangle bounds, int clipArea, int picture)
		{
			return bounds;
		}
	}
}
