/*
 * Specializes the XY range annotation for intensity graphs. It supplies intensity data and
 * device-data managers, takes label formats from an IntensityAxis, and draws the range, arrow and
 * caption as three separately hookable parts. Its z-order and fill-color defaults differ from the
 * base ones. ShouldSerializeValue and ResetValue check those two property keys against the same
 * static defaults the constructor assigns and pass every other key to the base class.
 */
using System;
using System.ComponentModel.Design.Serialization;
using NationalInstruments.Restricted;
using System.Drawing;
using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal
{
	internal class IntensityRangeAnnotationElement
		:XYRangeAnnotationElement, ICloneable
	{
        private static readonly AnnotationZOrder s_defaultRangeZOrder = AnnotationZOrder.AbovePlot;
        /// <summary>
        /// The base default fill color with its alpha set to 128, so the range is drawn
        /// semi-transparent.
        /// </summary>
        private static readonly Color s_defaultRangeFillColor = Color.FromArgb((int)128, XYRangeAnnotationElement.DefaultRangeFillColor);

		#region Public Methods
        public IntensityRangeAnnotationElement(object obj)
            : base(obj)
        {
            // This is a fix for a normalization problem. During normalization property values are assigned
            // to the appropriate keys before the properties are added to the collection.  The fix requires
            // that the values are actually assigned after the properties are added to the collection.
            // So, we set the default value for the properties here and allow the collection to assign
            // property values after this constructor returns
            this.RangeZOrder = s_defaultRangeZOrder;
            this.RangeFillColor = s_defaultRangeFillColor;
        }
        protected override IXYDataProvider CreateDataManager()
        {
            return new IntensityDataManager();
        }
        protected override XYDeviceDataManager CreateDeviceDataManager(IXYDataProvider xyDataProvider)
        {
            // An argument that does not implement IIntensityDataProvider reaches
            // IntensityDeviceDataManager as null.
            IIntensityDataProvider provider = xyDataProvider as IIntensityDataProvider;
            return new IntensityDeviceDataManager(provider);
        }

        protected override FormatString GetAxisFormatString(AxisElement element)
        {
            FormatString format = null;
            if (element != null)
            {
                // The format comes from the intensity axis's major-division labels; a null element
                // returns a null format.
                IntensityAxis axis = element.Object as IntensityAxis;
                format = axis.MajorDivisions.LabelFormat;
            }
            return format;
        }
        protected override void DrawAnnotation(Graphics graphics, Rectangle bounds, bool beforePlot)
		{
			if(this.IsValid == false)
				return;

            if (!IsVisible)
                return;

            // The caption size is converted to whole pixels with Convert.ToInt32, which rounds
            // rather than truncates.
            Size intCaptionSize = new Size(Convert.ToInt32(CaptionSize.Width), Convert.ToInt32(CaptionSize.Height));
            // One draw-args object is shared by all three parts and only its Part changes between
            // them, so handlers see the range, arrow and caption in that order.
            IntensityRangeAnnotationDrawArgs argsInt =
                new IntensityRangeAnnotationDrawArgs(Object as IntensityRangeAnnotation, IntensityRangeAnnotationPart.Range,
                ArrowHeadPoint, ArrowTailPoint, CaptionBounds.Location, intCaptionSize, CaptionAngle);
            ComponentDrawArgsInternal args = new ComponentDrawArgsInternal(graphics, bounds, argsInt);


            // A true result from InternalPreDraw skips both the default drawing and
            // InternalPostDraw for this part only; the arrow and caption still go through their
            // own checks.
            if (!InternalPreDraw(args))
            {
                DrawRange(graphics, bounds, beforePlot);
                InternalPostDraw(args);
            }

            argsInt.Part = IntensityRangeAnnotationPart.Arrow;
            if (!InternalPreDraw(args))
            {
                DrawArrow(graphics, beforePlot);
                InternalPostDraw(args);
            }

            argsInt.Part = IntensityRangeAnnotationPart.Caption;
            if (!InternalPreDraw(args))
            {
                DrawCaption(graphics, beforePlot);
                InternalPostDraw(args);
            }
		}

        public override bool ShouldSerializeValue(object propertyKey)
        {
            if (propertyKey == PropertyRangeZOrder)
            {
                return this.RangeZOrder != s_defaultRangeZOrder;
            }
            else if (propertyKey == PropertyRangeFillColor)
            {
                return this.RangeFillColor != s_defaultRangeFillColor;
            }
            else
                return base.ShouldSerializeValue(propertyKey);
        }

        public override void ResetValue(object propertyKey)
        {
            if (propertyKey == PropertyRangeZOrder)
            {
                RangeZOrder = s_defaultRangeZOrder;
            }
            else if (propertyKey == PropertyRangeFillColor)
            {
                RangeFillColor = s_defaultRangeFillColor;
            }
            // The base reset runs for every key, including the two handled above, after the local
            // default is applied.
            base.ResetValue(propertyKey);
        }
		#endregion
	}
}
