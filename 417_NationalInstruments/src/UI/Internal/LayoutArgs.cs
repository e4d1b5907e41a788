/*
 * Carries the Graphics and client rectangle used for layout; the rectangle goes through
 * RectangleInternal.NormalizeSize both in the constructor and in the setter, so the stored value
 * is always the normalized form, and the private parameterless constructor makes callers supply
 * both values.
 */
using System.Drawing;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
	internal class LayoutArgs
	{
		private System.Drawing.Graphics graphics;
		private Rectangle clientRectangle;
		public virtual System.Drawing.Graphics Graphics
		{
			get
			{
				return graphics;
			}
		}
		public virtual Rectangle ClientRectangle
		{
			get
			{
				return clientRectangle;
			}
			set
			{
				clientRectangle = RectangleInternal.NormalizeSize(value);
			}
		}
		private LayoutArgs()
		{
		}
		public LayoutArgs(System.Drawing.Graphics graphics, Rectangle clientRectangle)
		{
			this.graphics = graphics;
			this.clientRectangle = RectangleInternal.NormalizeSize(clientRectangle);
		}
	}
}
