/*
 * Draws the left-hand label column of a digital waveform graph: one text label per bus and per
 * signal, optional dotted group lines, and small plus/minus tree boxes that collapse or expand a
 * bus. DrawDigitalYAxis sets the bounds and has the plot area manager place every plot.
 * DrawForeground then walks each bus from the bus service and paints its labels.
 * CalculatePreferredSize measures the widest visible label and stores extraPadding, which
 * CalculateLabelOrigin and CalculateBusTreeBoxBounds use to shift content right. Each draw refills
 * parallel lists of label rectangles and full label strings that GetYAxisLabelToolTipString
 * searches, and tree box bounds are written back onto each bus.
 */
using System;
using System.Collections;

using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using Drawing2DLineCap = System.Drawing.Drawing2D.LineCap;

namespace NationalInstruments.UI.Internal
{
	internal class DigitalYInnerAxisElement : YInnerAxisElement
	{
		/// <summary>
		/// Tree boxes are 8 by 8 pixels; half the width (4) is added to label offsets and to the
		/// preferred width whenever room for grouping is made.
		/// </summary>
		private static readonly Size treeBoxSize = new Size(8, 8);
		
		private const int DefaultPadding = 3;
		private const int GroupLineLength = 10;
		/// <summary>
		/// Set by CalculatePreferredSize to how far the measured width fell short of
		/// MinimumDimension, and to zero otherwise. Label origins and tree boxes are shifted right
		/// by it, so it is only current after a size calculation.
		/// </summary>
		private int extraPadding = 0;
		private const int AxisMargin = 2;

		/// <summary>
		/// Rectangles of drawn labels, kept index-aligned with labelToolTipStringList: both are
		/// appended together in DrawLabelForPlot and cleared together in DrawForeground.
		/// </summary>
		ArrayList labelList = new ArrayList();
		ArrayList labelToolTipStringList = new ArrayList();

		public DigitalYInnerAxisElement(object obj, YAxisElement axisElement, YAxisPosition alignment, bool isAxisElementEventListener)
			: base(obj, axisElement, alignment, isAxisElementEventListener)
		{
		}

		private DigitalYAxisElement DigitalContainer
		{
			get
			{
				return AxisElement as DigitalYAxisElement;
			}
		}

		/// <summary>
		/// Mouse handlers are attached only for the left-aligned instance, so a right-aligned
		/// instance never raises YAxisMouseMove or YAxisMouseHover.
		/// </summary>
		protected override void OnManagerChanged(EventArgs e)
		{
			base.OnManagerChanged(e);

			// Register for mouse events
			IMouseHandlerService mouseService = GetService( typeof(IMouseHandlerService) ) as IMouseHandlerService;
            if (mouseService != null && this.Alignment == YAxisPosition.Left)
			{
                mouseService.MouseDown += this.OnMouseDown;
                mouseService.MouseMove += this.OnMouseMove;
                mouseService.MouseHover += this.OnMouseHover;
			}
		}

		/// <summary>
		/// This event is triggered when the mouse moves.
		/// </summary>
		public event MouseEventHandler YAxisMouseMove
		{
			add{AddEventHandler(EventYAxisMouseMove, value);}
			remove{RemoveEventHandler(EventYAxisMouseMove, value);}
		}

		/// <summary>
		/// This event is triggered when the mouse hovers.
		/// </summary>
		public event EventHandler YAxisMouseHover
		{
			add{AddEventHandler(EventYAxisMouseHover, value);}
			remove{RemoveEventHandler(EventYAxisMouseHover, value);}
		}

		/// <summary>
		/// Hit tests the tree boxes at the mouse location.
		/// </summary>
		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			DigitalContainer.HitTreeBox(e.X, e.Y);
		}

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            // Move events are forwarded with their original arguments, and only while the pointer
            // lies inside this element.
            if (Intersects(new Point(e.X, e.Y)))
                RaiseMouseEvent(e, EventYAxisMouseMove);
        }

        private void OnMouseHover( object sender, EventArgs e )
        {
            // Hover arguments carry no location, so the position is read from the mouse service
            // instead.
            IMouseHandlerService mouseService = GetService(typeof(IMouseHandlerService )) as IMouseHandlerService;

            if( mouseService != null && Intersects( mouseService.MousePosition ) )
                RaiseEvent(e, EventYAxisMouseHover);
        }
        
        protected void RaiseEvent(EventArgs e, object eventKey)
        {
            // Handlers are looked up by the static key objects declared at the end of the class;
            // nothing is raised when no handler of this delegate type is registered under that
            // key.
            EventHandler handler = this.Events[eventKey] as EventHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void RaiseMouseEvent(MouseEventArgs e, object eventKey)
        {
            MouseEventHandler handler = this.Events[eventKey] as MouseEventHandler;
            if (handler != null)
                handler(this, e);
        }

		/// <summary>
		/// Returns the full label text of the first recorded label rectangle that contains the
		/// point, or an empty string when none does. The rectangles come from the most recent
		/// DrawForeground, and a label drawn truncated still reports its untruncated Label.
		/// </summary>
		public string GetYAxisLabelToolTipString(int x, int y)
		{
			string labelStrToReturn = string.Empty;

			for (int i = 0; i < labelList.Count; i++)
			{
				if (((RectangleF)labelList[i]).Contains(x, y))
				{
					labelStrToReturn = (string)labelToolTipStringList[i];
					break;
				}
			}
			
			return labelStrToReturn;
		}
		
		/// <summary>
		/// Detaches all three handlers whatever this instance's alignment is.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// UnRegister for mouse events
				IMouseHandlerService mouseService = GetService(typeof(IMouseHandlerService)) as IMouseHandlerService;
				if (mouseService != null)
				{
                    mouseService.MouseDown -= this.OnMouseDown;
                    mouseService.MouseHover -= this.OnMouseHover;
                    mouseService.MouseMove -= this.OnMouseMove;
				}
			}

			base.Dispose(disposing);
		}

        /// <summary>
        /// Width is the widest label that DrawForeground would draw plus padding, clamped to the
        /// container's MinimumDimension and MaximumWidth; height is that of the widest label
        /// measured. As a side effect it sets extraPadding.
        /// </summary>
        internal override Size CalculatePreferredSize(LayoutArgs layoutArgs)
        {
            SizeF maxSize = SizeF.Empty;
            SizeF labelSize = SizeF.Empty;
            bool shouldMakeRoom = false;
            
            IDigitalBusService busService = GetService(typeof(IDigitalBusService)) as IDigitalBusService;
            IDigitalGraphService graphService = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;
            IDigitalDataService dataService = GetService(typeof(IDigitalDataService)) as IDigitalDataService;
            Font labelFont = DigitalContainer.LabelFont;

            for (int busIndex = busService.GetNumberDataBuses(), i = 0; i < busIndex; i++)
            {
                DigitalWaveformPlotElement busElement = busService.WaveformPlots[i] as DigitalWaveformPlotElement;
                shouldMakeRoom = true;

                // Bus labels count only when the bus is collapsed or the graph shows waveforms and
                // signals, the same cases in which DrawForeground draws them.
                if (busElement.CollapseSignals ||
                    graphService.DisplayMode == DigitalWaveformGraphDisplayMode.WaveformAndSignals)
                {
                    if (busElement.LabelVisible)
                    {
                        labelSize = layoutArgs.Graphics.MeasureString(busElement.DisplayLabel, labelFont);
                        if (labelSize.Width > maxSize.Width)
                            maxSize = labelSize;
                    }
                }

                // Signal labels of a collapsed bus are never drawn, so they are left out of the
                // measurement.
                if (!busElement.CollapseSignals)
                {
                    for (int signalIndex = busElement.GetNumberDataSignals(), j = 0; j < signalIndex; j++)
                    {
                        DigitalSignalPlotElement signalElement = busElement.SignalPlots[j] as DigitalSignalPlotElement;
                        if (signalElement.LabelVisible)
                        {
                            labelSize = layoutArgs.Graphics.MeasureString(signalElement.DisplayLabel, labelFont);
                            if (labelSize.Width > maxSize.Width)
                                maxSize = labelSize;
                        }
                    }
                }
            }

            // With no buses nothing is padded and the width stays zero, so it is raised to
            // MinimumDimension whenever that is positive.
            if (shouldMakeRoom)
            {
                // Grouping room is 10 + 2 + 4 = 16 pixels, then 3 pixels of padding follow; for
                // example, a 50-pixel label gives 69.
                if (MakeRoomForGrouping)
                    maxSize.Width = maxSize.Width + (GroupLineLength + AxisMargin + treeBoxSize.Width / 2);
                maxSize.Width += DefaultPadding;
            }

            // When the width equals a limit exactly, the first branch runs and extraPadding is
            // reset.
            if (DigitalContainer.MinimumDimension <= maxSize.Width && DigitalContainer.MaximumWidth >= maxSize.Width)
            {
                extraPadding = 0;
            }
            else if (DigitalContainer.MinimumDimension > maxSize.Width)
            {
                // Example: a measured width of 40.4 with a minimum of 60 gives extraPadding 60 -
                // 40 = 20, and labels move 20 pixels right within the column.
                extraPadding = DigitalContainer.MinimumDimension - (int)Math.Round(maxSize.Width);
                maxSize = new SizeF(DigitalContainer.MinimumDimension, maxSize.Height);
            }
            else if (DigitalContainer.MaximumWidth < maxSize.Width)
            {
                extraPadding = 0;
                maxSize = new SizeF(DigitalContainer.MaximumWidth, maxSize.Height);
            }

            return Size.Round(maxSize);
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Tree box rectangles derive from Bounds, so they are recomputed when the bounds
            // change; the IsDisposed check stops this after disposal.
            if (!this.IsDisposed && e.PropertyKey == ControlElement.PropertyBounds)
                UpdateTreeBoxBounds();
        }

		/// <summary>
		/// True when group lines are shown or the CollapseSignals flag is set in the interaction
		/// mode; either one reserves space to the left of the labels.
		/// </summary>
		private bool MakeRoomForGrouping
		{
			get
			{
				IDigitalGraphService digitalGraphService = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;
				return digitalGraphService.ShowGroupLines || 
					(digitalGraphService.InteractionMode & DigitalWaveformGraphInteractionModes.CollapseSignals) == DigitalWaveformGraphInteractionModes.CollapseSignals;
			}
		}

		private void DrawHorizontalTreeLine(Graphics graphics, Rectangle treeRectangle)
		{
			// Height / 2 is integer division before conversion. For the 8-pixel box the line runs
			// from Left + 2 to Left + 6 at Y + 4, forming the minus sign.
			float yCenter = treeRectangle.Y + treeRectangle.Height / 2;
			
			PointF linePointLeft = new PointF(treeRectangle.Left + AxisMargin, yCenter);
			PointF linePointRight = new PointF(linePointLeft.X + AxisMargin * 2, yCenter);
			using( Pen pen = new Pen(DigitalContainer.GroupNodeColor) )
				graphics.DrawLine(pen, linePointLeft, linePointRight);
		}

		private void DrawVerticalTreeLine(Graphics graphics, Rectangle treeRectangle)
		{
			// Same geometry turned vertical, from Top + 2 to Top + 6 at X + 4, which together with
			// the horizontal line forms the plus sign.
			float xCenter = treeRectangle.X + treeRectangle.Width / 2;

			PointF linePointTop = new PointF(xCenter, treeRectangle.Top + AxisMargin);
			PointF linePointBottom = new PointF(xCenter, linePointTop.Y + AxisMargin * 2);
			using( Pen pen = new Pen(DigitalContainer.GroupNodeColor))
				graphics.DrawLine(pen, linePointTop, linePointBottom);
		}

		/// <summary>
		/// The origin is where the bus's group line starts. Vertically it sits at the centre of the
		/// bus's row, and horizontally at the left edge plus extraPadding, plus 4 more when
		/// grouping so it lines up with the tree box centre. Returns PointF.Empty when the bus has
		/// no row to anchor to.
		/// </summary>
		private PointF CalculateLabelOrigin(DigitalWaveformPlotElement busPlotElement)
		{
			PointF labelOrigin = PointF.Empty;
			Rectangle plotBounds = CalculateBusStateBounds(busPlotElement);
			if (plotBounds != Rectangle.Empty)
			{
				float yCenter = plotBounds.Top + plotBounds.Height / 2;
				if (MakeRoomForGrouping)
					labelOrigin = new PointF(Bounds.Left + extraPadding + treeBoxSize.Width / 2, yCenter);
				else
					labelOrigin = new PointF(Bounds.Left + extraPadding, yCenter);
			}
			return labelOrigin;
		}

		private void DrawTreeBox(Graphics graphics, DigitalWaveformPlotElement busPlotElement)
		{
			// The bounds are stored on the bus before drawing, so the stored rectangle matches
			// what is painted; an empty rectangle means no box is drawn.
			busPlotElement.TreeBoxBounds = CalculateBusTreeBoxBounds(busPlotElement);
			Rectangle treeBox = busPlotElement.TreeBoxBounds;
			if (treeBox != Rectangle.Empty)
			{
				using (Brush backBrush = new SolidBrush(BackColor))
				using (Pen borderPen = new Pen(DigitalContainer.GroupLineColor))
				{
					graphics.FillRectangle(backBrush, treeBox);
					graphics.DrawRectangle(borderPen, treeBox);
				}

				// A collapsed bus shows a plus sign, an expanded bus a minus sign
				if (busPlotElement.CollapseSignals)
					DrawVerticalTreeLine(graphics, treeBox);
				DrawHorizontalTreeLine(graphics, treeBox);
			}
		}

        /// <summary>
        /// Draws every signal label with its short group stub, then a dotted line from the bus
        /// origin to the last signal's stub start. The tree box comes last so its filled background
        /// covers that end of the line.
        /// </summary>
        private void DrawBusGroup(Graphics graphics, DigitalWaveformPlotElement busPlotElement, bool showGroupLines)
        {
            PointF labelOrigin = CalculateLabelOrigin(busPlotElement);

            PointF lastSignal = Point.Empty;
            int count = busPlotElement.GetNumberDataSignals();
            for (int i = 0; i < count; i++)
            {
                DigitalSignalPlotElement signal = busPlotElement.SignalPlots[i] as DigitalSignalPlotElement;
                lastSignal = DrawLabelForPlot(graphics, signal, labelOrigin, showGroupLines);
            }

            // Without signals lastSignal would stay at the empty point, so the line is skipped.
            if (showGroupLines && count > 0)
            {
                using (Pen p = GroupLineStyle.Dot.CreatePen(null, new LineStyleDrawArgs(DigitalContainer.GroupLineColor, GroupLineStyle.LineSize)))
                    graphics.DrawLine(p, labelOrigin, lastSignal);
            }
            
            DrawTreeBox(graphics, busPlotElement);
        }

        /// <summary>
        /// Draws only the bus's own label and its tree box; it is used for collapsed buses and for
        /// the bus row when waveforms and signals are both shown.
        /// </summary>
        private void DrawTreeBox(Graphics graphics, DigitalWaveformPlotElement busPlotElement, bool showGroupLines)
        {
            PointF labelOrigin = CalculateLabelOrigin(busPlotElement);
            DrawLabelForPlot(graphics, busPlotElement, labelOrigin, showGroupLines);
            DrawTreeBox(graphics, busPlotElement);
        }

        /// <summary>
        /// Draws one label vertically centred on the plot's bounds starting at xStart, and records
        /// its rectangle and full Label for tooltips. When requested it also draws a 10-pixel
        /// horizontal group stub from labelOriginPoint. Returns the stub's start point, which
        /// DrawBusGroup uses as the end of the dotted group line.
        /// </summary>
        private PointF DrawLabelForPlot(
            Graphics graphics,
            DigitalPlotElement plotElement,
            float labelOriginPoint,
            float xStart,
            bool shouldDrawGroupLines)
        {
            float yCenter = plotElement.Bounds.Top + plotElement.Bounds.Height / 2;
            string labelString = plotElement.DisplayLabel;
            SizeF labelStringSize = graphics.MeasureString(labelString, DigitalContainer.LabelFont);

            PointF labelPoint = new PointF(xStart, yCenter - labelStringSize.Height / 2);

            if (plotElement.LabelVisible)
            {
                int spacePadding = DefaultPadding;
                if (MakeRoomForGrouping)
                    spacePadding += GroupLineLength + AxisMargin + treeBoxSize.Width / 2;

                string ellipsis = "..";

                // Labels wider than MaximumWidth, less the same padding CalculatePreferredSize
                // adds, are shortened with a two-dot ellipsis; an empty label is never shortened.
                if (labelString.Length != 0 && (labelStringSize.Width + spacePadding > DigitalContainer.MaximumWidth))
                {
                    // this is a bit brute force as it drops each character of the label and measures it again.
                    labelString = labelString.Remove(labelString.Length - 1, 1);
                    // Example: "Signal7" becomes "Signal..", and while still too wide the
                    // character before the dots is removed on each pass: "Signa..", "Sign..", and
                    // so on.
                    labelString += ellipsis;
                    labelStringSize = graphics.MeasureString(labelString, DigitalContainer.LabelFont);
                    // The width is measured after the ellipsis is added and again after each
                    // removal, so the fit is checked before every removal.
                    for (; labelString.Length > 2 && (labelStringSize.Width + spacePadding > DigitalContainer.MaximumWidth);
                         labelString = labelString.Remove(labelString.Length - 3, 1),
                         labelStringSize = graphics.MeasureString(labelString, DigitalContainer.LabelFont)) ;

                    // Reaching just the two dots means no character fit, and the label is dropped
                    // entirely; a zero-size rectangle is still recorded so the two lists stay
                    // aligned.
                    if (labelString.Length == 2)
                    {
                        labelString = String.Empty;
                        labelStringSize = new SizeF(0,0);
                    }
                }

                RectangleF ll = new RectangleF(labelPoint, labelStringSize);
                this.labelList.Add(ll);
                this.labelToolTipStringList.Add(plotElement.Label);

                using (SolidBrush labelForeColorBrush = new SolidBrush(plotElement.LabelForeColor))
                using (SolidBrush labelBackColorBrush = new SolidBrush(plotElement.LabelBackColor))
                using (Pen labelForeColorPen = new Pen(plotElement.LabelForeColor))
                {
                    // The background rectangle is rounded to whole pixels, while the text is drawn
                    // at the unrounded point.
                    graphics.FillRectangle(labelBackColorBrush,
                        Rectangle.Round(new RectangleF(labelPoint, labelStringSize)));
                    graphics.DrawString(labelString, DigitalContainer.LabelFont, labelForeColorBrush, labelPoint);
                }
            }

            // The stub sits at the plot's vertical centre whether or not the label is visible, so
            // hidden labels still get group lines.
            var lineStart = new PointF(
                labelOriginPoint,
                yCenter);
            var lineEnd = new PointF(
                labelOriginPoint + GroupLineLength,
                yCenter);

            if (shouldDrawGroupLines)
            {
                using (Pen p = GroupLineStyle.Dot.CreatePen(null,
                    new LineStyleDrawArgs(DigitalContainer.GroupLineColor, GroupLineStyle.LineSize)))
                {
                    graphics.DrawLine(p, lineStart, lineEnd);
                }
            }

            return lineStart;
        }

        /// <summary>
        /// When grouping, text starts 12 pixels right of the origin, past the 10-pixel stub and a
        /// 2-pixel margin. For example, origin x 4 gives a stub from 4 to 14 and text from 16.
        /// </summary>
        private PointF DrawLabelForPlot(
            Graphics graphics,
            DigitalPlotElement plotElement,
            PointF labelOriginPoint,
            bool shouldDrawGroupLines)
        {
            float xStart = labelOriginPoint.X;
            if (MakeRoomForGrouping)
            {
                xStart = labelOriginPoint.X + GroupLineLength + AxisMargin;
            }

            return DrawLabelForPlot(
                graphics,
                plotElement,
                labelOriginPoint.X,
                xStart,
                shouldDrawGroupLines);
        }

		/// <summary>
		/// A collapsed bus, or any bus in waveform-and-signals mode, has its own row. Otherwise its
		/// first signal's row is used, and a bus with no signals gets Rectangle.Empty, which
		/// callers treat as nothing to draw.
		/// </summary>
		private Rectangle CalculateBusStateBounds(DigitalWaveformPlotElement plotElement)
		{
			IDigitalGraphService digitalGraphService = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;

			Rectangle busPlotRect = Rectangle.Empty;
			if (plotElement.CollapseSignals || digitalGraphService.DisplayMode == DigitalWaveformGraphDisplayMode.WaveformAndSignals)
				busPlotRect = plotElement.Bounds;
			else
			{
				if (plotElement.SignalPlots.Count <= 0)
					return Rectangle.Empty;
				else
					busPlotRect = plotElement.SignalPlots[0].Bounds;
			}
			return busPlotRect;
		}

		private Rectangle CalculateBusTreeBoxBounds(DigitalWaveformPlotElement plotElement)
		{
			IDigitalGraphService digitalGraphService = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;
			Rectangle treeBox = Rectangle.Empty;

			Rectangle busBounds = CalculateBusStateBounds(plotElement);

			if (busBounds == Rectangle.Empty)
				return busBounds;

			// A box appears only for a bus in a valid state while the CollapseSignals interaction
			// flag is set; otherwise the empty rectangle turns drawing off.
			if (plotElement.IsValidState)
			{
				if ((digitalGraphService.InteractionMode & DigitalWaveformGraphInteractionModes.CollapseSignals) == DigitalWaveformGraphInteractionModes.CollapseSignals)
				{
					float yCenter = busBounds.Top + busBounds.Height / 2;
					// Example: a bus row with Top 20 and Height 30 has centre 35, so the 8-pixel
					// box's top-left corner is at (Left + extraPadding, 31).
					PointF upperLeftCorner = new PointF(Bounds.Left + extraPadding, yCenter - treeBoxSize.Height / 2);
					treeBox = new Rectangle(Point.Round(upperLeftCorner), treeBoxSize);
				}
			}
			return treeBox;
		}

		/// <summary>
		/// Refreshes the stored tree box of every bus without drawing, so the stored rectangles
		/// follow bounds changes between paints.
		/// </summary>
		public void UpdateTreeBoxBounds()
		{
			IDigitalBusService busService = GetService(typeof(IDigitalBusService)) as IDigitalBusService;
			for (int busIndex = busService.GetNumberDataBuses(), i = 0; i < busIndex; i++)
			{
				DigitalWaveformPlotElement busElement = busService.WaveformPlots[i] as DigitalWaveformPlotElement;
				busElement.TreeBoxBounds = CalculateBusTreeBoxBounds(busElement);
			}
		}

        /// <summary>
        /// Does nothing, so the base class's division calculation is not run for this axis.
        /// </summary>
        internal override void Layout(LayoutArgs layoutArgs)
        {
        }

        /// <summary>
        /// Order matters: plot bounds are set before DrawForeground, because label and tree box
        /// positions are read from each plot's Bounds.
        /// </summary>
        public void DrawDigitalYAxis(ComponentDrawArgsInternal args)
        {
            DigitalWaveformGraphManager digitalManager = Manager as DigitalWaveformGraphManager;

            Bounds = args.Bounds;

            digitalManager.DigitalPlotAreaManager.SetAllPlotBounds(new LayoutArgs(args.Graphics, args.Bounds));

            DrawForeground(args);
            OnLayoutChanged();
        }

        protected override void DrawForeground(ComponentDrawArgsInternal args)
        {
            IDigitalBusService busService = GetService(typeof(IDigitalBusService)) as IDigitalBusService;
            IDigitalGraphService graphService = GetService(typeof(IDigitalGraphService)) as IDigitalGraphService;

            // The tooltip lists are rebuilt on each paint so their entries match only the labels
            // drawn now.
            labelToolTipStringList.Clear();
            labelList.Clear();

            for (int busIndex = busService.GetNumberDataBuses(), i = 0; i < busIndex; i++)
            {
                DigitalWaveformPlotElement busElement = busService.WaveformPlots[i] as DigitalWaveformPlotElement;

                // A collapsed bus shows just its own label and box, and its signals are skipped.
                if (busElement.CollapseSignals)
                {
                    DrawTreeBox(args.Graphics, busElement, graphService.ShowGroupLines);
                    continue;
                }

                // In waveform-and-signals mode the bus row is labelled and then its signals are
                // drawn as a group. In the other mode only the signal group is drawn, anchored on
                // the first signal.
                if (graphService.DisplayMode == DigitalWaveformGraphDisplayMode.WaveformAndSignals)
                {
                    DrawTreeBox(args.Graphics, busElement, graphService.ShowGroupLines);
                }
                if (busElement.SignalPlots.Count > 0)
                {
                    DrawBusGroup(args.Graphics, busElement, graphService.ShowGroupLines);
                    continue;
                }
            }
        }

		/// <summary>
		/// Supplies the dotted pen used for group lines: width 1 and a custom dash pattern of one
		/// unit on and one off, which GDI+ scales by the pen width.
		/// </summary>
		private static class GroupLineStyle
		{
			public const float LineSize = 1;
			private const float stride = 1;

			public static readonly LineStyle Dot = new DotImpl();

			private class DotImpl : LineStyle
			{
				public override Pen CreatePen( object context, LineStyleDrawArgs args )
				{
                    var color = args.Color;
                    var width = args.Width;

					Pen p = new Pen( color, width );
					p.DashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
					p.DashPattern = new float[]{stride, stride};

					return p;
				}
			}
		}

		/// <summary>
		/// Private keys for the two events in the Events list; they are compared by reference, so
		/// each new object is a distinct key.
		/// </summary>
		public static readonly object EventYAxisMouseHover = new object();
		public static readonly object EventYAxisMouseMove = new object();
	}
}
