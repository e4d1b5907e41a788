/*
 * Draws an LED style and a switch style into 40 by 40 bitmaps cleared to white and checks single
 * pixels for the state color. The helpers Draw and DrawSwitch create the bitmap they return, and
 * each test disposes it with using.
 */
using System.Drawing;
using NationalInstruments.UI;
using Xunit;

namespace NationalInstruments.Tests
{
	// The styles draw the controls' parts with GDI+ onto any graphics, here a bitmap.
	public class DrawingTests
	{
		[Fact]
		public void LedStylesFillTheirShapeWithTheStateColor()
		{
			using (Bitmap round = Draw(LedStyle.Round))
			using (Bitmap square = Draw(LedStyle.Square))
			{
				Assert.Equal(Color.Lime.ToArgb(), round.GetPixel(20, 20).ToArgb());
				// The corner (1, 1) lies outside the round LED's circle, so it keeps the white
				// background, while the square style reaches (3, 3).
				Assert.Equal(Color.White.ToArgb(), round.GetPixel(1, 1).ToArgb());
				Assert.Equal(Color.Lime.ToArgb(), square.GetPixel(3, 3).ToArgb());
			}
		}

		[Fact]
		public void SwitchShowsItsStateOnTheOnSide()
		{
			using (Bitmap on = DrawSwitch(true))
			using (Bitmap off = DrawSwitch(false))
			{
				// The vertical toggle shows the color in its upper half (y = 8) when on and in its
				// lower half (y = 32) when off.
				Assert.Equal(Color.Red.ToArgb(), on.GetPixel(20, 8).ToArgb());
				Assert.NotEqual(Color.Red.ToArgb(), on.GetPixel(20, 32).ToArgb());
				Assert.Equal(Color.Red.ToArgb(), off.GetPixel(20, 32).ToArgb());
			}
		}

		static Bitmap Draw(LedStyle style)
		{
			Bitmap bitmap = new Bitmap(40, 40);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				style.Draw(null, new LedStyleDrawArgs(g, new Rectangle(0, 0, 40, 40), Color.Lime, true));
			}
			return bitmap;
		}

		static Bitmap DrawSwitch(bool value)
		{
			Bitmap bitmap = new Bitmap(40, 40);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				g.Clear(Color.White);
				SwitchStyle.VerticalToggle.Draw(null, new SwitchStyleDrawArgs(g, new Rectangle(0, 0, 40, 40), Color.Red, value));
			}
			return bitmap;
		}
	}
}
