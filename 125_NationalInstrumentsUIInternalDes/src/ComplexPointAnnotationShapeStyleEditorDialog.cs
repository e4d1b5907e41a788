using System.Drawing;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Dialog to edit the appearance of <see cref="ShapeStyle"/>. This is the editor
    /// used by the <see cref="ComplexPointAnnotation.ShapeStyle"/>.
    /// </summary>
    internal class ComplexPointAnnotationShapeStyleEditorDialog : ShapeStyleEditorDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexPointAnnotationShapeStyleEditorDialog"/> class,
        /// which is the editor to edit <see cref="ShapeStyle"/>.
        /// </summary>
        public ComplexPointAnnotationShapeStyleEditorDialog() : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ComplexPointAnnotationShapeStyleEditorDialog"/> class,
        /// which is the editor to edit <see cref="ShapeStyle"/>.
        /// </summary>
        /// <param name="context">The annotation the initial style is to be derived from.</param>
        /// <param name="initialStyle">The initial style to edit.</param>
        public ComplexPointAnnotationShapeStyleEditorDialog(Annotation context, ShapeStyle initialStyle)
            : base(context, initialStyle)
        {
        }
        /// <summary>
        /// Gets the appearance of the shape.
        /// </summary>
        protected override Color ShapeFillColor
        {
            // The dialog previews using the annotation's own colours and styles. An Annotation
            // that is not a ComplexPointAnnotation throws NullReferenceException.
            get { return (Annotation as ComplexPointAnnotation).ShapeFillColor; }
        }

        /// <summary>
        /// Gets the appearance of the shape.
        /// </summary>
        protected override LineStyle ShapeLineStyle
        {
            get { return (Annotation as ComplexPointAnnotation).ShapeLineStyle; }
        }

        /// <summary>
        /// Gets the appearance of the shape.
        /// </summary>
        protected override FillStyle ShapeFillStyle
        {
            get { return (Annotation as ComplexPointAnnotation).ShapeFillStyle; }
        }

        /// <summary>
        /// Gets the appearance of the shape.
        /// </summary>
        protected override Color ShapeLineColor
        {
            get { return (Annotation as ComplexPointAnnotation).ShapeLineColor; }
        }
    }
}
