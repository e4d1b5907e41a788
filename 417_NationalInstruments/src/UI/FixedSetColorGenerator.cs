using System.Drawing;

namespace NationalInstruments.UI
{
	/// <summary>
	/// A color generator that cycles through a fixed set of colors: the color of index i is the set's color
	/// i modulo its length (written new: declared nowhere in the tree). Its three sets, Standard, Light and Dark,
	/// are the public static properties its converter finds by name; their colors are chosen (the tree gives none).
	/// </summary>
	public class FixedSetColorGenerator : ColorGenerator
	{
		private static readonly FixedSetColorGenerator standard = new FixedSetColorGenerator(new Color[]
		{
			Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Cyan, Color.Magenta, Color.Orange, Color.White
		});

		private static readonly FixedSetColorGenerator light = new FixedSetColorGenerator(new Color[]
		{
			Color.LightCoral, Color.LightGreen, Color.LightSkyBlue, Color.LightYellow, Color.LightCyan, Color.Plum, Color.PeachPuff, Color.WhiteSmoke
		});

		private static readonly FixedSetColorGenerator dark = new FixedSetColorGenerator(new Color[]
		{
			Color.DarkRed, Color.DarkGreen, Color.DarkBlue, Color.Olive, Color.DarkCyan, Color.DarkMagenta, Color.DarkOrange, Color.DimGray
		});

		private readonly Color[] colors;

		private FixedSetColorGenerator(Color[] colors)
		{
			this.colors = colors;
		}

		public static FixedSetColorGenerator Standard
		{
			get { return standard; }
		}

		public static FixedSetColorGenerator Light
		{
			get { return light; }
		}

		public static FixedSetColorGenerator Dark
		{
			get { return dark; }
		}

		/// <summary>The number of colors in the set, after which the colors repeat (the color generator editor of 125
		/// lays them out).</summary>
		public int TotalColors
		{
			get { return colors.Length; }
		}

		public override Color GetColor(int index)
		{
			int i = index % colors.Length;
			return colors[i < 0 ? i + colors.Length : i];
		}
	}
}
