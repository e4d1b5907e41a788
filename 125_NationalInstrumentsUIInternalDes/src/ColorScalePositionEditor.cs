using System.Drawing;
using System.ComponentModel;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.Internal.Design;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Provides a drop-down editor for editing ColorScalePosition properties at design-time.
	/// </summary>
	internal class ColorScalePositionEditor : PreviewDropDownEditor
	{
		#region Fields

		// The amount to inflate the rectangle around the cell.
		protected const int Padding = 4;

		// The vertical amount to inflate the rectangle originally used when there's a caption.
		private const int HorizontalPreviewCaptionHeight = 4;

		// The horizontal amount to inflate the rectangle originally used when there's a caption.
		private const int VerticalPreviewCaptionHeight = 4;

		/// <summary>
		/// Fixed tick and division settings, so every position preview looks the same whatever the
		/// edited scale's settings are.
		/// </summary>
		private const int MajorTickLength = 6;

		private const int MajorDivisionInterval = 10;

		private const int MinorDivisionInterval = 2;

		/// <summary>
		/// With AutoSpacing off, the preview uses the fixed intervals below instead of spacing
		/// computed from its own size.
		/// </summary>
		private const bool AutoSpacing = false;

		private const bool LabelVisible = false;

		private const bool TickVisible = true;

		/// <summary>
		/// Each drop-down item is 100 pixels tall, which leaves room for a plot area plus the
		/// 30-pixel color scale band.
		/// </summary>
		private const int DefaultItemHeight = 100;

		private const int DefaultPreviewWidth = 100;

		private const int DefaultEditorWidth = 150;

		#endregion

		#region Implementation of PreviewDropDownEditor

		/// <summary>
		/// Gets the ItemHeight property of the ListBox within the dropdown panel.
		/// </summary>
		protected override int ItemHeight
		{
			get
			{
				return ColorScalePositionEditor.DefaultItemHeight;
			}
		}

		/// <summary>
		/// Gets the PreviewWidth property of the ListBox within the dropdown panel.
		/// This is the width of the preview image for each item.
		/// </summary>
		protected override int PreviewWidth
		{
			get
			{
				return ColorScalePositionEditor.DefaultPreviewWidth;
			}
		}

		/// <summary>
		/// Gets the EditorWidth property of the ListBox within the dropdown panel.
		/// This is the width of the text for each item.
		/// </summary>
		protected override int EditorWidth
		{
			get
			{
				return ColorScalePositionEditor.DefaultEditorWidth;
			}
		}

		/// <summary>
		/// Gets the type converter for the property being edited.
		/// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get
			{
				return TypeDescriptor.GetConverter(typeof(ColorScalePosition));
			}
		}
		#endregion

		#region Overridables

		/// <summary>
		/// Gets a boolean value indicating whether the rectangle to be painted
		/// should be shinken.
		/// </summary>
		protected virtual bool ShrinkRectangle
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the color used for the caption background. Derived classes should override
		/// this to obtain the correct ambient caption background color for the plot.
		/// </summary>
		protected virtual Color AmbientCaptionBackColor
		{
			get
			{
				// Assumes the edited instance resolves to a ColorScale. If it does not, the cast
				// gives null and the next line throws.
				ColorScale colorScale = DesignUtility.GetInstanceOfType(this.Instance, typeof(ColorScale)) as ColorScale;
				Color captionBackColor = colorScale.CaptionBackColor;

				// When the scale's caption color matches the owner's BackColor, the owner's
				// caption color is used instead, so the preview caption does not blend into the
				// background.
				if (colorScale.Owner != null && colorScale.Owner.BackColor == captionBackColor)
				{
					captionBackColor = colorScale.Owner.CaptionBackColor;
				}

				return captionBackColor;
			}
		}

		#endregion Overridables

		#region Drawing methods

		/// <summary>
		/// This method is called to paint on the rectangle in which the previews for
		/// each item are drawn.  This will be called one per item in the ColorScalePositionEditor.
		/// </summary>
		/// <param name="graphics">The Graphics object of the ListBox.</param>
		/// <param name="bounds">The bounds within which to draw.</param>
		protected override void DrawBackground(Graphics graphics, Rectangle bounds)
		{
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, GraphicsUtility.GetBackColorFromColorScale(this.Instance));
		}

		/// <summary>
		/// This method is called to paint the rectangle in which the previews for
		/// each item are drawn.  This will be called one per item in the ColorScalePositionEditor.
		/// </summary>
		/// <param name="graphics">The Graphics object of the ListBox.</param>
		/// <param name="bounds">The bounds within which to draw.</param>
		/// <param name="item">The ColorScalePosition enum value to be displayed.</param>
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			ColorScalePosition colorScalePosition = (ColorScalePosition)item;
			this.DrawPlotAndAxis(colorScalePosition, graphics, bounds);
		}

		/// <summary>
		/// Draws the preview for the specified ColorScalePosition enum value.
		/// </summary>
		/// <param name="colorScalePosition">The ColorScalePosition enum value to preview.</param>
		/// <param name="graphics">The graphics within which to draw the preview.</param>
		/// <param name="bounds">The bounds within which to draw.</param>
		protected virtual void DrawPlotAndAxis(ColorScalePosition colorScalePosition, Graphics graphics, Rectangle bounds)
		{
			// First determine the amount of space
			// taken up by the caption
			int captionHeight = 30;

			// Call inflate so the colorscale do not display its items right at the edge
			if (this.ShrinkRectangle)
			{
				// With Padding 4, a 100x100 item shrinks to 92x92 at offset (4,4), so nothing is
				// drawn on the list item's edge.
				bounds.Inflate(-Padding, -Padding);
			}

			Rectangle plotAreaBounds = Rectangle.Empty;

			// Each case splits the bounds into a 30-pixel scale band on the named side and a plot
			// area taking the rest. Example for 92x92: Top gives the band at y..y+30 and the plot
			// at y+30 with height 62. Values outside the four cases draw nothing.
			switch (colorScalePosition)
			{
				case ColorScalePosition.Top:
					plotAreaBounds = new Rectangle(bounds.X, bounds.Y + captionHeight, bounds.Width, bounds.Height - captionHeight);
					this.DrawPlotArea(graphics, plotAreaBounds);

					// A throwaway ColorScale is created for each item and disposed after drawing,
					// so the edited instance is never changed.
					using (ColorScale preview = new ColorScale())
					{
						SetAxisProperties(preview);
						preview.Draw(new ComponentDrawArgs(graphics, new Rectangle(bounds.X, bounds.Y, bounds.Width,
							captionHeight)), ColorScalePosition.Top);
					}

					break;
				case ColorScalePosition.Bottom:
					// Unlike the other cases, this shrinks bounds in place. The band then starts
					// at the new bounds.Bottom, which is the original bottom minus 30.
					bounds.Height = bounds.Height - captionHeight;
					this.DrawPlotArea(graphics, bounds);

					using (ColorScale preview = new ColorScale())
					{
						SetAxisProperties(preview);
						preview.Draw(new ComponentDrawArgs(graphics, new Rectangle(bounds.X, bounds.Bottom, bounds.Width, captionHeight)), ColorScalePosition.Bottom);
					}

					break;
				case ColorScalePosition.Left:
					plotAreaBounds = new Rectangle(bounds.X + captionHeight, bounds.Y, bounds.Width - captionHeight, bounds.Height);
					this.DrawPlotArea(graphics, plotAreaBounds);

					using (ColorScale preview = new ColorScale())
					{
						SetAxisProperties(preview);
						preview.Draw(new ComponentDrawArgs(graphics, new Rectangle(bounds.X, bounds.Y, captionHeight,
							bounds.Height)), ColorScalePosition.Left);
					}

					break;
				case ColorScalePosition.Right:
					// The plot keeps the left edge and loses 30 pixels of width. The band sits at
					// bounds.Right - 30.
					plotAreaBounds = new Rectangle(bounds.X, bounds.Y, bounds.Width - captionHeight, bounds.Height);
					this.DrawPlotArea(graphics, plotAreaBounds);

					using (ColorScale preview = new ColorScale())
					{
						SetAxisProperties(preview);
						preview.Draw(new ComponentDrawArgs(graphics, new Rectangle(bounds.Right - captionHeight, bounds.Y, captionHeight, bounds.Height)), ColorScalePosition.Right);
					}

					break;
			}
		}

		private void DrawPlotArea(Graphics graphics, Rectangle bounds)
		{
			// The clip keeps the plot-area fill inside its rectangle. It is released when the
			// using block ends, before the scale band is drawn.
			using (
				GraphicsScope graphicsScope = GraphicsScope.CreateClipScope(graphics, bounds))
			{
				GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, GraphicsUtility.GetGraphPlotAreaColorFromSubObject(this.Instance));
			}
		}

		private static void SetAxisProperties(ColorScale colorScale)
		{
			colorScale.AutoSpacing = ColorScalePositionEditor.AutoSpacing;
			colorScale.MajorDivisions.LabelVisible = ColorScalePositionEditor.LabelVisible;
			colorScale.MinorDivisions.TickVisible = ColorScalePositionEditor.TickVisible;

			// Make sure the major tick length is the same everywhere! Need to override it since color scale use
			// major divisions interval when AutoSpacing = True
			colorScale.MajorDivisions.Interval = MajorDivisionInterval;
			colorScale.MajorDivisions.TickLength = ColorScalePositionEditor.MajorTickLength;
			colorScale.MinorDivisions.Interval = ColorScalePositionEditor.MinorDivisionInterval;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a new instance of the ColorScalePositionEditor class.
		/// </summary>
		public ColorScalePositionEditor()
		{
		}
		#endregion
	} // end of internal class ColorScalePositionEditor
} // end of namespace
