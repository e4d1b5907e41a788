using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the type editor for editing <see cref="ShapeStyle"/>.
    /// </summary>
    internal class ComplexPointAnnotationShapeStyleEditor : ShapeStyleEditor
    {
        /// <summary>
        /// Gets the appearance of the shape.
        /// </summary>
        protected override Color ShapeFillColor
        {
            // The `as` cast has no null check, so an Annotation of another type throws
            // NullReferenceException here.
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

        /// <summary>
        /// Edits the specified value and returns the new value.
        /// </summary>
        /// <param name="context">ITypeDescriptorContext</param>
        /// <param name="provider">IServiceProvider</param>
        /// <param name="value">The value to edit.</param>
        /// <returns>The new <see cref="ShapeStyle"/> value after editing.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A null context keeps the context remembered from an earlier call.
            if (context != null)
            {
                Context = context;
            }

            object editedValue = value;
            // Only a ShapeStyle value opens the dialog; any other value is returned unchanged.
            ShapeStyle currentValue = value as ShapeStyle;
            if (currentValue != null)
            {
                // provider is not null-checked, so a missing provider throws here once a
                // ShapeStyle value has been passed.
                IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (editorService != null)
                {
                    if (Context != null)
                    {
                        // Annotation is refreshed from the context before the dialog is built, so
                        // the dialog previews the annotation being edited.
                        Annotation = DesignUtility.GetInstanceOfType(Context.Instance, typeof(ComplexPointAnnotation)) as ComplexPointAnnotation;
                    }

                    using (ComplexPointAnnotationShapeStyleEditorDialog shapeEditor = new ComplexPointAnnotationShapeStyleEditorDialog(Annotation, currentValue))
                    {
                        if (editorService.ShowDialog(shapeEditor) == DialogResult.OK)
                        {
                            // Cancel or close returns the original value, and only OK commits the
                            // new style.
                            editedValue = shapeEditor.SelectedStyle;
                        }
                    }
                }
            }
            return editedValue;
        }
    }
}
