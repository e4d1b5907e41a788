using NationalInstruments.UI;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using NationalInstruments.Internal.Design;
using System.Drawing.Drawing2D;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
    /// Use the MagnitudePhaseRangeAnnotationEditor to configure a MagnitudePhaseRangeAnnotation.
    /// </summary>
    internal class MagnitudePhaseRangeAnnotationEditor : AnnotationEditor
    {
        /// <summary>
        /// Gets the shape fill color.
        /// </summary>
        /// <value>The color of the shape fill.</value>
        protected override Color ShapeFillColor
        {
            get
            {
                // The properties below cast Annotation unconditionally. The editor must only be
                // attached to a MagnitudePhaseRangeAnnotation, or the getters throw
                // InvalidCastException.
                return ((MagnitudePhaseRangeAnnotation)Annotation).RangeFillColor;
            }
        }

		/// <summary>
		/// Gets the shape line style.
		/// </summary>
		/// <value>The shape line style.</value>
		protected override LineStyle ShapeLineStyle
		{
			get
			{	
				return ((MagnitudePhaseRangeAnnotation)Annotation).RangeLineStyle;
			}
		}

		/// <summary>
		/// Gets the shape fill style.
		/// </summary>
		/// <value>The shape fill style.</value>
		protected override FillStyle ShapeFillStyle
		{
			get
			{	
				return ((MagnitudePhaseRangeAnnotation)Annotation).RangeFillStyle;
			}
		}

		/// <summary>
		/// Gets the shape line color.
		/// </summary>
		/// <value>The color of the shape line.</value>
		protected override Color ShapeLineColor
		{
			get
			{					
				return ((MagnitudePhaseRangeAnnotation)Annotation).RangeLineColor;
			}
		}
        
        /// <summary>
        /// Draws a preview of the MagnitudePhaseRangeAnnotation to be displayed in the style editor
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="bounds"></param>
        /// <param name="annotation"></param>
        protected override void DrawAnnotationPreview(Graphics graphics, Rectangle bounds, Annotation annotation)
        {
            MagnitudePhaseRangeAnnotation preview = annotation as MagnitudePhaseRangeAnnotation;

            if (preview != null)
            {
                // The preview always draws the upper half of an ellipse: a 0° start and 180°
                // sweep, in GDI+ degrees measured clockwise from the positive x axis.
                float endAngle = 180f;
                float startAngle = 0f;
                float sweepAngle = endAngle - startAngle;

                // Draw an erased portion of filling annotation therefore leaving an arc shape
                using (Brush brush = ShapeFillStyle.CreateBrush(this, new FillStyleDrawArgs(bounds, ShapeFillColor, GraphicsInternal.GetFillStyleBackColor(ShapeFillColor))))
                // Draw the Line
                using (ShapeLineStyle.CreatePen(this, new LineStyleDrawArgs(ShapeFillColor, 3)))
                using (Pen linePen = ShapeLineStyle.CreatePen(this, new LineStyleDrawArgs(ShapeLineColor, 1)))
                using (GraphicsPath path = new GraphicsPath())
                {                    
                    // The outer arc runs from 0° to -180°, counterclockwise across the top, in a
                    // rectangle grown by 4 pixels on every side. Inflate changes the local copy of
                    // bounds only.
                    bounds.Inflate(4, 4);
                    path.AddArc(bounds, startAngle, -sweepAngle);
                    
                    // This step is relative to the rectangle already grown by 4, so the inner arc
                    // ends up 1 pixel narrower on each side than the original bounds, with the
                    // original height. For example, bounds 100x50 becomes 108x58 and then 98x50.
                    bounds.Inflate(-5, -4);
                    // The inner arc starts at 180° and sweeps clockwise back to 0°. This continues
                    // the path from the left end of the outer arc, so closing the figure gives a
                    // band instead of crossing lines.
                    path.AddArc(bounds, startAngle + sweepAngle, sweepAngle);
                    path.CloseFigure();

                    // The band is filled before it is outlined, so the 1-pixel border stays
                    // visible on top of the fill.
                    graphics.FillPath(brush, path);
                    graphics.DrawPath(linePen, path);                    
                }
            }
        }
    }

    /// <summary>
    /// Fill style picker whose previews use the range fill color on the owning complex graph's plot
    /// area color.
    /// </summary>
    internal class MagnitudePhaseRangeAnnotationRangeFillStyleEditor : FillStyleEditor
    {
        /// <summary>
        /// Gets the fill back color to show for the fill style.
        /// </summary>
        protected override Color BackColor
        {
            get
            {
                Color backColor = base.BackColor;
                // Instance may be the annotation or something that holds it. DesignUtility
                // resolves it, and a null result leaves the base colors in place.
                MagnitudePhaseRangeAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(MagnitudePhaseRangeAnnotation)) as MagnitudePhaseRangeAnnotation;

                // we are going to use the color to be used for filling
                // the range, though the preview drawn will fill the
                // entire annotation to aid in appearance editing
                if (annotation != null)
                {
                    // Annotations whose owner is not an IComplexGraph keep the base back color.
                    IComplexGraph complexGraph = annotation.Owner as IComplexGraph;
                    if (complexGraph != null)
                    {
                        backColor = complexGraph.PlotAreaColor;
                    }
                }
                return backColor;
            }
        }

        /// <summary>
        /// Gets the fill fore color to show for the fill style.
        /// </summary>
        protected override Color ForeColor
        {
            get
            {	
                Color foreColor = base.ForeColor;
                MagnitudePhaseRangeAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(MagnitudePhaseRangeAnnotation)) as MagnitudePhaseRangeAnnotation;
				
                if (annotation != null)
                {
                    foreColor = annotation.RangeFillColor;
                }
                return foreColor;
            }
        }
    }

    /// <summary>
    /// Line style picker whose previews are drawn in the annotation's own range line color.
    /// </summary>
    internal class MagnitudePhaseRangeAnnotationRangeLineStyleEditor : LineStyleEditor
    {
        /// <summary>
        /// Gets the line color to show for the line style.
        /// </summary>
        protected override Color LineColor
        {
            get
            {	
                Color lineColor = base.LineColor;
                MagnitudePhaseRangeAnnotation annotation = DesignUtility.GetInstanceOfType(Instance, typeof(MagnitudePhaseRangeAnnotation)) as MagnitudePhaseRangeAnnotation;
				
                if (annotation != null)
                {
                    lineColor = annotation.RangeLineColor;
                }
                return lineColor;
            }
        }
    }
}
