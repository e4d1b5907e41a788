using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Resources;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.Restricted;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal
{
    /// <summary>
    /// Annotation element that draws a circle of radius Magnitude around Center on a complex-plane
    /// graph, with an arrow and caption; layout results are cached for drawing and hit-testing.
    /// </summary>
    internal class MagnitudeCircleAnnotationElement : AnnotationElementBase, ICloneable
    {
        #region Custom Code - PropertyKeys etc

        public static readonly PropertyKey MagnitudeKey = new PropertyKey("Magnitude");
        public static readonly PropertyKey AutoHideKey = new PropertyKey("AutoHide");
        public static readonly PropertyKey CircleLineColorKey = new PropertyKey("CircleLineColor");
        public static readonly PropertyKey CircleLineStyleKey = new PropertyKey("CircleLineStyle");
        public static readonly PropertyKey CircleLineWidthKey = new PropertyKey("CircleLineWidth");
        public static readonly PropertyKey ArrowHeadPositionKey = new PropertyKey("ArrowHeadPosition");
        public static readonly PropertyKey CircleZOrderKey = new PropertyKey("CircleZOrder");
        public static readonly PropertyKey ToolTipMagnitudeFormatKey = new PropertyKey("ToolTipMagnitudeFormat");
        public static readonly PropertyKey ArrowHeadPhaseKey = new PropertyKey("ArrowHeadPhase");
        public static readonly PropertyKey ArrowHeadMagnitudeKey = new PropertyKey("ArrowHeadMagnitude");
        public static readonly PropertyKey CenterKey = new PropertyKey("Center");

        private static readonly FormatString DefaultToolTipFormat = new FormatString(FormatStringMode.Numeric, "G5");
        private static readonly Color DefaultCircleLineColor = Color.White;
        private static readonly LineStyle DefaultCircleLineStyle = LineStyle.Solid;
        private static readonly ComplexArrowHeadPosition DefaultArrowHeadPosition = ComplexArrowHeadPosition.ShapeBounds;
        private static readonly AnnotationZOrder DefaultCircleZOrder = AnnotationZOrder.BelowPlot;
        private static readonly ComplexDouble DefaultCenter = new ComplexDouble(0d, 0d);

        private double magnitude;
        private bool autoHide;
        private Color circleLineColor;
        private LineStyle circleLineStyle;
        private float circleLineWidth;
        private ComplexArrowHeadPosition arrowHeadPosition;
        private AnnotationZOrder circleZOrder;
        private double arrowHeadMagnitude;
        private float arrowHeadPhase;
        private FormatString toolTipFormat;
        private ComplexDouble center;
        private Rectangle circleBounds;
        private RectangleF circleBoundsF;
        private bool isVisibleInLayout;
        private HitTestHandler hitTestHandler;

        public MagnitudeCircleAnnotationElement(object owner) : base(owner) 
        {
            this.magnitude = 2d;
            this.circleLineColor = DefaultCircleLineColor;
            this.circleLineStyle = DefaultCircleLineStyle;
            this.circleLineWidth = 1f;
            this.arrowHeadPosition = DefaultArrowHeadPosition;
            this.circleZOrder = DefaultCircleZOrder;
            this.arrowHeadMagnitude = 2d;
            this.toolTipFormat = DefaultToolTipFormat;
            this.center = DefaultCenter;
            this.circleBounds = Rectangle.Empty;
            this.circleBoundsF = RectangleF.Empty;
            this.isVisibleInLayout = true;
        }
        #endregion

        #region ControlElement overrides
        protected override ControlElement CreateClone()
        {
            return new MagnitudeCircleAnnotationElement(this);
        }

        public override bool PassesHitFilter
        {
            get
            {
                bool hovered = false;

                if (this.hitTestHandler != null)
                {
                    // The handler is replaced on every Layout, so this reflects the most recent
                    // layout; before the first Layout it is null and only the base filter applies.
                    hovered = this.hitTestHandler.IsHit(this);
                }

                if (!hovered)
                {
                    hovered = base.PassesHitFilter;
                }

                return hovered;
            }
        }

        /// <summary>
        ///  Handy method that determines if a Magnitude circle annotation is visible.
        /// </summary>
        /// <value>
        ///  <b>true</b> if the Magnitude circle annotation is visible.
        ///  <b>false</b> if the Magnitude circle annotation is invisible.
        /// </value>
        private bool IsMagnitudeCircleAnnotationVisible
        {
            get
            {
                // A MagnitudeCircle annotation might be visible or invisible if it is auto-hidden.
                if (!Visible)
                {
                    return false;
                }

                // isVisibleInLayout is set only by Layout, so this reports the auto-hide result of
                // the last layout pass.
                return this.isVisibleInLayout;    // Return false if it is auto-hidden behind the plot.
            }
        }
        #endregion

        #region Complex Methods

        /// <summary>
        /// Gets/sets the center of the circle.
        /// </summary>
        public ComplexDouble Center
        {
            get { return this.center; }
            set
            {
                if (this.center != value)
                {
                    this.center = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(CenterKey);
                }
            }
        }

        /// <summary>
        /// Returns or sets the radius of the circle.
        /// </summary>
        public double Magnitude
        {
            get { return this.magnitude; }
            set
            {
                if (this.magnitude != value)
                {
                    this.magnitude = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(MagnitudeKey);
                }
            }
        }
        #endregion

        #region AutoHide
        /// <summary>
        /// Returns or sets whether the Magnitude circle is autohidden.
        /// </summary>
        public bool AutoHide
        {
            get { return this.autoHide; }
            set
            {
                if (this.autoHide != value)
                {
                    this.autoHide = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(AutoHideKey);
                }
            }
        }
        #endregion

        #region Cached Layout Information

        private Rectangle MagnitudeCircleRect
        {
            get
            {
                return this.circleBounds;
            }
            set
            {
                this.circleBounds = value;
            }
        }

        private System.Drawing.RectangleF PixelBounds
        {
            get
            {
                return this.circleBoundsF;
            }
            set
            {
                this.circleBoundsF = value;
            }
        }
        #endregion

        #region Color
        /// <summary>
        /// Gets or sets the color of the magnitude circle.
        /// </summary>
        public Color CircleLineColor
        {
            get
            {
                return this.circleLineColor;
            }

            set
            {
                if (this.circleLineColor != value)
                {
                    this.circleLineColor = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(CircleLineColorKey);
                }
            }
        }
        #endregion

        #region Line Style/Width
        /// <summary>
        /// Gets or sets the line style of the magnitude circle.
        /// </summary>
        public LineStyle CircleLineStyle
        {
            get
            {
                return this.circleLineStyle;
            }

            set
            {
                if (this.circleLineStyle != value)
                {
                    this.circleLineStyle = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(CircleLineStyleKey);
                }
            }
        }

        /// <summary>
        /// Gets or sets the line width of the magnitude circle.
        /// </summary>
        public float CircleLineWidth
        {
            get { return this.circleLineWidth; }
            set
            {
                if (this.circleLineWidth != value)
                {
                    this.circleLineWidth = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(CircleLineWidthKey);
                }
            }
        }
        #endregion

        #region CircleZOrder
        /// <summary>
        /// Determine whether the circle is drawn above or below the plot. 
        /// </summary>
        public AnnotationZOrder CircleZOrder
        {
            get { return this.circleZOrder; }
            set
            {
                if (this.circleZOrder != value)
                {
                    this.circleZOrder = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(CircleZOrderKey);
                }
            }
        }
        #endregion

        #region ArrowInfo
        /// <summary>
        /// Gets or Sets how the ArrowHead is positioned. Can be either based on the
        /// ComplexData or on the shape's Bounds. Default value is ShapeBounds
        /// </summary>
        public ComplexArrowHeadPosition ArrowHeadPosition
        {
            get { return this.arrowHeadPosition; }
            set
            {
                if (this.arrowHeadPosition != value)
                {
                    this.arrowHeadPosition = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(ArrowHeadPositionKey);
                }
            }
        }
        
        /// <summary>
        /// Gets/Sets the ComplexData Magnitude of the arrow head.
        /// </summary>
        public double ArrowHeadMagnitude
        {
            get { return this.arrowHeadMagnitude; }
            set
            {
                if (this.arrowHeadMagnitude != value)
                {
                    this.arrowHeadMagnitude = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(ArrowHeadMagnitudeKey);
                }
            }
        }

        /// <summary>
        /// Gets/Sets the ComplexData Phase of the arrow head.
        /// </summary>
        public float ArrowHeadPhase
        {
            get { return this.arrowHeadPhase; }
            set
            {
                if (this.arrowHeadPhase != value)
                {
                    this.arrowHeadPhase = value;
                    this.OnAppearanceChanged();
                    this.OnPropertyChanged(ArrowHeadPhaseKey);
                }
            }
        }
        #endregion

        #region ToolTipFormat

        /// <summary>
        /// Gets or sets the format of the magnitude value displayed in the tooltip.
        /// </summary>
        public FormatString ToolTipMagnitudeFormat
        {
            get
            {
                return this.toolTipFormat;
            }
            set
            {
                // This compares references, not values, so assigning an equal but distinct
                // FormatString still raises the change. No appearance change is raised because the
                // format affects only tooltip text.
                if (!object.ReferenceEquals(this.toolTipFormat, value))
                {
                    this.toolTipFormat = value;
                    this.OnPropertyChanged(ToolTipMagnitudeFormatKey);
                }
            }
        }

        /// <summary>
        /// Formats a magnitude value for the tooltip text.
        /// </summary>
        public string FormatMagnitudeLabel(double magnitude)
        {
            // The current thread culture formats the parentheses. Example: with the default G5
            // format, 2.123456 becomes "(2.1235)".
            return string.Format(Thread.CurrentThread.CurrentCulture, "({0})", this.toolTipFormat.FormatDouble(magnitude));
        }
        #endregion

        #region IAnnotationInternal Implementation

        /// <summary>
        /// Gets a value indicating whether a location is in the shape.
        /// </summary>
        /// <param name="x">An x-coordinate in pixels.</param>
        /// <param name="y">A y-coordinate in pixels.</param>
        /// <returns><b>true</b> if the point is in the shape, otherwise <b>false</b>.</returns>
        public override bool HitTest(int x, int y)
        {
            if (this.HitTestCircle(x, y))
            {
                return true;
            }
            if (this.HitTestDecorations(x, y))
            {
                return true;
            }
            return false;
        }

        // Given the pixel position, determine if the pixel position is over/overlapping the Magnitude circle. 
        private bool HitTestCircle(double pixelX, double pixelY)
        {
            if (!this.IsValid)
            {
                return false;
            }
            
            // Convert the pixel positions to Complex Space.
            double x = this.XAxis.Scale.PixelToPosition(pixelX, this.XAxis.MinPixel);
            // Pixels are converted to axis units so that the 0.2 tolerance is in data units, not
            // pixels; on screen the band widens or narrows as the axis scale changes.
            double y = this.YAxis.Scale.PixelToPosition(pixelY, this.YAxis.MinPixel);

            // Calculate the distance of the hit point x,y from the center of the circle
            double distance = MathInternal.CalculateDistance(new PointF((float)(x - this.center.Real), (float)(y - this.center.Imaginary)));

            // The hit point must be closer than 0.2 units to the magnitude of the circle.
            double maxHitDistance = 0.2; 

            // A hit counts when the point's distance from Center is within 0.2 axis units of
            // the radius. Example: radius 2, Center at the origin and a
            // point at (1.9, 0) gives |1.9 - 2| = 0.1, which is a hit.
            if (Math.Abs(distance - this.magnitude) < maxHitDistance)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region ControlElementInternal Members
        /// <summary>
        /// Determines whether the annotation holds valid data.
        /// </summary>
        ///<value>false if the magnitude is a special value.</value>
        protected override bool IsValid
        {
            get
            {
                bool result = base.IsValid;
                // Special magnitudes (as MathInternal.IsSpecialValue classifies them) make the
                // element invalid, which blocks hit-testing and drawing.
                if (result && MathInternal.IsSpecialValue(this.magnitude))
                {
                    return false;
                }
                return result;
            }
        }

        private RectangleF CalcMagnitudeCircleBounds(Rectangle plotRectangle)
        {
            // The circle's bounding box in data space runs from Center - Magnitude to Center +
            // Magnitude on each axis. Example: Center (1, 0) and Magnitude 2 give a box from -1 to
            // 3 on the real axis and -2 to 2 on the imaginary axis.
            double realRight = this.Magnitude + this.Center.Real;
            double realLeft = -this.Magnitude + this.Center.Real;
            double imaginaryUp = this.Magnitude + this.Center.Imaginary;
            double imaginaryDown = -this.Magnitude + this.Center.Imaginary;
            PointF linePoint1 = PointF.Empty;
            PointF linePoint2 = PointF.Empty;

            this.ToTransformedLine(plotRectangle,
                                   realLeft,
                                   imaginaryUp,
                                   realRight,
                                   imaginaryDown,
                                   out linePoint1,
                                   out linePoint2);
            return RectangleInternal.FromPoints(linePoint1, linePoint2);
        }

        private static void ConfineLineToConvexPolygon(PointF p1, PointF p2, float lineWidthMinusOne, float xOffsetInPixels, out PointF linePoint1, out PointF linePoint2)
        {
            // With coincident points there is no direction to offset along, so the points are
            // returned unchanged.
            if (p1 == p2)
            {
                linePoint1 = p1;
                linePoint2 = p2;
                return;
            }

            DrawUtility.OffsetLine(p1, p2, lineWidthMinusOne, xOffsetInPixels, out linePoint1, out linePoint2);
        }
        private bool MagnitudeCircleReachedData(Rectangle allowedBounds)
        {
            // Calculate the coordinates of the rectangle created by the end points of the circle
            int circleRadiusInXPixels = this.MagnitudeCircleRect.Width / 2;
            int circleRadiusInYPixels = this.MagnitudeCircleRect.Height / 2;
            Point circleCenterPoint = new Point(this.MagnitudeCircleRect.X + circleRadiusInXPixels, this.MagnitudeCircleRect.Y + circleRadiusInYPixels);
            Point topLeftPlotRectangle = new Point(allowedBounds.X, allowedBounds.Y);
            Point topRightPlotRectangle = new Point(allowedBounds.X + allowedBounds.Width, allowedBounds.Y);
            Point bottomRightPlotRectangle = new Point(allowedBounds.X + allowedBounds.Width, allowedBounds.Y + allowedBounds.Height);
            Point bottomLeftPlotRectangle = new Point(allowedBounds.X, allowedBounds.Y + allowedBounds.Height);

            // If all corners of the plot rectangle are inside the Magnitude Circle,
            // the circle lies completely outside the plot area.
            if (this.IsCornerInsideMagnitudeCircle(topLeftPlotRectangle, circleCenterPoint, circleRadiusInXPixels, circleRadiusInYPixels)
                && (this.IsCornerInsideMagnitudeCircle(topRightPlotRectangle, circleCenterPoint, circleRadiusInXPixels, circleRadiusInYPixels))
                && (this.IsCornerInsideMagnitudeCircle(bottomRightPlotRectangle, circleCenterPoint, circleRadiusInXPixels, circleRadiusInYPixels))
                && (this.IsCornerInsideMagnitudeCircle(bottomLeftPlotRectangle, circleCenterPoint, circleRadiusInXPixels, circleRadiusInYPixels)))
            {
                return false;
            }

            // Let's create a GraphicsPath (generally used to contain a series of Lines and Curves)
            // and add the ellipse. 
            using (GraphicsPath ellipsePath = new GraphicsPath())
            {
                // GraphicsPath and Region are disposed once the test is done.
                ellipsePath.AddArc(this.MagnitudeCircleRect, 0, 360);

                using (Region ellipseRegion = new Region(ellipsePath))
                {
                    // Find out if the plot rectangle intersects the ellipse.
                    if (ellipseRegion.IsVisible(allowedBounds))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true if the pixel coordinate of the corner (X, Y) lies inside the Magnitude Circle.
        /// </summary>
        /// <param name="corner">A corner of the plot rectangle.</param>
        /// <param name="centerOfCircle">The center of the Magnitude Circle.</param>
        /// <param name="radiusOfCircleinX">The radius of the circle in the X axis.</param>
        /// <param name="radiusOfCircleInY">The radius of the circle in the Y axis.</param>
        private bool IsCornerInsideMagnitudeCircle(Point corner, Point centerOfCircle, int radiusOfCircleinX, int radiusOfCircleInY)
        {
            // A zero radius makes these divisions yield infinity or NaN, so every corner counts as
            // outside.
            double matchForX = Math.Pow(corner.X - centerOfCircle.X, 2) / Math.Pow(radiusOfCircleinX, 2);
            double matchForY = Math.Pow(corner.Y - centerOfCircle.Y, 2) / Math.Pow(radiusOfCircleInY, 2);

            if ((matchForX + matchForY) <= 1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Updates the cached layout information of the annotation.
        /// </summary>
        ///<param name="context">Drawing surface.</param>
        internal override void Layout(LayoutContext context)
        {
            // A new HitTestHandler is created before the validity checks, so an early return still
            // leaves a fresh handler in place.
            base.Layout(context);

            // Reset the hit test handler because it depends on the current plot bounds
            this.hitTestHandler = new HitTestHandler(this);

            System.Drawing.Rectangle plotRectangle = context.PlotRectangle;
            Graphics graph = context.Graphics;
            if (!this.HasValidLayoutData())
            {
                // Nothing is visible.
                return;
            }

            // Calculate bounds of the Magnitude Circle.
            RectangleF pixelBounds = CalcMagnitudeCircleBounds(plotRectangle);

            // Cache the pixel bounds.
            this.MagnitudeCircleRect = Rectangle.Round(pixelBounds);

            // No more layout needed if the circle isn't visible.
            if (MathInternal.IsRangeBoundsSpecial(pixelBounds))
            {
                return;
            }

            // This annotation (Magnitude circle) must be invisible if all target conditions are met:
            //   1. This annotation is set to be auto hidden.
            //   2. The bounds of the Magnitude circle do not reach the plot area.
            if (this.AutoHide && !this.MagnitudeCircleReachedData(plotRectangle))
            {
                this.isVisibleInLayout = false;
                return;
            }
            else
            {
                // This must be reset to true on every layout, or a circle that was auto-hidden
                // once would stay hidden after coming back into view.
                this.isVisibleInLayout = true;
            }
            
            // Caption size.
            this.SetCaptionSize(AnnotationLayout.MeasureCaption(
                graph,
                this.Caption,
                this.CaptionFont,
                this.CaptionFormat));

            // Anchoring Location
            this.SetAnchoringLocation(MathInternal.GetCenterPoint(pixelBounds));

            // Caption Bounds.
            PointF captionLocation = AnnotationLayout.CalcCaptionLocation(
                                    this.Object,
                                    plotRectangle,
                                    this.CaptionPosition,
                                    this.CaptionSize,
                                    this.CaptionOffset,
                                    this.ArrowLineWidth);
            this.SetCaptionBounds(new RectangleF(captionLocation, this.CaptionSize));

            // Arrow tail
            this.SetArrowTailLocation(AnnotationLayout.CalcArrowTailLocation(
                                        this.Object,
                                        this.DecoratorBounds,
                                        this.ArrowLineWidth,
                                        this.CaptionAlignment));

            // ArrowHead
            this.SetArrowHeadLocation(this.CalcArrowHeadLocation(
                                    this.Object,
                                    plotRectangle,
                                    MathInternal.GetCenterPoint(this.DecoratorBounds),
                                    this.ArrowHeadPosition,
                                    this.CircleLineWidth));

            // Adjust the arrow so that it conforms with the line width.
            PointF arrowHeadFrom, arrowHeadTo;
            float xOffset = 0f;
            // A negative offset pulls both ends inward by half the circle line width plus one
            // pixel. Example: a width of 4 gives a 3-pixel pull-in, so the head stops at the
            // stroke edge.
            ConfineLineToConvexPolygon(
                                        this.ArrowHeadLocation,
                                        this.ArrowTailLocation,
                                        -(this.CircleLineWidth / 2f) - 1f,
                                        xOffset,
                                        out arrowHeadFrom,
                                        out arrowHeadTo);
            this.SetArrowHeadLocation(arrowHeadFrom);
            this.SetArrowTailLocation(arrowHeadTo);

            // arrowHeadFrom is passed together with the already adjusted tail location, so the hit
            // region follows the adjusted arrow.
            this.SetHitTestRegion(AnnotationLayout.CalcHitTestRegion(arrowHeadFrom, this.ArrowTailLocation, this.DecoratorBounds, this.ArrowLineWidth));
        }

        /// <summary>
        /// Draws the Magnitude circle annotation.
        /// </summary>
        /// <param name="graphics">Drawing surface.</param>
        /// <param name="plotRectangle">Bounds of the plot area.</param>
        /// <param name="onlyBelowShape">Whether only the parts below the plot are drawn.</param>
        protected override void DrawAnnotation(Graphics graphics, Rectangle plotRectangle, bool onlyBelowShape)
        {
            // The circle, arrow and caption are drawn in that order, each with its own pre-draw
            // and post-draw hooks. A hook returning true replaces the default drawing of that
            // part, and then InternalPostDraw is not called for it.
            if (this.IsValid && this.IsMagnitudeCircleAnnotationVisible)
            {
                {
                    Size transformedSize = new Size(Convert.ToInt32(this.CaptionSize.Width), Convert.ToInt32(this.CaptionSize.Height));

                    // draw arguments passed for extension
                    var drawArgs = new MagnitudeCircleAnnotationDrawArgs(this.Object as MagnitudeCircleAnnotation,
                        MagnitudeCircleAnnotationPart.Circle,
                        this.ArrowHeadLocation,
                        this.ArrowTailLocation,
                        this.DecoratorBounds.Location,
                        transformedSize,
                        this.ArrowLineWidth);

                    ComponentDrawArgsInternal drawArgsInternal = new ComponentDrawArgsInternal(graphics, plotRectangle, drawArgs);

                    // Draw in the circle, drawing code can be intercepted.
                    if (!InternalPreDraw(drawArgsInternal))
                    {
                        DrawMagnitudeCircle(graphics, plotRectangle, onlyBelowShape);
                        InternalPostDraw(drawArgsInternal);
                    }

                    // Draw in the Arrow of the magnitude circle, drawing code can be intercepted.
                    drawArgs.Part = MagnitudeCircleAnnotationPart.Arrow;

                    if (!InternalPreDraw(drawArgsInternal))
                    {
                        DrawMagnitudeCircleArrow(graphics, onlyBelowShape);
                        InternalPostDraw(drawArgsInternal);
                    }

                    // Draw in the caption of the magnitude circle, drawing code can be intercepted.
                    drawArgs.Part = MagnitudeCircleAnnotationPart.Caption;

                    if (!InternalPreDraw(drawArgsInternal))
                    {
                        DrawMagnitudeCircleCaption(graphics, onlyBelowShape);
                        InternalPostDraw(drawArgsInternal);
                    }
                }
            }
        }

        //  Draw the Magnitude Circle
        private void DrawMagnitudeCircle(Graphics graphics, Rectangle plotRectangle, bool onlyBelowShape)
        {
            // The circle is drawn in only one of the two passes, chosen by CircleZOrder, so it is
            // never drawn twice.
            if ((!onlyBelowShape && this.CircleZOrder == AnnotationZOrder.AbovePlot) || (onlyBelowShape && this.CircleZOrder == AnnotationZOrder.BelowPlot))
            {
                this.DrawCircle(graphics, plotRectangle);
            }
        }

        private void DrawCircle(Graphics graphics, Rectangle plotRectangle)
        {
            using (Pen pen1 = this.CircleLineStyle.ToPen(this, new LineStyleDrawArgs(this.CircleLineColor, this.CircleLineWidth)))
            {

                graphics.DrawEllipse(pen1, this.MagnitudeCircleRect);
            }
        }

        //Finds ArrowHead Location using Complex data or context data based on ArrowHeadPosition 
        private PointF CalcArrowHeadLocation(object caller, Rectangle plotRectangle, PointF endOfLine, ComplexArrowHeadPosition position, float lineWidth)
        {
            PointF arrowHeadLocation = PointF.Empty;

            PointF arrowHeadFrom = this.ArrowTailLocation;
            ComplexDouble magSuccessfulResult = ComplexDouble.Zero;

            switch (position)
            {
                case ComplexArrowHeadPosition.ComplexData:
                    // The phase is stored in degrees and converted here. The point is taken
                    // relative to the origin, not Center.
                    magSuccessfulResult = ComplexDouble.FromPolar(this.ArrowHeadMagnitude, MathInternal.ToRadians(this.ArrowHeadPhase));
                    break;
                case ComplexArrowHeadPosition.ShapeBounds:
                    // convert point to Complex (Magnitude and Phase). Only an estimation is needed to find the phase.

                    double x = this.XAxis.Scale.PixelToPosition(endOfLine.X, this.XAxis.MinPixel);   // convert to plot dimension on complex plane. 
                    double y = this.YAxis.Scale.PixelToPosition(endOfLine.Y, this.YAxis.MinPixel);   // convert to plot dimension on complex plane. 

                    ComplexDouble endOfLinePixel = new ComplexDouble(x, y);

                    // The caption centre is taken relative to Center so its phase gives the
                    // direction from the circle centre. The head is then placed on the circle at
                    // that angle and shifted back by Center.
                    endOfLinePixel.Real = endOfLinePixel.Real - this.Center.Real;
                    endOfLinePixel.Imaginary = endOfLinePixel.Imaginary - this.Center.Imaginary;

                    magSuccessfulResult = ComplexDouble.FromPolar(this.Magnitude, endOfLinePixel.Phase);
                    magSuccessfulResult.Real = magSuccessfulResult.Real + this.Center.Real;
                    magSuccessfulResult.Imaginary = magSuccessfulResult.Imaginary + this.Center.Imaginary;

                    break;
            }
            // Convert complex value to point
            arrowHeadLocation = this.ToPoint(plotRectangle, magSuccessfulResult.Real, magSuccessfulResult.Imaginary);

            float prePoint = 0;

            // The end point computed here is discarded; only the adjusted head is returned.
            ConfineLineToConvexPolygon(
                                     arrowHeadLocation,
                                     arrowHeadFrom,
                                     -(lineWidth / 2f) - 1f,
                                     prePoint,
                                     out arrowHeadLocation,
                                     out arrowHeadFrom);
            return arrowHeadLocation;
        }

        protected override void CopyTo(ControlElement destination)
        {
            base.CopyTo(destination);

            // The destination is assumed to be this same type; any other type would cause a
            // NullReferenceException.
            MagnitudeCircleAnnotationElement castedDestination = destination as MagnitudeCircleAnnotationElement;

            castedDestination.magnitude = this.magnitude;
            castedDestination.autoHide = this.autoHide;
            castedDestination.circleLineColor = this.circleLineColor;
            castedDestination.circleLineStyle = this.circleLineStyle;
            castedDestination.circleLineWidth = this.circleLineWidth;
            castedDestination.arrowHeadPosition = this.arrowHeadPosition;
            castedDestination.circleZOrder = this.circleZOrder;
            // The FormatString reference is shared, not copied.
            castedDestination.toolTipFormat = this.toolTipFormat;
            castedDestination.arrowHeadMagnitude = this.arrowHeadMagnitude;
            castedDestination.arrowHeadPhase = this.arrowHeadPhase;
            castedDestination.center = this.center;
        }

        public override bool ShouldSerializeValue(object key)
        {
            // These defaults must match the constructor and ResetValue (magnitude 2, line width 1,
            // phase 0, and so on), or serialization and reset will drift apart.
            if (key == MagnitudeKey)
            {
                return !(this.Magnitude == 2d);
            }
            if (key == AutoHideKey)
            {
                return this.AutoHide;
            }
            if (key == CircleLineColorKey)
            {
                return this.CircleLineColor != DefaultCircleLineColor;
            }
            if (key == CircleLineStyleKey)
            {
                return !(this.CircleLineStyle == DefaultCircleLineStyle);
            }
            if (key == CircleLineWidthKey)
            {
                return !(this.CircleLineWidth == 1f);
            }
            if (key == ArrowHeadPositionKey)
            {
                return !(this.ArrowHeadPosition == DefaultArrowHeadPosition);
            }
            if (key == CircleZOrderKey)
            {
                return !(this.CircleZOrder == DefaultCircleZOrder);
            }
            if (key == ToolTipMagnitudeFormatKey)
            {
                // Equals is used here, while the setter compares references, so an equal but
                // distinct format is not serialized.
                return !((this.ToolTipMagnitudeFormat).Equals(DefaultToolTipFormat));
            }
            if (key == ArrowHeadMagnitudeKey)
            {
                return !(this.ArrowHeadMagnitude == 2d);
            }
            if (key == ArrowHeadPhaseKey)
            {
                return !(this.ArrowHeadPhase == 0f);
            }
            if (key == CenterKey)
            {
                return this.Center != DefaultCenter;
            }
            return base.ShouldSerializeValue(key);
        }

        public override void ResetValue(object key)
        {
            if (key == MagnitudeKey)
            {
                // This goes through the property setter so that the change events fire.
                this.Magnitude = 2d;
                return;
            }
            if (key == AutoHideKey)
            {
                this.AutoHide = false;
                return;
            }
            if (key == CircleLineColorKey)
            {
                this.CircleLineColor = DefaultCircleLineColor;
                return;
            }
            if (key == CircleLineStyleKey)
            {
                this.CircleLineStyle = DefaultCircleLineStyle;
                return;
            }
            if (key == CircleLineWidthKey)
            {
                this.CircleLineWidth = 1f;
                return;
            }
            if (key == ArrowHeadPositionKey)
            {
                this.ArrowHeadPosition = DefaultArrowHeadPosition;
                return;
            }
            if (key == CircleZOrderKey)
            {
                this.CircleZOrder = DefaultCircleZOrder;
                return;
            }
            if (key == ToolTipMagnitudeFormatKey)
            {
                this.ToolTipMagnitudeFormat = DefaultToolTipFormat;
                return;
            }
            if (key == ArrowHeadMagnitudeKey)
            {
                this.ArrowHeadMagnitude = 2d;
                return;
            }
            if (key == ArrowHeadPhaseKey)
            {
                this.ArrowHeadPhase = 0f;
                return;
            }
            if (key == CenterKey)
            {
                this.Center = DefaultCenter;
                return;
            }
            base.ResetValue(key);
        }
        #endregion
    }
}
