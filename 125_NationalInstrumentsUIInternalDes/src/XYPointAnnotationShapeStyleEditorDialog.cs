using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using NationalInstruments;
using NationalInstruments.Design;
using NationalInstruments.UI;
using NationalInstruments.Internal.Design;


namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Shape style editor dialog for XYPointAnnotation.
    /// </summary>
    internal class XYPointAnnotationShapeStyleEditorDialog : ShapeStyleEditorDialog
    {
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public XYPointAnnotationShapeStyleEditorDialog()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public XYPointAnnotationShapeStyleEditorDialog(Annotation context, ShapeStyle initialStyle)
            : base(context, initialStyle)
        {
        }

        /// <summary>
        /// Gets the color used as the background color for the shape the plot icon represents.
        /// </summary>
        protected override System.Drawing.Color ShapeFillColor
        {
            get
            {
                // These overrides read the point annotation's shape properties; the cast throws if
                // the dialog was built with another annotation type or with none.
                return ((XYPointAnnotation)Annotation).ShapeFillColor;
            }
        }

        /// <summary>
        /// Gets the style of line used to stroke the shape the plot icon represents.
        /// </summary>
        protected override LineStyle ShapeLineStyle
        {
            get
            {
                return ((XYPointAnnotation)Annotation).ShapeLineStyle;
            }
        }

        /// <summary>
        /// Gets the style used to fill the shape the plot icon represents.
        /// </summary>
        protected override FillStyle ShapeFillStyle
        {
            get
            {
                return ((XYPointAnnotation)Annotation).ShapeFillStyle;
            }
        }

        /// <summary>
        /// Gets the color used to stroke the shape the plot icon represents.
        /// </summary>
        protected override System.Drawing.Color ShapeLineColor
        {
            get
            {
				return ((XYPointAnnotation)Annotation).ShapeLineColor;
            }
        }
    }
}
