using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Threading;
using NationalInstruments.UI;
using NationalInstruments.Restricted;
using NationalInstruments;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Lays out and draws a magnitude-phase range annotation on a complex plot.
	/// </summary>
	internal class MagnitudePhaseRangeElement : AnnotationElementBase, ICloneable
	{
		private const double DefaultStartMagnitude = 3d;
		private const double DefaultMagnitude = 2d;
		private const float DefaultRangeLineWidth = 1f;
		private const double DefaultArrowHeadMagnitude = 4d;

		private static readonly PropertyKey StartMagnitudeKey = new PropertyKey("StartMagnitude");
		private static readonly PropertyKey MagnitudeKey = new PropertyKey("Magnitude");
		private static readonly PropertyKey PhaseKey = new PropertyKey("Phase");
		private static readonly PropertyKey AutoHideKey = new PropertyKey("AutoHide");
		private static readonly PropertyKey RangeFillColorKey = new PropertyKey("RangeFillColor");
		private static readonly PropertyKey RangeFillStyleKey = new PropertyKey("RangeFillStyle");
		private static readonly PropertyKey RangeLineColorKey = new PropertyKey("RangeLineColor");
		private static readonly PropertyKey RangeLineStyleKey = new PropertyKey("RangeLineStyle");
		private static readonly PropertyKey RangeLineWidthKey = new PropertyKey("RangeLineWidth");
		private static readonly PropertyKey RangeZOrderKey = new PropertyKey("RangeZOrder");
		private static readonly PropertyKey ToolTipMagnitudeFormatKey = new PropertyKey("ToolTipMagnitudeFormat");
		private static readonly PropertyKey ToolTipPhaseFormatKey = new PropertyKey("ToolTipPhaseFormat");
		private static readonly PropertyKey ArrowHeadPositionKey = new PropertyKey("ArrowHeadPosition");
		private static readonly PropertyKey ArrowHeadMagnitudeKey = new PropertyKey("ArrowHeadMagnitude");
		private static readonly PropertyKey ArrowHeadPhaseKey = new PropertyKey("ArrowHeadPhase");
		private static readonly PropertyKey CenterKey = new PropertyKey("Center");

		/// <summary>
		/// The default arc starts at 0 with a 45-degree sweep.
		/// </summary>
		private static readonly Arc DefaultPhase = new Arc(0f, 45f);
		private static readonly Color DefaultRangeFillColor = Color.RoyalBlue;
		private static readonly FillStyle DefaultRangeFillStyle = FillStyle.Solid;
		private static readonly Color DefaultRangeLineColor = Color.White;
		private static readonly LineStyle DefaultRangeLineStyle = LineStyle.Solid;
		private static readonly ComplexArrowHeadPosition DefaultArrowHeadPosition = ComplexArrowHeadPosition.ShapeBounds;
		private static readonly AnnotationZOrder DefaultRangeZOrder = AnnotationZOrder.BelowPlot;
		/// <summary>
		/// This is the middle of the default arc: 0 + 45 / 2 = 22.5.
		/// </summary>
		private static readonly float DefaultArrowHeadPhase = DefaultPhase.StartAngle + DefaultPhase.SweepAngle / 2f;
		private static readonly FormatString DefaultToolTipMagnitudeFormat = new FormatString(FormatStringMode.Numeric, "G5");
		private static readonly FormatString DefaultToolTipPhaseFormat = new FormatString(FormatStringMode.Numeric, "0.##°");
		private static readonly ComplexDouble DefaultCenter = new ComplexDouble(0d, 0d);

		public MagnitudePhaseRangeElement(object owner) : base(owner)
		{
			m_startMagnitude = DefaultStartMagnitude;
			m_magnitude = DefaultMagnitude;
			m_phaseRange = DefaultPhase;
			m_rangeFillColor = DefaultRangeFillColor;
			m_rangeFillStyle = DefaultRangeFillStyle;
			m_rangeLineColor = DefaultRangeLineColor;
			m_rangeLineStyle = DefaultRangeLineStyle;
			m_rangeLineWidth = DefaultRangeLineWidth;
			m_arrowPosition = DefaultArrowHeadPosition;
			m_zOrder = DefaultRangeZOrder;
			m_arrowHeadMagnitude = DefaultArrowHeadMagnitude;
			m_arrowHeadPhase = DefaultArrowHeadPhase;
			caption = DefaultToolTipMagnitudeFormat;
			phaseCaption = DefaultToolTipPhaseFormat;
			m_center = DefaultCenter;
			// The element counts as visible until a layout with auto-hide decides otherwise.
			m_isVisible = true;
			m_rangePath = new GraphicsPath();
			// The corner points stay at zero until CalulateBoundingCoordinates runs in Layout.
			m_innerStartPoint = ComplexDouble.Zero;
			m_innerEndPoint = ComplexDouble.Zero;
			m_outerStartPoint = ComplexDouble.Zero;
			m_outerEndPoint = ComplexDouble.Zero;
		}

		protected override ControlElement CreateClone()
		{
			return new MagnitudePhaseRangeElement(this);
		}

		public override bool IsHitByCustomFilter()
		{
			bool isHit = false;
			if (m_visibilityRule != null)
			{
				isHit = m_visibilityRule.a(this);
			}
			if (!isHit)
			{
				isHit = base.IsHitByCustomFilter();
			}
			return isHit;
		}

		/// <summary>
		/// Gets whether the element is visible and was not hidden by the last layout.
		/// </summary>
		private bool IsVisible
		{
			get
			{
				if(!Visible)
				{
					return false;
				}
				return m_isVisible;
			}
		}

		#region Public APIs
		/// <summary>
		/// Gets the magnitude at which the range starts.
		/// </summary>
		public double GetStartMagnitude()
		{
			return m_startMagnitude;
		}

		/// <summary>
		/// Sets the magnitude at which the range starts.
		/// </summary>
		public void SetStartMagnitude(double value)
		{
			// Events fire only on a real change. A NaN never equals itself, so setting NaN again
			// raises them every time.
			if (m_startMagnitude != value)
			{   
				m_startMagnitude = value ;  
				OnAppearanceChanged();
				OnPropertyChanged(StartMagnitudeKey);
			}
		}

		/// <summary>
		/// Gets the center of the range.
		/// </summary>
		public ComplexDouble GetCenter()
		{
			return m_center;
		}

		/// <summary>
		/// Sets the center of the range.
		/// </summary>
		public void SetCenter(ComplexDouble value)
		{
			if(m_center != value)
			{	
				m_center = value;
				OnAppearanceChanged();
				OnPropertyChanged(CenterKey);
			}
		}

		/// <summary>
		/// Gets the magnitude span of the range.
		/// </summary>
		public double GetMagnitude()
		{
			return m_magnitude;
		}

		/// <summary>
		/// Sets the magnitude span of the range.
		/// </summary>
		public void SetMagnitude(double value)
		{
			if (m_magnitude != value)
			{   
				m_magnitude = value ;
				OnAppearanceChanged();
				OnPropertyChanged(MagnitudeKey);        
			}
		}

		/// <summary>
		/// Gets the phase arc of the range.
		/// </summary>
		public Arc GetPhase()
		{
			return m_phaseRange;
		}

		/// <summary>
		/// Sets the phase arc of the range.
		/// </summary>
		public void SetPhase(Arc value)
		{
			if(!m_phaseRange.Equals(value))
			{
				m_phaseRange = value;
				OnAppearanceChanged();
				OnPropertyChanged(PhaseKey);        
			}
		}

		/// <summary>
		/// Gets the magnitude of the arrowhead, in magnitude axis units.
		/// </summary>
		public double GetArrowHeadMagnitude()
		{
			return m_arrowHeadMagnitude;
		}

		/// <summary>
		/// Sets the magnitude of the arrowhead, in magnitude axis units.
		/// </summary>
		public void SetArrowHeadMagnitude(double value)
		{
			if (m_arrowHeadMagnitude != value)
			{
				m_arrowHeadMagnitude = value;
				OnAppearanceChanged();
				OnPropertyChanged(ArrowHeadMagnitudeKey);
			}
		}

		/// <summary>
		/// Gets the phase of the arrowhead, in phase axis units.
		/// </summary>
		public float GetArrowHeadPhase()
		{
			return m_arrowHeadPhase;
		}

		/// <summary>
		/// Sets the phase of the arrowhead, in phase axis units.
		/// </summary>
		public void SetArrowHeadPhase(float value)
		{
			if (m_arrowHeadPhase != value)
			{
				m_arrowHeadPhase = value;
				OnAppearanceChanged();
				OnPropertyChanged(ArrowHeadPhaseKey);
			}
		}

		/// <summary>
		/// Gets whether the range hides when it does not intersect the plot area.
		/// </summary>
		public bool GetAutoHide()
		{
			return autoHide;
		}

		/// <summary>
		/// Sets whether the range hides when it does not intersect the plot area.
		/// </summary>
		public void SetAutoHide(bool value)
		{
			if(autoHide != value)
			{
				autoHide = value;
				OnAppearanceChanged();
				OnPropertyChanged(AutoHideKey);
			}
		}

		public Color GetRangeFillColor()
		{
			return m_rangeFillColor;
		}

		public void SetRangeFillColor(Color value)
		{
			if (m_rangeFillColor != value)
			{
				m_rangeFillColor = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeFillColorKey);
			}
		}

		public FillStyle GetRangeFillStyle()
		{
			return m_rangeFillStyle;
		}

		public void SetRangeFillStyle(FillStyle value)
		{
			if (m_rangeFillStyle != value)
			{
				m_rangeFillStyle = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeFillStyleKey);
			}
		}

		public Color GetRangeLineColor()
		{
			return m_rangeLineColor;
		}

		public void SetRangeLineColor(Color value)
		{
			if (m_rangeLineColor != value)
			{
				m_rangeLineColor = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeLineColorKey);
			}
		}

		public LineStyle GetRangeLineStyle()
		{
			return m_rangeLineStyle;
		}

		public void SetRangeLineStyle(LineStyle value)
		{
			if (m_rangeLineStyle != value)
			{
				m_rangeLineStyle = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeLineStyleKey);
			}
		}

		public float GetRangeLineWidth()
		{
			return m_rangeLineWidth;
		}

		public void SetRangeLineWidth(float value)
		{
			if (m_rangeLineWidth != value)
			{
				m_rangeLineWidth = value;
				OnAppearanceChanged();
				OnPropertyChanged(RangeLineWidthKey);
			}
		}

		/// <summary>
		/// Gets the Z order of the range.
		/// </summary>  
		public AnnotationZOrder GetRangeZOrder()
		{
			return m_zOrder;
		}

		/// <summary>
		/// Sets the Z order of the range.
		/// </summary>  
		public void SetRangeZOrder(AnnotationZOrder value)
		{
			if(m_zOrder != value)
			{
				m_zOrder = value;                      
				OnAppearanceChanged();
				OnPropertyChanged(RangeZOrderKey);
			}
		}

		/// <summary>
		/// Gets where the arrow head points: at the shape bounds or at complex data.
		/// </summary>
		public ComplexArrowHeadPosition GetArrowHeadPosition()
		{
			return m_arrowPosition;
		}

		/// <summary>
		/// Sets where the arrow head points: at the shape bounds or at complex data.
		/// </summary>
		public void SetArrowHeadPosition(ComplexArrowHeadPosition value)
		{
			if(m_arrowPosition != value)
			{
				m_arrowPosition = value;
				OnAppearanceChanged();
				OnPropertyChanged(ArrowHeadPositionKey);
			}
		}

		/// <summary>
		/// Gets the <see cref="FormatString"/> used for magnitudes in the tool-tip.
		/// </summary>
		public FormatString GetToolTipMagnitudeFormat()
		{
			return caption;
		}

		/// <summary>
		/// Sets the <see cref="FormatString"/> used for magnitudes in the tool-tip.
		/// </summary>
		public void SetToolTipMagnitudeFormat(FormatString value)
		{
			// Tool-tip formats only affect FormatLabel text, so no appearance change is raised.
			if (caption != value)
			{
				caption = value;
				OnPropertyChanged(ToolTipMagnitudeFormatKey);
			}
		}

		/// <summary>
		/// Gets the <see cref="FormatString"/> used for phases in the tool-tip.
		/// </summary>
		public FormatString GetToolTipPhaseFormat()
		{
			return phaseCaption;
		}

		/// <summary>
		/// Sets the <see cref="FormatString"/> used for phases in the tool-tip.
		/// </summary>
		public void SetToolTipPhaseFormat(FormatString value)
		{
			if (phaseCaption != value)
			{
				phaseCaption = value;
				OnPropertyChanged(ToolTipPhaseFormatKey);
			}
		}

		/// <summary>
		/// Returns the text that describes a range by its magnitudes and phase arc.
		/// </summary>
		/// <param name="startMagnitude">The magnitude at which the range starts.</param>
		/// <param name="magnitude">The magnitude span of the range.</param>
		/// <param name="phase">The phase arc of the range.</param>
		/// <returns>The formatted magnitudes and phases.</returns>
		public string FormatLabel(double startMagnitude, double magnitude, Arc phase)
		{
			// The culture's list separator joins each pair. Example with the defaults in a culture
			// whose separator is "," gives "(3, 5), (0°, 45°)"; the second magnitude is start plus
			// span.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			return string.Format(culture, "({0}{1} {2}){3} ({4}{5} {6})", 
				new object[] {this.caption.FormatDouble(startMagnitude), culture.TextInfo.ListSeparator,
								 this.caption.FormatDouble(magnitude + startMagnitude), culture.TextInfo.ListSeparator,
								 this.phaseCaption.FormatDouble(phase.StartAngle), culture.TextInfo.ListSeparator,
								 this.phaseCaption.FormatDouble(phase.EndAngle)});          
		}
		#endregion

		/// <summary>
		/// Tests if the coordinate is contained in this annotation.
		/// </summary>
		/// <param name="x">X coordinate of the point.</param>
		/// <param name="y">Y coordinate of the point.</param>
		/// <returns>True if the point is contained in this annotation; false otherwise</returns>
		public override bool HitTest(int x, int y)
		{
			bool isContained = false;
			if (Contains(x, y) || ((AnnotationLayout)this).f((double)x, (double)y))
			{
				isContained = true;
			}
			return isContained;
		}

		private bool Contains(double x, double y)
		{
			bool isContained = false;
			if(IsGeometryValid())
			{
				double absoluteX = this.ab().a3().a(x, this.ab().a5()) - GetCenter().Real;
				double absoluteY = this.ad().a3().a(y, this.ad().a5()) - GetCenter().Imaginary;
			
				//convert to relative from center and flip Y because
				//it will be rasterized later
				double centerX = MathInternal.CalculateDistance(new PointF((float)absoluteX,(float)absoluteY));
				double phase = DrawUtility.GetAngleAt(new PointF(0, 0), new PointF((float)(absoluteX), (float)(-1*(absoluteY))));
				// Both bounds are strict, so a point lying exactly on the inner or outer radius
				// does not count as a hit.
				if((centerX > m_startMagnitude)  && (centerX < m_startMagnitude + m_magnitude) && //range
					(m_phaseRange.Contains((float)phase)))
				{
					isContained = true;
				}
			}
			return isContained;	
		}

		protected override bool IsGeometryValid()
		{
			bool isValid = base.IsGeometryValid();

			if(isValid)
			{   
				// The outer radius is checked as a sum, so a span that is valid on its own but
				// makes start plus span special still invalidates the geometry.
				if (MathInternal.IsSpecialValue(m_startMagnitude) ||
					MathInternal.IsSpecialValue(m_startMagnitude + m_magnitude) ||
					MathInternal.IsSpecialValue(m_phaseRange.StartAngle) ||
					MathInternal.IsSpecialValue(m_phaseRange.EndAngle)) 
				{
					return false;
				}
			}
			return isValid;
		}

		private ComplexDouble InnerStartPoint
		{
			get
			{
				return m_innerStartPoint;
			}
			set
			{
				m_innerStartPoint = value;
			}
		}

		private ComplexDouble InnerEndPoint
		{
			get
			{
				return m_innerEndPoint;
			}
			set
			{
				m_innerEndPoint = value;
			}
		}

		private ComplexDouble OuterStartPoint
		{
			get
			{
				return m_outerStartPoint;
			}
			set
			{
				m_outerStartPoint = value;
			}
		}

		private ComplexDouble OuterEndPoint
		{
			get
			{
				return m_outerEndPoint;
			}
			set
			{
				m_outerEndPoint = value;
			}
		}
        
		/// <summary>
		/// calculates the bounding coordinates of the complex points [mag,phase] using rigid coordinates.
		/// </summary>
		private void CalulateBoundingCoordinates()
		{
			// The start and end are swapped when StartAngle is greater than EndAngle, so the Start
			// points always hold the smaller angle.
			if (GetPhase().StartAngle <= GetPhase().EndAngle)
			{
				InnerStartPoint = ComplexDouble.FromPolar(GetStartMagnitude(), MathInternal.ToRadians(GetPhase().StartAngle));
				InnerEndPoint = ComplexDouble.FromPolar(GetStartMagnitude(), MathInternal.ToRadians(GetPhase().EndAngle));
				OuterStartPoint = ComplexDouble.FromPolar(GetStartMagnitude() + GetMagnitude(),
					MathInternal.ToRadians(GetPhase().StartAngle));
				OuterEndPoint = ComplexDouble.FromPolar(GetStartMagnitude() + GetMagnitude(),
					MathInternal.ToRadians(GetPhase().EndAngle));
			}
			else if (GetPhase().StartAngle > GetPhase().EndAngle)
			{
				InnerStartPoint = ComplexDouble.FromPolar(GetStartMagnitude(), MathInternal.ToRadians(GetPhase().EndAngle));
				InnerEndPoint = ComplexDouble.FromPolar(GetStartMagnitude(), MathInternal.ToRadians(GetPhase().StartAngle));
				OuterStartPoint = ComplexDouble.FromPolar(GetStartMagnitude() + GetMagnitude(),
					MathInternal.ToRadians(GetPhase().EndAngle));
				OuterEndPoint = ComplexDouble.FromPolar(GetStartMagnitude() + GetMagnitude(),
					MathInternal.ToRadians(GetPhase().StartAngle));
			}
		}

		/// <summary>
		/// Calculates a rectangle that encases all of the points [mag,arc] that this annotation
		/// will draw.
		/// </summary>
		/// <param name="destRect">The destRect.</param>
		/// <returns>A rect containing the points [mag,arc] that the annotation will draw.</returns>
		private RectangleF CalulateBoundingBox(Rectangle destRect)
		{
			double right = 0;
			double left = 0;
			double top = 0;
			double bottom = 0;
			double maxReal = MathInternal.Max(MathInternal.Max(OuterEndPoint.Real, OuterStartPoint.Real), MathInternal.Max(InnerEndPoint.Real, InnerStartPoint.Real));
			double minReal = MathInternal.Min(MathInternal.Min(OuterEndPoint.Real, OuterStartPoint.Real), MathInternal.Min(InnerEndPoint.Real, InnerStartPoint.Real));
			double maxImaginary = MathInternal.Max(MathInternal.Max(OuterEndPoint.Imaginary, OuterStartPoint.Imaginary), MathInternal.Max(InnerEndPoint.Imaginary, InnerStartPoint.Imaginary));
			double minImaginary = MathInternal.Min(MathInternal.Min(OuterEndPoint.Imaginary, OuterStartPoint.Imaginary), MathInternal.Min(InnerEndPoint.Imaginary, InnerStartPoint.Imaginary));

			// An arc that crosses 0, 90, 180 or 270 degrees bulges past its corner points, so the
			// outer radius is the extreme on that side. Example: start 3, span 2, phase 0 to 45
			// gives corners (3,0), (2.12,2.12), (5,0) and (3.54,3.54). Right is 5, top is 3.54,
			// left is 2.12 and bottom is 0, each shifted by the center.
			if (GetPhase().Contains(0f))
			{
				right = (GetStartMagnitude() + GetMagnitude());
			}
			else
			{
				right = maxReal;
			}
			if (GetPhase().Contains(90f))
			{
				top = (GetStartMagnitude() + GetMagnitude());
			}
			else
			{
				top = maxImaginary;
			}
			if (GetPhase().Contains(180f))
			{
				left = -(GetStartMagnitude() + GetMagnitude());
			}
			else
			{
				left = minReal;
			}
			if (GetPhase().Contains(270f))
			{
				bottom = -(GetStartMagnitude() + GetMagnitude());
			}
			else
			{
				bottom = minImaginary;
			}

			PointF startPoint = PointF.Empty;
			PointF endPoint = PointF.Empty;
			this.a(destRect,
				left + GetCenter().Real,
				top + GetCenter().Imaginary,
				right + GetCenter().Real,
				bottom + GetCenter().Imaginary,
				out startPoint, out endPoint);
			return RectangleInternal.FromPoints(startPoint, endPoint);
		}

		private static void OffsetLine(PointF startPoint, PointF endPoint, float dist, float angle, out PointF outStart, out PointF outEnd)
		{
			// Identical points give a line with no direction, so they are returned unchanged
			// instead of being offset.
			if (startPoint == endPoint)
			{
				outStart = startPoint;
				outEnd = endPoint;
				return;
			}
			DrawUtility.OffsetLine(startPoint, endPoint, dist, angle, out outStart, out outEnd);
		}

		private bool Intersects(Rectangle destRect)
		{
			// The region test decides auto-hide; any overlap with the bounds counts as visible.
			using (Region rgn = new Region(m_rangePath))
			{
				if (rgn.IsVisible(destRect))
				{
					return true;
				}
			}
			return false;
		}

		internal override void Layout(LayoutContext context)
		{
			// The order matters here. The corner points must exist before the bounding box and the
			// path are built, and the path must exist before Intersects reads it.
			base.Layout(context);
			// The rule is rebuilt on every layout. Before the first layout it is null, and
			// IsHitByCustomFilter falls back to the base test.
			m_visibilityRule = new ElementVisibilityRule(this);
			Rectangle bounds = context.b();
			Graphics g = context.a();
			if (this.ac())
			{
				CalulateBoundingCoordinates();
				RectangleF boundingBox = CalulateBoundingBox(bounds);
				if (!MathInternal.IsRangeBoundsSpecial(boundingBox))
				{
					BuildRangePath(bounds);
					// Auto-hide returns early, so the caption and arrow positions keep their
					// values from an earlier layout. IsVisible stops them from being drawn.
					if (GetAutoHide() && !Intersects(bounds))
					{
						m_isVisible = false;
						return;
					}
					m_isVisible = true;
					((AnnotationLayout)this).a(AnnotationLayout.a(g, this.am(), this.ay(), this.au()));
					base.b(MathInternal.GetCenterPoint(boundingBox));
					PointF captionLocation = AnnotationLayout.a(Object, bounds, this.an(), this.ao(), this.@as(), this.az());
					base.b(new RectangleF(captionLocation, this.ao()));
					((AnnotationLayout)this).a(AnnotationLayout.a(Object, this.af(), this.az(), this.ae()));
					base.c(DrawArrowBase(Object, bounds, MathInternal.GetCenterPoint(this.af()), GetArrowHeadPosition(), GetRangeLineWidth()));
					PointF arrowHead, arrowBase;
					float angle = 0f;
					// The arrow is pulled back by half the line width plus one pixel so it does
					// not overlap the outline stroke. For a width of 1 the offset is -1.5.
					OffsetLine(this.a3(), this.ak(), -(GetRangeLineWidth() / 2f) - 1f, angle, out arrowHead, out arrowBase);
					base.c(arrowHead);
					((AnnotationLayout)this).a(arrowBase);
					base.d(AnnotationLayout.a(arrowHead, this.ak(), this.af(), this.az()));
				}
			}
		}

		/// <summary>
		/// Builds the path that outlines the range.
		/// </summary>
		/// <param name="destRect">The destination rect.</param>
		private void BuildRangePath(Rectangle destRect)
		{
			m_rangePath.Reset();
			float outerArcStart = 0f;
			float innerArcStart = 0f;
			float sweepAngle = 0f;
			GetArcAngles(destRect, out outerArcStart, out innerArcStart, out sweepAngle);
			RectangleF innerArc = CalculateRangeArc(destRect, GetStartMagnitude());
			RectangleF outerArc = CalculateRangeArc(destRect, GetStartMagnitude() + GetMagnitude());
			// If the outer rectangle is empty the path stays empty after Reset, nothing is filled,
			// and Intersects finds no overlap.
			if (outerArc.Height != 0f && outerArc.Width != 0f)
			{
				// GDI+ measures angles clockwise with Y pointing down, so the start angle is
				// negated. The inner arc runs with a negative sweep so the outer and inner arcs
				// trace one closed band.
				m_rangePath.AddArc(outerArc, -outerArcStart, sweepAngle);
				if (innerArc.Height != 0f && innerArc.Width != 0f)
				{
					m_rangePath.AddArc(innerArc, -innerArcStart, -sweepAngle);
				}
				else
				{
					PointF innerStart = this.a(destRect, InnerStartPoint.Real + GetCenter().Real, InnerStartPoint.Imaginary + GetCenter().Imaginary);
					PointF innerEnd = this.a(destRect, InnerEndPoint.Real + GetCenter().Real, InnerEndPoint.Imaginary + GetCenter().Imaginary);
					m_rangePath.AddLine(innerStart, innerEnd);
				}
				m_rangePath.CloseFigure();
			}
		}

		/// <summary>
		/// Calculates the outside rect of the arc.  This is used to determine the bounds of the rendered arc.
		/// </summary>
		/// <param name="destRect">The destination rect.</param>
		/// <param name="radius">The Range radius to the arc (axis).</param>
		/// <returns>A rectangle describing the arc.</returns>
		private System.Drawing.RectangleF CalculateRangeArc(Rectangle destRect, double radius)
		{
			double R = radius;
			double r = radius;
			// Each sign flip keeps topLeft above and left of bottomRight after mapping, so the
			// width and height stay positive.
			if (this.ab().aj())
			{
				R = -R;
			}
			if (this.ad().aj())
			{
				r = -r;
			}
			PointF topLeft = this.a(destRect, -R + GetCenter().Real, r + GetCenter().Imaginary);
			PointF bottomRight = this.a(destRect, R + GetCenter().Real, -r + GetCenter().Imaginary);
			SizeF sizeRect = new SizeF(bottomRight.X - topLeft.X, bottomRight.Y - topLeft.Y);
			return new RectangleF(topLeft, sizeRect);
		}

		/// <summary>
		/// Calculates the start angles of the outer and inner arcs and the sweep angle, in pixels.
		/// </summary>
		/// <param name="destRect">The destination rect</param>
		/// <param name="outerArcStart">The start angle of the outer arc.</param>
		/// <param name="innerArcStart">The start angle of the inner arc.</param>
		/// <param name="sweepAngle">The sweep angle of the arcs.</param>
		private void GetArcAngles(Rectangle destRect, out float outerArcStart, out float innerArcStart, out float sweepAngle)
		{
			PointF outerEnd = GetPixelOffset(destRect, OuterEndPoint);
			PointF outerStart = GetPixelOffset(destRect, OuterStartPoint);
			// Angles come from pixel offsets rather than data values because unequal axis scales
			// turn the phase angle into a different on-screen angle.
			PointF innerEnd = GetPixelOffset(destRect, InnerEndPoint);
			PointF innerStart = GetPixelOffset(destRect, InnerStartPoint);
			outerArcStart = DrawUtility.GetAngleAt(innerEnd, outerEnd);
			innerArcStart = DrawUtility.GetAngleAt(innerStart, outerStart);
			// When the outer and inner end points meet in pixels, the edge between them has no
			// direction, so both angles are measured from the origin instead.
			if (outerEnd == innerEnd)
			{
				PointF center = GetPixelOffset(destRect, ComplexDouble.Zero);
				outerArcStart = DrawUtility.GetAngleAt(center, outerEnd);
				innerArcStart = DrawUtility.GetAngleAt(center, outerStart);
			}
			// Each flag swaps the two start angles once, so when both are true the swaps cancel
			// and the original order returns.
			if (this.ab().aj())
			{
				MathInternal.Swap(ref outerArcStart, ref innerArcStart);
			}
			if (this.ad().aj())
			{
				MathInternal.Swap(ref outerArcStart, ref innerArcStart);
			}

			// The start and end edges point the same way for a full circle, so their difference is
			// zero; forcing 360 draws a whole ring instead of an empty arc.
			sweepAngle = (float)MathInternal.NormalizeAngle(outerArcStart - innerArcStart);
			if (Math.Abs(GetPhase().SweepAngle) == 360f)
			{
				sweepAngle = 360f;
			}
		}

		/// <summary>
		/// Converts a complex value to a pixel offset scaled to the destination rect.
		/// </summary>
		/// <param name="destRect">The dest.</param>
		/// <param name="point">The complex value.</param>
		/// <returns>The pixel offset of the value.</returns>
		private PointF GetPixelOffset(Rectangle destRect, ComplexDouble point)
		{
			double xInterval = this.ab().x().Interval;
			double yInterval = this.ad().x().Interval; 

			// An infinite interval is replaced by double.MaxValue before it is used as a divisor.
			if (xInterval == double.PositiveInfinity)
			{
				xInterval = double.MaxValue;
			}
			if (yInterval == double.PositiveInfinity)
			{
				yInterval = double.MaxValue;
			}
			float pixelX = GraphicsInternal.ConvertToSingle(point.Real * destRect.Width / xInterval);
			// Imaginary is negated because pixel Y grows downward.
			float pixelY = GraphicsInternal.ConvertToSingle(-point.Imaginary * destRect.Height / yInterval);

			if (this.ab().aj())
			{
				pixelX = -pixelX;
			}
			
			if (this.ad().aj())
			{
				pixelY = -pixelY;
			}
			return new PointF(pixelX, pixelY);
		}

		/// <summary>
		/// Draws the annotation on a graphics
		/// </summary>
		/// <param name="g">Graphics data to draw this annotation</param>
		/// <param name="destRect">Rectangle to draw this annotation</param>
		/// <param name="isPreview">If true, the annotation is being previewed for non-interactive usage</param>
		protected override void DrawAnnotation(Graphics g, Rectangle destRect, bool isPreview)
		{
			if (IsGeometryValid() && IsVisible)
			{
				// Convert.ToInt32 rounds halves to even, so a width of 2.5 becomes 2.
				Size size = new Size(Convert.ToInt32(this.ao().Width), Convert.ToInt32(this.ao().Height));
				MagnitudePhaseRangeAnnotationDrawArgs args = new MagnitudePhaseRangeAnnotationDrawArgs(Object as MagnitudePhaseRangeAnnotation, ComplexRangeAnnotationPart.Range, this.a3(), this.ak(), this.af().Location, size, GetCenter());
				ComponentDrawArgsInternal info = new ComponentDrawArgsInternal(g, destRect, args);
				// The same args object is reused and only Part changes. A PreDraw that returns
				// true skips just that part and its PostDraw, and the other parts still draw.
				if (!InternalPreDraw(info))
				{
					DrawRange(g, destRect, isPreview);
					InternalPostDraw(info);
				}
				args.Part = ComplexRangeAnnotationPart.Arrow;
				if (!InternalPreDraw(info))
				{
					this.c(g, isPreview);
					InternalPostDraw(info);
				}
				args.Part = ComplexRangeAnnotationPart.Caption;
				if (!InternalPreDraw(info))
				{
					this.b(g, isPreview);
					InternalPostDraw(info);
				}
			}
		}

		private void DrawRange(Graphics g, Rectangle destRect, bool isPreview)
		{
			// The range draws in the normal pass only for AbovePlot and in the preview pass only
			// for BelowPlot, so each z-order is drawn in exactly one pass.
			if ((!isPreview && GetRangeZOrder() == AnnotationZOrder.AbovePlot) || (isPreview && GetRangeZOrder() == AnnotationZOrder.BelowPlot))
			{
				this.DrawRange(g, destRect);
			}
		}

		/// <summary>
		/// Draws the annotation on a graphics
		/// </summary>
		/// <param name="g">Graphics data to draw this annotation</param>
		/// <param name="rect">Rectangle to draw this annotation</param>
		private void DrawRange(Graphics g, Rectangle rect)
		{
			using (Brush brush = GetRangeFillStyle().b(this, new FillStyleDrawArgs(rect, GetRangeFillColor(), GraphicsInternal.GetFillStyleBackColor(GetRangeFillColor()))))
			using (Pen pen = GetRangeLineStyle().b(this, new LineStyleDrawArgs(GetRangeLineColor(), GetRangeLineWidth())))
			{
				// The fill is drawn before the outline so the stroke stays on top of it.
				g.FillPath(brush, m_rangePath);
				g.DrawPath(pen, m_rangePath);
			}
		}

		/// <summary>
		/// Calculates the point at which the arrow head touches the annotation.
		/// </summary>
		/// <param name="owner">The owning object.</param>
		/// <param name="rect">The rectangle that represents the plot area.</param>
		/// <param name="position">The pixel position the arrow points from when bound to the shape.</param>
		/// <param name="arrowHeadPosistion">Where the arrow head is placed.</param>
		/// <param name="lineWidth">Line width for the arrow.</param>
		/// <returns>A point for the head of the arrow.</returns> 
		private PointF DrawArrowBase(object owner, Rectangle rect, 
			PointF position, ComplexArrowHeadPosition arrowHeadPosistion, float lineWidth)
		{
			PointF arrowPointA = this.ak();
			ComplexDouble pointOnLine = ComplexDouble.Zero;
			PointF arrowPointB = PointF.Empty;
			switch (arrowHeadPosistion)
			{
			    case ComplexArrowHeadPosition.ComplexData:
			        // For ComplexData the head goes to the given polar point as is, without adding
			        // the center.
			        pointOnLine = ComplexDouble.FromPolar(GetArrowHeadMagnitude(), MathInternal.ToRadians(GetArrowHeadPhase()));
			        break;
			    case ComplexArrowHeadPosition.ShapeBounds:
			        // For ShapeBounds the caption-side pixel position is turned back into data
			        // units and made relative to the center before its phase is tested.
			        double xPixel = this.ab().a3().a((double)position.X, this.ab().a5());
			        double yPixel = this.ad().a3().a((double)position.Y, this.ad().a5());
			        ComplexDouble pixelComplexPoint = new ComplexDouble(xPixel, yPixel);
			        pixelComplexPoint.Real = pixelComplexPoint.Real - GetCenter().Real;
			        pixelComplexPoint.Imaginary = pixelComplexPoint.Imaginary - GetCenter().Imaginary;
					double newArc = MathInternal.ToDegrees(pixelComplexPoint.Phase);// it may be negative 
			        //if the newArc isn't in the parent shape phase arc
			        if (!GetPhase().Contains((float)newArc))
			        {
			            // Outside the arc, the nearest of the four corner points is used; points
			            // along the arcs are not considered.
			            pointOnLine = this.FindNearestPoint(pixelComplexPoint);
			        }
			        else
			        {
			            double radius = 0;
						// Inside the arc, the head snaps to whichever radius is closer. Example:
						// start 3, span 2, point magnitude 3.8 gives |0.8| < |1.2|, so the radius
						// is 3.
						if (Math.Abs(pixelComplexPoint.Magnitude - GetStartMagnitude()) < Math.Abs(pixelComplexPoint.Magnitude - (GetStartMagnitude() + GetMagnitude())))
			            {
			                radius = GetStartMagnitude();
			            }
			            else
			            {
							radius = GetStartMagnitude() + GetMagnitude();
			            }
			            pointOnLine = ComplexDouble.FromPolar(radius, MathInternal.ToRadians(newArc));
			        }
			        pointOnLine.Real = pointOnLine.Real + GetCenter().Real;
			        pointOnLine.Imaginary = pointOnLine.Imaginary + GetCenter().Imaginary;
			        break;
			}
			//point for the head
			arrowPointB = this.a(rect, pointOnLine.Real, pointOnLine.Imaginary);
			float apha = 0;
			// The same pull-back is applied here: -(lineWidth / 2) - 1 pixels along the line
			// toward arrowPointA.
			OffsetLine(arrowPointB, arrowPointA, -(lineWidth / 2f) - 1f, apha, out arrowPointB, out arrowPointA);
			return arrowPointB;
		}

		/// <summary>
		/// Finds a nearest point on the range to the point given.
		/// </summary>
		/// <param name="point">The given point.</param>
		/// <returns>A complex double for a nearest point on the range.</returns>
		private ComplexDouble FindNearestPoint(ComplexDouble point)
		{
			int numPoints = 4;
			double[] xCoordinates = new double[numPoints];
			double[] yCoordinates = new double[numPoints];
			xCoordinates[0] = InnerStartPoint.Real;
			yCoordinates[0] = InnerStartPoint.Imaginary;
			xCoordinates[1] = InnerEndPoint.Real;
			yCoordinates[1] = InnerEndPoint.Imaginary;
			xCoordinates[2] = OuterStartPoint.Real;
			yCoordinates[2] = OuterStartPoint.Imaginary;
			xCoordinates[3] = OuterEndPoint.Real;
			yCoordinates[3] = OuterEndPoint.Imaginary;
			int connectedWith = 0;
			// Only the index of the closest corner is used; connectedWith picks which pair of
			// coordinates is returned.
			MathInternal.CalculateMinimumDistance(xCoordinates, yCoordinates, point.Real, point.Imaginary, out connectedWith);
			ComplexDouble minimumDistance = new ComplexDouble(xCoordinates[connectedWith], yCoordinates[connectedWith]);
			return minimumDistance;
		}

		protected override void CopyTo(ControlElement target)
		{
			//call base class's version of this method. 
			base.CopyTo(target);
			// Only user-set properties are copied. The corner points, the path and the visibility
			// flag keep their constructor values until the next Layout rebuilds them.
			MagnitudePhaseRangeElement magPhaseRangeAnnotation = target as MagnitudePhaseRangeElement;
			magPhaseRangeAnnotation.m_startMagnitude = m_startMagnitude;
			magPhaseRangeAnnotation.m_magnitude = m_magnitude;
			magPhaseRangeAnnotation.m_phaseRange = m_phaseRange;
			magPhaseRangeAnnotation.autoHide = autoHide;
			magPhaseRangeAnnotation.m_rangeFillColor = m_rangeFillColor;
			magPhaseRangeAnnotation.m_rangeFillStyle = m_rangeFillStyle;
			magPhaseRangeAnnotation.m_rangeLineColor = m_rangeLineColor;
			magPhaseRangeAnnotation.m_rangeLineStyle = m_rangeLineStyle;
			magPhaseRangeAnnotation.m_rangeLineWidth = m_rangeLineWidth;
			magPhaseRangeAnnotation.m_arrowPosition = m_arrowPosition;
			magPhaseRangeAnnotation.m_zOrder = m_zOrder;
			magPhaseRangeAnnotation.caption = caption;
			magPhaseRangeAnnotation.phaseCaption = phaseCaption;
			magPhaseRangeAnnotation.m_arrowHeadMagnitude = m_arrowHeadMagnitude;
			magPhaseRangeAnnotation.m_arrowHeadPhase = m_arrowHeadPhase;
			magPhaseRangeAnnotation.m_center = m_center;
		}

		/// <summary>
		/// Determines if a given property value should be serialized.
		/// </summary>
		public override bool ShouldSerializeValue(object key)
		{
			// Keys are compared by reference to the static instances, so only those exact objects
			// match.
			if (key == StartMagnitudeKey)
			{
				return GetStartMagnitude() != DefaultStartMagnitude;
			}
			else if (key == MagnitudeKey)
			{
				return GetMagnitude() != DefaultMagnitude;
			}
			else if (key == PhaseKey)
			{
				 return GetPhase() != DefaultPhase;
			}
			else if (key == AutoHideKey)
			{
				// The constructor never sets autoHide, so its default is false and only true needs
				// to be saved. ResetValue matches this by setting false.
				return GetAutoHide();
			}
			else if (key == RangeFillColorKey)
			{
				return GetRangeFillColor() != DefaultRangeFillColor;
			}
			else if (key == RangeFillStyleKey)
			{
				return GetRangeFillStyle() != DefaultRangeFillStyle;
			}
			else if (key == RangeLineColorKey)
			{
				return GetRangeLineColor() != DefaultRangeLineColor;
			}
			else if (key == RangeLineStyleKey)
			{
				return GetRangeLineStyle() != DefaultRangeLineStyle;
			}
			else if (key == RangeLineWidthKey)
			{
				return GetRangeLineWidth() != DefaultRangeLineWidth;
			}
			else if (key == ArrowHeadPositionKey)
			{
				return GetArrowHeadPosition() != DefaultArrowHeadPosition;
			}
			else if (key == RangeZOrderKey)
			{
				return GetRangeZOrder() != DefaultRangeZOrder;
			}
			else if (key == ToolTipMagnitudeFormatKey)
			{
				return !GetToolTipMagnitudeFormat().Equals(DefaultToolTipMagnitudeFormat);
			}
			else if (key == ToolTipPhaseFormatKey)
			{
				return !GetToolTipPhaseFormat().Equals(DefaultToolTipPhaseFormat);
			}
			else if (key == ArrowHeadMagnitudeKey)
			{
				return GetArrowHeadMagnitude() != DefaultArrowHeadMagnitude;
			}
			else if (key == ArrowHeadPhaseKey)
			{
				return GetArrowHeadPhase() != DefaultArrowHeadPhase;
			}
			else if (key == CenterKey)
			{
				return GetCenter() != DefaultCenter;
			}
			return base.ShouldSerializeValue(key);
		}

		/// <summary>
		/// Resets the given property value to its default
		/// </summary>
		/// <param name="key">Property to reset</param>
		public override void ResetValue(object key)
		{
			if (key == StartMagnitudeKey)
			{
				SetStartMagnitude(DefaultStartMagnitude);
			}
			else if (key == MagnitudeKey)
			{
				SetMagnitude(DefaultMagnitude);
			}
			else if (key == PhaseKey)
			{
				SetPhase(DefaultPhase);
			}
			else if (key == AutoHideKey)
			{
				SetAutoHide(false);
			}
			else if (key == RangeFillColorKey)
			{
				SetRangeFillColor(DefaultRangeFillColor);
			}
			else if (key == RangeFillStyleKey)
			{
				SetRangeFillStyle(DefaultRangeFillStyle);
			}
			else if (key == RangeLineColorKey)
			{
				SetRangeLineColor(DefaultRangeLineColor);
			}
			else if (key == RangeLineStyleKey)
			{
				SetRangeLineStyle(DefaultRangeLineStyle);
			}
			else if (key == RangeLineWidthKey)
			{
				SetRangeLineWidth(DefaultRangeLineWidth);
			}
			else if (key == ArrowHeadPositionKey)
			{
				SetArrowHeadPosition(DefaultArrowHeadPosition);
			}
			else if (key == RangeZOrderKey)
			{
				SetRangeZOrder(DefaultRangeZOrder);
			}
			else if (key == ToolTipMagnitudeFormatKey)
			{
				SetToolTipMagnitudeFormat(DefaultToolTipMagnitudeFormat);
			}
			else if (key == ToolTipPhaseFormatKey)
			{
				SetToolTipPhaseFormat(DefaultToolTipPhaseFormat);
			}
			else if (key == ArrowHeadMagnitudeKey)
			{
				SetArrowHeadMagnitude(DefaultArrowHeadMagnitude);
			}
			else if (key == ArrowHeadPhaseKey)
			{
				SetArrowHeadPhase(DefaultArrowHeadPhase);
			}
			else if (key == CenterKey)
			{
				SetCenter(DefaultCenter);
			}
			else
			{
				base.ResetValue(key);
			}
		}

		#region Private Variables
		private double m_startMagnitude;
		private double m_magnitude;
		private Arc m_phaseRange;
		private bool autoHide;
		private Color m_rangeFillColor;
		private FillStyle m_rangeFillStyle;
		private Color m_rangeLineColor;
		private LineStyle m_rangeLineStyle;
		private float m_rangeLineWidth;
		private ComplexArrowHeadPosition m_arrowPosition;
		private AnnotationZOrder m_zOrder;
		private double m_arrowHeadMagnitude;
		private float m_arrowHeadPhase;
		private FormatString caption;
		private FormatString phaseCaption;
		private ComplexDouble m_center;
		private bool m_isVisible;
		private GraphicsPath m_rangePath;
		private ComplexDouble m_innerStartPoint;
		private ComplexDouble m_innerEndPoint;
		private ComplexDouble m_outerStartPoint;
		private ComplexDouble m_outerEndPoint;
		private ElementVisibilityRule m_visibilityRule;
		#endregion
	}
}
