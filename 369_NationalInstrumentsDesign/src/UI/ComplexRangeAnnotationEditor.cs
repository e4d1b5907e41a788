/*
 * Provides an annotation editor for ComplexRangeAnnotation by mapping the base editor's shape fill
 * and line settings onto the annotation's range fill and line properties. It draws its preview as
 * a rectangle with those settings.
 */
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class ComplexRangeAnnotationEditor : AnnotationEditor
    {
        /// <summary>
        /// These four overrides cast the inherited Annotation without a check, so they need it to
        /// be a ComplexRangeAnnotation.
        /// </summary>
        protected override Color ShapeFillColor
        {
            get
            {
                Color fillColor = ((NationalInstruments.UI.ComplexRangeAnnotation)Annotation).RangeFillColor;
                return fillColor;
            }
        }

        protected override LineStyle ShapeLineStyle
        {
            get
            {
                LineStyle lineStyle = ((NationalInstruments.UI.ComplexRangeAnnotation)Annotation).RangeLineStyle;
                return lineStyle;
            }
        }

        protected override FillStyle ShapeFillStyle
        {
            get
            {
                FillStyle fillStyle = ((NationalInstruments.UI.ComplexRangeAnnotation)Annotation).RangeFillStyle;
                return fillStyle;
            }
        }

        protected override Color ShapeLineColor
        {
            get
            {
                Color shapeLineColor = ((NationalInstruments.UI.ComplexRangeAnnotation)Annotation).RangeLineColor;
                return shapeLineColor;
            }
        }

        protected override void DrawAnnotationPreview(Graphics g, Rectangle bounds, NationalInstruments.UI.Annotation annotation)
        {
            NationalInstruments.UI.ComplexRangeAnnotation cpa = annotation as NationalInstruments.UI.ComplexRangeAnnotation;
            // Only a ComplexRangeAnnotation argument is drawn; any other annotation leaves the
            // bounds unpainted. The style values passed below come from the inherited Annotation,
            // not from this argument.
            if (cpa != null)
            {
                // The shape is always Rectangle here; only the fill and line settings vary.
                GraphicsUtility.DrawShapePreview(g, bounds, cpa, ShapeStyle.Rectangle, ShapeFillStyle, ShapeLineStyle, ShapeFillColor, ShapeLineColor);
            }
        }

    }
}
