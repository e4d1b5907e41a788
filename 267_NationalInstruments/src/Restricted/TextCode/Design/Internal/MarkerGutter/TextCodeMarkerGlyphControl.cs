/*
 * Shows one gutter marker as an image chosen by its highest marker type. The static constructor
 * loads one image per TextCodeMarkerType value into a shared dictionary, and every instance reads
 * its image from that dictionary. Setting HighestMarkerType swaps in the matching image, and the
 * cursor turns into a hand while the mouse is over the control.
 */
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Restricted.TextCode.Design.Internal.MarkerGutter
{
	/// <summary>
	/// A control to render a marker in the TextCode marker gutter.
	/// </summary>
	internal sealed class TextCodeMarkerGlyphControl : NineGrid
	{
		private TextCodeMarkerType _highestMarkerType;
		private const string GlyphExtension = "Marker_16X16.png";
		private static readonly Dictionary<TextCodeMarkerType, IEnumerable<NineGridData>> _glyphs;

		static TextCodeMarkerGlyphControl()
		{
			_glyphs = new Dictionary<TextCodeMarkerType, IEnumerable<NineGridData>>();
			DefaultStyleKeyProperty.OverrideMetadata(typeof(TextCodeMarkerGlyphControl), new FrameworkPropertyMetadata(typeof(TextCodeMarkerGlyphControl)));
			// The constructor and the HighestMarkerType setter index _glyphs directly, so every
			// enum value must have an entry here, or the lookup throws KeyNotFoundException.
			LoadGlyphs();
		}

		/// <summary>
		/// Default constructor
		/// </summary>
		public TextCodeMarkerGlyphControl()
		{
			// No type has been set yet, so this uses the enum's default value, giving each new
			// control an image from the start.
			DataSource = new RenderDataCollection(_glyphs[HighestMarkerType]);
			MouseEnter += OnMouseEnter;
			MouseLeave += OnMouseLeave;
		}

		/// <summary>
		/// The highest marker type among all markers on this line.
		/// </summary>
		internal TextCodeMarkerType HighestMarkerType
		{
			get
			{
				return _highestMarkerType;
			}

			set
			{
				// An unchanged type keeps the current DataSource rather than rebuilding it.
				if (HighestMarkerType == value)
				{
					return;
				}
				_highestMarkerType = value;
				DataSource = new RenderDataCollection(_glyphs[HighestMarkerType]);
			}
		}

		/// <summary>
		/// Dictionary of marker types with associated marker nine grids.
		/// </summary>
		internal static Dictionary<TextCodeMarkerType, IEnumerable<NineGridData>> Glyphs
		{
			get
			{
				return _glyphs;
			}
		}

		private void OnMouseEnter(object sender, MouseEventArgs e)
		{
			Cursor = Cursors.Hand;
		}

		private void OnMouseLeave(object sender, MouseEventArgs e)
		{
			// Null lets WPF take the cursor from the parent element again.
			Cursor = null;
		}

		private static IEnumerable<NineGridData> LoadGlyph(string glyphPath)
		{
			var markerImage = ResourceHelpers.LoadBitmapImage(typeof(TextCodeMarkerGlyphControl), glyphPath);
			var list = new List<NineGridData>();
			var glyphData = new NineGridData
			{
				ImageSource = markerImage
			};
			list.Add(glyphData);
			return list;
		}

		private static void LoadGlyphs()
		{
			foreach (TextCodeMarkerType enumMarker in Enum.GetValues(typeof(TextCodeMarkerType)))
			{
				// For the Warning value, the path becomes "Images/WarningMarker_16X16.png".
				_glyphs.Add(enumMarker, LoadGlyph(LocalizationHelpers.NotLocalized("Images/") + enumMarker + GlyphExtension));
			}
		}
	}
}
