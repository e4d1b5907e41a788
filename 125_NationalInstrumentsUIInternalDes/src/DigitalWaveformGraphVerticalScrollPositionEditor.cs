/*
 * Supplies a drop-down editor for a digital waveform graph's vertical scroll bar position, drawing
 * each choice as a small picture of the graph with its scroll bar on the left or on the right.
 * Draw and DrawPreview both hand off to DrawScrollBarAndPlotArea, which looks up the edited graph
 * from Instance and draws with its ScrollBarStyle and colors. Draw uses the system vertical scroll
 * bar width inside padded bounds, while DrawPreview makes the bar a third of the preview width.
 * DrawBackground fills each item with the graph's BackColor.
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
	internal class DigitalWaveformGraphVerticalScrollPositionEditor : NationalInstruments.Internal.Design.PreviewDropDownEditor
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
				return TypeDescriptor.GetConverter(typeof(VerticalScrollPosition));
			}
		}
	
		protected override void DrawBackground(System.Drawing.Graphics graphics, Rectangle bounds)
		{
			Color plotAreaColor = Color.Empty;
			// When the lookup from Instance yields no IDigitalWaveformGraph, the as cast leaves
			// null and the background is filled with Color.Empty.
			IDigitalWaveformGraph digitalWaveformGraph = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
			if (digitalWaveformGraph != null)
			{
				plotAreaColor = digitalWaveformGraph.BackColor;
			}
			GraphicsUtility.DrawBackgroundUsingControlBackColor(graphics, bounds, plotAreaColor);		
		}

		protected override void Draw(Graphics graphics, Rectangle bounds, object item)
		{
			// item must be a boxed VerticalScrollPosition, because the unboxing cast throws
			// InvalidCastException for any other type.
			VerticalScrollPosition verticalScrollPosition = (VerticalScrollPosition)item;
			// For full-size items, the bar thickness follows the system vertical scroll bar width
			// rather than the item size.
			int scrollBarWidth = SystemInformation.VerticalScrollBarWidth;
			bounds.Inflate(-Padding, -Padding);
			DrawScrollBarAndPlotArea(graphics, bounds, verticalScrollPosition, scrollBarWidth);
		}
		
		private void DrawScrollBarAndPlotArea(Graphics graphics, Rectangle bounds, VerticalScrollPosition scrollPosition, int scrollBarWidth)
		{
			// Starts as the whole area so that, with no graph or with a position matching neither
			// case, the plot area fill covers all of bounds and the scroll bar rectangles stay
			// empty.
			Rectangle plotAreaRect = bounds;
			ScrollBarStyle scrollBarStyle;
            IDigitalWaveformGraph digitalWaveformGraph = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(Instance, typeof(IDigitalWaveformGraph)) as IDigitalWaveformGraph;
			if (digitalWaveformGraph != null)
			{
				scrollBarStyle = digitalWaveformGraph.ScrollBarStyle;
				Rectangle topButtonBounds = Rectangle.Empty;
				Rectangle bottomButtonBounds = Rectangle.Empty;
				Rectangle trackBounds = Rectangle.Empty;
				// For bounds (2,2,176,76) and a bar width of 17, Left gives buttons at (2,2) and
				// (2,61), a track 42 high from y 19, and a plot area of (19,2,159,76). Right moves
				// the same bar to x 161 and leaves a plot area of (2,2,159,76).
				switch (scrollPosition)
				{
					case VerticalScrollPosition.Left:
                        topButtonBounds = new Rectangle(bounds.X, bounds.Y, scrollBarWidth, scrollBarWidth);
                        bottomButtonBounds = new Rectangle(bounds.X, bounds.Bottom - scrollBarWidth, scrollBarWidth, scrollBarWidth);
                        trackBounds = new Rectangle(bounds.X, topButtonBounds.Bottom, scrollBarWidth, bounds.Height - 2 * scrollBarWidth);
                        plotAreaRect = new Rectangle(topButtonBounds.Right, bounds.Y, bounds.Width - scrollBarWidth, bounds.Height);
						break;
                    case VerticalScrollPosition.Right:
                        topButtonBounds = new Rectangle(bounds.Right - scrollBarWidth, bounds.Y, scrollBarWidth, scrollBarWidth);
                        bottomButtonBounds = new Rectangle(bounds.Right - scrollBarWidth, bounds.Bottom - scrollBarWidth, scrollBarWidth, scrollBarWidth);
                        trackBounds = new Rectangle(bounds.Right - scrollBarWidth, topButtonBounds.Bottom, scrollBarWidth, bounds.Height - 2 * scrollBarWidth);
                        plotAreaRect = new Rectangle(bounds.X, bounds.Y, bounds.Width - scrollBarWidth, bounds.Height);
						break;
				}
				// The Up and Down buttons and the track are drawn in the Normal state with the
				// graph's colors through its ScrollBarStyle, so the picture follows the graph's
				// style.
				scrollBarStyle.DrawArrowButton(digitalWaveformGraph, new ScrollBarButtonDrawArgs(graphics, topButtonBounds, digitalWaveformGraph.BackColor, digitalWaveformGraph.ForeColor, ScrollBarState.Normal, ScrollBarOrientation.Vertical, ScrollBarButton.Up));
				scrollBarStyle.DrawArrowButton(digitalWaveformGraph, new ScrollBarButtonDrawArgs(graphics, bottomButtonBounds, digitalWaveformGraph.BackColor, digitalWaveformGraph.ForeColor, ScrollBarState.Normal, ScrollBarOrientation.Vertical, ScrollBarButton.Down));
				scrollBarStyle.DrawTrack(digitalWaveformGraph, new ScrollBarDrawArgs(graphics, trackBounds, digitalWaveformGraph.ForeColor, digitalWaveformGraph.BackColor, ScrollBarState.Normal, ScrollBarOrientation.Vertical));
			}
			// The plot area color stays empty when no graph was found.
			Color plotAreaColor = digitalWaveformGraph != null ? digitalWaveformGraph.PlotAreaColor : Color.Empty;
			// Only the area beside the bar is filled, so this fill does not paint over the scroll
			// bar drawn above.
			NationalInstruments.UI.Internal.Design.GraphicsUtility.DrawBackgroundUsingPlotAreaColor(graphics, plotAreaRect, plotAreaColor);
		}

		protected override void DrawPreview(Graphics graphics, Rectangle bounds, object item)
		{
			VerticalScrollPosition verticalScrollPosition = (VerticalScrollPosition)item;
			// No padding is removed here, and the bar is a third of the preview width, so a
			// 30-wide preview gets a 10-wide bar.
			DrawScrollBarAndPlotArea(graphics, bounds, verticalScrollPosition, bounds.Width / 3);
		}
	}
}
