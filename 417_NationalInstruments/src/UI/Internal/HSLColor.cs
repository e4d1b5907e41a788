using System;
using System.Drawing;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// A color in hue, saturation and luminance, for the lighter, darker and complementary shades the styles draw
	/// edges and highlights with (written new: declared nowhere in the tree; the members are those the styles call).
	/// Amounts are fractions of the full luminance range (0.2 is 20%).
	/// </summary>
	internal struct HSLColor
	{
		private readonly int alpha;
		private readonly float hue;
		private readonly float saturation;
		private readonly float luminance;

		public HSLColor(Color color)
		{
			alpha = color.A;
			hue = color.GetHue();
			saturation = color.GetSaturation();
			luminance = color.GetBrightness();
		}

		/// <summary>The color with its luminance lowered by the amount.</summary>
		public Color GetDarkColor(float amount)
		{
			return ToColor(hue, saturation, Clamp(luminance - amount));
		}

		/// <summary>The color with its luminance raised by the amount.</summary>
		public Color GetLighterColor(float amount)
		{
			return ToColor(hue, saturation, Clamp(luminance + amount));
		}

		/// <summary>The complementary hue (half a turn round), with its luminance lowered by the amount.</summary>
		public Color GetComplimentColor(float reduceLuminance)
		{
			return ToColor((hue + 180f) % 360f, saturation, Clamp(luminance - reduceLuminance));
		}

		private static float Clamp(float value)
		{
			return Math.Max(0f, Math.Min(1f, value));
		}

		private Color ToColor(float h, float s, float l)
		{
			if (s == 0f)
			{
				int gray = (int)Math.Round(l * 255f);
				return Color.FromArgb(alpha, gray, gray, gray);
			}
			float q = l < 0.5f ? l * (1f + s) : l + s - l * s;
			float p = 2f * l - q;
			float hk = h / 360f;
			return Color.FromArgb(alpha, Channel(p, q, hk + 1f / 3f), Channel(p, q, hk), Channel(p, q, hk - 1f / 3f));
		}

		private static int Channel(float p, float q, float t)
		{
			if (t < 0f)
			{
				t += 1f;
			}
			if (t > 1f)
			{
				t -= 1f;
			}
			float value;
			if (t < 1f / 6f)
			{
				value = p + (q - p) * 6f * t;
			}
			else if (t < 0.5f)
			{
				value = q;
			}
			else if (t < 2f / 3f)
			{
				value = p + (q - p) * (2f / 3f - t) * 6f;
			}
			else
			{
				value = p;
			}
			return (int)Math.Round(Math.Max(0f, Math.Min(1f, value)) * 255f);
		}
	}
}
