using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.Restricted;
using Action = NationalInstruments.UI.Action;

namespace NationalInstruments.UI.WindowsForms.Internal
{
	/// <summary>
	/// The mouse interactions of a graph with its plot area (written new: declared nowhere in the tree; the graphs
	/// create one with their manager). A drag over the plot area zooms to the dragged rectangle, a click zooms in
	/// around the point (out with Shift), a drag with Ctrl pans, each as far as the interaction mode allows and as
	/// the default interaction mode chooses; cursors and annotation captions under the mouse are left to their own
	/// interactions. On a digital waveform graph a click on a waveform's tree box expands or collapses its signals.
	/// </summary>
	internal sealed class GraphInteractionHelper : IDisposable
	{
		private const int DragThreshold = 3;

		private Graph graph;
		private readonly GraphManager manager;
		private Point start;
		private Point last;
		private bool pressed;
		private bool panning;
		private bool panSaved;
		private Rectangle frame;

		public GraphInteractionHelper(Graph graph, GraphManager manager)
		{
			this.graph = graph;
			this.manager = manager;
			graph.MouseDown += new MouseEventHandler(OnMouseDown);
			graph.MouseMove += new MouseEventHandler(OnMouseMove);
			graph.MouseUp += new MouseEventHandler(OnMouseUp);
		}

		public void Dispose()
		{
			if (graph != null)
			{
				graph.MouseDown -= new MouseEventHandler(OnMouseDown);
				graph.MouseMove -= new MouseEventHandler(OnMouseMove);
				graph.MouseUp -= new MouseEventHandler(OnMouseUp);
				graph = null;
			}
		}

		private GraphInteractionModes Modes
		{
			get { return manager.InteractionMode; }
		}

		private bool Allows(GraphInteractionModes mode)
		{
			return (Modes & mode) == mode;
		}

		/// <summary>Whether a cursor or an annotation is under the point, which then handles the mouse itself.</summary>
		private bool ElementAt(Point point)
		{
			XYGraphManager xyManager = manager as XYGraphManager;
			return xyManager != null && (xyManager.GetCursorAt(point.X, point.Y) != ControlElement.Empty ||
				xyManager.GetAnnotationAt(point.X, point.Y) != ControlElement.Empty);
		}

		private void OnMouseDown(object sender, MouseEventArgs e)
		{
			DigitalWaveformGraphManager digital = manager as DigitalWaveformGraphManager;
			if (digital != null)
			{
				if (e.Button == MouseButtons.Left && (digital.InteractionMode & DigitalWaveformGraphInteractionModes.CollapseSignals) != 0)
				{
					digital.DigitalYAxis.DigitalYAxisElement.HitTreeBox(e.X, e.Y);
				}
				return;
			}
			if (e.Button != MouseButtons.Left || !manager.PlotAreaBounds.Contains(e.Location) || ElementAt(e.Location))
			{
				return;
			}
			pressed = true;
			start = last = e.Location;
			panSaved = false;
			panning = (Control.ModifierKeys & Keys.Control) == Keys.Control ||
				manager.InteractionModeDefault == GraphDefaultInteractionMode.PanX ||
				manager.InteractionModeDefault == GraphDefaultInteractionMode.PanY ||
				manager.InteractionModeDefault == GraphDefaultInteractionMode.PanXY;
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (!pressed)
			{
				return;
			}
			if (panning)
			{
				Pan(e.Location);
			}
			else if (Math.Abs(e.X - start.X) > DragThreshold || Math.Abs(e.Y - start.Y) > DragThreshold)
			{
				DrawFrame(Rectangle.Intersect(manager.PlotAreaBounds, RectangleFrom(start, e.Location)));
			}
			last = e.Location;
		}

		private void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!pressed)
			{
				return;
			}
			pressed = false;
			DrawFrame(Rectangle.Empty);
			if (panning)
			{
				return;
			}
			if (Math.Abs(e.X - start.X) > DragThreshold || Math.Abs(e.Y - start.Y) > DragThreshold)
			{
				ZoomToRectangle(Rectangle.Intersect(manager.PlotAreaBounds, RectangleFrom(start, e.Location)));
			}
			else
			{
				ZoomAroundPoint(e.Location, (Control.ModifierKeys & Keys.Shift) == Keys.Shift);
			}
		}

		private static Rectangle RectangleFrom(Point a, Point b)
		{
			return Rectangle.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
		}

		/// <summary>Zooms to the dragged rectangle in the directions the default mode and the interaction mode allow.</summary>
		private void ZoomToRectangle(Rectangle rectangle)
		{
			GraphDefaultInteractionMode mode = manager.InteractionModeDefault;
			bool zoomX = (mode == GraphDefaultInteractionMode.ZoomX || mode == GraphDefaultInteractionMode.ZoomXY) && Allows(GraphInteractionModes.ZoomX);
			bool zoomY = (mode == GraphDefaultInteractionMode.ZoomY || mode == GraphDefaultInteractionMode.ZoomXY) && Allows(GraphInteractionModes.ZoomY);
			if ((zoomX || zoomY) && rectangle.Width > 0 && rectangle.Height > 0)
			{
				RectangleF area = manager.RectangleToVirtual(rectangle);
				manager.ChangeVisibleArea(area, zoomX, zoomY, GraphManager.EventZoom, Action.ByMouse);
			}
		}

		/// <summary>A click zooms in around the point by the zoom factor, or out with Shift.</summary>
		private void ZoomAroundPoint(Point point, bool zoomOut)
		{
			if (manager.InteractionModeDefault != GraphDefaultInteractionMode.ZoomAroundPoint || !Allows(GraphInteractionModes.ZoomAroundPoint))
			{
				return;
			}
			PointF center = manager.PointToVirtual(point);
			float factor = zoomOut ? 1 / manager.ZoomFactor : manager.ZoomFactor;
			manager.ZoomAroundPoint(factor, center.X, center.Y, true, true, Action.ByMouse);
		}

		/// <summary>Moves the visible area with the mouse; the whole drag is one step of the undo history.</summary>
		private void Pan(Point point)
		{
			bool panX = Allows(GraphInteractionModes.PanX) && manager.InteractionModeDefault != GraphDefaultInteractionMode.PanY;
			bool panY = Allows(GraphInteractionModes.PanY) && manager.InteractionModeDefault != GraphDefaultInteractionMode.PanX;
			Rectangle area = manager.PlotAreaBounds;
			if ((!panX && !panY) || area.Width == 0 || area.Height == 0 || point == last)
			{
				return;
			}
			float dx = -(point.X - last.X) / (float)area.Width;
			float dy = (point.Y - last.Y) / (float)area.Height;
			manager.ChangeVisibleArea(new RectangleF(dx, dy, 1, 1), panX, panY, GraphManager.EventPan, Action.ByMouse, !panSaved);
			panSaved = true;
		}

		/// <summary>Shows the zoom rectangle in the selection color, taking the last one away.</summary>
		private void DrawFrame(Rectangle rectangle)
		{
			if (!frame.IsEmpty)
			{
				Rectangle old = frame;
				old.Inflate(1, 1);
				graph.Invalidate(old);
				graph.Update();
			}
			frame = rectangle;
			if (!frame.IsEmpty)
			{
				using (Graphics graphics = graph.CreateGraphics())
				using (Pen pen = new Pen(manager.SelectionColor))
				{
					graphics.DrawRectangle(pen, frame);
				}
			}
		}
	}
}
