/*
 * Models a circle of a set radius (Magnitude) around a complex Center on an XY graph, and turns it
 * into device geometry, hit tests and drawing. Each public setter stores its value and raises
 * change notices only when the value differs. Layout then maps the circle's data extent to a
 * device rectangle, decides visibility under AutoHide and places the caption and arrow points;
 * DrawAnnotation and HitTest read those results afterward. Layout also takes a snapshot for the
 * device data manager, which IsDirty checks together with the base flag. CopyTo,
 * ShouldSerializeValue and ResetValue cover the same eleven stored properties.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms.Design;
using System.Windows.Forms.Layout;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class MagnitudeCircleAnnotationElement : XYAnnotationElement, ICloneable
    {
        internal const double DefaultMagnitude = 2;
        /// <summary>
        /// Numeric format with "G5", used only by FormatDataToolTip.
        /// </summary>
        private static readonly FormatString DefaultToolTipMagnitudeFormat = new FormatString(FormatStringMode.Numeric, "G5");
        private static readonly Color DefaultCircleLineColor = Color.White;
        private static readonly LineStyle DefaultCircleLineStyle = LineStyle.Solid;
        private static readonly float DefaultCircleLineWidth = 1.0F;
        private static readonly ComplexArrowHeadPosition DefaultArrowHeadPosition = ComplexArrowHeadPosition.ShapeBounds;
        private static readonly AnnotationZOrder DefaultCircleZOrder = AnnotationZOrder.BelowPlot;
        private static readonly float DefaultArrowHeadPhase = 0F;
        private static readonly double DefaultArrowHeadMagnitude = 2;
        private static readonly bool DefaultAutoHide = false;
        private static readonly ComplexDouble DefaultCenter = new ComplexDouble(0, 0);

        #region MagnitudeCircleAnnotationElement PropertyKeys
        /// <summary>
        /// These keys name properties in OnPropertyChanged, ShouldSerializeValue and ResetValue.
        /// Those methods compare keys with == on object, which is reference equality, so callers
        /// must pass these exact instances.
        /// </summary>
        public static readonly PropertyKey PropertyMagnitude = new PropertyKey("Magnitude");
        public static readonly PropertyKey PropertyAutoHide = new PropertyKey("AutoHide");
        public static readonly PropertyKey PropertyCircleLineColor = new PropertyKey("CircleLineColor");
        public static readonly PropertyKey PropertyCircleLineStyle = new PropertyKey("CircleLineStyle");
        public static readonly PropertyKey PropertyCircleLineWidth = new PropertyKey("CircleLineWidth");
        public static readonly PropertyKey PropertyArrowHeadPosition = new PropertyKey("ArrowHeadPosition");
        public static readonly PropertyKey PropertyCircleZOrder = new PropertyKey("CircleZOrder");
        public static readonly PropertyKey PropertyToolTipMagnitudeFormat = new PropertyKey("ToolTipMagnitudeFormat");
        public static readonly PropertyKey PropertyArrowHeadPhase = new PropertyKey("ArrowHeadPhase");
        public static readonly PropertyKey PropertyArrowHeadMagnitude = new PropertyKey("ArrowHeadMagnitude");
        public static readonly PropertyKey PropertyCenter = new PropertyKey("Center");
        #endregion

        private double m_magnitude = DefaultMagnitude;
        private bool m_autoHide = DefaultAutoHide;
        private Color m_circleLineColor = DefaultCircleLineColor;
        private LineStyle m_circleLineStyle = DefaultCircleLineStyle;
        private float m_circleLineWidth = DefaultCircleLineWidth;
        private ComplexArrowHeadPosition m_arrowHeadPosition = DefaultArrowHeadPosition;
        private AnnotationZOrder m_circleZOrder = DefaultCircleZOrder;
        private double m_arrowHeadMagnitude = DefaultArrowHeadMagnitude;
        private float m_arrowHeadPhase = DefaultArrowHeadPhase;
        private FormatString m_toolTipMagnitudeFormat = DefaultToolTipMagnitudeFormat;
        private ComplexDouble m_center = DefaultCenter;
        /// <summary>
        /// Device rectangle holding the circle, rounded from CalculateAnnotationBounds during
        /// Layout. It stays empty until the first layout that can map; drawing and IsInEllipseR
        /// read it.
        /// </summary>
        private Rectangle m_annotationRangeBounds = Rectangle.Empty;
        /// <summary>
        /// Starts true and is changed only by the AutoHide branch of Layout. Layout's early returns
        /// leave the previous value in place.
        /// </summary>
        private bool m_isVisible = true;
        /// <summary>
        /// Null until the first Layout, which replaces it every time. While it is null, IsDirty
        /// falls back to the base flag alone.
        /// </summary>
        private MagnitudeCircleAnnotationDeviceDataManager m_dirtyManager = null;
        
        public MagnitudeCircleAnnotationElement(object obj) : base(obj)
        {
        }
        
        protected override ControlElement CreateClone()
        {
            return new MagnitudeCircleAnnotationElement(this);
        }

        #region Public Properties
        
        /// <summary>
        /// True when the snapshot from the last Layout differs from current state, or when the base
        /// reports dirty. The snapshot is asked first and the base is skipped once that check is
        /// already true.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                bool dirty = false;
                if (m_dirtyManager != null) dirty = m_dirtyManager.IsDirty(this);
                if (!dirty) dirty = base.IsDirty;
                return dirty;
            }
        }

        /// <summary>
        /// Result of the last Layout's AutoHide test; HitTest and DrawAnnotation both refuse to act
        /// when it is false.
        /// </summary>
        private bool IsVisible
        {
            get { return m_isVisible; }
        }

        public ComplexDouble Center
        {
            get
            {
                return m_center;
            }
            set
            {
                // As in the other setters, an equal value raises no notices. A change raises
                // OnAppearanceChanged before OnPropertyChanged.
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
            get
            {
                return m_magnitude;
            }
            set
            {
                // No range check is applied. Because NaN != NaN, assigning NaN raises notices on
                // every call, and IsValid then rejects the magnitude if
                // MathInternal.IsSpecialValue flags it.
                if (m_magnitude != value)
                {
                    m_magnitude = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyMagnitude);
                }
            }
        }
               
        /// <summary>
        /// When true, Layout hides the whole annotation unless the circle's outline reaches into
        /// the client rectangle.
        /// </summary>
        public bool AutoHide
        {
            get
            {
                return m_autoHide;
            }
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
        
        private Rectangle AnnotationRangeBounds
        {
            get
            {
                return m_annotationRangeBounds;
            }
            set
            {
                m_annotationRangeBounds = value;
            }
        }
        
        public Color CircleLineColor
        {
            get
            {
                return m_circleLineColor;
            }
            set
            {
                if (m_circleLineColor != value)
                {
                    m_circleLineColor = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCircleLineColor);
                }
            }
        }
        
        public LineStyle CircleLineStyle
        {
            get
            {
                return m_circleLineStyle;
            }
            set
            {
                if (m_circleLineStyle != value)
                {
                    m_circleLineStyle = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCircleLineStyle);
                }
            }
        }
        
        public float CircleLineWidth
        {
            get
            {
                return m_circleLineWidth;
            }
            set
            {
                if (m_circleLineWidth != value)
                {
                    m_circleLineWidth = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCircleLineWidth);
                }
            }
        }
        
        public AnnotationZOrder CircleZOrder
        {
            get
            {
                return m_circleZOrder;
            }
            set
            {
                if (m_circleZOrder != value)
                {
                    m_circleZOrder = value;
                    OnAppearanceChanged();
                    OnPropertyChanged(PropertyCircleZOrder);
                }
            }
        }
        
        public ComplexArrowHeadPosition ArrowHeadPosition
        {
            get
            {
                return m_arrowHeadPosition;
            }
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
        
        public double ArrowHeadMagnitude
        {
            get
            {
                return m_arrowHeadMagnitude;
            }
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
            get
            {
                return m_arrowHeadPhase;
            }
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

        public FormatString ToolTipMagnitudeFormat
        {
            get
            {
                return m_toolTipMagnitudeFormat;
            }
            // Unlike the other setters, this one raises no appearance change, because the value
            // only affects the text built by FormatDataToolTip.
            set
            {
                if (m_toolTipMagnitudeFormat != value)
                {
                    m_toolTipMagnitudeFormat = value;
                    OnPropertyChanged(PropertyToolTipMagnitudeFormat);
                }
            }
        }
        
        #endregion
        
        #region Public Methods
        /// <summary>
        /// Puts the formatted magnitude inside parentheses, using the current thread's culture for
        /// the outer format.
        /// </summary>
        public string FormatDataToolTip(double magnitude)
        {
            return string.Format(System.Threading.Thread.CurrentThread.CurrentCulture, "({0})", ToolTipMagnitudeFormat.FormatDouble(magnitude));
        }

        #endregion

        #region Layout
        /// <summary>
        /// Returns false when the last layout hid the annotation. Otherwise the circle outline is
        /// tested before the caption.
        /// </summary>
        public override bool HitTest(int x, int y)
        {
            if (!IsVisible)
                return false;
            if (HitAnnotation(x, y))
                return true;
            if (HitCaption(x, y))
                return true;
            return false;
        }

        /// <summary>
        /// Maps the device point back into data units and measures its distance from Center; it is
        /// a hit when that distance lies within 0.2 of Magnitude. Example: with Magnitude 2 and
        /// Center 0, a point mapping to (1.9, 0) gives |1.9 - 2| = 0.1, a hit, while (2.3, 0) gives
        /// 0.3, a miss. The band is in data units, so its width on screen changes with axis scale.
        /// </summary>
        private bool HitAnnotation(double x, double y)
        {
            if (!IsValid) return false;
            double tempX = XAxis.DeviceDomain.Map(x, XAxis.DataDomain);
            double tempY = YAxis.DeviceDomain.Map(y, YAxis.DataDomain);
            double checkingMagnitude = MathInternal.CalculateDistance(new PointF((float) (tempX - Center.Real), (float) (tempY - Center.Imaginary)));
            //The error band is the plus/minus zone for the hit-testing.
            double errorBand = 0.2;
            if (Math.Abs(checkingMagnitude - m_magnitude) < errorBand)
                return true;
            return false;
        }

        /// <summary>
        /// Adds one condition to the base check: a Magnitude flagged by MathInternal.IsSpecialValue
        /// makes the element invalid, which stops hit testing and drawing.
        /// </summary>
        protected override bool IsValid
        {
            get
            {
                bool valid = base.IsValid;
                if (valid && MathInternal.IsSpecialValue(m_magnitude))
                    return false;
                return valid;
            }
        }
  
        /// <summary>
        /// Builds the circle's bounding square in data units as Center plus or minus Magnitude on
        /// each axis. Example: Magnitude 2 and Center (1, -1) give x from -1 to 3 and y from -3 to
        /// 1, so data top-left is (-1, 1) and bottom-right is (3, -3). Once mapped, the rectangle
        /// is square in pixels only if both axes have the same scale.
        /// </summary>
        private RectangleF CalculateAnnotationBounds(Rectangle clientRectangle)
        {
            double xMaxDataValueMagnitude = Magnitude + Center.Real;
            double xMinDataValueMagnitude = -Magnitude + Center.Real;
            double yMaxDataValueMagnitude = Magnitude + Center.Imaginary;
            double yMinDataValueMagnitude = -Magnitude + Center.Imaginary;
            PointF topLeftDevicePoint = PointF.Empty;
            PointF bottomRightDevicePoint = PointF.Empty;
            CoerceAnnotationBounds(clientRectangle, xMinDataValueMagnitude, yMaxDataValueMagnitude, xMaxDataValueMagnitude, yMinDataValueMagnitude, out topLeftDevicePoint, out bottomRightDevicePoint);
            return RectangleInternal.FromPoints(topLeftDevicePoint, bottomRightDevicePoint);
        }
        
        /// <summary>
        /// A line of zero length has no direction, so its points come back unchanged rather than
        /// going to DrawUtility.OffsetLine.
        /// </summary>
        private static void OffsetLineFromTail(PointF origFrom, PointF origTo, float size, float adjust, out PointF from, out PointF to)
        {
            if (origFrom == origTo)
            {
                from = origFrom;
                to = origTo;
                return;
            }
            DrawUtility.OffsetLine(origFrom, origTo, size, adjust, out from, out to);
        }

        /// <summary>
        /// True when the circle's outline passes through the given rectangle. An ellipse is convex,
        /// so when all four corners lie inside it, the whole rectangle is inside and no outline
        /// shows, which returns false. Otherwise the rectangle is tested for any overlap with the
        /// ellipse region. The half axes use integer division, so a width of 101 gives 50.
        /// </summary>
        private bool IsInEllipseR(Rectangle rectangle)
        {
            int major = AnnotationRangeBounds.Width / 2;
            int minor = AnnotationRangeBounds.Height / 2;
            Point centerPoint = new Point(AnnotationRangeBounds.X + major, AnnotationRangeBounds.Y + minor);
            Point topLeftPoint = new Point(rectangle.X, rectangle.Y);
            Point topRightPoint = new Point(rectangle.X + rectangle.Width, rectangle.Y);
            Point botRightPoint = new Point(rectangle.X + rectangle.Width, rectangle.Y + rectangle.Height);
            Point botLeftPoint = new Point(rectangle.X, rectangle.Y + rectangle.Height);
            // If a half axis is zero, the division gives infinity or NaN, both of which compare
            // false. The region test then decides.
            if (PointInEllipse(topLeftPoint, centerPoint, major, minor) &&
                PointInEllipse(topRightPoint, centerPoint, major, minor) &&
                PointInEllipse(botRightPoint, centerPoint, major, minor) &&
                PointInEllipse(botLeftPoint, centerPoint, major, minor))
                return false;
            using (GraphicsPath ellipsePath = new GraphicsPath())
            {
                ellipsePath.AddArc(AnnotationRangeBounds, 0, 360);
                using (Region drawingRegion = new Region(ellipsePath))
                {
                     // Region.IsVisible is true when any part of the rectangle lies in the region.
                     // A circle that fully encloses the client area therefore gets false from the
                     // corner test above, while one that lies entirely outside it gets false here.
                     if (drawingRegion.IsVisible(rectangle))
                         return true;
                     return false;
                }
            }
        }
        
        /// <summary>
        /// Uses the ellipse equation dx²/a² + dy²/b² ≤ 1. Example: with center (0, 0), a = 4 and b
        /// = 2, the point (2, 1) gives 4/16 + 1/4 = 0.5, which is inside; the point (4, 2) gives 1
        /// + 1 = 2, which is outside.
        /// </summary>
        private static bool PointInEllipse(Point checkingPoint, Point centerPoint, int major, int minor)
        {
            double distance = Math.Pow(checkingPoint.X - centerPoint.X, 2) / Math.Pow(major, 2) + Math.Pow(checkingPoint.Y - centerPoint.Y, 2) / Math.Pow(minor, 2);
            if (distance <= 1) return true;
            return false;
        }
        
        internal override void Layout(LayoutArgs layoutArgs)
        {
            base.Layout(layoutArgs);
            // The snapshot is taken before the CanMap check, so IsDirty compares against this
            // layout's values even when mapping fails.
            m_dirtyManager = new MagnitudeCircleAnnotationDeviceDataManager(this);
            Rectangle bounds = layoutArgs.ClientRectangle;
            Graphics g = layoutArgs.Graphics;
            if (!CanMap) return;
            RectangleF annotationBounds = CalculateAnnotationBounds(bounds);
            // The bounds are stored before the special-value check, and InternalDrawCircle uses
            // them as they are.
            AnnotationRangeBounds = Rectangle.Round(annotationBounds);
            // Returning here keeps the caption, arrow and visibility results from the previous
            // layout.
            if (MathInternal.IsRangeBoundsSpecial(annotationBounds)) return;

            if (AutoHide && !IsInEllipseR(bounds))
            {
                m_isVisible = false;
                return;
            }
            m_isVisible = true;

            // Calculate the Caption size
            CaptionSize = AnnotationElement.CalculateCaptionSize(g, Caption, CaptionVisible, CaptionFont);
            
            // calculate the shape center position
            CenterPoint = MathInternal.GetCenterPoint(annotationBounds);
            PointF captionPosition = AnnotationElement.CalculateCaptionPoint(Object, bounds, CenterPoint, CaptionSize, CaptionAlignment, CaptionAngle);
            CaptionBounds = new RectangleF(captionPosition, CaptionSize);
            // The tail must be set before the next line, because CalculateArrowHeadPoint reads
            // ArrowTailPoint.
            ArrowTailPoint = AnnotationElement.CalculateArrowTailPoint(Object, CaptionBounds, CaptionAngle, ArrowTailAlignment);
            ArrowHeadPoint = CalculateArrowHeadPoint(Object, bounds, MathInternal.GetCenterPoint(CaptionBounds), ArrowHeadPosition, CircleLineWidth);
            PointF resultArrowHeadPoint;
            PointF resultArrowTailPoint;
            float adjust = 0;
            // Moves the head along the head-to-tail line by -(CircleLineWidth / 2) - 1 through
            // DrawUtility.OffsetLine and takes the tail back from the same call. The visible tail
            // below is derived from these final points.
            OffsetLineFromTail(ArrowHeadPoint, ArrowTailPoint, -(CircleLineWidth / 2) - 1, adjust, out resultArrowHeadPoint, out resultArrowTailPoint);
            ArrowHeadPoint = resultArrowHeadPoint;
            ArrowTailPoint = resultArrowTailPoint;
            VisibleArrowTailPoint = AnnotationElement.CalculateVisibleArrowTailPoint(resultArrowHeadPoint, ArrowTailPoint, CaptionBounds, CaptionAngle);
        }
        
        #endregion

        #region Rendering

        /// <summary>
        /// Each of the three parts (circle, arrow and caption) gets its own InternalPreDraw and
        /// InternalPostDraw pair around one shared args object whose Part changes between them. A
        /// true result from InternalPreDraw skips that part's drawing and its post-draw call. The
        /// beforePlot flag tells the circle which pass it is in.
        /// </summary>
        protected override void DrawAnnotation(Graphics graphics, Rectangle bounds, bool beforePlot)
        {
            if (IsValid && IsVisible)
            {
                // Convert.ToInt32 on a float rounds to the nearest integer, and ties go to the
                // even value, so 10.5 becomes 10.
                Size captionSize = new Size(Convert.ToInt32(CaptionSize.Width), Convert.ToInt32(CaptionSize.Height));
                MagnitudeCircleAnnotationDrawArgs drawArgs = new MagnitudeCircleAnnotationDrawArgs(Object as MagnitudeCircleAnnotation, MagnitudeCircleAnnotationPart.Circle,
                    ArrowHeadPoint, ArrowTailPoint, CaptionBounds.Location, captionSize, CaptionAngle);
                ComponentDrawArgsInternal newArgs = new ComponentDrawArgsInternal(graphics, bounds, drawArgs);
                if (!InternalPreDraw(newArgs))
                {
                    DrawCircle(graphics, bounds, beforePlot);
                    InternalPostDraw(newArgs);
                }
                drawArgs.Part = MagnitudeCircleAnnotationPart.Arrow;
                if (!InternalPreDraw(newArgs))
                {
                    DrawArrow(graphics, beforePlot);
                    InternalPostDraw(newArgs);
                }
                drawArgs.Part = MagnitudeCircleAnnotationPart.Caption;
                if (!InternalPreDraw(newArgs))
                {
                    DrawCaption(graphics, beforePlot);
                    InternalPostDraw(newArgs);
                }
            }
            return;
        }

        private void DrawCircle(Graphics graphics, Rectangle bounds, bool beforePlot)
        {
            // && binds tighter than ||, so the circle is drawn after the plot for AbovePlot or
            // before it for BelowPlot. Any other order value is never drawn here.
            if (!beforePlot && CircleZOrder == AnnotationZOrder.AbovePlot || beforePlot && CircleZOrder == AnnotationZOrder.BelowPlot)
            {
                InternalDrawCircle(graphics, bounds);
            }
        }
        
        private void InternalDrawCircle(Graphics graphics, Rectangle bounds)
        {
            // The pen is disposed when the using block ends. Drawing into AnnotationRangeBounds
            // yields an ellipse whenever the axis scales differ.
            using (Pen pen = CircleLineStyle.CreateValidPen(this, new LineStyleDrawArgs(CircleLineColor, CircleLineWidth)))
            {
                graphics.DrawEllipse(pen, AnnotationRangeBounds);
            }
        }

        /// <summary>
        /// ComplexData places the head at the polar point (ArrowHeadMagnitude, ArrowHeadPhase),
        /// with the phase converted by ToRadians and measured from the data origin, not from
        /// Center. ShapeBounds places it on the circle in the direction of the caption's center as
        /// seen from Center. Example: Center (1, 0), Magnitude 2 and a caption center mapping to
        /// (1, 5) give offset (0, 5) and phase π/2, so the head is (0, 2) + Center = (1, 2). Any
        /// other position value leaves the head at the data origin.
        /// </summary>
        private PointF CalculateArrowHeadPoint(object designerHost, Rectangle clientRectangle, PointF captionCenter, ComplexArrowHeadPosition arrowHeadPosition, float lineWidth)
        {
            PointF arrowHeadPoint = PointF.Empty;
            PointF tail = ArrowTailPoint;
            ComplexDouble arrowRealImaginary = ComplexDouble.Zero;
            switch (arrowHeadPosition)
            {
                case ComplexArrowHeadPosition.ComplexData:
                    arrowRealImaginary = ComplexDouble.FromPolar(ArrowHeadMagnitude, MathInternal.ToRadians(ArrowHeadPhase));
                    break;
                case ComplexArrowHeadPosition.ShapeBounds:
                    //The caption position is for the device data, need calculate the device data first
                    double xConvert = XAxis.DeviceDomain.Map(captionCenter.X, XAxis.DataDomain);
                    double yConvert = YAxis.DeviceDomain.Map(captionCenter.Y, YAxis.DataDomain);
                    ComplexDouble arrowLoc = new ComplexDouble(xConvert, yConvert);
                    arrowLoc.Real -= Center.Real;
                    arrowLoc.Imaginary -= Center.Imaginary;
                    arrowRealImaginary = ComplexDouble.FromPolar(Magnitude, arrowLoc.Phase);
                    arrowRealImaginary.Real += Center.Real;
                    arrowRealImaginary.Imaginary += Center.Imaginary;
                    break;
            }
            arrowHeadPoint = MapDataPoint(clientRectangle, arrowRealImaginary.Real, arrowRealImaginary.Imaginary);
            float adjust = 0;
            // Only the moved head is kept; the tail returned by the offset is discarded.
            OffsetLineFromTail(arrowHeadPoint, tail, -(lineWidth / 2) - 1, adjust, out arrowHeadPoint, out tail);
            return arrowHeadPoint;
        }

        #endregion


        #region MergeProps
        
        protected override void CopyTo(ControlElement clone)
        {
            base.CopyTo(clone);
            // The clone must be a MagnitudeCircleAnnotationElement, as CreateClone makes one;
            // otherwise the cast yields null and the next line throws. Layout results such as
            // range bounds and visibility are not copied, so the clone works them out on its own
            // Layout.
            MagnitudeCircleAnnotationElement annotationElement = clone as MagnitudeCircleAnnotationElement;
            annotationElement.m_magnitude = m_magnitude;
            annotationElement.m_autoHide = m_autoHide;
            annotationElement.m_circleLineColor = m_circleLineColor;
            annotationElement.m_circleLineStyle = m_circleLineStyle;
            annotationElement.m_circleLineWidth = m_circleLineWidth;
            annotationElement.m_arrowHeadPosition = m_arrowHeadPosition;
            annotationElement.m_circleZOrder = m_circleZOrder;
            annotationElement.m_toolTipMagnitudeFormat = m_toolTipMagnitudeFormat;
            annotationElement.m_arrowHeadMagnitude = m_arrowHeadMagnitude;
            annotationElement.m_arrowHeadPhase = m_arrowHeadPhase;
            annotationElement.m_center = m_center;
        }
        
        #endregion

        #region MIMineProperties
        
        /// <summary>
        /// Each known key is serialized only when its value differs from the default. AutoHide
        /// returns the flag itself because its default is false. Center is compared with != and the
        /// format with Equals; unknown keys go to the base.
        /// </summary>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyMagnitude)
                return Magnitude != DefaultMagnitude;
            else if (propertyKey == PropertyAutoHide)
                return AutoHide;
            else if (propertyKey == PropertyCircleLineColor)
                return CircleLineColor != DefaultCircleLineColor;
            else if (propertyKey == PropertyCircleLineStyle)
                return CircleLineStyle != DefaultCircleLineStyle;
            else if (propertyKey == PropertyCircleLineWidth)
                return CircleLineWidth != DefaultCircleLineWidth;
            else if (propertyKey == PropertyArrowHeadPosition)
                return ArrowHeadPosition != DefaultArrowHeadPosition;
            else if (propertyKey == PropertyCircleZOrder)
                return CircleZOrder != DefaultCircleZOrder;
            else if (propertyKey == PropertyToolTipMagnitudeFormat)
                return !ToolTipMagnitudeFormat.Equals(DefaultToolTipMagnitudeFormat);
            else if (propertyKey == PropertyArrowHeadMagnitude)
                return ArrowHeadMagnitude != DefaultArrowHeadMagnitude;
            else if (propertyKey == PropertyArrowHeadPhase)
                return ArrowHeadPhase != DefaultArrowHeadPhase;
            else if (propertyKey == PropertyCenter)
                return Center != DefaultCenter;
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Resets go through the public setters, so notices fire only when the value actually
        /// changes; unknown keys go to the base.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyMagnitude)
                Magnitude = DefaultMagnitude;
            else if (propertyKey == PropertyAutoHide)
                AutoHide = DefaultAutoHide;
            else if (propertyKey == PropertyCircleLineColor)
                CircleLineColor = DefaultCircleLineColor;
            else if (propertyKey == PropertyCircleLineStyle)
                CircleLineStyle = DefaultCircleLineStyle;
            else if (propertyKey == PropertyCircleLineWidth)
                CircleLineWidth = DefaultCircleLineWidth;
            else if (propertyKey == PropertyArrowHeadPosition)
                ArrowHeadPosition = DefaultArrowHeadPosition;
            else if (propertyKey == PropertyCircleZOrder)
                CircleZOrder = DefaultCircleZOrder;
            else if (propertyKey == PropertyToolTipMagnitudeFormat)
                ToolTipMagnitudeFormat = DefaultToolTipMagnitudeFormat;
            else if (propertyKey == PropertyArrowHeadMagnitude)
                ArrowHeadMagnitude = DefaultArrowHeadMagnitude;
            else if (propertyKey == PropertyArrowHeadPhase)
                ArrowHeadPhase = DefaultArrowHeadPhase;
            else if (propertyKey == PropertyCenter)
                Center = DefaultCenter;
            else
                base.ResetValue(propertyKey);
        }

        #endregion
    }
}
