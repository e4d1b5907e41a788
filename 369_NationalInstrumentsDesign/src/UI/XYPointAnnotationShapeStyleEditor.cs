using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using Structs = NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// A dialog based editor for XYPointAnnotation shape styles.
    /// </summary>
    internal class XYPointAnnotationShapeStyleEditor : ShapeStyleEditor
    {
        /// <summary>
        /// Gets the color used to fill the shape.
        /// </summary>
        /// <returns>System.Drawing.Color</returns>
        protected override Color ShapeFillColor => ((XYPointAnnotation)Annotation).ShapeFillColor;

        /// <summary>
        /// Gets the line style of the shape.
        /// </summary>
        /// <returns>NationalInstruments.UI.LineStyle</returns>
        protected override LineStyle ShapeLineStyle => ((XYPointAnnotation)Annotation).ShapeLineStyle;

        /// <summary>
        /// Gets the fill styleof the shape.
        /// </summary>
        /// <returns>FillStyle</returns>
        protected override FillStyle ShapeFillStyle => ((XYPointAnnotation)Annotation).ShapeFillStyle;

        /// <summary>
        /// Gets the line color of the shape.
        /// </summary>
        /// <returns>System.Drawing.Color</returns>
        protected override Color ShapeLineColor => ((XYPointAnnotation)Annotation).ShapeLineColor;

        /// <summary>
        /// Edits the shape value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="value">The value.</param>
        /// <returns>the editted value</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A null context keeps the previously stored context instead of clearing it.
            if (context != null)
            {
                Context = context;
            }

            var retVal = value;
            // The dialog opens only for a shape style value with an editor service available;
            // otherwise the value is returned unchanged.
            if (value is ShapeStyle shapeStyle && provider.GetService(typeof(IWindowsFormsEditorService)) is IWindowsFormsEditorService editorService)
            {
                if (Context != null)
                {
                    // Annotation is refreshed from the context before the dialog so the shape
                    // color getters above read the current annotation.
                    Annotation = DesignUtility.GetInstanceOfType(Context.Instance, typeof(XYPointAnnotation)) as XYPointAnnotation;
                }

                using (var dialog = new XYPointAnnotationShapeStyleEditorDialog(Annotation, shapeStyle))
                {
                    // Only OK replaces the value; cancel returns the original style.
                    if (editorService.ShowDialog(dialog) == DialogResult.OK)
                    {
                        retVal = dialog.SelectedStyle;
                    }
                }
            }

            return retVal;
        }
    }
}
