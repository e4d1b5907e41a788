// Stand-in for the editor suite's colour helper (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348, whose HTML content provider reads web colours with it.
using System;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Media {

	/// <summary>A colour read from web notation (#RGB, #RRGGBB, #AARRGGBB or a colour name).</summary>
	public struct UIColor {
		private readonly Color color;

		private UIColor(Color color) { this.color = color; }

		/// <exception cref="ArgumentException">The text is no colour.</exception>
		public static UIColor FromWebColor(string value) {
			if (string.IsNullOrWhiteSpace(value))
				throw new ArgumentException("No colour was given.", "value");
			value = value.Trim();
			if ((value.Length == 4) && (value[0] == '#'))
				value = "#" + value[1] + value[1] + value[2] + value[2] + value[3] + value[3];
			try {
				return new UIColor((Color)ColorConverter.ConvertFromString(value));
			}
			catch (FormatException ex) {
				throw new ArgumentException("'" + value + "' is no colour.", "value", ex);
			}
		}

		public Color ToColor() { return this.color; }
	}
}
