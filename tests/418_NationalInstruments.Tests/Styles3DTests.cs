/*
 * Checks the frame geometry and drawing dispatch of Styles3D. Draws renders into a 10 by 10 bitmap
 * and reports whether pixel (4, 4), inside the Bounds square from 2 to 8, came out red; defined
 * style values must paint it, and values cast from out-of-range integers must leave it untouched.
 */
using System.Drawing;
using NationalInstruments.Restricted;
using Xunit;

namespace NationalInstruments.Tests
{
	public class Styles3DTests
	{
		[Fact]
		public void FrameBoundsShrinkByTheFrameWidths()
		{
			Rectangle bounds = new Rectangle(0, 0, 100, 50);
			// For a 100 by 50 rectangle the thick frame takes 13 from each side horizontally and 1
			// vertically, the thin frame 4 on every side.
			Assert.Equal(new Rectangle(13, 1, 74, 48), Styles3D.GetThickFrameBounds(bounds));
			Assert.Equal(new Rectangle(4, 4, 92, 42), Styles3D.GetThinFrameBounds(bounds));
		}

		[Fact]
		public void NamedStylesDrawAndOtherValuesDrawNothing()
		{
			Assert.True(Draws(g => Styles3D.DrawMeter(MeterStyle3D.Left, g, Bounds, Color.Red)));
			Assert.False(Draws(g => Styles3D.DrawMeter((MeterStyle3D)4, g, Bounds, Color.Red)));
			Assert.True(Draws(g => Styles3D.DrawThermometer(ThermometerStyle3D.FillArea, g, Bounds, Color.Red)));
			Assert.False(Draws(g => Styles3D.DrawThermometer((ThermometerStyle3D)3, g, Bounds, Color.Red)));
			Assert.True(Draws(g => Styles3D.DrawSlidePointer(SlidePointerStyle3D.Bottom, g, Bounds, Color.Red)));
			Assert.False(Draws(g => Styles3D.DrawSlidePointer((SlidePointerStyle3D)2, g, Bounds, Color.Red)));
		}

		static readonly Rectangle Bounds = new Rectangle(2, 2, 6, 6);

		static bool Draws(System.Action<Graphics> draw)
		{
			using (Bitmap bitmap = new Bitmap(10, 10))
			{
				using (Graphics g = Graphics.FromImage(bitmap))
				{
					draw(g);
				}
				return bitmap.GetPixel(4, 4).ToArgb() == Color.Red.ToArgb();
			}
		}
	}
}
