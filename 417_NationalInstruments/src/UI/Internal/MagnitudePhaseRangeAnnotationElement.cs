using System;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;

using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Represents a ring-shaped section of the plot area of a polar chart that can be annotated with an arrow and a text string.
	/// </summary>
	internal class MagnitudePhaseRangeAnnotationElement : XYAnnotationElement, ICloneable
	{
		#region Public Fields

		/// <summary>
		/// Identifies the StartMagnitude property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyStartMagnitude =
			new NationalInstruments.Restricted.PropertyKey("StartMagnitude");

		/// <summary>
		/// Identifies the Magnitude property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyMagnitude =
			new NationalInstruments.Restricted.PropertyKey("Magnitude");

		/// <summary>
		/// Identifies the Phase property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyPhase =
			new NationalInstruments.Restricted.PropertyKey("Phase");

		/// <summary>
		/// Identifies the AutoHide property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyAutoHide =
			new NationalInstruments.Restricted.PropertyKey("AutoHide");

		/// <summary>
		/// Identifies the RangeFillColor property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyRangeFillColor =
			 new NationalInstruments.Restricted.PropertyKey("RangeFillColor");

		/// <summary>
		/// Identifies the RangeFillStyle property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyRangeFillStyle =
			 new NationalInstruments.Restricted.PropertyKey("RangeFillStyle");

		/// <summary>
		/// Identifies the RangeLineColor property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyRangeLineColor =
			 new NationalInstruments.Restricted.PropertyKey("RangeLineColor");

		/// <summary>
		/// Identifies the RangeLineStyle property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyRangeLineStyle =
			 new NationalInstruments.Restricted.PropertyKey("RangeLineStyle");

		/// <summary>
		/// Identifies the RangeLineWidth property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyRangeLineWidth =
			 new NationalInstruments.Restricted.PropertyKey("RangeLineWidth");

		/// <summary>
		/// Identifies the RangeZOrder property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyRangeZOrder =
			 new NationalInstruments.Restricted.PropertyKey("RangeZOrder");

		/// <summary>
		/// Identifies the ToolTipMagnitudeFormat property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyToolTipMagnitudeFormat =
			new NationalInstruments.Restricted.PropertyKey("ToolTipMagnitudeFormat");

		/// <summary>
		/// Identifies the ToolTipPhaseFormat property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyToolTipPhaseFormat =
			new NationalInstruments.Restricted.PropertyKey("ToolTipPhaseFormat");

		/// <summary>
		/// Identifies the ArrowHeadPosition property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyArrowHeadPosition =
		   new NationalInstruments.Restricted.PropertyKey("ArrowHeadPosition");

		/// <summary>
		/// Identifies the ArrowHeadMagnitude property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyArrowHeadMagnitude =
			new NationalInstruments.Restricted.PropertyKey("ArrowHeadMagnitude");

		/// <summary>
		/// Identifies the ArrowHeadPhase property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyArrowHeadPhase =
			new NationalInstruments.Restricted.PropertyKey("ArrowHeadPhase");

		/// <summary>
		/// Identifies the Center property.
		/// </summary>
		public static readonly NationalInstruments.Restricted.PropertyKey PropertyCenter =
			new NationalInstruments.Restricted.PropertyKey("Center");
		#endregion

		#region Private Fields
		private double m_startMagnitude = 3.0;
		private double m_magnitude = 2.0;
		private Arc m_phase = DefaultPhase;
		private bool m_autoHide = false;

		//Range property fields
		private Color m_rangeFillColor = DefaultRangeFillColor;
		private FillStyle m_rangeFillStyle = DefaultRangeFillStyle;
		private Color m_rangeLineColor = DefaultRangeLineColor;
		private LineStyle m_rangeLineStyle = DefaultRangeLineStyle;
		private float m_rangeLineWidth = DefaultRangeLineWidth;
		private ComplexArrowHeadPosition m_arrowHeadPosition = DefaultArrowHeadPosition;

		private AnnotationZOrder m_zOrder = DefaultZOrder;

		private double m_arrowHeadMagnitude = DefaultArrowHeadMagnitude;
		private float m_arrowHeadPhase = DefaultArrowHeadPhase;

		private const double DefaultArrowHeadMagnitude = 4.0;
		internal static readonly Arc DefaultPhase = new Arc(0f, 45f);
		/// <summary>
		/// This is the middle of the default arc, so by default the arrow head points at the
		/// sector's centre line: 0 + 45 / 2 = 22.5°.
		/// </summary>
		private static readonly float DefaultArrowHeadPhase = DefaultPhase.StartAngle + DefaultPhase.SweepAngle / 2.0f;

		private static readonly Color DefaultRangeFillColor = Color.RoyalBlue;
		private static readonly FillStyle DefaultRangeFillStyle = FillStyle.Solid;
		private static readonly Color DefaultRangeLineColor = Color.White;

		private static readonly LineStyle DefaultRangeLineStyle = LineStyle.Solid;
		private const float DefaultRangeLineWidth = 1.0F;
		private static readonly ComplexArrowHeadPosition DefaultArrowHeadPosition = ComplexArrowHeadPosition.ShapeBounds;

		private static readonly AnnotationZOrder DefaultZOrder = AnnotationZOrder.BelowPlot;

		private static readonly FormatString DefaultToolTipMagnitudeFormat = new FormatString(
			FormatStringMode.Numeric, "G5");
		private static readonly FormatString DefaultToolTipPhaseFormat = new FormatString(
			FormatStringMode.Numeric, "0.##°");

		private GraphicsPath m_range;
		private ComplexDouble m_startMagnitudeStartPhase;
		private ComplexDouble m_startMagnitudeEndPhase;
		private ComplexDouble m_endMagnitudeStartPhase;
		private ComplexDouble m_endMagnitudeEndPhase;
		internal const double DefaultStartMagnitude = 3.0;
		internal const double DefaultMagnitude = 2.0;
		private bool m_visible = true;
		//default center point
		private static readonly ComplexDouble s_defaultCenter = new ComplexDouble(0.0, 0.0);
		private MagnitudePhaseRangeAnnotationDeviceDataManager m_deviceDataManager = null;
		private const float DefaultWidth = 1.0F;
		private const bool DefaultReverse = false;
        private const double DefaultRadius = 4.0; 
        
		private ComplexDouble m_center = s_defaultCenter;
		private FormatString m_toolTipMagnitudeFormat = DefaultToolTipMagnitudeFormat;
		private FormatString m_toolTipPhaseFormat = DefaultToolTipPhaseFormat;
		#endregion

		#region Constructors
		public MagnitudePhaseRangeAnnotationElement(object obj)
			: base(obj)
		{
			m_range = new GraphicsPath();
			m_startMagnitudeStartPhase = ComplexDouble.Zero;
			m_startMagnitudeEndPhase = ComplexDouble.Zero;
			m_endMagnitudeStartPhase = ComplexDouble.Zero;
			m_endMagnitudeEndPhase = ComplexDouble.Zero;
		}

		protected override ControlElement CreateClone()
		{ return new MagnitudePhaseRangeAnnotationElement(this); }
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets a Boolean value that indicates whether the element has changes that have not yet been applied.
		/// </summary>
		/// <value><see langword="true"/> if the element has changes that have not yet been applied; <see langword="false"/> otherwise.</value>
		public override bool IsDirty
		{
			get
			{
				bool dirty = false;

				if (m_deviceDataManager != null)
				{
                    dirty = m_deviceDataManager.IsDirty(this);
				}

				if (!dirty) dirty = base.IsDirty;

				return dirty;
			}
		}

		private bool IsVisible
		{
			get
			{
				return m_visible;
			}
		}

		public double StartMagnitude
		{
			get { return m_startMagnitude; }
			set
			{
				if (m_startMagnitude != value)
				{
					m_startMagnitude = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyStartMagnitude);
				}
			}
		}

		public ComplexDouble Center
		{
			get
			{ return m_center; }

			set
			{
				if (m_center != value)
				{
					m_center = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyCenter);
				}
			}
		}

		public double Magnitude
		{
			get { return m_magnitude; }
			set
			{
				if (m_magnitude != value)
				{
					m_magnitude = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyMagnitude);
				}
			}
		}

		public Arc Phase
		{
			get { return m_phase; }
			set
			{
				if (!m_phase.Equals(value))
				{
					m_phase = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyPhase);
				}
			}
		}

		public double ArrowHeadMagnitude
		{
			get { return m_arrowHeadMagnitude; }
			set
			{
				if (m_arrowHeadMagnitude != value)
				{
					m_arrowHeadMagnitude = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyArrowHeadMagnitude);
				}
			}
		}

		public float ArrowHeadPhase
		{
			get { return m_arrowHeadPhase; }
			set
			{
				if (m_arrowHeadPhase != value)
				{
					m_arrowHeadPhase = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyArrowHeadPhase);
				}
			}
		}

		public bool AutoHide
		{
			get { return m_autoHide; }
			set
			{
				if (m_autoHide != value)
				{
					m_autoHide = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyAutoHide);
				}
			}
		}

		private ComplexDouble StartMagnitudeStartPhase
		{
			get { return m_startMagnitudeStartPhase; }
			set { m_startMagnitudeStartPhase = value; }
		}

		private ComplexDouble StartMagnitudeEndPhase
		{
			get { return m_startMagnitudeEndPhase; }
			set { m_startMagnitudeEndPhase = value; }
		}

		private ComplexDouble EndMagnitudeStartPhase
		{
			get { return m_endMagnitudeStartPhase; }
			set { m_endMagnitudeStartPhase = value; }
		}

		private ComplexDouble EndMagnitudeEndPhase
		{
			get { return m_endMagnitudeEndPhase; }
			set { m_endMagnitudeEndPhase = value; }
		}

		/// <summary>
		/// Gets or sets the interior color of the range.
		/// </summary>
		/// <value>The interior color of the range. 
		/// The default value is <see cref="Color.RoyalBlue"/>.</value>
		public Color RangeFillColor
		{
			get { return m_rangeFillColor; }
			set
			{
				if (m_rangeFillColor != value)
				{
					m_rangeFillColor = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyRangeFillColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="FillStyle"/> for the interior of the range.
		/// </summary>
		/// <value>The interior fill style of the range. 
		/// The default value is <see cref="FillStyle.Solid"/>.</value>
		public FillStyle RangeFillStyle
		{
			get { return m_rangeFillStyle; }
			set
			{
				if (m_rangeFillStyle != value)
				{
					m_rangeFillStyle = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyRangeFillStyle);
				}
			}
		}

		/// <summary>
		/// Gets or sets the line color of the range.
		/// </summary>
		/// <value>The border color of the range. 
		/// The default value is <see cref="Color.White"/>.</value>
		public Color RangeLineColor
		{
			get { return m_rangeLineColor; }
			set
			{
				if (m_rangeLineColor != value)
				{
					m_rangeLineColor = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyRangeLineColor);
				}
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="LineStyle"/> of the range.
		/// </summary>
		/// <value>The border style of the range. 
		/// The default value is <see cref="LineStyle.Solid"/>.</value>
		public LineStyle RangeLineStyle
		{
			get { return m_rangeLineStyle; }
			set
			{
				if (m_rangeLineStyle != value)
				{
					m_rangeLineStyle = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyRangeLineStyle);
				}
			}
		}

		/// <summary>
		/// Gets or sets the width of the line used to outline the range.
		/// </summary>
		/// <value>The border width of the range. 
		/// The default value is 1 pixel.</value>
		public float RangeLineWidth
		{
			get { return m_rangeLineWidth; }
			set
			{
				if (m_rangeLineWidth != value)
				{
					m_rangeLineWidth = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyRangeLineWidth);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the range should be draw before or after the data.
		/// </summary>
		/// <value>The z-order of the range.
		/// The default value is <see cref="AnnotationZOrder.BelowPlot"/>.</value>
		public AnnotationZOrder RangeZOrder
		{
			get { return m_zOrder; }
			set
			{
				if (m_zOrder != value)
				{
					m_zOrder = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyRangeZOrder);
				}
			}
		}

		public ComplexArrowHeadPosition ArrowHeadPosition
		{
			get { return m_arrowHeadPosition; }
			set
			{
				if (m_arrowHeadPosition != value)
				{
					m_arrowHeadPosition = value;
					OnAppearanceChanged();
					OnPropertyChanged(PropertyArrowHeadPosition);
				}
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="FormatString"/> that specifies the format 
		/// of the tooltip text that describes the location of the magnitude value.
		/// </summary>
		/// <value>A <see cref="FormatString"/> that specifies the format
		/// of the tooltip text for the magnitude value.</value>
		public FormatString ToolTipMagnitudeFormat
		{
			get { return m_toolTipMagnitudeFormat; }
			set
			{
				if (m_toolTipMagnitudeFormat != value)
				{
					m_toolTipMagnitudeFormat = value;
					OnPropertyChanged(PropertyToolTipMagnitudeFormat);
				}
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="FormatString"/> that specifies the format 
		/// of the tooltip text that describes the location of the phase value.
		/// </summary>
		/// <value>A <see cref="FormatString"/> that specifies the format
		/// of the tooltip text for the phase value.</value>
		public FormatString ToolTipPhaseFormat
		{
			get { return m_toolTipPhaseFormat; }
			set
			{
				if (m_toolTipPhaseFormat != value)
				{
					m_toolTipPhaseFormat = value;
					OnPropertyChanged(PropertyToolTipPhaseFormat);
				}
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Formats the magnitude and phase values for display to the user.
		/// </summary>
		/// <param name="startMagnitude">The <see cref="Double"/> that 
		/// represents the magnitude of the first data point.</param>
		/// <param name="magnitude">The <see cref="Double"/> that 
		/// represents the length of this range from the <paramref name="startMagnitude"/> to the end of this range.</param>
		/// <param name="phase">The <see cref="Arc"/> that 
		/// represents the angular portion of the data.</param>
		/// <returns>The formatted tooltip text <see cref="String"/> for the specified arguments.</returns>
		public string FormatDataToolTip(double startMagnitude, double magnitude, Arc phase)
		{
			// The list separator comes from the current culture. The output reads as "(start,
			// end), (startAngle, endAngle)" in en-US, with the second radius shown as start plus
			// extent.
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			return string.Format(culture,
				"({0}{1} {2}){3} ({4}{5} {6})",
				ToolTipMagnitudeFormat.FormatDouble(startMagnitude),
				culture.TextInfo.ListSeparator,
				ToolTipMagnitudeFormat.FormatDouble(magnitude + startMagnitude),
				culture.TextInfo.ListSeparator,
				ToolTipPhaseFormat.FormatDouble(phase.StartAngle),
				culture.TextInfo.ListSeparator,
				ToolTipPhaseFormat.FormatDouble(phase.EndAngle));
		}

		/// <summary>
		/// Performs a hit test at the specified screen coordinates.
		/// </summary>
		/// <param name="x">The x-coordinate of the point to test.</param>
		/// <param name="y">The y-coordinate of the point to test.</param>
		/// <returns><see langword="true"/> if the point lies on the range or on the caption; <see langword="false"/> otherwise.</returns>
		public override bool HitTest(int x, int y)
		{
			bool result = false;
			if (HitData(x, y) || HitCaption(x, y))
			{
				result = true;
			}

			return result;
		}

		private bool HitData(double designX, double designY)
		{
			bool result = false;
			if (IsValid)
			{
				//Map the device coordinates to data domain coordinates
				double x = this.XAxis.DeviceDomain.Map(designX, this.XAxis.DataDomain) - this.Center.Real;
				double y = this.YAxis.DeviceDomain.Map(designY, this.YAxis.DataDomain) - this.Center.Imaginary;

				//Map data domain coordinates to device coordinates relative 
				//to the origin in the middle of plot area.
				double radius = MathInternal.CalculateDistance(new PointF((float)x, (float)y));

				// Y is negated so that the angle follows the same downward-y convention
				// DrawUtility uses for device points. The test is made relative to Center.
				double angle = DrawUtility.GetAngleAt(new PointF(0, 0), new PointF((float)x, (float)(-y)));

				double Rad = StartMagnitude;
				double radiusOffset = Magnitude;

				// Both radius bounds are strict, so a point exactly on the inner or outer circle
				// does not count as a hit.
				if (radius > Rad && radius < (Rad + radiusOffset))
				{
					if (m_phase.Contains((float)angle))
					{
						result = true;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Overridden. Gets a value indicating whether the state of this annotation is valid 
		/// for drawing. This is a read-only property.
		/// </summary>
		protected override bool IsValid
		{
			get
			{
				bool result = base.IsValid;
				if (result)
				{
					// The sum StartMagnitude + Magnitude is checked as well, because two finite
					// values can overflow to infinity when added.
					if (MathInternal.IsSpecialValue(StartMagnitude) || MathInternal.IsSpecialValue(StartMagnitude + Magnitude) ||
						MathInternal.IsSpecialValue(Phase.StartAngle) || MathInternal.IsSpecialValue(Phase.EndAngle))
					{
						return false;
					}
				}

				return result;
			}
		}

		private void CalculateRangedata()
		{
			// The corners are stored with the smaller angle first, so "StartPhase" always means
			// the lower angle whatever the sign of the sweep. For example, Arc(90, -45) has
			// EndAngle 45, and 45° becomes the start corner.
			if (this.Phase.StartAngle <= this.Phase.EndAngle)
			{
				this.StartMagnitudeStartPhase = ComplexDouble.FromPolar(this.StartMagnitude, MathInternal.ToRadians(this.Phase.StartAngle));
				this.StartMagnitudeEndPhase = ComplexDouble.FromPolar(this.StartMagnitude, MathInternal.ToRadians(this.Phase.EndAngle));

				this.EndMagnitudeStartPhase = ComplexDouble.FromPolar(this.StartMagnitude + this.Magnitude, MathInternal.ToRadians(this.Phase.StartAngle));
				this.EndMagnitudeEndPhase = ComplexDouble.FromPolar(this.StartMagnitude + this.Magnitude, MathInternal.ToRadians(this.Phase.EndAngle));
			}
			else if (this.Phase.StartAngle > this.Phase.EndAngle)
			{
				this.StartMagnitudeStartPhase = ComplexDouble.FromPolar(this.StartMagnitude, MathInternal.ToRadians(this.Phase.EndAngle));
				this.StartMagnitudeEndPhase = ComplexDouble.FromPolar(this.StartMagnitude, MathInternal.ToRadians(this.Phase.StartAngle));

				this.EndMagnitudeStartPhase = ComplexDouble.FromPolar(this.StartMagnitude + this.Magnitude, MathInternal.ToRadians(this.Phase.EndAngle));
				this.EndMagnitudeEndPhase = ComplexDouble.FromPolar(this.StartMagnitude + this.Magnitude, MathInternal.ToRadians(this.Phase.StartAngle));
			}
		}

		/// <summary>
		/// Creates the rectangle the plot area must be in to display the complex 
		/// annotation.
		/// </summary>
		/// <returns>The rect.</returns>
		private RectangleF CreateDesignBounds(Rectangle chartPlotArea)
		{
			double boundsLeft = 0;
			double boundsRight = 0;
			double boundsTop = 0;
			double boundsBottom = 0;

			//getting the max/min x coordinate and max/min y coordinate
			//from the start/end magnitude/phase endings.
			//This tells us the corners of the range.
			//Also need to take into account the origin of the range
			double rangeMaxWidth = MathInternal.Max(MathInternal.Max(EndMagnitudeEndPhase.Real, EndMagnitudeStartPhase.Real),
			   MathInternal.Max(StartMagnitudeEndPhase.Real, StartMagnitudeStartPhase.Real));
			double rangeMinWidth = MathInternal.Min(MathInternal.Min(EndMagnitudeEndPhase.Real, EndMagnitudeStartPhase.Real),
				MathInternal.Min(StartMagnitudeEndPhase.Real, StartMagnitudeStartPhase.Real));
			double rangeMaxHeight = MathInternal.Max(MathInternal.Max(EndMagnitudeEndPhase.Imaginary, EndMagnitudeStartPhase.Imaginary),
				MathInternal.Max(StartMagnitudeEndPhase.Imaginary, StartMagnitudeStartPhase.Imaginary));
			double rangeMinHeight = MathInternal.Min(MathInternal.Min(EndMagnitudeEndPhase.Imaginary, EndMagnitudeStartPhase.Imaginary),
				MathInternal.Min(StartMagnitudeEndPhase.Imaginary, StartMagnitudeStartPhase.Imaginary));

			//checking to see if the range crosses the x axis/y axis.
			//If it does, then the max width/height will be twice the radius
			//to make the bounds circular.
			if (this.Phase.Contains(0.0f))
				boundsRight = this.StartMagnitude + this.Magnitude;
			else
				boundsRight = rangeMaxWidth;
			if (this.Phase.Contains(90.0f))
				boundsTop = this.StartMagnitude + this.Magnitude;
			else
				boundsTop = rangeMaxHeight;
			if (this.Phase.Contains(180.0f))
				boundsLeft = -(this.StartMagnitude + this.Magnitude);
			else
				boundsLeft = rangeMinWidth;
			if (this.Phase.Contains(270.0f))
				boundsBottom = -(this.StartMagnitude + this.Magnitude);
			else
				boundsBottom = rangeMinHeight;

			PointF min = PointF.Empty;
			PointF max = PointF.Empty;

			// The bounds are worked out relative to the range origin and then shifted by Center
			// before being clamped against the plot area.
			this.CoerceAnnotationBounds(chartPlotArea,
				boundsLeft + this.Center.Real, boundsTop + this.Center.Imaginary,
				boundsRight + this.Center.Real, boundsBottom + this.Center.Imaginary, out min, out max);

			return RectangleInternal.FromPoints(min, max);
		}

		private static void World(PointF p1, PointF p2, float width, float length, out PointF tip, out PointF tail)
		{
			// OffsetLine needs a direction. When both points coincide there is none, so the points
			// are returned unchanged.
			if (p1 == p2)
			{
				tip = p1;
				tail = p2;
				return;
			}

			DrawUtility.OffsetLine(p1, p2, width, length, out tip, out tail);
		}

		private bool IsRangeVisible(Rectangle chartPlotArea)
		{
			using (Region rangeRegion = new Region(m_range))
			{
				if (rangeRegion.IsVisible(chartPlotArea))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// This function performs the layout functionality required for the arrow
		/// and the text string.
		/// </summary>
		/// <param name="layoutArgs">The graphics and client rectangle used for the layout.</param>
		internal override void Layout(LayoutArgs layoutArgs)
		{
			base.Layout(layoutArgs);

			// A new data manager is created on every layout. IsDirty reports only the base state
			// until the first layout has run.
			m_deviceDataManager = new MagnitudePhaseRangeAnnotationDeviceDataManager(this);

			Rectangle chartPlotArea = layoutArgs.ClientRectangle;
			Graphics g = layoutArgs.Graphics;

			if (this.CanMap)
			{
				CalculateRangedata();

				RectangleF bounds = CreateDesignBounds(chartPlotArea);
				if (!MathInternal.IsRangeBoundsSpecial(bounds))
				{
					ComputeDesignPath(chartPlotArea);
					// The design path has to be built before the visibility test, because
					// IsRangeVisible tests m_range. When the range is auto-hidden, the caption and
					// arrow layout is skipped and drawing is suppressed through m_visible.
					if (this.AutoHide && !IsRangeVisible(chartPlotArea))
					{
						m_visible = false;
						return;
					}

					m_visible = true;

					//Figures out the caption's size.
					CaptionSize = CalculateCaptionSize(g, Caption, CaptionVisible, CaptionFont);
					//first pass at caption bounds so that the arrow angle can be determined
					CenterPoint = MathInternal.GetCenterPoint(bounds);
					PointF temp = AnnotationElement.CalculateCaptionPoint(Object, chartPlotArea,
						CenterPoint, CaptionSize, CaptionAlignment, CaptionAngle);
					CaptionBounds = new RectangleF(temp, CaptionSize);


					ArrowTailPoint = CalculateArrowTailPoint(Object,
						CaptionBounds, CaptionAngle, ArrowTailAlignment);

					ArrowHeadPoint = this.CalculateArrowHeadPoint(Object,
						chartPlotArea, MathInternal.GetCenterPoint(CaptionBounds),
						this.ArrowHeadPosition, RangeLineWidth);

					PointF tip, tail;
					float length = 0.0f;

					// The arrow is pulled back by half the outline width plus one pixel, so its
					// head stops just outside the range border instead of on top of it.
					World(this.ArrowHeadPoint, this.ArrowTailPoint,
						-(RangeLineWidth / 2.0f) - 1, length, out tip, out tail);

					this.ArrowHeadPoint = tip;
					this.ArrowTailPoint = tail;

					VisibleArrowTailPoint = AnnotationElement.CalculateVisibleArrowTailPoint(
						tip, ArrowTailPoint, CaptionBounds, CaptionAngle);
				}
			}
		}

		private void ComputeDesignPath(Rectangle chartPlotArea)
		{
			m_range.Reset();

			float endAngle1;
			float endAngle2;
			float sweepAngle;
			CalculateArcBounds(chartPlotArea, out endAngle1, out endAngle2, out sweepAngle);

			RectangleF magnitudeCoordinates = GetRectFromCenter(chartPlotArea, this.StartMagnitude);
			RectangleF startMagnitudeRect = GetRectFromCenter(chartPlotArea, this.StartMagnitude + this.Magnitude);
			
			// If the outer radius maps to zero width or height, the path stays empty. Nothing is
			// drawn, and nothing is hit through this path.
			if (startMagnitudeRect.Height != 0 && startMagnitudeRect.Width != 0)
			{
				// The outer arc is traced in one direction and the inner arc in the opposite
				// direction. The two arcs then join into a single closed ring sector instead of
				// two crossing loops. Angles are negated because device y grows downward.
				m_range.AddArc(startMagnitudeRect, -endAngle1, sweepAngle);

				// A zero-size inner rectangle means a start radius of zero. GDI+ cannot add an arc
				// with an empty bounding box, so the inner edge falls back to a straight line
				// between the two inner corners.
				if (magnitudeCoordinates.Height != 0 && magnitudeCoordinates.Width != 0)
					m_range.AddArc(magnitudeCoordinates, -endAngle2, -sweepAngle);
				else
				{
					PointF dataPoint1 = MapDataPoint(chartPlotArea, this.StartMagnitudeStartPhase.Real + this.Center.Real, this.StartMagnitudeStartPhase.Imaginary + this.Center.Imaginary);
					PointF dataPoint2 = MapDataPoint(chartPlotArea, this.StartMagnitudeEndPhase.Real + this.Center.Real, this.StartMagnitudeEndPhase.Imaginary + this.Center.Imaginary);

					m_range.AddLine(dataPoint1, dataPoint2);
				}

				m_range.CloseFigure();
			}
		}

		private RectangleF GetRectFromCenter(Rectangle chartPlotArea, double radius)
		{
			double x = radius;
			double y = radius;
			// Inverting an axis flips the sign of its offset. This keeps dataPoint1 at the
			// top-left after mapping, so the size stays positive.
			if (this.XAxis.Inverted)
				x = -x;
			if (this.YAxis.Inverted)
				y = -y;
			PointF dataPoint1 = MapDataPoint(chartPlotArea, -x + this.Center.Real, y + this.Center.Imaginary);
			PointF dataPoint2 = MapDataPoint(chartPlotArea, x + this.Center.Real, -y + this.Center.Imaginary);

			SizeF size = new SizeF(dataPoint2.X - dataPoint1.X, dataPoint2.Y - dataPoint1.Y);

			return new RectangleF(dataPoint1, size);
		}

		private void CalculateArcBounds(Rectangle chartPlotArea, out float endAngle1, out float endAngle2, out float sweepAngle)
		{
			PointF point1, point2, point3, point4;

			point1 = this.GetDesignPoint(chartPlotArea, this.EndMagnitudeEndPhase);
			point2 = this.GetDesignPoint(chartPlotArea, this.EndMagnitudeStartPhase);


			point3 = this.GetDesignPoint(chartPlotArea, this.StartMagnitudeEndPhase);
			point4 = this.GetDesignPoint(chartPlotArea, this.StartMagnitudeStartPhase);


			// Each angle is taken along a radial edge, from its inner corner to its outer corner,
			// so it gives the direction of that edge in device space with the y axis pointing
			// down.
			endAngle1 = DrawUtility.GetAngleAt(point3, point1);

			endAngle2 = DrawUtility.GetAngleAt(point4, point2);

			// When the inner and outer end points map to the same device point (a zero radial
			// extent), no angle can be taken between them. Both angles are then measured from the
			// mapped origin instead.
			if (point1 == point3)
			{
				PointF center = GetDesignPoint(chartPlotArea, ComplexDouble.Zero);

				endAngle1 = DrawUtility.GetAngleAt(center, point1);
				endAngle2 = DrawUtility.GetAngleAt(center, point2);
			}
			// This assignment is always overwritten by the normalization below, so it does not
			// decide the sweep that is used.
			if (Math.Abs(this.Phase.SweepAngle) == 360F)
			{
				sweepAngle = 360F;
			}


			// Inverting one axis mirrors the ring, which swaps which edge is the leading one.
			// Inverting both axes swaps twice and restores the original order.
			if (this.XAxis.Inverted)
				MathInternal.Swap(ref endAngle1, ref endAngle2);

			if (this.YAxis.Inverted)
				MathInternal.Swap(ref endAngle1, ref endAngle2);

			// Sweep is the signed difference of the two end angles folded back into range; a full
			// circle would fold to zero, so an exact 360° sweep is restored right after this.
			sweepAngle = (float)MathInternal.NormalizeAngle(endAngle1 - endAngle2);

			if (Math.Abs(this.Phase.SweepAngle) == 360F)
				sweepAngle = 360F;


		}

		private PointF GetDesignPoint(Rectangle chartPlotArea, ComplexDouble complex)
		{
			double plotAreaWidthData, plotAreaHeightData;

			plotAreaWidthData = this.XAxis.Range.Interval;
			plotAreaHeightData = this.YAxis.Range.Interval;

			// An unbounded axis interval is clamped to MaxValue so that the division yields zero
			// instead of NaN from infinity arithmetic.
			if (plotAreaWidthData == double.PositiveInfinity)
			{
				plotAreaWidthData = double.MaxValue;
			}
			if (plotAreaHeightData == double.PositiveInfinity)
			{
				plotAreaHeightData = double.MaxValue;
			}


			float dataPointX = GraphicsInternal.ConvertToSingle((complex.Real * chartPlotArea.Width) / plotAreaWidthData);
			// The imaginary part is negated because screen y increases downward. The result is an
			// offset from the origin, not an absolute device position.
			float dataPointY = GraphicsInternal.ConvertToSingle((-complex.Imaginary * chartPlotArea.Height) / plotAreaHeightData);

			if (this.XAxis.Inverted)
				dataPointX = -dataPointX;
			if (this.YAxis.Inverted)
				dataPointY = -dataPointY;

			return new PointF(dataPointX, dataPointY);
		}
		protected override void DrawAnnotation(Graphics graphics, Rectangle bounds, bool beforePlot)
		{
			if (this.IsValid)
			{
				if (this.IsVisible)
				{
					// The caption size is rounded to whole pixels for the draw arguments. The
					// layout itself keeps the fractional size.
					Size roundedSize = new Size(Convert.ToInt32(this.CaptionSize.Width), Convert.ToInt32(this.CaptionSize.Height));
					MagnitudePhaseRangeAnnotationDrawArgs magnitudePhaseRangeDrawArgs = new MagnitudePhaseRangeAnnotationDrawArgs(
						this.Object as MagnitudePhaseRangeAnnotation, ComplexRangeAnnotationPart.Range, ArrowHeadPoint, ArrowTailPoint, CaptionBounds.Location, roundedSize, this.CaptionAngle);
					ComponentDrawArgsInternal dataArgs = new ComponentDrawArgsInternal(graphics, bounds, magnitudePhaseRangeDrawArgs);

					// Each part (range, arrow, caption) gets its own pre-draw callback. A true
					// return skips only that part's default drawing and its post-draw callback.
					// The same args object is reused with Part changed between the calls.
					if (!this.InternalPreDraw(dataArgs))
					{
						this.DrawRange(graphics, bounds, beforePlot);
						this.InternalPostDraw(dataArgs);
					}

					magnitudePhaseRangeDrawArgs.Part = ComplexRangeAnnotationPart.Arrow;

					if (!this.InternalPreDraw(dataArgs))
					{
						this.DrawArrow(graphics, beforePlot);
						this.InternalPostDraw(dataArgs);
					}

					magnitudePhaseRangeDrawArgs.Part = ComplexRangeAnnotationPart.Caption;

					if (!this.InternalPreDraw(dataArgs))
					{
						this.DrawCaption(graphics, beforePlot);
						this.InternalPostDraw(dataArgs);
					}
				}
			}
		}

		/// <summary>
		/// Renders the shape representing the data value of the event
		/// that is associated with this icon.
		/// </summary>
		/// <param name="graphics">The <see cref="Graphics"/> used to draw
		/// the annotation.</param>
		/// <param name="bounds">The bounds of the data area the element is to be drawn in.</param>
		/// <param name="beforePlot">Specifies whether the annotation should be drawn 
		///  before the plot or not.</param>
		private void DrawRange(Graphics graphics, Rectangle bounds, bool beforePlot)
		{
			// The same range is offered on both passes. It is drawn on the pre-plot pass for
			// BelowPlot and on the post-plot pass for AbovePlot.
			if ((!beforePlot && this.RangeZOrder == AnnotationZOrder.AbovePlot) ||
				(beforePlot && this.RangeZOrder == AnnotationZOrder.BelowPlot))
			{
				this.DrawRange(graphics, bounds);
			}
		}

		/// <summary>
		/// Draws the range for the annotation.
		/// </summary>
		/// <param name="graphics">The <see cref="System.Drawing.Graphics"/> used to draw.</param>
		/// <param name="bounds">The <see cref="Rectangle"/> to draw within</param>
		private void DrawRange(Graphics graphics, Rectangle bounds)
		{
			using (Brush brush = this.RangeFillStyle.CreateValidBrush(this,
				new FillStyleDrawArgs(bounds, this.RangeFillColor, GraphicsInternal.GetFillStyleBackColor(this.RangeFillColor))))
			using (Pen pen = this.RangeLineStyle.CreateValidPen(this,
				new LineStyleDrawArgs(this.RangeLineColor, this.RangeLineWidth)))
			{
				// The fill is drawn before the outline so the border stays visible on top of the
				// interior.
				graphics.FillPath(brush, m_range);
				graphics.DrawPath(pen, m_range);
			}
		}
		private PointF CalculateArrowHeadPoint(object obj, Rectangle chartPlotArea, PointF caption,
		   ComplexArrowHeadPosition complexHeadShapeFilled, float arrowWidth)
		{
			PointF arrowTailPoint = this.ArrowTailPoint;
			ComplexDouble complex = ComplexDouble.Zero;
			PointF dataPoint = PointF.Empty;
			float maxArrowLength;
			switch (complexHeadShapeFilled)
			{
				case ComplexArrowHeadPosition.ComplexData:
					complex = ComplexDouble.FromPolar(ArrowHeadMagnitude, MathInternal.ToRadians(ArrowHeadPhase));
					break;

				// The caption centre is turned into data coordinates relative to Center. The head
				// is then aimed at the nearest part of the range.
				case ComplexArrowHeadPosition.ShapeBounds:
					//This is the device location in relation to the origin of the range.
					//Need to Map the device coordinates to data coordinates and then 
					//map from the new origin's center to the origin of the range.
					double datax = this.XAxis.DeviceDomain.Map(caption.X, this.XAxis.DataDomain);
					double datay = this.YAxis.DeviceDomain.Map(caption.Y, this.YAxis.DataDomain);

					ComplexDouble location = new ComplexDouble(datax, datay);

					location.Real = location.Real - this.Center.Real;
					location.Imaginary = location.Imaginary - this.Center.Imaginary;

					//This is the angle associated with the location of the caption.
					double angle = MathInternal.ToDegrees(location.Phase);

					//if this location is not within the phase range, then we need to 
					//draw to the nearest point in the phase range
					if (!Phase.Contains((float)angle))
					{
						complex = GetMinimumDistPoint(location);
					}
					//if it is within the phase range, need to check if it is within the 
					//magnitude range as well.
					else
					{
						double magnitude = 0.0;
						// Inside the phase range, the head goes to whichever circle is radially
						// closer. For example, a caption at radius 4.2 with start 3 and extent 2
						// snaps to radius 5.
						if (Math.Abs(location.Magnitude - StartMagnitude) < Math.Abs(location.Magnitude - (StartMagnitude + Magnitude)))
						{
							//distance between location and the start magnitude is smaller, 
							//so use start magnitude
							magnitude = StartMagnitude;
						}
						else
						{
							//distance between location and the start magnitude + magnitude 
							//is smaller, so use that value
							magnitude = StartMagnitude + Magnitude;
						}

						complex = ComplexDouble.FromPolar(magnitude, MathInternal.ToRadians(angle));
					}
					// Corners and arc points are computed about the range origin, so Center is
					// added back before mapping to the device.
					complex.Real = complex.Real + this.Center.Real;
					complex.Imaginary = complex.Imaginary + this.Center.Imaginary;
					break;
			}

			dataPoint = MapDataPoint(chartPlotArea, complex.Real, complex.Imaginary);

			maxArrowLength = 0;
			World(dataPoint, arrowTailPoint, -(arrowWidth / 2.0f) - 1, maxArrowLength,
				out dataPoint, out arrowTailPoint);

			return dataPoint;
		}

		private ComplexDouble GetMinimumDistPoint(ComplexDouble complex)
		{
			//there are 4 points to check against, the 4 corners of the range.
			int arraySize = 4;
			double[] x_array = new double[arraySize];
			double[] y_array = new double[arraySize];

			x_array[0] = StartMagnitudeStartPhase.Real;
			y_array[0] = StartMagnitudeStartPhase.Imaginary;

			x_array[1] = StartMagnitudeEndPhase.Real;
			y_array[1] = StartMagnitudeEndPhase.Imaginary;

			x_array[2] = EndMagnitudeStartPhase.Real;
			y_array[2] = EndMagnitudeStartPhase.Imaginary;

			x_array[3] = EndMagnitudeEndPhase.Real;
			y_array[3] = EndMagnitudeEndPhase.Imaginary;

			//the index of the closest point is returned, using that index, can retreive
			//the closest point from the x_array and y_array.
			int index = 0;
			// Ties and the returned index follow CalculateMinimumDistance. Index 0 is the start
			// value if the call leaves it unchanged.
			MathInternal.CalculateMinimumDistance(x_array, y_array, complex.Real, complex.Imaginary, out index);
			return new ComplexDouble(x_array[index], y_array[index]);
		}

		protected override void CopyTo(ControlElement clone)
		{
			base.CopyTo(clone);

			MagnitudePhaseRangeAnnotationElement elem =
			  clone as MagnitudePhaseRangeAnnotationElement;
			// Cached geometry (the path, corners and visibility) is not copied. A clone must be
			// laid out again before it can draw or hit test.
			elem.m_startMagnitude = m_startMagnitude;
			elem.m_magnitude = m_magnitude;
			elem.m_phase = m_phase;
			elem.m_autoHide = m_autoHide;
			elem.m_rangeFillColor = m_rangeFillColor;
			elem.m_rangeFillStyle = m_rangeFillStyle;
			elem.m_rangeLineColor = m_rangeLineColor;
			elem.m_rangeLineStyle = m_rangeLineStyle;
			elem.m_rangeLineWidth = m_rangeLineWidth;
			elem.m_arrowHeadPosition = m_arrowHeadPosition;
			elem.m_zOrder = m_zOrder;
			elem.m_toolTipMagnitudeFormat = m_toolTipMagnitudeFormat;
			elem.m_toolTipPhaseFormat = m_toolTipPhaseFormat;
			elem.m_arrowHeadMagnitude = m_arrowHeadMagnitude;
			elem.m_arrowHeadPhase = m_arrowHeadPhase;
			elem.m_center = m_center;
		}

		public override bool ShouldSerializeValue(object propertyKey)
		{
			if (propertyKey == PropertyStartMagnitude)
			{
				return StartMagnitude != DefaultStartMagnitude;
			}
			if (propertyKey == PropertyMagnitude)
			{
				return Magnitude != DefaultMagnitude;
			}
			if (propertyKey == PropertyPhase)
			{
				// This uses operator inequality, while the Phase setter uses Equals. Both must
				// agree for Arc.
				return Phase != DefaultPhase;
			}
			if (propertyKey == PropertyAutoHide)
			{
				// The default for AutoHide is false, so it is serialized only when true.
				return AutoHide;
			}
			if (propertyKey == PropertyRangeFillColor)
			{
				return RangeFillColor != DefaultRangeFillColor;
			}
			if (propertyKey == PropertyRangeFillStyle)
			{
				return RangeFillStyle != DefaultRangeFillStyle;
			}
			if (propertyKey == PropertyRangeLineColor)
			{
				return RangeLineColor != DefaultRangeLineColor;
			}
			if (propertyKey == PropertyRangeLineStyle)
			{
				return RangeLineStyle != DefaultRangeLineStyle;
			}
			if (propertyKey == PropertyRangeLineWidth)
			{
				return RangeLineWidth != DefaultRangeLineWidth;
			}
			if (propertyKey == PropertyArrowHeadPosition)
			{
				return ArrowHeadPosition != DefaultArrowHeadPosition;
			}
			if (propertyKey == PropertyRangeZOrder)
			{
				return RangeZOrder != DefaultZOrder;
			}
			if (propertyKey == PropertyToolTipMagnitudeFormat)
			{
				// FormatString is compared with Equals because the defaults are separate
				// instances, which reference inequality could not match.
				return ToolTipMagnitudeFormat.Equals(DefaultToolTipMagnitudeFormat) == false;
			}
			if (propertyKey == PropertyToolTipPhaseFormat)
			{
				return ToolTipPhaseFormat.Equals(DefaultToolTipPhaseFormat) == false;
			}
			if (propertyKey == PropertyArrowHeadMagnitude)
			{
				return ArrowHeadMagnitude != DefaultArrowHeadMagnitude;
			}
			if (propertyKey == PropertyArrowHeadPhase)
			{
				return ArrowHeadPhase != DefaultArrowHeadPhase;
			}
			if (propertyKey == PropertyCenter)
			{
				// Center defaults to the origin. A centred range therefore serializes nothing for
				// this key.
				return Center != s_defaultCenter;
			}

			//call into the base class here
			return base.ShouldSerializeValue(propertyKey);
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
			Justification = "Each call to ResetValue has low complexity.")]
		public override void ResetValue(object propertyKey)
		{
			if (propertyKey == PropertyStartMagnitude)
			{
				this.StartMagnitude = DefaultStartMagnitude;
			}
			else if (propertyKey == PropertyMagnitude)
			{
				Magnitude = DefaultMagnitude;
			}
			else if (propertyKey == PropertyPhase)
			{
				Phase = DefaultPhase;
			}
			else if (propertyKey == PropertyAutoHide)
			{
				AutoHide = false;
			}
			else if (propertyKey == PropertyRangeFillColor)
			{
				RangeFillColor = DefaultRangeFillColor;
			}
			else if (propertyKey == PropertyRangeFillStyle)
			{
				RangeFillStyle = DefaultRangeFillStyle;
			}
			else if (propertyKey == PropertyRangeLineColor)
			{
				RangeLineColor = DefaultRangeLineColor;
			}
			else if (propertyKey == PropertyRangeLineStyle)
			{
				RangeLineStyle = DefaultRangeLineStyle;
			}
			else if (propertyKey == PropertyRangeLineWidth)
			{
				RangeLineWidth = DefaultRangeLineWidth;
			}
			else if (propertyKey == PropertyArrowHeadPosition)
			{
				ArrowHeadPosition = DefaultArrowHeadPosition;
			}
			else if (propertyKey == PropertyRangeZOrder)
			{
				RangeZOrder = DefaultZOrder;
			}
			else if (propertyKey == PropertyToolTipMagnitudeFormat)
			{
				ToolTipMagnitudeFormat = DefaultToolTipMagnitudeFormat;
			}
			else if (propertyKey == PropertyToolTipPhaseFormat)
			{
				ToolTipPhaseFormat = DefaultToolTipPhaseFormat;
			}
			else if (propertyKey == PropertyArrowHeadMagnitude)
			{
				ArrowHeadMagnitude = DefaultArrowHeadMagnitude;
			}
			else if (propertyKey == PropertyArrowHeadPhase)
			{
				ArrowHeadPhase = DefaultArrowHeadPhase;
			}
			else if (propertyKey == PropertyCenter)
			{
				Center = s_defaultCenter;
			}
			else
			{
				base.ResetValue(propertyKey);
			} // if //
		} // ResetValue()

		#endregion
	} // MagnitudePhaseRangeAnnotationElement
} // namespace NationalInstruments.UI.Internal
