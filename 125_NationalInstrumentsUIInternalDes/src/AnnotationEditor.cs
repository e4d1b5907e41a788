using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// UI editor for values in a property grid that are an <see cref="NationalInstruments.UI.Annotation"/>.
    /// </summary>
    internal abstract class AnnotationEditor : UITypeEditor
    {
        #region Private Constant

        // The border size used when drawing the preview
        private const int PreviewInflationFactor = 5;

        #endregion

        #region Private Constant Defaults

        // Default colors used for drawing the preview when none of the appropriate data can be found.
        private static readonly Color DefaultBackColor = Color.Black;
        /// <summary>
        /// These defaults are returned unchanged by the base virtual properties, so a derived
        /// editor must override those properties to use annotation data.
        /// </summary>
        private static readonly Color DefaultShapeFillColor = Color.Red;
        private static readonly Color DefaultShapeLineColor = Color.White;

        // Default styles used for drawing the preview when none of the appropriate data can be found.
        private static readonly LineStyle DefaultShapeLineStyle = LineStyle.Solid;
        private static readonly FillStyle DefaultShapeFillStyle = FillStyle.Solid;

        #endregion

        #region Private Fields

        // Cache the value so we do not have to keep casting it.
        private Annotation _annotation;

        #endregion

        #region Protected Properties

        /// <type>
        ///     <name>AnnotationEditor</name>
        ///     <namespace>NationalInstruments.UI.Internal.Design</namespace>
        ///     <kind>Class</kind>
        /// </type>
        /// <member>
        ///     <name>NationalInstruments.UI.Internal.Design.AnnotationEditor.Annotation</name>
        ///     <namespace>NationalInstruments.UI.Internal.Design</namespace>
        ///     <kind>Property</kind>
        /// </member>
        /// <summary>
        /// Returns the <see cref="NationalInstruments.UI.Annotation"/> currently being edited.
        /// </summary>
        protected Annotation Annotation
        {
            // This is null until the first PaintValue with an Annotation value, and it keeps the
            // last painted value afterwards.
            get { return _annotation; }
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Draws the preview with the given annotation and the coordinates.
        /// </summary>
        /// <param name="g">
        /// The <see cref="System.Drawing.Graphics"/> to be used to draw the <see cref="NationalInstruments.UI.Annotation"/>.
        /// </param>
        /// <param name="bounds">
        /// The bounds in which to draw the <see cref="NationalInstruments.UI.Annotation"/>.
        /// </param>
        /// <param name="annotation">
        /// The <see cref="NationalInstruments.UI.Annotation"/> to draw in the given bounds
        /// using the appropriate editor UI.
        /// </param> 
        protected abstract void DrawAnnotationPreview(Graphics g, Rectangle bounds, Annotation annotation);

        #endregion

        #region Public Methods

        /// <summary>
        /// Override to return <see langword="true"/> to draw a visual editor preview.
        /// </summary>
        /// <param name="context">
        /// An <see cref="System.ComponentModel.ITypeDescriptorContext"/> to support getting additional
        /// information about the context this editor is invoked from.
        /// </param>
        /// <returns>Returns <see langword="true"/> always.</returns>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // Returning true makes the property grid call PaintValue for every value, so
            // PaintValue must handle null and non-Annotation values.
            return true;
        }

        /// <summary>
        /// Draws the preview.
        /// </summary>
        /// <param name="e">
        /// The <see cref="System.Drawing.Design.PaintValueEventArgs"/> that indicate what is being
        /// edited (value is an <see cref="NationalInstruments.UI.Annotation"/>), where to draw,
        /// and what to draw.
        /// </param> 
        public override void PaintValue(PaintValueEventArgs e)
        {
            // The property grid can paint an empty cell, so a null value draws nothing and leaves
            // the cell untouched.
            if (null != e && null != e.Value)
            {
                Graphics g = e.Graphics;
                Rectangle bounds = e.Bounds;

                // The annotation is cached in a field so that BackColor and the other virtual
                // properties can read it during drawing. It is replaced on every paint, so it only
                // holds meaning while PaintValue runs.
                _annotation = e.Value as Annotation;
                // A value that is not an Annotation is skipped, and _annotation is left null.
                if (null != _annotation)
                {
                    DrawBackground(g, bounds, _annotation);
                    // The background fills the full cell, but the shape is drawn in the shrunken
                    // bounds so a border of background shows around it.
                    DrawAnnotationPreview(g, GetPreviewBounds(bounds), _annotation);
                }
            }
        }

        #endregion

        #region Protected Virtuals

        /// <summary>
        /// Draws the background in which the <see cref="Annotation"/> preview will be rendered.
        /// </summary>
        /// <param name="g">The <see cref="System.Drawing.Graphics"/> to be used to draw the background</param>
        /// <param name="bounds">The <see cref="System.Drawing.Rectangle"/> in which to draw the background</param>
        /// <param name="annotation">The <see cref="Annotation"/> that will be rendered in the background</param>
        protected virtual void DrawBackground(Graphics g, Rectangle bounds, Annotation annotation)
        {
            // Simple drawing just fills the background in with the appropriate color.
            // Inheritors can take advantage of the passed Annotation to obtain
            // more information about the context of the annotation to draw a more intelligent
            // background.
            using (Brush brush = new SolidBrush(BackColor))
            {
                // BackColor is read here, after _annotation was set, so an override sees the
                // annotation currently being painted.
                g.FillRectangle(brush, bounds);
            }
        }

        #endregion

        #region Protected Virtual Properties

        /// <summary>
        /// Gets the background color of the preview to use. The default implementation uses the 
        /// owning <see cref="NationalInstruments.UI.IGraph"/> <see cref="System.Drawing.Color"/>,
        /// but if no owning <see cref="NationalInstruments.UI.IGraph"/> is found, 
        /// <see cref="System.Drawing.Color.Black">Color.Black</see> is used.
        /// </summary>
        protected virtual Color BackColor
        {
            get
            {
                // If the annotation is owned by a graph then just use the graph's plot background color.
                Color backColor = DefaultBackColor;
                // Without an owning graph, or when the owner is not an IGraph, the background
                // stays the black default.
                if (null != _annotation && null != _annotation.Owner && _annotation.Owner is IGraph)
                {
                    // The preview uses the graph's plot area color so that it matches how the
                    // annotation looks on that graph.
                    backColor = ((IGraph)_annotation.Owner).PlotAreaColor;
                }

                return backColor;
            }
        }

        /// <summary>
        /// Gets the fill color to use when drawing the preview.
        /// </summary>
        protected virtual Color ShapeFillColor
        {
            get
            {
                return DefaultShapeFillColor;
            }
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.UI.LineStyle"/> to use when drawing the preview.
        /// </summary>
        protected virtual LineStyle ShapeLineStyle
        {
            get
            {
                return DefaultShapeLineStyle;
            }
        }

        /// <summary>
        /// Gets the <see cref="NationalInstruments.UI.FillStyle"/> to use when drawing the preview.
        /// </summary>
        protected virtual FillStyle ShapeFillStyle
        {
            get
            {
                return DefaultShapeFillStyle;
            }
        }

        /// <summary>
        /// Gets the line color to use when drawing the preview.
        /// </summary>
        protected virtual Color ShapeLineColor
        {
            get
            {
                return DefaultShapeLineColor;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Utility method for calculating the bounds of the preview based on the passed bounds.
        /// </summary>
        /// <param name="bounds">The <see cref="System.Drawing.Rectangle"/> in which to draw the preview.</param>
        /// <returns>
        /// The <see cref="System.Drawing.Rectangle"/> in which to draw the preview.
        /// </returns>
        private static Rectangle GetPreviewBounds(Rectangle bounds)
        {
            // Integer division means a width or height under 5 gives a delta of 0, and that
            // dimension is not shrunk.
            int widthDelta = bounds.Width / PreviewInflationFactor;
            int heightDelta = bounds.Height / PreviewInflationFactor;

            // Inflate with negative deltas shrinks every side, so the preview loses twice each
            // delta. A 20x15 cell gives deltas 4 and 3 and a 12x9 preview centred in it.
            return Rectangle.Inflate(bounds, -widthDelta, -heightDelta);
        }

        #endregion
    }
}
