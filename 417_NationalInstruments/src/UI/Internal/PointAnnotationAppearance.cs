/*
 * Holds the settings of one point annotation on an XY plot: a data-space position, a marker shape
 * with its colors, size, offsets and rotation, and where the arrow head meets the shape. It turns
 * those settings into pixel geometry for layout, hit testing and drawing. Each setter stores a
 * changed value and raises an appearance change and a property change under a static PropertyKey;
 * ShouldSerializeValue and ResetValue use the same keys and defaults. Layout computes the shape
 * position, polygon, caption bounds, arrow ends and the auto-hide flag. HitTest and DrawAnnotation
 * then read those stored results.
 */
using System;
using NationalInstruments.UI;
using NationalInstruments.Restricted;
using System.Drawing;
using System.Windows.Forms;


namespace NationalInstruments.UI.Internal
{
	/// <summary>
	/// Implements IFormatStringProvider explicitly, so the axis label formats are reachable only
	/// through that interface.
	/// </summary>
	internal class PointAnnotationAppearance : AnnotationElementBase, ICloneable, IFormatStringProvider
	{
        #region Override members
        /// <summary>
        /// Sets the defaults that ShouldSerializeValue compares against and ResetValue restores.
        /// AutoHide, the offsets and the rotation keep their zero defaults (false and 0f), which
        /// also match those checks.
        /// </summary>
        public PointAnnotationAppearance(object parentObject) : base(parentObject)
		{
              mXPosition = 5d;
              mYPosition = 5d;
              mArrowHeadPosition = DefaultArrowHeadPosition;
              mShapeFillColor = DefaultShapeFillColor;
              mShapeFillStyle = DefaultShapeFillStyle;
              mShapeLineColor = DefaultShapeLineColor;
              mShapeLineStyle = DefaultShapeLineStyle;
              mShapeLineWidth = 1f;
              mShapeZOrder = DefaultShapeZOrder;
              mShapeSize = DefaultShapeSize;
              mShapeStyle = DefaultShapeStyle;
              mShapeVisible = true;
              mVisible = true;
              mCoordinateFormatter = new CoordinateFormatter(this);
		}

		/// <summary>
		/// The hit filter is created in Layout, so before the first layout it is null and only the
		/// base check decides.
		/// </summary>
		public override bool NeedsRedraw()
		{
			bool needsRedraw = false;
            if (mHitFilter != null)
            {
                needsRedraw = mHitFilter.NeedsRedraw(this);
            }
			if (!needsRedraw)
			{
                needsRedraw = base.NeedsRedraw();
			}
            return needsRedraw;
		}

        /// <summary>
        /// The clone is constructed with this element as its parent object and starts from the
        /// constructor defaults.
        /// </summary>
        protected override ControlElement CreateClone()
        {
            return new PointAnnotationAppearance(this);
        }

        public double GetXPosition()
        {
            return mXPosition;
        }

        /// <summary>
        /// Positions are in data units. Layout maps them through DoGetPixelMap and hit testing
        /// through the axis mappers. Nothing is raised when the value is unchanged; otherwise the
        /// appearance change is raised before the property change.
        /// </summary>
        public void SetXPosition(double value)
        {
            if (mXPosition != value)
            {
                mXPosition = value;
                OnAppearanceChanged();
                OnPropertyChanged(XPositionKey);
            }
        }

        public double GetYPosition()
        {
            return mYPosition;
        }

        public void SetYPosition(double value)
        {
            if (mYPosition != value)
            {
                mYPosition = value;
                OnAppearanceChanged();
                OnPropertyChanged(YPositionKey);
            }
        }

        public bool GetAutoHide()
        {
            return mAutoHide;
        }

        /// <summary>
        /// When true, Layout hides the annotation whenever its point maps outside the plot area
        /// bounds.
        /// </summary>
        public void SetAutoHide(bool value)
        {
            if (mAutoHide != value)
            {
                mAutoHide = value;
                OnAppearanceChanged();
                OnPropertyChanged(AutoHideKey);
            }
        }

        /// <summary>
        /// Combines the element's own Visible with mVisible, which only Layout sets from the
        /// auto-hide test.
        /// </summary>
        private bool IsShown
        {
            get
            {
                if (!Visible)
                    return false;
                return mVisible;
            }
        }

        public ArrowHeadPosition GetArrowHeadPosition()
        {
            return mArrowHeadPosition;
        }

        public void SetArrowHeadPosition(ArrowHeadPosition value)
        {
            if (mArrowHeadPosition != value)
            {
                mArrowHeadPosition = value;
                OnAppearanceChanged();
                OnPropertyChanged(ArrowHeadPositionKey);
            }
        }

        /// <summary>
        /// Holds the shape polygon computed in Layout. It is used to place the arrow head and is
        /// passed to the draw args.
        /// </summary>
        private PointF[] ShapePoints
        {
            get { return mShapePoints; }
            set
            {
                mShapePoints = value;
            }
        }

        public Color GetShapeFillColor()
        {
            return mShapeFillColor;
        }

        public void SetShapeFillColor(Color value)
        {
            if (mShapeFillColor != value)
            {
                mShapeFillColor = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeFillColorKey);
            }
        }

        public FillStyle GetShapeFillStyle()
        {
            return mShapeFillStyle;
        }

        public void SetShapeFillStyle(FillStyle value)
        {
            if (mShapeFillStyle != value)
            {
                mShapeFillStyle = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeFillStyleKey);
            }
        }

        public Color GetShapeLineColor()
        {
            return mShapeLineColor;
        }

        public void SetShapeLineColor(Color value)
        {
            if (mShapeLineColor != value)
            {
                mShapeLineColor = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeLineColorKey);
            }
        }

        public LineStyle GetShapeLineStyle()
        {
            return mShapeLineStyle;
        }

        public void SetShapeLineStyle(LineStyle value)
        {
            if (mShapeLineStyle != value)
            {
                mShapeLineStyle = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeLineStyleKey);
            }
        }

        public float GetShapeLineWidth()
        {
            return mShapeLineWidth;
        }

        public void SetShapeLineWidth(float value)
        {
            if (mShapeLineWidth != value)
            {
                mShapeLineWidth = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeLineWidthKey);
            }
        }

        public AnnotationZOrder GetShapeZOrder()
        {
            return mShapeZOrder;
        }

        public void SetShapeZOrder(AnnotationZOrder value)
        {
            if (mShapeZOrder != value)
            {
                mShapeZOrder = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeZOrderKey);
            }
        }

        public Size GetShapeSize()
        {
            return mShapeSize;
        }

        public void SetShapeSize(Size value)
        {
            if (mShapeSize != value)
            {
                mShapeSize = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeSizeKey);
            }
        }

        public ShapeStyle GetShapeStyle()
        {
            return mShapeStyle;
        }

        public void SetShapeStyle(ShapeStyle value)
        {
            if (mShapeStyle != value)
            {
                mShapeStyle = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeStyleKey);
            }
        }

        /// <summary>
        /// Added in pixels to the mapped point by DoInitializeShapePosition, so it moves the shape
        /// and the point the arrow aims at.
        /// </summary>
        public float GetShapeXOffset()
        {
            return mShapeXOffset;
        }

        public void SetShapeXOffset(float value)
        {
            if (mShapeXOffset != value)
            {
                mShapeXOffset = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeXOffsetKey);
            }
        }

        public float GetShapeYOffset()
        {
            return mShapeYOffset;
        }

        public void SetShapeYOffset(float value)
        {
            if (mShapeYOffset != value)
            {
                mShapeYOffset = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeYOffsetKey);
            }
        }

        /// <summary>
        /// Layout and DoIsOverShape pass the negated angle to ShapeStyle.GetPoints.
        /// </summary>
        public float GetShapeRotation()
        {
            return mShapeRotation;
        }

        public void SetShapeRotation(float value)
        {
            if (mShapeRotation != value)
            {
                mShapeRotation = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeRotationKey);
            }
        }

        public bool GetShapeVisible()
        {
            return mShapeVisible;
        }

        public void SetShapeVisible(bool value)
        {
            if (mShapeVisible != value)
            {
                mShapeVisible = value;
                OnAppearanceChanged();
                OnPropertyChanged(ShapeVisibleKey);
            }
        }

        /// <summary>
        /// Delegates to the CoordinateFormatter built in the constructor around this element.
        /// </summary>
        public string FormatCoordinates(double xPosition, double yPosition)
		{
            return mCoordinateFormatter.FormatString(xPosition, yPosition);
		}

        FormatString IFormatStringProvider.XMapperFormatString
        {
            get { return DoGetMapperFormatString(XAxis); }
        }

        FormatString IFormatStringProvider.YMapperFormatString
        {
            get { return DoGetMapperFormatString(YAxis); }
        }

        /// <summary>
        /// A null axis yields null. Otherwise the label format of the axis object's major divisions
        /// is returned.
        /// </summary>
        private static FormatString DoGetMapperFormatString(AxisInfo axis)
        {
            FormatString formatLabel = null;
            if(axis != null)
            {
                Axis tickLabelsAxis = axis.Object as Axis;
                formatLabel = tickLabelsAxis.MajorDivisions.LabelFormat;
            }
            return formatLabel;
        }

        /// <summary>
        /// Tests in order: the plotted point itself, the shape polygon, then the base bounds. The
        /// first match wins.
        /// </summary>
        public override bool HitTest(int x, int y)
		{
			if (DoIsOverPoint(x,y))
			{
				return true;
			}
			
			if (DoIsOverShape(x,y))
			{
				return true;
			}	
			if(base.IsPointInBounds(x,y))
			{
				return true;
			}
			return false;

		}

		/// <summary>
		/// Hits a square 5 pixels wide, edges inclusive. For example, a point mapped to (100, 50)
		/// accepts x from 98 to 102 and y from 48 to 52.
		/// </summary>
		private bool DoIsOverPoint(double x, double y)
		{
			if (!IsDrawable())
			{
				return false;
			}
	
			Double xMouse = XAxis.Mapper.MapXToPixel(GetXPosition(), XAxis.Range);
			Double yMouse = YAxis.Mapper.MapXToPixel(GetYPosition(), YAxis.Range);
			if ((x <= xMouse + 2) && (x >=  xMouse - 2) && (y <= yMouse + 2) && (y >= yMouse - 2))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// A hidden shape, ShapeStyle.None or any custom shape style is never hit by this test.
		/// </summary>
		private bool DoIsOverShape(double x, double y)
		{
			if (!mShapeVisible || (GetShapeStyle() == ShapeStyle.None) || (GetShapeStyle() is ShapeStyle.CustomShapeStyle))
			{
				return false;
			}
			if (!IsDrawable())
			{
				return false;
			}
			double pixelX = XAxis.Mapper.MapXToPixel(GetXPosition(), XAxis.Range);
			double pixelY = YAxis.Mapper.MapXToPixel(GetYPosition(), YAxis.Range);
			DoInitializeShapePosition(pixelX,pixelY);
			// Rebuilds the polygon from the ShapePosition stored by the last Layout and tests the
			// mouse point against it.
			PointF[] localShapePoints = GetShapeStyle().GetPoints(ShapePosition, GetShapeSize(), Convert.ToSingle(- GetShapeRotation()));
			return MathInternal.Contains(localShapePoints, new PointF(Convert.ToSingle(x), Convert.ToSingle(y)));
		}
		/// <summary>
		/// Adds the shape offsets to a mapped pixel point. For example, pixel (100.4, 50) with
		/// offsets (3, -2) gives (103.4, 48).
		/// </summary>
		private PointF DoInitializeShapePosition(double pixelX,double pixelY ) 
		{
			PointF shapePosition = new PointF(Convert.ToSingle(pixelX), Convert.ToSingle(pixelY ));
			shapePosition.X = shapePosition.X + Convert.ToSingle(GetShapeXOffset());
			shapePosition.Y = shapePosition.Y + Convert.ToSingle(GetShapeYOffset());
			return shapePosition;
		}

		/// <summary>
		/// Also reports not drawable when MathInternal.IsPointSpecial flags ShapePosition, so hit
		/// tests and drawing skip that position.
		/// </summary>
		protected override bool IsDrawable()
		{
			bool isDrawable = base.IsDrawable();
            if (isDrawable && MathInternal.IsPointSpecial(ShapePosition))
            {
                return false;
            }
			return isDrawable;		
		}
   
        internal override void Layout(LayoutContext renderState)
		{
            base.Layout(renderState);
            // A fresh hit filter is made on every layout, and NeedsRedraw consults it.
            mHitFilter = new ElementHitFilter(this);
			Rectangle rect = renderState.PlotAreaBounds;
			Graphics g = renderState.Graphics;
			// Returning here leaves the shape, caption and visibility results from the previous
			// layout in place.
			if (!DoIsSetupValid())
				return;

			Double pixelX = 0;
            Double pixelY = 0;
            DoGetPixelMap(rect, GetXPosition(), GetYPosition(), out pixelX, out pixelY);
          
			this.ShapePosition = DoInitializeShapePosition(pixelX, pixelY);
            // Returning here leaves mVisible as it was, but IsDrawable then rejects the same
            // point, so nothing is drawn or hit.
            if (MathInternal.IsPointSpecial(ShapePosition))
                return;
			if (GetAutoHide())
			{
                // Points on the plot area edges stay visible. For example, with Left 10 and Right
                // 210, pixelX 210 stays shown and 215 hides the annotation.
                if ((pixelX < rect.Left) || ((pixelX > rect.Right) || (pixelY < rect.Top) || (pixelY) > rect.Bottom))
				{
					this.mVisible = false;
					return;
				}
			}
			// Reset here so an annotation hidden by an earlier layout reappears once its point is
			// back inside the plot area.
			this.mVisible = true;
            // The following steps depend on their order. The caption size feeds the caption
            // position, which feeds the annotation bounds. The bounds give the arrow tail, the
            // tail and polygon give the arrow head, and the visible caption bounds come last.
            ShapePoints = GetShapeStyle().GetPoints(ShapePosition, GetShapeSize(), Convert.ToSingle(-GetShapeRotation()));
			PointCaptionSize = AnnotationLayout.MeasureCaption(g, CaptionFont, CaptionText, CaptionFormat);
			PointF captionPosition = AnnotationLayout.GetCaptionPosition(Object, rect, ShapePosition, PointCaptionSize, CaptionAlignment, CaptionVisible);
            base.AnnotationBoundsF = new RectangleF(captionPosition, PointCaptionSize);
            ArrowTailPosition = AnnotationLayout.GetArrowTail(Object, AnnotationBoundsF, CaptionVisible, ArrowAnchor);
            ArrowHeadPoint = DoInitializeArrowBounds(ShapePosition, ArrowTailPosition, ShapePoints, GetArrowHeadPosition(), GetShapeLineWidth());
            CaptionVisibleBounds = AnnotationLayout.GetCaptionVisibleBounds(ShapePosition, ArrowTailPosition, AnnotationBoundsF, CaptionVisible);
		}
		/// <summary>
		/// Draws three parts through one draw-args object whose Part changes between them. A
		/// pre-draw hook that returns true skips that part's default drawing and its post-draw
		/// call, but not the other parts.
		/// </summary>
		protected override void DrawAnnotation(Graphics g, Rectangle rect, bool compensating)
		{
			if (!this.IsDrawable())
				return;
            if (!IsShown)
                return;
            XYPointAnnotation annotation = Object as XYPointAnnotation;
            PointF shapePosition = this.ShapePosition;
            // Convert.ToInt32 rounds the float caption size to the nearest integer, with halves
            // going to even. For example, 12.5 gives 12 and 13.5 gives 14.
            Size drawSize = new Size(Convert.ToInt32(this.PointCaptionSize.Width), Convert.ToInt32(this.PointCaptionSize.Height));
            PointAnnotationDrawArgs drawArgs = new PointAnnotationDrawArgs(annotation, XYPointAnnotationPart.Shape, ArrowHeadPoint, ArrowTailPosition, AnnotationBoundsF.Location, drawSize, CaptionVisible, shapePosition, GetShapeSize(), ShapePoints);
            ComponentDrawArgsInternal args = new ComponentDrawArgsInternal(g, rect, drawArgs);
            if (!InternalPreDraw(args))
            {
                DoDrawShape(g, compensating);
                InternalPostDraw(args);
            }
            drawArgs.Part = XYPointAnnotationPart.Arrow;
            if (!InternalPreDraw(args))
            {
                DoDrawArrow(g, compensating);
                InternalPostDraw(args);
            }
            drawArgs.Part = XYPointAnnotationPart.Caption;
            if (!InternalPreDraw(args))
            {
                DoDrawCaption(g, compensating);
                InternalPostDraw(args);
            }
		}

		private void DoDrawShape(Graphics g, bool compensating)
		{
			// Draws the shape only in the pass matching its z-order: the normal pass for AbovePlot
			// and the compensating pass for BelowPlot.
			if (!compensating && GetShapeZOrder() == AnnotationZOrder.AbovePlot || compensating && GetShapeZOrder() == AnnotationZOrder.BelowPlot)
				this.DrawShape(g);
		}
		
		/// <summary>
		/// Uses the ShapePosition stored by Layout rather than mapping the position again.
		/// </summary>
		protected void DrawShape(Graphics g)
		{	
			if (!this.GetShapeVisible())
				return;
            this.GetShapeStyle().Draw(Object, new ShapeStyleDrawArgs(g, this.GetShapeSize(), this.ShapePosition, this.GetShapeRotation(), this.GetShapeFillStyle(), this.GetShapeLineStyle(), this.GetShapeFillColor(), this.GetShapeLineColor(), this.GetShapeLineWidth())); 

		}
		/// <summary>
		/// With ShapeCenter the head is the shape center. Otherwise it is the focal point
		/// GetFocalPoint finds between the polygon and the tail, and the center when none is found.
		/// The head is then shifted along the head-tail line by -(lineWidth/2 + 1); a line width of
		/// 1 gives -1.5. The shift is skipped when head and tail coincide, because that line has no
		/// direction. Only the adjusted head is returned.
		/// </summary>
		private static PointF DoInitializeArrowBounds(PointF shapePosition, PointF arrowTailPosition, PointF[] localShapePoints, ArrowHeadPosition arrowHeadPosition, float shapeLineWidth) 
		{
			PointF arrowHead = System.Drawing.PointF.Empty;
			
			if (arrowHeadPosition == ArrowHeadPosition.ShapeCenter)
			{
				arrowHead = shapePosition;
			}
			else if (!ShapeStyle.GetFocalPoint(localShapePoints, shapePosition, arrowTailPosition, out arrowHead))
			{
				arrowHead = shapePosition;
			}
			if (arrowHead != arrowTailPosition)
			{
				DrawUtility.OffsetLine(arrowHead, arrowTailPosition, -(shapeLineWidth / 2) - 1, 0, out arrowHead,out arrowTailPosition);
			}
			return arrowHead;
		}

		/// <summary>
		/// Copies the attributes of the annotation.
		/// </summary>
		protected override void CopyTo(ControlElement destination)
		{
			// Copies every settings field. The auto-hide result, the shape polygon, the formatter
			// and the hit filter are not copied; they are rebuilt by the destination's own
			// constructor or layout.
			base.CopyTo(destination);
			PointAnnotationAppearance appearance = destination as PointAnnotationAppearance;
			appearance.mXPosition = mXPosition;
			appearance.mYPosition = mYPosition;
            appearance.mAutoHide = mAutoHide;
            appearance.mArrowHeadPosition = mArrowHeadPosition;
            appearance.mShapeFillColor = mShapeFillColor;
            appearance.mShapeFillStyle = mShapeFillStyle;
            appearance.mShapeLineColor = mShapeLineColor;
            appearance.mShapeLineStyle = mShapeLineStyle;
            appearance.mShapeLineWidth = mShapeLineWidth;
            appearance.mShapeZOrder = mShapeZOrder;
            appearance.mShapeSize = mShapeSize;
            appearance.mShapeStyle = mShapeStyle;
            appearance.mShapeXOffset = mShapeXOffset;
            appearance.mShapeYOffset = mShapeYOffset;
            appearance.mShapeRotation = mShapeRotation;
            appearance.mShapeVisible = mShapeVisible;
		}

		public override bool ShouldSerializeValue(object key)
		{
            // Keys are matched by reference against the static key instances. Each test returns
            // true only when the value differs from the default used in the constructor and
            // ResetValue; for example, an XPosition of 5 is not serialized. Unknown keys go to the
            // base class.
            if (key == XPositionKey) return 5d != mXPosition;
            if (key == YPositionKey) return 5d != mYPosition;
            if (key == AutoHideKey) return mAutoHide;
            if (key == ArrowHeadPositionKey) return DefaultArrowHeadPosition != this.GetArrowHeadPosition();
            if (key == ShapeFillColorKey) return DefaultShapeFillColor != mShapeFillColor;
            if (key == ShapeFillStyleKey) return DefaultShapeFillStyle != mShapeFillStyle;
            if (key == ShapeLineColorKey) return DefaultShapeLineColor != mShapeLineColor;
            if (key == ShapeLineStyleKey) return DefaultShapeLineStyle != mShapeLineStyle;
            if (key == ShapeLineWidthKey) return 1f != mShapeLineWidth;
            if (key == ShapeZOrderKey) return DefaultShapeZOrder != mShapeZOrder;
            if (key == ShapeSizeKey) return DefaultShapeSize != mShapeSize;
            if (key == ShapeStyleKey) return DefaultShapeStyle != mShapeStyle;
            if (key == ShapeXOffsetKey) return 0f != mShapeXOffset;
            if (key == ShapeYOffsetKey) return 0f != mShapeYOffset;
            if (key == ShapeRotationKey) return 0f != mShapeRotation;
            if (key == ShapeVisibleKey) return !mShapeVisible;
			return base.ShouldSerializeValue(key);
		}

		public override void ResetValue(object key)
		{
            // Resets through the setters, so change notifications fire only when the current value
            // differs from the default.
            if (key == XPositionKey) { SetXPosition(5d); return; }
            if (key == YPositionKey) { SetYPosition(5d); return; }
            if (key == AutoHideKey) { SetAutoHide(false); return; }
            if (key == ArrowHeadPositionKey) { SetArrowHeadPosition(DefaultArrowHeadPosition); return; }
            if (key == ShapeFillColorKey) { SetShapeFillColor(DefaultShapeFillColor); return; }
            if (key == ShapeFillStyleKey) { SetShapeFillStyle(DefaultShapeFillStyle); return; }
            if (key == ShapeLineColorKey) { SetShapeLineColor(DefaultShapeLineColor); return; }
            if (key == ShapeLineStyleKey) { SetShapeLineStyle(DefaultShapeLineStyle); return; }
            if (key == ShapeLineWidthKey) { SetShapeLineWidth(1f); return; }
            if (key == ShapeZOrderKey) { SetShapeZOrder(DefaultShapeZOrder); return; }
            if (key == ShapeSizeKey) { SetShapeSize(DefaultShapeSize); return; }
            if (key == ShapeStyleKey) { SetShapeStyle(DefaultShapeStyle); return; }
            if (key == ShapeXOffsetKey) { SetShapeXOffset(0f); return; }
            if (key == ShapeYOffsetKey) { SetShapeYOffset(0f); return; }
            if (key == ShapeRotationKey) { SetShapeRotation(0f); return; }
            if (key == ShapeVisibleKey) { SetShapeVisible(true); return; }
			base.ResetValue (key);
		}
        #endregion

	#region Private Static Fields
        /// <summary>
        /// Only these instances are recognized by ShouldSerializeValue and ResetValue, because keys
        /// are compared by identity.
        /// </summary>
        private static readonly PropertyKey XPositionKey = new PropertyKey("XPosition");
        private static readonly PropertyKey YPositionKey = new PropertyKey("YPosition");
        private static readonly PropertyKey AutoHideKey = new PropertyKey("AutoHide");
        private static readonly PropertyKey ArrowHeadPositionKey = new PropertyKey("ArrowHeadPosition");
        private static readonly PropertyKey ShapeFillColorKey = new PropertyKey("ShapeFillColor");
        private static readonly PropertyKey ShapeFillStyleKey = new PropertyKey("ShapeFillStyle");
        private static readonly PropertyKey ShapeLineColorKey = new PropertyKey("ShapeLineColor");
        private static readonly PropertyKey ShapeLineStyleKey = new PropertyKey("ShapeLineStyle");
        private static readonly PropertyKey ShapeLineWidthKey = new PropertyKey("ShapeLineWidth");
        private static readonly PropertyKey ShapeZOrderKey = new PropertyKey("ShapeZOrder");
        private static readonly PropertyKey ShapeSizeKey = new PropertyKey("ShapeSize");
        private static readonly PropertyKey ShapeStyleKey = new PropertyKey("ShapeStyle");
        private static readonly PropertyKey ShapeXOffsetKey = new PropertyKey("ShapeXOffset");
        private static readonly PropertyKey ShapeYOffsetKey = new PropertyKey("ShapeYOffset");
        private static readonly PropertyKey ShapeRotationKey = new PropertyKey("ShapeRotation");
        private static readonly PropertyKey ShapeVisibleKey = new PropertyKey("ShapeVisible");
        /// <summary>
        /// These defaults are shared by the constructor, ShouldSerializeValue and ResetValue, so
        /// changing one changes all three.
        /// </summary>
        private static readonly ArrowHeadPosition DefaultArrowHeadPosition = ArrowHeadPosition.ShapeBounds;
        private static readonly Color DefaultShapeFillColor = Color.RoyalBlue;
        private static readonly FillStyle DefaultShapeFillStyle = FillStyle.Solid;
        private static readonly Color DefaultShapeLineColor = Color.White;
        private static readonly LineStyle DefaultShapeLineStyle = LineStyle.Solid;
        private static readonly AnnotationZOrder DefaultShapeZOrder = AnnotationZOrder.BelowPlot;
        private static readonly Size DefaultShapeSize = new Size(20, 20);
        private static readonly ShapeStyle DefaultShapeStyle = ShapeStyle.Diamond;
        #endregion

	#region Private Instance Fields
        private double mXPosition;
        private double mYPosition;
        private bool mAutoHide;
        /// <summary>
        /// Holds the auto-hide result written by Layout. It is separate from the element's Visible
        /// setting, and IsShown requires both.
        /// </summary>
        private bool mVisible;
        private ArrowHeadPosition mArrowHeadPosition;
        private PointF[] mShapePoints;
        private Color mShapeFillColor;
        private FillStyle mShapeFillStyle;
        private Color mShapeLineColor;
        private LineStyle mShapeLineStyle;
        private float mShapeLineWidth;
        private AnnotationZOrder mShapeZOrder;
        private Size mShapeSize;
        private ShapeStyle mShapeStyle;
        private float mShapeXOffset;
        private float mShapeYOffset;
        private float mShapeRotation;
        private bool mShapeVisible;
        /// <summary>
        /// Created once in the constructor and used by FormatCoordinates.
        /// </summary>
        private CoordinateFormatter mCoordinateFormatter;
        /// <summary>
        /// Stays null until the first Layout and is replaced on every layout.
        /// </summary>
        private ElementHitFilter mHitFilter;
        #endregion
    }
}
