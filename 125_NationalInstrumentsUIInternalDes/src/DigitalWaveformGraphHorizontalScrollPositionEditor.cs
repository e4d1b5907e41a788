/*
 * Supplies a drop-down editor for a digital waveform graph's horizontal scroll bar position,
 * drawing each choice as a small picture of the graph with its scroll bar at the top or at the
 * bottom. Draw and DrawPreview both hand off to DrawScrollBarAndPlotArea, which looks up the
 * edited graph from Instance and uses its ScrollBarStyle and colors, so each picture matches that
 * graph. Draw uses the system scroll bar height inside padded bounds, while DrawPreview scales the
 * bar to a third of the preview height. DrawBackground fills each item with the graph's BackColor.
 */
using System.ComponentModel;
using System.Web;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class DigitalWaveformGraphHorizontalScrollPositionEditor : NationalInstruments.Internal.Design.PreviewDropDownEditor
	{
		/// <summary>
		/// Margin removed from every side of an item's bounds in Draw, so a rectangle W wide and H
		/// high draws in W - 4 by H - 4.
		/// </summary>
		const int Padding = 2;

		/// <summary>
		/// Fixed sizes that the base drop-down editor reads for the item rows, the preview box and
		/// the drop-down width.
		/// </summary>
		protected override int ItemHeight
		{
			get
			{
				return 80;
			}
		}

		protected override int PreviewWidth
		{
			get
			{
				return 100;
			}
		}

		protected override int EditorWidth
		{
			get
			{
				return 180;
			}
		}

		protected override TypeConverter ConverterFromTypeDescriptor
		{
			get
			{
				return TypeDescriptor.GetConverter(typeof(HorizontalScrollPosition));
			}
		}
	
		protected override void DrawBackground(System.Drawing.Graphics graphics, Rectangle bounds)
		{
			Color plotAreaColor = Color.Empty;
			// The graph is looked up from the edited Instance through DesignUtility; when no
			// IDigitalWaveformGraph comes back, the as cast leaves null and the fill gets
			// Color.Empty.
			IDigitalWaveformGraph digitalWaveformGraph = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
			if (digitalWaveformGraph != null)
			{
				plotAreaColor = digitalWaveformGraph.BackColor;
			}
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, plotAreaColor);		
		}

		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			// item must be a boxed HorizontalScrollPosition, because the unboxing cast throws
			// InvalidCastException for any other type.
			HorizontalScrollPosition horizontalScrollPosition = (HorizontalScrollPosition)item;
			int scrollBarHeight = SystemInformation.HorizontalScrollBarHeight;
			// Inflate with negative values shrinks the rectangle by Padding on each side, so
			// (0,0,180,80) becomes (2,2,176,76).
			bounds.Inflate(-Padding, -Padding);
			DrawScrollBarAndPlotArea(graphics, bounds, horizontalScrollPosition, scrollBarHeight);
		}
		
		private void DrawScrollBarAndPlotArea(Graphics graphics, Rectangle bounds, HorizontalScrollPosition scrollPosition, int scrollBarHeight)
		{
			// Starts as the whole area so that, when no graph is found or the position matches
			// neither case, the plot area fill covers all of bounds and no scroll bar rectangles
			// are set.
			Rectangle plotAreaRect = bounds;
			ScrollBarStyle scrollBarStyle;
			IDigitalWaveformGraph digitalWaveformGraph = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
			if (digitalWaveformGraph != null)
			{
				scrollBarStyle = digitalWaveformGraph.ScrollBarStyle;
				Rectangle leftButtonBounds = Rectangle.Empty;
				Rectangle rightButtonBounds = Rectangle.Empty;
				Rectangle trackBounds = Rectangle.Empty;
				// For bounds (2,2,176,76) and a bar height of 17, Top gives buttons at (2,2) and
				// (161,2), a track 142 wide from x 19, and a plot area of (2,19,176,59). Bottom
				// puts the same bar at y 61 and leaves a plot area of (2,2,176,59).
				switch (scrollPosition)
				{
					case HorizontalScrollPosition.Top:
						leftButtonBounds = new Rectangle(bounds.X, bounds.Y, scrollBarHeight, scrollBarHeight);
						rightButtonBounds = new Rectangle(bounds.Right - scrollBarHeight, bounds.Y, scrollBarHeight, scrollBarHeight);
						trackBounds = new Rectangle(leftButtonBounds.Right, bounds.Y, bounds.Width - 2 * scrollBarHeight, scrollBarHeight);
						plotAreaRect = new Rectangle(bounds.X, leftButtonBounds.Bottom, bounds.Width, bounds.Height - scrollBarHeight);	
						break;
					case HorizontalScrollPosition.Bottom:	
						leftButtonBounds = new Rectangle(bounds.X, bounds.Bottom - scrollBarHeight, scrollBarHeight, scrollBarHeight);
						rightButtonBounds = new Rectangle(bounds.Right - scrollBarHeight, bounds.Bottom - scrollBarHeight, scrollBarHeight, scrollBarHeight);
						trackBounds = new Rectangle(leftButtonBounds.Right, leftButtonBounds.Y, bounds.Width - 2 * scrollBarHeight, scrollBarHeight);
						plotAreaRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height - scrollBarHeight);
						break;
				}
				// Both arrow buttons and the track are drawn in the Normal state with the graph's
				// own colors through the graph's ScrollBarStyle, so the picture follows whatever
				// style that graph uses.
				scrollBarStyle.DrawArrowButton(digitalWaveformGraph, new ScrollBarButtonDrawArgs(graphics, leftButtonBounds, digitalWaveformGraph.BackColor, digitalWaveformGraph.ForeColor, ScrollBarState.Normal, ScrollBarOrientation.Horizontal, ScrollBarButton.Left));
				scrollBarStyle.DrawArrowButton(digitalWaveformGraph, new ScrollBarButtonDrawArgs(graphics, rightButtonBounds, digitalWaveformGraph.BackColor, digitalWaveformGraph.ForeColor, ScrollBarState.Normal, ScrollBarOrientation.Horizontal, ScrollBarButton.Right));
				scrollBarStyle.DrawTrack(digitalWaveformGraph, new ScrollBarDrawArgs(graphics, trackBounds, digitalWaveformGraph.ForeColor, digitalWaveformGraph.BackColor, ScrollBarState.Normal, ScrollBarOrientation.Horizontal));
			}
			// The plot area color stays empty when no graph was found.
			Color plotAreaColor = digitalWaveformGraph != null ? digitalWaveformGraph.PlotAreaColor : Color.Empty;
			// Only the area beside the bar is filled, so this fill does not paint over the scroll
			// bar drawn above.
			NationalInstruments.UI.Internal.Design.GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, plotAreaRect, plotAreaColor);
		}

		protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
		{
			HorizontalScrollPosition horizontalScrollPosition = (HorizontalScrollPosition)item;
			// Unlike Draw, no padding is removed and the bar is a third of the preview height, so
			// a 30-high preview gets a 10-high bar that stays visible at that small size.
			DrawScrollBarAndPlotArea(graphics, bounds, horizontalScrollPosition, bounds.Height / 3);
		}
	}
}
