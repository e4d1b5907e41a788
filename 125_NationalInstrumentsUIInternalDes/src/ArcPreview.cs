/*
 * Draws a circular dial labelled 0, 90, 180 and 270, fills the arc given by StartAngle and
 * SweepAngle, and lets the user drag either edge with the mouse. Angles are degrees
 * counterclockwise from the right-hand axis, so every GDI+ drawing call negates them, since GDI+
 * measures clockwise. Each paint rebuilds two thin hit paths, one along the start line and one
 * along the end line. Mouse moves test these paths to choose a part and a cursor, a press on a
 * part starts a drag, and moves during the drag turn the pointer position into a new whole-degree
 * angle. Setting either angle repaints and raises its changed event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace NationalInstruments.UI.Internal.Design
{
	// The Windows Forms mouse cursor, not the graph cursor of NationalInstruments.UI.
	using Cursor = System.Windows.Forms.Cursor;

	/// <summary>
	/// A control that previews an arc and lets the user drag its start and sweep angles.
	/// </summary>
	internal class ArcPreview : System.Windows.Forms.Control
	{
		#region Instance Variables
		float _startAngle;
		float _sweepAngle;
		/// <summary>
		/// True from a press on a part until release; while it is set, moves drag the angle instead
		/// of hit-testing.
		/// </summary>
		bool _indicatorChanging;
		/// <summary>
		/// Part found by the last hit test; it is not updated during a drag, so the grabbed edge
		/// stays grabbed even when the pointer leaves its hit path.
		/// </summary>
		ArcPart _currentPart;

		/// <summary>
		/// Both paths stay null until the first paint.
		/// </summary>
		GraphicsPath _startAngleHitPath;
		GraphicsPath _sweepAngleHitPath;
		#endregion

		#region Constants
		private const float DefaultStartAngle = 0.0f;
		private const float DefaultSweepAngle = 90.0f;
		private const float TickLength = 3.0f;
		/// <summary>
		/// Thickness in pixels of each hit path across its radius line.
		/// </summary>
		private const float HitBufferWidth = 4.0f;
		private const float ArrowHeadSize = 7.0f;
		private const float Degrees0 = 0.0f;
		private const float Degrees90 = 90.0f;
		private const float Degrees180 = 180.0f;
		private const float Degrees270 = 270.0f;
		private const float Degrees360 = 360.0f;
		/// <summary>
		/// Below this sweep magnitude a drag may flip the arc's direction; at or above it the sign
		/// of the sweep is kept.
		/// </summary>
		private const float SweepThresholdAngle = 45.0f;
		private const int DefaultPreviewSize = 160;
		private const string Label0 = "0";
		private const string Label90 = "90";
		private const string Label180 = "180";
		private const string Label270 = "270";
		#endregion

		#region Class Variables
		/// <summary>
		/// Half-transparent, so the background and ticks painted before the arc stay visible under
		/// it.
		/// </summary>
		private static readonly Color ArcHighlightColor =
			Color.FromArgb(128, SystemColors.Highlight);
		private static readonly Brush ArcBackgroundBrush =
			SystemBrushes.Window;
		private static readonly Brush LabelBrush =
			SystemBrushes.WindowText;
		private static readonly Pen ArcBorderPen =
			SystemPens.WindowText;
		private static readonly Pen ArcScalePen =
			SystemPens.WindowText;
		private static readonly Pen ArcBoundsPen =
			SystemPens.WindowText;
		private static readonly Pen ArcDirectionPen =
			SystemPens.WindowText;
		#endregion

		/// <summary>
		/// Initialize an instance of the <see cref="ArcPreview"/> class.
		/// </summary>
		public ArcPreview()
		{
			_startAngle = DefaultStartAngle;
			_sweepAngle = DefaultSweepAngle;
			_indicatorChanging = false;
			_currentPart = ArcPart.None;
			_startAngleHitPath = null;
			_sweepAngleHitPath = null;

			// Double buffering with all painting in OnPaint keeps dragging from flickering;
			// ResizeRedraw repaints on resize, which also rebuilds the hit paths for the new size.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
				ControlStyles.StandardClick | ControlStyles.Selectable | ControlStyles.UserMouse |
				ControlStyles.SupportsTransparentBackColor | ControlStyles.StandardDoubleClick |
				ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
		}

		protected override System.Drawing.Size DefaultSize 
		{
			get 
			{
				return new Size(DefaultPreviewSize, DefaultPreviewSize);
			}
		}

		#region Properties
		/// <summary>
		/// Gets or sets the value of the arc's starting angle.
		/// </summary>
		[DefaultValue(DefaultStartAngle)]
		public float StartAngle
		{
			get
			{
				return _startAngle;
			}
			set
			{
				// Equal values are ignored, which ends round trips with controls that write the
				// value back after the event.
				if(_startAngle != value)
				{
					_startAngle = value;
					this.Invalidate();
					OnStartAngleChanged(EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Gets the value of the arc's ending angle.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float EndAngle
		{
			get
			{
				// Float % keeps the sign of the left operand: 300 + 90 gives 30, but 10 + (-30)
				// gives -20, which still names the same direction when used as a rotation.
				return (_startAngle + _sweepAngle) % Degrees360;
			}
		}

		/// <summary>
		/// Gets or sets the value of the arc's sweep angle.
		/// </summary>
		[DefaultValue(DefaultSweepAngle)]
		public float SweepAngle
		{
			get
			{
				return _sweepAngle;
			}
			set
			{
				if(_sweepAngle != value)
				{
					_sweepAngle = value;
					this.Invalidate();
					OnSweepAngleChanged(EventArgs.Empty);
				}
			}
		}

		#endregion

		#region Events

		private static readonly object EventStartAngleChanged = new object();

		/// <summary>
		/// Occurs when the start angle changes.
		/// </summary>
		public event EventHandler StartAngleChanged
		{
			add
			{
				// Handlers live in the component's Events list under a static key.
				Events.AddHandler(EventStartAngleChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventStartAngleChanged, value);
			}
		}

		/// <summary>
		/// Override to handle the <see cref="StartAngleChanged"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="EventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnStartAngleChanged(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventStartAngleChanged];
			if (handler != null)
				handler(this, e);
		}

		private static readonly object EventSweepAngleChanged = new object();

		/// <summary>
		/// Occurs when the sweep angle changes.
		/// </summary>
		public event EventHandler SweepAngleChanged
		{
			add
			{
				Events.AddHandler(EventSweepAngleChanged, value);
			}
			remove
			{
				Events.RemoveHandler(EventSweepAngleChanged, value);
			}
		}

		/// <summary>
		/// Override to handle the <see cref="SweepAngleChanged"/> event.
		/// </summary>
		/// <param name="e">
		/// A <see cref="EventArgs"/> that contains the event data.
		/// </param>
		protected virtual void OnSweepAngleChanged(EventArgs e)
		{
			EventHandler handler = (EventHandler)Events[EventSweepAngleChanged];
			if (handler != null)
				handler(this, e);
		}

		#endregion

		#region Event Handling
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);
			// A press starts a drag only when the last mouse move found a part under the pointer.
			if(_currentPart != ArcPart.None)
			{
				_indicatorChanging = true;
				Cursor = UIDesignConfig.Resources.HandClosed;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp (e);
			Cursor = Cursors.Default;
			_indicatorChanging = false;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Point ptMouse = new Point(e.X, e.Y);
			if(!_indicatorChanging)
			{
				ArcPart hitPart = GetPartAt(ptMouse);
				// The cursor is changed only when the hovered part changes, not on every move.
				if(hitPart != _currentPart)
				{
					switch(hitPart)
					{
						case ArcPart.None:
							this.Cursor = Cursors.Default;
							break;
						case ArcPart.StartIndicator:
						case ArcPart.SweepIndicator:
							this.Cursor = UIDesignConfig.Resources.HandOpen;
							break;
					}
				}

				_currentPart = hitPart;
			}
			else
			{
				switch(_currentPart)
				{
					case ArcPart.StartIndicator:
						// Flooring keeps dragged values on whole degrees; dragging the start
						// leaves the sweep alone, so the whole arc rotates.
						this.StartAngle = (float)Math.Floor(this.GetAngleAt(ptMouse));
						break;
					case ArcPart.SweepIndicator:
						this.SweepAngle = (float)Math.Floor(this.GetSweepAngleAt(ptMouse));
						break;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);
			Graphics g = e.Graphics;
			// One pixel comes off the width and height so outlines on the right and bottom edges
			// stay inside the client area.
			Rectangle boundsRect = new Rectangle(0, 0, this.ClientRectangle.Width - 1,
				this.ClientRectangle.Height - 1);
			// Size the ellipse to the size of our required content.
			float labelSize = g.MeasureString(Label270, this.Font).Width;
			// The width of the label "270" is both the square cell for each label and the margin
			// around the dial: with 162-pixel bounds and a 20-pixel label, the ellipse is 122
			// pixels wide.
			RectangleF innerBounds = boundsRect;
			innerBounds.Inflate(-labelSize, -labelSize);

			g.SmoothingMode = SmoothingMode.AntiAlias;
			g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

			// Paint order matters: background, labels, ticks and scale come first, then the
			// translucent arc over them, then its outline and arrow.
			g.FillEllipse(ArcBackgroundBrush, innerBounds);

			// Draw the numerical labels...
			this.DrawLabel(g, boundsRect, LabelPosition.Right, Label0,
				labelSize);
			this.DrawLabel(g, boundsRect, LabelPosition.Top, Label90,
				labelSize);
			this.DrawLabel(g, boundsRect, LabelPosition.Left, Label180,
				labelSize);
			this.DrawLabel(g, boundsRect, LabelPosition.Bottom, Label270,
				labelSize);

			// Draw the ticks beside the labels...
			DrawLabelTick(g, innerBounds, LabelPosition.Right);
			DrawLabelTick(g, innerBounds, LabelPosition.Top);
			DrawLabelTick(g, innerBounds, LabelPosition.Left);
			DrawLabelTick(g, innerBounds, LabelPosition.Bottom);

			g.DrawEllipse(ArcScalePen, innerBounds);

			using(Brush highlightBrush = new SolidBrush(ArcHighlightColor))
			{
				// Negated angles turn GDI+'s clockwise measure into counterclockwise: start 0 and
				// sweep 90 fill the quarter from the 0 label up to the 90 label.
				g.FillPie(highlightBrush, innerBounds.X, innerBounds.Y, innerBounds.Width,
					innerBounds.Height, -this.StartAngle, -this.SweepAngle);
			}

			g.DrawPie(ArcBorderPen, innerBounds, -this.StartAngle, -this.SweepAngle);

			DrawDirectionIndicator(g, innerBounds);
			
			// The hit paths are built from the bounds just drawn, so they match the dial as
			// painted.
			CalculateHitBuffers(innerBounds);
		}

		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Forces a square from the smaller side: a request for 200 by 163 gives 163 by 163,
			// which keeps the dial round.
			int dim = Math.Min(width, height);
			base.SetBoundsCore (x, y, dim, dim, specified);
		}

		#endregion

		#region Helpers
		private void DrawLabel(Graphics g, RectangleF bounds, LabelPosition position, string label,
			float labelSize)
		{
			// Each label gets a labelSize square at the matching edge of the outer bounds, inside
			// the margin left around the ellipse, with the text centred in it.
			float xPos = GetLabelXPosition(position, bounds, labelSize);
			float yPos = GetLabelYPosition(position, bounds, labelSize);

			using(StringFormat format = new StringFormat())
			{
				format.Alignment = format.LineAlignment = StringAlignment.Center;
				RectangleF labelRect = new RectangleF(xPos, yPos, labelSize, labelSize);
				g.DrawString(label, this.Font, LabelBrush, labelRect, format);
			}
		}

		private static void DrawLabelTick(Graphics g, RectangleF bounds, LabelPosition position)
		{
			// Each tick runs TickLength pixels inward from the point where the ellipse meets the
			// axis.
			PointF p1 = PointF.Empty, p2 = PointF.Empty;
			switch(position)
			{
				case LabelPosition.Top:
					p1 = new PointF(bounds.Left + bounds.Width / 2, bounds.Top);
					p2 = new PointF(p1.X, p1.Y + TickLength);
					break;
				case LabelPosition.Right:
					p1 = new PointF(bounds.Right, bounds.Y + bounds.Height / 2);
					p2 = new PointF(p1.X - TickLength, p1.Y);
					break;
				case LabelPosition.Bottom:
					p1 = new PointF(bounds.Left + bounds.Width / 2, bounds.Bottom);
					p2 = new PointF(p1.X, p1.Y - TickLength);
					break;
				case LabelPosition.Left:
					p1 = new PointF(bounds.Left, bounds.Y + bounds.Height / 2);
					p2 = new PointF(p1.X + TickLength, p1.Y);
					break;
			}
			g.DrawLine(ArcScalePen, p1, p2);
		}

		private void DrawDirectionIndicator(Graphics g, RectangleF bounds)
		{
			// Shrinking by a third of the width on each side leaves a centred circle one third as
			// wide; bounds is a copy, so the caller's rectangle is unchanged.
			float indicatorXOffset = bounds.Width / 3;
			bounds.Inflate(-indicatorXOffset, -indicatorXOffset);

			using(Pen arrowPen = new Pen(SystemColors.WindowText))
			{
				using(AdjustableArrowCap arrowCap = new AdjustableArrowCap(ArrowHeadSize, ArrowHeadSize, false))
				{
					// The arrow cap sits at the arc's end, so the arrow shows the sweep direction,
					// clockwise on screen when the sweep is negative.
					arrowPen.CustomEndCap = arrowCap;
					g.DrawArc(arrowPen, bounds, -this.StartAngle, -this.SweepAngle);
				}
			}
		}

		private static float GetLabelXPosition(LabelPosition position, RectangleF bounds, float labelSize)
		{
			float xPos = 0;
			switch(position)
			{
				case LabelPosition.Top:
				case LabelPosition.Bottom:
					// Top and bottom labels are centred horizontally; left and right labels sit
					// against their edges.
					xPos = bounds.Left + bounds.Width / 2 - labelSize / 2;
					break;
				case LabelPosition.Left:
					xPos = bounds.Left; 
					break;
				case LabelPosition.Right:
					xPos = bounds.Right - labelSize; 
					break;
			}
			return xPos;
		}

		private static float GetLabelYPosition(LabelPosition position, RectangleF bounds, float labelSize)
		{
			float yPos = 0;
			switch(position)
			{
				case LabelPosition.Top:
					yPos = bounds.Top; 
					break;
				case LabelPosition.Bottom:
					yPos = bounds.Bottom - labelSize; 
					break;
				case LabelPosition.Right:
				case LabelPosition.Left:
					yPos = bounds.Top + bounds.Height / 2 - labelSize / 2;
					break;
			}
			return yPos;
		}

		/// <summary>
		/// The overloads without bounds measure from the client rectangle, as the drag code does,
		/// while painting passes the ellipse bounds.
		/// </summary>
		private PointF GetCenterPoint()
		{
			Rectangle bounds = this.ClientRectangle;
			return GetCenterPoint(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height));
		}

		private static PointF GetCenterPoint(RectangleF bounds)
		{
			return new PointF(bounds.Left + bounds.Width / 2, bounds.Top + bounds.Height / 2);
		}

		private GraphicsPath CreateHitBuffer(float angle)
		{
			Rectangle bounds = this.ClientRectangle;
			return CreateHitBuffer(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height), angle);
		}

		private static GraphicsPath CreateHitBuffer(RectangleF bounds, float angle)
		{
			GraphicsPath path = new GraphicsPath();
			PointF center = GetCenterPoint(bounds);

			// Add the rect to the path.
			RectangleF hitBufferRect = new RectangleF(center.X,
				center.Y - HitBufferWidth / 2, bounds.Width / 2, HitBufferWidth);
			// The strip runs from the centre outward one radius along the 0-degree axis,
			// HitBufferWidth tall and centred on that axis.
			path.AddRectangle(hitBufferRect);

			// Rotate the path.
			using(Matrix rotateMatrix = new Matrix())
			{
				// On a y-down surface a positive rotation turns clockwise, so rotating by the
				// negated angle lays the strip along the drawn radius; 90 points it straight up.
				rotateMatrix.RotateAt(-angle, center);
				path.Transform(rotateMatrix);
			}

			return path;
		}

		private void CalculateHitBuffers(RectangleF innerBounds)
		{
			// A new pair is built on every paint, so the old paths are disposed first.
			if(_startAngleHitPath != null)
				_startAngleHitPath.Dispose();
				
			_startAngleHitPath = CreateHitBuffer(innerBounds, this.StartAngle);

			if(_sweepAngleHitPath != null)
				_sweepAngleHitPath.Dispose();
				
			_sweepAngleHitPath = CreateHitBuffer(innerBounds, this.EndAngle);
		}

		private ArcPart GetPartAt(Point pt)
		{
			ArcPart hitPart = ArcPart.None;
			// Before the first paint there are no paths, so nothing is hit.
			if(_startAngleHitPath != null && _sweepAngleHitPath != null)
			{
				// The start line wins where the two overlap, as when the sweep is 0 or a full
				// turn.
				if(_startAngleHitPath.IsVisible(pt))
					hitPart = ArcPart.StartIndicator;
				else if(_sweepAngleHitPath.IsVisible(pt))
					hitPart = ArcPart.SweepIndicator;
			}
			return hitPart;
		}

		private float GetAngleAt(Point pt)
		{
			Rectangle bounds = this.ClientRectangle;
			return GetAngleAt(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height), pt);
		}

		private static float GetAngleAt(RectangleF bounds, Point pt)
		{
			PointF hitPoint = new PointF(pt.X, pt.Y);
			PointF centerPoint = GetCenterPoint(bounds);
			float angle = 0f;
			// Points on the horizontal or vertical line through the centre are handled first,
			// which avoids dividing by zero; the centre itself gives 0.
			if(hitPoint.Y == centerPoint.Y)
			{
				angle = hitPoint.X >= centerPoint.X ? 0 : Degrees180;
			}
			else if(hitPoint.X == centerPoint.X)
			{
				angle = hitPoint.Y >= centerPoint.Y ? Degrees270 : Degrees90;
			}
			else
			{
				// Screen y grows downward, so the slope's sign is reversed and the quadrant maps
				// the result into 0 up to 360: 10 right and 10 up gives atan(-1) = -45, hence 45;
				// the mirror points give 135 up-left, 225 down-left and 315 down-right.
				float slope = (hitPoint.Y - centerPoint.Y) / (hitPoint.X - centerPoint.X);
				// Math.Atan returns radians; dividing by pi/180 converts them to degrees.
				float tmpAngle = (float)Math.Atan(slope) / ((float)Math.PI / Degrees180);
				Quadrant quad = GetQuadrant(centerPoint, hitPoint);
				switch(quad)
				{
					case Quadrant.One:
						angle = -tmpAngle;
						break;
					case Quadrant.Two:
					case Quadrant.Three:
						angle = Degrees180 - tmpAngle;
						break;
					case Quadrant.Four:
						angle = Degrees360 - tmpAngle;
						break;
				}
			}

			return angle;
		}

		private float GetSweepAngleAt(Point pt)
		{
			Rectangle bounds = this.ClientRectangle;
			return GetSweepAngleAt(new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height), pt);
		}

		private float GetSweepAngleAt(RectangleF bounds, Point pt)
		{
			float curAngle = GetAngleAt(bounds, pt);

			// Interior angle calculation.
			float interiorAngle = 0f;
			float exteriorAngle = 0f;
			// The two candidates reach the pointer's direction counterclockwise (positive) and
			// clockwise (negative) from the start: start 30 and pointer 120 give 90 and -270, and
			// a pointer exactly at the start gives 360 and 0.
			if(curAngle > this.StartAngle)
			{
				interiorAngle = curAngle - this.StartAngle;
				exteriorAngle = interiorAngle - Degrees360;
			}
			else
			{
				exteriorAngle = curAngle - this.StartAngle;
				interiorAngle = Degrees360 + exteriorAngle;
			}

			float sweepAngle = 0f;

			// Heuristics
			if(Math.Abs(this.SweepAngle) < SweepThresholdAngle)
			{  // If the current sweep angle is below a threshold...
				// Calculate the new sweep angle based on which sweep angle is closer to the
				// original sweep angle.
				float interiorError = Math.Abs(Math.Abs(this.SweepAngle) - Math.Abs(interiorAngle));
				float exteriorError = Math.Abs(Math.Abs(this.SweepAngle) - Math.Abs(exteriorAngle));
				// For a small sweep, the candidate whose magnitude is nearer the current one wins,
				// which lets the arc cross over the start line: sweep 10, start 30 and pointer 15
				// give candidates 345 and -15 with errors 335 and 5, so -15.
				sweepAngle = exteriorError < interiorError ? exteriorAngle : interiorAngle;
			}
			else
			{
				// If the current sweep angle is above a threshold...
				// Calculate the new sweep angle based on the sign of the current sweep
				// angle.
				sweepAngle = this.SweepAngle > 0 ? interiorAngle : exteriorAngle;
			}
			// At 45 degrees or more the current sign decides instead: sweep 90, start 30 and
			// pointer 20 give 350 rather than -10.
			return sweepAngle;
		}

		private static Quadrant GetQuadrant(PointF centerPoint, PointF hitPoint)
		{
			Quadrant quad;
			// Quadrants follow the screen: One is right of and above the centre, Two left and
			// above, Three left and below, Four right and below; points on the centre lines fall
			// on the >= side.
			if(hitPoint.X >= centerPoint.X)
			{
				quad = hitPoint.Y >= centerPoint.Y ? Quadrant.Four : Quadrant.One;
			}
			else
			{
				quad = hitPoint.Y >= centerPoint.Y ? Quadrant.Three : Quadrant.Two;
			}
			return quad;
		}
		#endregion

		#region Types
		private enum ArcPart
		{
			None,
			StartIndicator,
			SweepIndicator
		}

		private enum LabelPosition
		{
			Top,
			Right,
			Bottom,
			Left
		}

		private enum Quadrant
		{
			One,
			Two,
			Three,
			Four
		}
		#endregion
	}
}
