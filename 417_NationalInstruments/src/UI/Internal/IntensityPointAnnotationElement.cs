/*
 * Specializes the XY point annotation for intensity graphs. It supplies intensity data managers
 * and reads label formats from intensity axes. It also changes two defaults: the shape is drawn
 * above the plot and its fill is half-transparent. Drawing takes the shape, arrow and caption in
 * turn, and each part sits inside a pre-draw/post-draw pair that can skip it. Serialization and
 * reset compare against these local defaults rather than the inherited ones.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal
{
    internal class IntensityPointAnnotationElement : XYPointAnnotationElement, ICloneable
    {
        #region Internal Constructor
        public IntensityPointAnnotationElement(object obj)
            : base(obj)
        {
            // The constructor overwrites the inherited defaults with this class's static ones, so
            // the initial state agrees with what ShouldSerializeValue and ResetValue below treat
            // as default.
            ShapeZOrder = DefaultShapeZOrder;
            ShapeFillColor = DefaultShapeFillColor;
        }

        protected override NationalInstruments.Restricted.ControlElement CreateClone()
        {
            return new IntensityPointAnnotationElement(this);
        }

        protected override IXYDataProvider CreateDataManager()
        {
            return new IntensityDataManager();
        }

        protected override XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
        {
            // The as-cast turns the provider into the intensity interface the device manager
            // takes; a provider of any other type becomes null here.
            IIntensityDataProvider intensityDataProvider = xyDataProvider as IIntensityDataProvider;
            return new IntensityDeviceDataManager(intensityDataProvider);
        }

        protected override FormatString GetAxisFormatString(AxisElement element)
        {
            // With no axis element the result stays null; otherwise the format comes from the
            // major divisions of the element's object, read as an IntensityAxis.
            FormatString format = null;
            if (element != null)
            {
                IntensityAxis axis = element.Object as IntensityAxis;
                format = axis.MajorDivisions.LabelFormat;
            }
            return format;
        }
        #endregion

        protected override void DrawAnnotation(Graphics graphics, Rectangle bounds,
            bool beforePlot)
        {
            if (!IsValid)
            {
                return;
            }

            if (!IsVisible)
            {
                return;
            }
            Size captionSize = new Size(Convert.ToInt32(CaptionSize.Width), Convert.ToInt32(CaptionSize.Height));
            //shape
            if(Points == null)
            {
                // The shape outline points are computed only while Points is null and are reused
                // on later draws. The rotation is negated before it is passed to GetPoints.
                Points = ShapeStyle.GetPoints(CenterPoint, ShapeSize, Convert.ToSingle(-ShapeRotation));
            }
            // One draw-args object serves all three parts. Only its Part field changes between the
            // pre-draw calls, so a hook can tell which part is about to be drawn.
            IntensityPointAnnotationDrawArgs drawArgs = new IntensityPointAnnotationDrawArgs(
                (Object as IntensityPointAnnotation), IntensityPointAnnotationPart.Shape, ArrowHeadPoint, ArrowTailPoint, CaptionBounds.Location,
               captionSize, CaptionAngle, CenterPoint, ShapeSize, Points);
            ComponentDrawArgsInternal args = new ComponentDrawArgsInternal(
               graphics, bounds, drawArgs);
            
            // A true result from InternalPreDraw skips both this part and its post-draw call. The
            // arrow and caption still get their own pre-draw checks.
            if (!InternalPreDraw(args))
            {
                DrawShape(graphics, beforePlot);
                InternalPostDraw(args);
            }

            //arrow
            drawArgs.Part = IntensityPointAnnotationPart.Arrow;
            if (!InternalPreDraw(args))
            {
                DrawArrow(graphics, beforePlot);
                InternalPostDraw(args);
            }

            //caption
            drawArgs.Part = IntensityPointAnnotationPart.Caption;
            if (!InternalPreDraw(args))
            {
                DrawCaption(graphics, beforePlot);
                InternalPostDraw(args);
            }
        }

        /// <summary>
        /// Shape z-order and fill color are judged against this class's defaults; every other key
        /// goes to the base class.
        /// </summary>
        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == XYPointAnnotationElement.PropertyShapeZOrder)
            {
                return ShapeZOrder != DefaultShapeZOrder;
            }
            if (propertyKey == XYPointAnnotationElement.PropertyShapeFillColor)
            {
                return ShapeFillColor != DefaultShapeFillColor;
            }
            return base.ShouldSerializeValue(propertyKey);
        }

        /// <summary>
        /// Unlike ShouldSerializeValue, this passes every key on to the base ResetValue, including
        /// the two set here.
        /// </summary>
        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == XYPointAnnotationElement.PropertyShapeZOrder)
            { 
                ShapeZOrder = DefaultShapeZOrder;
            }
            if (propertyKey == XYPointAnnotationElement.PropertyShapeFillColor)
            {
                ShapeFillColor = DefaultShapeFillColor;
            }
            base.ResetValue(propertyKey);
        }

        #region Internal Fields
        private static readonly AnnotationZOrder DefaultShapeZOrder = AnnotationZOrder.AbovePlot;
        /// <summary>
        /// Keeps the inherited fill color's RGB and sets alpha to 128 of 255, which makes the fill
        /// half-transparent.
        /// </summary>
        private static readonly Color DefaultShapeFillColor = Color.FromArgb(128, XYPointAnnotationElement.DefaultShapeFillColor);
        #endregion
    }
}
