using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using NationalInstruments.Internal.Design;
using NationalInstruments.UI.Internal.Design;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Represents a XAxisPosition editor.
	/// </summary>
	internal class XAxisPositionEditor : PreviewDropDownEditor
	{
		#region Private Constants

		/// <summary>
		/// Specifies the padding to be used in preview bounding rectangle.
		/// </summary>
		protected const int Padding = 2;
		/// <summary>
		/// Captions are drawn 4 pixels thick on both axes of the preview.
		/// </summary>
		private const int HorizontalPreviewCaptionHeight = 4;
		private const int VerticalPreviewCaptionHeight = 4;
		private const int MajorTickLength = 6;
		/// <summary>
		/// With the axis range of 0 to 40, a major interval of 10 gives major ticks at 0, 10, 20,
		/// 30 and 40, and a minor interval of 2 puts four minor ticks between each pair.
		/// </summary>
		private const int MajorDivisionInterval = 10;
		private const int MinorDivisionInterval = 2;
		
		// Define the range in which we'll plot the x-axis, ticks and labels.
		private static readonly UI.Range AxisRange = new UI.Range(0, 40);

		#endregion

		#region PreviewDropDownEditor Overrides

		/// <summary>
		/// Gets the height of each item.
		/// </summary>
		protected override int ItemHeight
		{
			get { return 60; }
		}

		/// <summary>
		/// Gets the width of each preview.
		/// </summary>
		protected override int PreviewWidth
		{
			get { return 90; }
		}

		/// <summary>
		/// Gets the width of the editor (excluding borders).
		/// </summary>
		protected override int EditorWidth
		{
			get { return 150; }
		}

		/// <summary>
		/// Gets the value converter for this type.
		/// </summary>
		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get { return TypeDescriptor.GetConverter(typeof(UI.XAxisPosition)); }
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Specifies whether the preview rectangle must be shrunk or not
		/// </summary>
		protected virtual bool ShrinkRectangle
		{
			get { return true; }
		}

		/// <summary>
		/// Gets the back color used for the caption preview.
		/// </summary>
		protected virtual Color AmbientCaptionBackColor
		{
            get 
            {
                // If Instance is not an XAxis and holds none, xAxis is null and the next line
                // throws.
                UI.XAxis xAxis = DesignUtility.GetInstanceOfType(Instance, typeof(UI.XAxis)) as UI.XAxis;

				Color ambientCaptionBackColor = xAxis.CaptionBackColor;

                // When the axis caption color matches the owner's back color, the owner's caption
                // color is used instead so the preview caption stays visible against the
                // background.
                if (xAxis.Owner != null && xAxis.Owner.BackColor == ambientCaptionBackColor) 
				{
                    ambientCaptionBackColor = xAxis.Owner.CaptionBackColor;
                }

				return ambientCaptionBackColor;
            }
		}

		#endregion

		#region Protected methods

        /// <summary>
        /// Draws the background.
        /// </summary>
        /// <param name="graphics">The <see cref="System.Drawing.Graphics"/> object.</param>
        /// <param name="bounds">The bounding <see cref="System.Drawing.Rectangle"/>.</param>
        protected override void DrawBackground(Graphics graphics, Rectangle bounds)
        {
            GraphicsUtility.DrawBackgroundUsingControlBackColor
                (graphics, bounds, GraphicsUtility.GetBackColorFromAxis(Instance));
        }

		/// <summary>
		/// Renders the preview for the specified enumeration item.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="bounds"></param>
		/// <param name="item"></param>
		protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
		{
			// The item is cast to XYAxisPosition without a check, so any other type throws here.
			UI.XAxisPosition axisPosition = (UI.XAxisPosition)item;

			switch (axisPosition)
			{
				case UI.XAxisPosition.Bottom:
					GraphicsUtility.DrawCaptionPreview(
						graphics, 
						UI.CaptionPosition.Bottom, 
						AmbientCaptionBackColor, 
						bounds, 
						HorizontalPreviewCaptionHeight, 
						VerticalPreviewCaptionHeight);
					break;
				case UI.XAxisPosition.Top:
					GraphicsUtility.DrawCaptionPreview(
						graphics, 
						UI.CaptionPosition.Top, 
						AmbientCaptionBackColor, 
						bounds, 
						HorizontalPreviewCaptionHeight, 
						VerticalPreviewCaptionHeight);
					break;
				// Both captions are drawn so the preview shows an axis at the top and at the
				// bottom.
				case UI.XAxisPosition.TopBottom:
					GraphicsUtility.DrawCaptionPreview(
						graphics, 
						UI.CaptionPosition.Bottom, 
						AmbientCaptionBackColor, 
						bounds, 
						HorizontalPreviewCaptionHeight, 
						VerticalPreviewCaptionHeight);
					GraphicsUtility.DrawCaptionPreview(
						graphics, 
						UI.CaptionPosition.Top, 
						AmbientCaptionBackColor, 
						bounds, 
						HorizontalPreviewCaptionHeight, 
						VerticalPreviewCaptionHeight);
					break;
				default:
					// Unknown values draw no caption and only assert in debug builds.
					Debug.Fail("Unknown type of axis position");
					break;
			}
		}

		/// <summary>
		/// Renders the specified item.
		/// </summary>
		/// <param name="graphics"></param>
		/// <param name="bounds"></param>
		/// <param name="item"></param>
		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			UI.XAxisPosition axisPosition= (UI.XAxisPosition)item;

			DrawPlotAndAxis(axisPosition, graphics, bounds);
		}

		/// <summary>
		/// Draws the plot and axis.
		/// </summary>
		/// <param name="axisPosition">The axis position.</param>
		/// <param name="graphics">The <see cref="System.Drawing.Graphics"/> object.</param>
		/// <param name="bounds">The specified <see cref="System.Drawing.Rectangle"/>.</param>
		protected virtual void DrawPlotAndAxis(UI.XAxisPosition axisPosition, Graphics graphics, Rectangle bounds)
		{
			// The tick length doubles as the height of the strip the axis is drawn in, so ticks
			// fill that strip exactly.
			int tickLength = MajorTickLength;
			if (ShrinkRectangle)
			{
				// Bounds is a copy of the struct, so shrinking it here does not change the
				// caller's rectangle.
				bounds.Inflate(-Padding, -Padding);
			}

			switch (axisPosition)
			{
				case UI.XAxisPosition.Bottom:
				{
					// The plot area starts one tick length down, leaving the top strip for the
					// axis.
					Rectangle plotAreaNormalBounds = new Rectangle(
						bounds.X, 
						bounds.Y + tickLength, 
						bounds.Width, 
						bounds.Height - tickLength); 

					DrawPlotArea(graphics, plotAreaNormalBounds);

					using (var xAxis = new UI.XAxis())
					{
						SetAxisProperties(xAxis);

						xAxis.Draw(
							new ComponentDrawArgs(
								graphics, 
								new Rectangle(
									bounds.X, 
									bounds.Y, 
									bounds.Width, 
									tickLength)), 
							UI.XAxisPosition.Bottom);
					}
					break;
				}
				case UI.XAxisPosition.Top:
				{
					// The bottom strip of one tick length is taken from the plot area, and the
					// axis is then drawn just below its new Bottom.
					bounds.Height -= tickLength;

					DrawPlotArea(graphics, bounds);

					using (var xAxis = new UI.XAxis())
					{
						SetAxisProperties(xAxis);
						xAxis.Draw(
							new ComponentDrawArgs(
								graphics, 
								new Rectangle(
									bounds.X, 
									bounds.Bottom, 
									bounds.Width, 
									tickLength)), 
							UI.XAxisPosition.Top);
					}
					break;
				}
				case UI.XAxisPosition.TopBottom:
				{
					// Inflating by minus the tick length removes one tick length from the top and
					// one from the bottom, so the two axis strips sit just above and just below
					// the plot area.
					bounds.Inflate(0, -tickLength);

					DrawPlotArea(graphics, bounds);

					using (var xAxis = new UI.XAxis())
					{
						SetAxisProperties(xAxis);
						// The strip above the plot area is drawn with BottomNormal and the strip
						// below with TopNormal. This matches how the single-axis cases place each
						// orientation.
						xAxis.Draw(
							new ComponentDrawArgs(
								graphics, 
								new Rectangle(
									bounds.X, 
									bounds.Y - tickLength, 
									bounds.Width, 
									tickLength)), 
							UI.XAxisPosition.Bottom);
						xAxis.Draw(
							new ComponentDrawArgs(
								graphics, 
								new Rectangle(
									bounds.X, 
									bounds.Bottom, 
									bounds.Width, 
									tickLength)), 
							UI.XAxisPosition.Top);
					}
					break;
				}
				default:
					Debug.Fail("Unknown position of the x-axis");
					break;
			}
		}

		private void DrawPlotArea(Graphics graphics, Rectangle bounds)
		{
			// The clip scope keeps the plot area fill within bounds, so it cannot paint over the
			// axis strips.
			using (GraphicsScope.CreateClipScope(graphics, bounds))
			{
				Color graphPlotAreaColor = GraphicsUtility.GetGraphPlotAreaColorFromSubObject(Instance);
				GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, bounds, graphPlotAreaColor);
			}
		}

		#endregion

		#region Private helper methods

		private static void SetAxisProperties(UI.XAxis xaxis)
		{
			xaxis.Range = AxisRange;
			// AutoSpacing is turned off so the fixed intervals below take effect instead of
			// computed spacing.
			xaxis.AutoSpacing = false;
			// Labels are hidden because the axis strip is only as tall as a major tick, leaving no
			// room for text.
			xaxis.MajorDivisions.LabelVisible = false;
			xaxis.MinorDivisions.TickVisible = true;
			xaxis.MajorDivisions.Interval = MajorDivisionInterval;
			xaxis.MajorDivisions.TickLength = MajorTickLength;
			xaxis.MinorDivisions.Interval = MinorDivisionInterval;
		}

		#endregion
	}
}
