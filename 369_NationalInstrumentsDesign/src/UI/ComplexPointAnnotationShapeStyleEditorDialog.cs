/*
 * Supplies a shape style editor dialog that reads its fill and line colors and styles from a
 * ComplexPointAnnotation by casting the base class's Annotation.
 */
using NationalInstruments.UI;
using System.Drawing;

namespace NationalInstruments.Design.UI
{
    internal class ComplexPointAnnotationShapeStyleEditorDialog : ShapeStyleEditorDialog
    {
        public ComplexPointAnnotationShapeStyleEditorDialog()
            : base()
        {
        }

        /// <summary>
        /// Both arguments go straight to the base constructor, and this class keeps no state of its
        /// own.
        /// </summary>
        public ComplexPointAnnotationShapeStyleEditorDialog(NationalInstruments.UI.Annotation context, ShapeStyle initialStyle)
            : base(context, initialStyle)
        {
        }

        protected override Color ShapeFillColor
        {
            // Each getter casts Annotation, so if it holds any other annotation type the read
            // throws InvalidCastException.
            get { return ((ComplexPointAnnotation)Annotation).ShapeFillColor; }
        }

        protected override LineStyle ShapeLineStyle
        {
            get { return ((ComplexPointAnnotation)Annotation).ShapeLineStyle; }
        }

        protected override FillStyle ShapeFillStyle
        {
            get { return ((ComplexPointAnnotation)Annotation).ShapeFillStyle; }
        }

        protected override Color ShapeLineColor
        {
            get { return ((ComplexPointAnnotation)Annotation).ShapeLineColor; }
        }
    }
}
