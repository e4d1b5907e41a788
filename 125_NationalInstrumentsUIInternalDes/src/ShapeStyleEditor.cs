using System;
using System.Drawing;
using System.Drawing.Design;
using NationalInstruments.UI;
using System.ComponentModel;
using NationalInstruments;
using System.ComponentModel.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Modal editor that paints a preview of the annotation's marker shape in the property grid.
    /// </summary>
    internal class ShapeStyleEditor : UITypeEditor
    {
        #region Constants

        private const int PaintValuePadding = 2;

        private static readonly Color DefaultBackColor = Color.Black;
        private static readonly Color DefaultShapeFillColor = Color.Red;
        private static readonly Color DefaultShapeLineColor = Color.White;

        private static readonly LineStyle DefaultShapeLineStyle = LineStyle.Solid;
        private static readonly FillStyle DefaultShapeFillStyle = FillStyle.Solid;

        #endregion

        #region Fields

        private ITypeDescriptorContext _context;
        private Annotation _annotation;

        #endregion

        #region Protected Properties

        protected Annotation Annotation
        {
            get { return _annotation; }
            set { _annotation = value; }
        }
        protected ITypeDescriptorContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        #endregion

        #region Overridables

        #region Protected Read-only Properties

        /// <summary>
        /// Uses the owning graph's plot-area color so the preview matches the plot, and falls back
        /// to black when there is no annotation or graph owner.
        /// </summary>
        protected virtual Color BackColor
        {
            get
            {
                Color color = DefaultBackColor;
                if (_annotation != null && _annotation.Owner != null && 
                    _annotation.Owner is IGraph)
                    color = ((IGraph)_annotation.Owner).PlotAreaColor;
                return color;
            }
        }
        protected virtual Color ShapeFillColor
        {
            get { return DefaultShapeFillColor; }
        }

        protected virtual LineStyle ShapeLineStyle
        {
            get { return DefaultShapeLineStyle; }
        }

        protected virtual FillStyle ShapeFillStyle
        {
            get { return DefaultShapeFillStyle; }
        }

        protected virtual Color ShapeLineColor
        {
            get { return DefaultShapeLineColor; }
        }

        #endregion

        #region Type Editor implementation

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// The context is cached here because painting can happen before EditValue provides it. A
        /// null context keeps the context stored earlier.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            if (context != null)
            {
                _context = context;
            }
            // Always paint a simple representation of the selected value.
            return true;
        }

        /// <summary>
        /// Paints the background over the whole of the bounds, then the shape inside a padded
        /// square.
        /// </summary>
        public override void PaintValue(PaintValueEventArgs e)
        {
            if (e.Context != null)
            {
                _context = e.Context;
            }
            ShapeStyle value = e.Value as ShapeStyle;
            if (value != null)
            {
                // We must get the annotation instance during paint. This is not gauranteed to be non-null
                // during UITypeEditor.EditValue. 
                // i.e if you click on a designer surface (that contains a xyplot) and then click on a 
                // smartmenu on top of the control it will get us a non-null annotation instance.
                // But, if you click on a designer surface that contains no control but only has a 
                // smartmenu and then click on a smartmenu containing Shape Style property you will
                // get a null annotation instance during Type editor opening.
                if (_context != null)
                    _annotation = NationalInstruments.Internal.Design.DesignUtility.GetInstanceOfType(_context.Instance, typeof(Annotation)) as Annotation;
                
                Graphics graphics = e.Graphics;
                using (Brush brush = new SolidBrush(BackColor))
                {
                    graphics.FillRectangle(brush, e.Bounds);
                }

                // PaintValueEventArgs.Bounds is an arbitrary rectangle. Typically, we get a width/height
                // that is narrow and short, but custom property-value painting generally assumes the passed-in
                // Bounds are square. GraphicsUtil.GetSquareBoundsFromRectangle will do this for us.
                // Then we also get each "corner" to be inset by a pixel so as not to blend with the
                // borders of the Bounds rectangle which are still drawn by the framework.
                Rectangle adjustedBounds = GraphicsUtility.GetSquareBoundsFromRectangle(e.Bounds);
                // With a padding of 2, a 20 by 20 square becomes 16 by 16, starting 2 pixels in
                // from each edge.
                adjustedBounds.Inflate(-PaintValuePadding, -PaintValuePadding);

                // Only one of these three casts can succeed. The preview draws the value being
                // painted.
                XYPointAnnotation xyAnnotation = _annotation as XYPointAnnotation;
                ComplexPointAnnotation complexAnnotation = _annotation as ComplexPointAnnotation;
                IntensityPointAnnotation intensityAnnotation = _annotation as IntensityPointAnnotation;
                // If the annotation is null or of another type, only the background fill is drawn.
                if (xyAnnotation != null)
                {
                    GraphicsUtility.DrawShapePreview(
                        graphics,
                        adjustedBounds,
                        xyAnnotation,
                        value,
                        ShapeFillStyle,
                        ShapeLineStyle,
                        ShapeFillColor,
                        ShapeLineColor);
                    return;
                }
                if (complexAnnotation != null)
                {
                    GraphicsUtility.DrawShapePreview(
                        graphics,
                        adjustedBounds,
                        complexAnnotation,
                        value,
                        ShapeFillStyle,
                        ShapeLineStyle,
                        ShapeFillColor,
                        ShapeLineColor);
                    return;
                }
                if (intensityAnnotation != null)
                {
                    GraphicsUtility.DrawShapePreview(
                        graphics,
                        adjustedBounds,
                        intensityAnnotation,
                        value,
                        ShapeFillStyle,
                        ShapeLineStyle,
                        ShapeFillColor,
                        ShapeLineColor);
                    return;
                }
            }
            else
            {
                // Values that are not a ShapeStyle fall back to the base painting.
                base.PaintValue(e);
            }
        }

        #endregion

        #endregion
    }
}
