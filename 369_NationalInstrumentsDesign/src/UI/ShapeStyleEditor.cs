using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Defines the type editor for <see cref="ShapeStyle"/> type properties.
    /// </summary>
    internal class ShapeStyleEditor : UITypeEditor
    {
        private const int PaintValuePadding = 2;
		private ITypeDescriptorContext _context;
        private Annotation _annotation;
        
        private static readonly Color DefaultBackColor = Color.Black;
        private static readonly Color DefaultShapeFillColor = Color.Red;
        private static readonly Color DefaultShapeLineColor = Color.White;

        private static readonly LineStyle DefaultShapeLineStyle = LineStyle.Solid;
        private static readonly FillStyle DefaultShapeFillStyle = FillStyle.Solid;

        #region Protected properties

        /// <summary>
        /// Gets or sets the current annotation.
        /// </summary>
        protected Annotation Annotation
        {
            get { return _annotation; }
            set { _annotation = value; }
        }

        /// <summary>
        /// Gets or sets the current context.
        /// </summary>
        protected ITypeDescriptorContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        /// <summary>
        /// Gets the back color of the background in which the annotation would be drawn.
        /// </summary>
		protected virtual Color BackColor
        {
            get
            {
                Color retVal = DefaultBackColor;
                // Annotations not owned by a graph fall back to a black background.
                if ((_annotation != null) && (_annotation.Owner != null) && (_annotation.Owner is IGraph))
                {
                    retVal = ((IGraph)_annotation.Owner).PlotAreaColor;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Gets the fill color of the shape used to draw the annotation.
        /// </summary>
        protected virtual Color ShapeFillColor
        {
            get
            {
                return DefaultShapeFillColor;
            }
        }

        /// <summary>
        /// Gets the line style of the shape used to draw the annotation.
        /// </summary>
        protected virtual LineStyle ShapeLineStyle
        {
            get
            {
                return DefaultShapeLineStyle;
            }
        }

        /// <summary>
        /// Gets the fill style of the shape used to draw the annotation.
        /// </summary>
        protected virtual FillStyle ShapeFillStyle
        {
            get
            {
                return DefaultShapeFillStyle;
            }
        }

        /// <summary>
        /// Gets the Line color of the shape used to draw the shape.
        /// </summary>
        protected virtual Color ShapeLineColor
        {
            get { return DefaultShapeLineColor; }
        }
		#endregion

        #region Public methods

		/// <summary>
		/// Gets thhe edit style for the value
		/// </summary>
		/// <param name="context">The current context</param>
		/// <returns>The Designer editor Style to use</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
			return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Gets whether this object supports customized paint.
        /// </summary>
        /// <param name="context">Current context</param>
        /// <returns>True indicates that this object supports custom paint; otherwise, false</returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            if (context != null)
            {
				// The context is cached because PaintValue may be called with a null context, and
				// the last known one is then reused.
				_context = context;
            }
            return true;
        }

        /// <summary>
        /// Paints the UI representation of the value associated with the specified context.
        /// </summary>
        /// <param name="e">Contains graphic to paint and provides service to obtain context info.</param>
        public override void PaintValue(PaintValueEventArgs e)
        {	
			if (e.Context != null)
			{
				this._context = e.Context;
			}
            ShapeStyle _shapeStyle = e.Value as ShapeStyle;
            
            if (_shapeStyle != null)
            {
                if (_context != null)
                {
                    //Genrate the previews from the instance
                    _annotation = DesignUtility.GetInstanceOfType(_context.Instance, typeof(Annotation)) as Annotation;
                }
                Graphics graphics = e.Graphics;
                // The full value box is filled first so the square preview sits on the plot area
                // color.
                using (Brush brush = new SolidBrush(BackColor))
                {
                    graphics.FillRectangle(brush, e.Bounds);
                }

                // The preview is squared and shrunk by two pixels each side; a 20 by 16 box gives
                // a 16 by 16 square, then 12 by 12.
                Rectangle bounds = GraphicsUtility.GetSquareBoundsFromRectangle(e.Bounds);

                bounds.Inflate(-PaintValuePadding, -PaintValuePadding);

                // Only XY and complex point annotations have a ShapeStyle to draw; other
                // annotations leave just the background.
                XYPointAnnotation tmpXYPointAnnotation = _annotation as XYPointAnnotation;
                ComplexPointAnnotation tmpComplexPointAnnotation = _annotation as ComplexPointAnnotation;
                if (tmpXYPointAnnotation != null)
                {
                    GraphicsUtility.DrawShapePreview(graphics, bounds, tmpXYPointAnnotation, _shapeStyle, 
                        ShapeFillStyle, ShapeLineStyle, ShapeFillColor, ShapeLineColor);
                }
                else if (tmpComplexPointAnnotation != null)
                {
                    GraphicsUtility.DrawShapePreview(graphics, bounds, tmpComplexPointAnnotation,
                        _shapeStyle, ShapeFillStyle, ShapeLineStyle, ShapeFillColor, ShapeLineColor);
                }
            }
            else
            {
                // Non-ShapeStyle values use the base painting.
                base.PaintValue(e);
            }
        }
        #endregion //Public methods
    }
}
