using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

using NationalInstruments.UI;
using NationalInstruments.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    #region ScaleRangeFillEditor

	/// <summary>
    /// Draws a scale range fill.
    /// </summary>
    internal class ScaleRangeFillEditor : UITypeEditor
    {
        /// <summary>
        /// Gets a value indicating whether this editor can paint a representation of the value.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext" /> that can be used to gain additional context information.</param>
        /// <returns>
        /// true if <see cref="M:System.Drawing.Design.UITypeEditor.PaintValue(System.Object,System.Drawing.Graphics,System.Drawing.Rectangle)" /> is implemented.
        /// </returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Paints a representation of the value of an <see cref="T:System.Object" />.
        /// </summary>
        /// <param name="e">A <see cref="PaintValueEventArgs" />.</param>
        public override void PaintValue(PaintValueEventArgs e)
        {
            ScaleRangeFill scaleRangeFill = e.Value as ScaleRangeFill;

            if (scaleRangeFill != null)
            {
                // Values that are not a ScaleRangeFill, null included, leave the preview
                // unpainted.
                GraphicsInternal.DrawScaleRangeFill(
                    new ComponentDrawArgsInternal(e.Graphics, e.Bounds),            
                    scaleRangeFill);
            }
        }
    }

	#endregion // ScaleRangeFillEditor

	#region MagnitudePhaseRangeAnnotationEditor

	/// <summary>
    /// Shows a preview image for a MagnitudePhaseRangeAnnotation.
    /// </summary>
    internal class MagnitudePhaseRangeAnnotationEditor : AnnotationEditor
    {
        /// <summary>
        /// Gets the ShapeFillColor for the Annotation.
        /// </summary>
        protected override Color ShapeFillColor
        {
            get
            {
                // The casts assume the editor is bound to a MagnitudePhaseRangeAnnotation, and
                // they throw an InvalidCastException for any other annotation type.
                return ((MagnitudePhaseRangeAnnotation)Annotation).RangeFillColor;
            }
        }

        /// <summary>
        /// Gets the ShapeLineStyle for the Annotation
        /// </summary>
        protected override LineStyle ShapeLineStyle
        {
            get
            {
                return ((MagnitudePhaseRangeAnnotation)Annotation).RangeLineStyle;
            }
        }

        /// <summary>
        /// Gets the ShapeFillStyle for the Annotation.
        /// </summary>
        protected override FillStyle ShapeFillStyle
        {
            get
            {
                return ((MagnitudePhaseRangeAnnotation)Annotation).RangeFillStyle;
            }
        }

        /// <summary>
        /// Gets the ShapeLineColor for the Annotation.
        /// </summary>
        protected override Color ShapeLineColor
        {
            get
            {
                return ((MagnitudePhaseRangeAnnotation)Annotation).RangeLineColor;
            }
        }

        /// <summary>
        /// Draws a preview image for the Annotation.
        /// </summary>
        /// <param name="graphics">The Graphics object to draw into.</param>
        /// <param name="bounds">The drawing bounds.</param>
        /// <param name="annotation">Annotation to draw.</param>
        protected override void DrawAnnotationPreview(System.Drawing.Graphics graphics,
            Rectangle bounds,
            Annotation annotation)
        {
            MagnitudePhaseRangeAnnotation polarRangeAnnotation = annotation as MagnitudePhaseRangeAnnotation;

            if (polarRangeAnnotation != null)
            {
                float endAngle = 180;
                float startAngle = 0;
                // The 0 to 180 degree sweep draws a half ring as a fixed preview shape,
                // independent of the annotation's own range.
                float sweep = endAngle - startAngle;

                using (Brush fillBrush = ShapeFillStyle.CreateBrush(this,
                    new FillStyleDrawArgs(bounds, ShapeFillColor, GraphicsInternal.GetFillStyleBackColor(ShapeFillColor))))
                {
                    // This 3 pixel pen is created and disposed without being used; only the 1
                    // pixel pen below draws the outline.
                    using (ShapeLineStyle.CreatePen(this,
                        new LineStyleDrawArgs(ShapeFillColor, 3.0f)))
                    {
                        using (Pen outsideLeadingAnglePen = ShapeLineStyle.CreatePen(this,
                            new LineStyleDrawArgs(ShapeLineColor, 1.0f)))
                        {
                            using (GraphicsPath path = new GraphicsPath())
                            {
                                // The outer arc is drawn 4 pixels outside the bounds; deflating by
                                // 5 and 4 then leaves the inner rect 1 pixel narrower and 4 pixels
                                // inside on each side vertically, and it runs back the other way
                                // to close the ring.
                                bounds.Inflate(4, 4);
                                path.AddArc(bounds, startAngle, -sweep);
                                bounds.Inflate(-5, -4);
                                path.AddArc(bounds, endAngle, sweep);
                                // Closing the figure joins the end of the inner arc to the start
                                // of the outer one, so the fill covers the band between the two
                                // arcs.
                                path.CloseFigure();
                                graphics.FillPath(fillBrush, path);
                                graphics.DrawPath(outsideLeadingAnglePen, path);
                            }
                        }
                    }
                }
            }
        }
    }

	#endregion // MagnitudePhaseRangeAnnotationEditor

	#region LegendItemSourceEditor

	/// <summary>
    /// Draws the preview image for a legend item source
    /// </summary>
    internal class LegendItemSourceEditor : PreviewDropDownEditor
    {
        /// <summary>
        /// Gets the preview image width.
        /// </summary>
        protected override int PreviewWidth
        {
            get
            {
                return 32;
            }
        }

        /// <summary>
        /// Gets or sets the dropdown for the editor height
        /// </summary>
        protected override int ItemHeight
        {
            get
            {
                return 24;
            }
        }

        /// <summary>
        /// Gets the width of the editor in the Common Property Grid.
        /// This property does not apply to UITypeEditors that are associated
        /// with smart tag items.
        /// </summary>
        protected override int EditorWidth
        {
            get
            {
                return 160;
            }
        }

        /// <summary>
        /// Gets a TypeConverter for the legend items.
        /// </summary>
        protected override TypeConverter ConverterFromTypeDescriptor
        {
            get
            {
                return TypeDescriptor.GetConverter(typeof(ILegendItemSource));                
            }
        }

        /// <summary>
        /// Indicates whether to draw the border or not for the legend item.
        /// </summary>
        protected override bool ShowItemPreviewBorder
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Handles drawing the legend item.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="bounds"></param>
        /// <param name="item"></param>
        protected override void Draw(Graphics g, System.Drawing.Rectangle bounds, object item)
        {
            ILegendItemSource legendItem = item as ILegendItemSource;
            // NullValue is the editor's placeholder for no selection; it is drawn as an empty
            // white box rather than being asked to draw itself.
            if (legendItem != null && legendItem != NullValue)
            {
                legendItem.DrawLegendItem(new ComponentDrawArgs(g, bounds));
            }
            else
            {
                // The null value sets the border and background to white. Set
                // these values here.
                g.FillRectangle(Brushes.White, bounds);
                GraphicsInternal.DrawRectangle(g, SystemPens.WindowText, bounds);
            }
        }
    }

	#endregion // LegendItemSourceEditor
}
