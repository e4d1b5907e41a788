// Stand-in for the editor suite's colour helper (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348, whose HTML content provider reads web colours with it, and its visual tree
// helper (the snippet selector finds itself from an item with it).
using System;
using System.Windows;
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

		public static UIColor FromColor(Color color) { return new UIColor(color); }

		/// <summary>Whether the colour is light: its perceived brightness (ITU-R BT.601 weights) is at least half.</summary>
		public bool IsLight { get { return (0.299 * this.color.R + 0.587 * this.color.G + 0.114 * this.color.B) >= 128; } }

		public Color ToColor() { return this.color; }
	}

	/// <summary>Walks a visual tree.</summary>
	public static class VisualTreeHelperExtended {

		/// <summary>The nearest ancestor of the element (the element itself not counted) of the type, or null.</summary>
		public static DependencyObject GetAncestor(DependencyObject element, Type ancestorType) {
			for (DependencyObject parent = GetParent(element); parent != null; parent = GetParent(parent)) {
				if (ancestorType.IsInstanceOfType(parent))
					return parent;
			}
			return null;
		}

		private static DependencyObject GetParent(DependencyObject element) {
			if (element == null)
				return null;
			if ((element is Visual) || (element is System.Windows.Media.Media3D.Visual3D))
				return VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element);
			return LogicalTreeHelper.GetParent(element);
		}
	}
}
