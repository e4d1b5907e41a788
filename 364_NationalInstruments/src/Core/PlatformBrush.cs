using System.Globalization;
using System.Windows;
using System.Windows.Media;
namespace NationalInstruments.Core
{
	/// <summary>
	/// A value-type wrapper holds a WPF Brush. Factory methods build frozen solid-color brushes
	/// from colors or ARGB bytes. CastToBrush turns color or brush resources into a wrapper. Parse
	/// reads a hex string, "White" or a resource key and falls back to black. ParseColor applies
	/// the same hex rules but yields an SMColor and does no resource lookup. Equality compares the
	/// wrapped brush by reference.
	/// </summary>
	public struct PlatformBrush
	{
		private Brush _brush;

		public static readonly PlatformBrush NullBrush = new PlatformBrush(null);

		public Brush Brush
		{
			get
			{
				return this._brush;
			}
			set
			{
				this._brush = value;
			}
		}
		/// <summary>
		/// Returns the same brush instance as Brush.
		/// </summary>
		public Brush ForPen
		{
			get
			{
				return this._brush;
			}
		}
		public static PlatformBrush CreateSolidColorBrush(PlatformColor color)
		{
			PlatformBrush result = new PlatformBrush(new SolidColorBrush(color.Color));
			// A frozen brush is immutable and can be shared across threads. Freeze needs a
			// non-null brush, which this path always has.
			result.Freeze();
			return result;
		}
		public static PlatformBrush FromArgb(byte alpha, byte red, byte green, byte blue)
		{
			return PlatformBrush.CreateSolidColorBrush(Color.FromArgb(alpha, red, green, blue));
		}
		/// <summary>
		/// Checks run in order: PlatformColor, PlatformBrush, Color, then Brush. Colors become new
		/// frozen solid brushes, and brushes are wrapped as they are. Null or any other type gives
		/// NullBrush.
		/// </summary>
		public static PlatformBrush CastToBrush(object resource)
		{
			if (resource != null)
			{
				PlatformColor? platformColor = resource as PlatformColor?;
				PlatformBrush? platformBrush = resource as PlatformBrush?;
				if (platformColor.HasValue)
				{
					return PlatformBrush.CreateSolidColorBrush(platformColor.Value);
				}
				if (platformBrush.HasValue)
				{
					return platformBrush.Value;
				}
				if (resource is Color)
				{
					return PlatformBrush.CreateSolidColorBrush((Color)resource);
				}
				if (resource is Brush)
				{
					return new PlatformBrush((Brush)resource);
				}
			}
			return PlatformBrush.NullBrush;
		}
		public static PlatformBrush Parse(string color)
		{
			if (color == LocalizationHelpers.NotLocalized("White"))
			{
				color = LocalizationHelpers.NotLocalized("#FFFFFFFF");
			}
			uint num = 0u;
			// The leading '#' is skipped, so "#FF102030" gives alpha FF, red
			// 10, green 20, blue 30. A six-digit value such as "#102030" gets alpha FF, which is
			// fully opaque. A null or empty string throws.
			if (color[0] == '#' && uint.TryParse(color.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out num))
			{
				// Only a length of 7 ('#' plus six digits) forces alpha to 255. A short value such
				// as "#FFF" parses as 0xFFF and gives alpha 0, red 0, green 0x0F, blue 0xFF.
				byte alpha = color.Length == 7 ? (byte)255 : (byte)(num >> 24 & 255u);
				byte red = (byte)(num >> 16 & 255u);
				byte green = (byte)(num >> 8 & 255u);
				byte blue = (byte)(num & 255u);
				return PlatformBrush.FromArgb(alpha, red, green, blue);
			}
			// A non-hex string is tried as a resource key in the current application. If there is
			// no application or the resource is not a color or brush, the result is Brushes.Black.
			if (System.Windows.Application.Current != null)
			{
				PlatformBrush platformBrush = PlatformBrush.CastToBrush(System.Windows.Application.Current.TryFindResource(color));
				if (platformBrush != PlatformBrush.NullBrush)
				{
					return platformBrush;
				}
			}
			return Brushes.Black;
		}
		/// <summary>
		/// Maps "White" and parses hex exactly as Parse does. Any other string returns
		/// default(SMColor) rather than looking up a resource. A null or empty string throws at the
		/// first-character check.
		/// </summary>
		public static SMColor ParseColor(string color)
		{
			if (color == LocalizationHelpers.NotLocalized("White"))
			{
				color = LocalizationHelpers.NotLocalized("#FFFFFFFF");
			}
			uint num = 0u;
			if (color[0] == '#' && uint.TryParse(color.Substring(1), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out num))
			{
				byte a = color.Length == 7 ? (byte)255 : (byte)(num >> 24 & 255u);
				byte r = (byte)(num >> 16 & 255u);
				byte g = (byte)(num >> 8 & 255u);
				byte b = (byte)(num & 255u);
				return new SMColor(a, r, g, b);
			}
			return default(SMColor);
		}
		public PlatformBrush(Brush brush)
		{
			this._brush = brush;
		}
		/// <summary>
		/// Throws on a wrapper whose brush is null, such as NullBrush.
		/// </summary>
		public void Freeze()
		{
			this._brush.Freeze();
		}
		public override bool Equals(object obj)
		{
			// Compares the wrapped brush with obj, or with the brush wrapped by a boxed
			// PlatformBrush, by reference.
			if (obj is PlatformBrush)
			{
				return this._brush == ((PlatformBrush)obj)._brush;
			}
			return this._brush == obj;
		}
		public override int GetHashCode()
		{
			int result;
			if (this._brush != null)
			{
				result = this._brush.GetHashCode();
			}
			else
			{
				result = base.GetHashCode();
			}
			return result;
		}
		public static bool operator ==(PlatformBrush lhs, PlatformBrush rhs)
		{
			return lhs.Brush == rhs.Brush;
		}
		public static bool operator !=(PlatformBrush lhs, PlatformBrush rhs)
		{
			return lhs.Brush != rhs.Brush;
		}
		public static implicit operator Brush(PlatformBrush brush)
		{
			return brush.Brush;
		}
		public static implicit operator PlatformBrush(Brush brush)
		{
			return new PlatformBrush(brush);
		}
	}
}
