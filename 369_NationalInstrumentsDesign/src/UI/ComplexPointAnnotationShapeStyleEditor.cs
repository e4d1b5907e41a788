/*
 * Lets a designer choose the shape style of a ComplexPointAnnotation through a modal dialog, and
 * supplies that annotation's own fill and line settings to the base shape-style editor. The four
 * property overrides read straight from the inherited Annotation. EditValue sets Annotation from
 * the property grid context before it opens the dialog. It passes the annotation and the current
 * style to the dialog and returns the dialog's SelectedStyle only when the user confirms with OK.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class ComplexPointAnnotationShapeStyleEditor : ShapeStyleEditor
    {
        /// <summary>
        /// Each of the four overrides casts Annotation without a check, so reading any of them
        /// requires Annotation to hold a ComplexPointAnnotation.
        /// </summary>
        protected override Color ShapeFillColor
        {
            get 
            {
                Color shapeFillColor = ((NationalInstruments.UI.ComplexPointAnnotation)Annotation).ShapeFillColor;
                return shapeFillColor;
            }
        }

        protected override LineStyle ShapeLineStyle
        {
            get
            {
                LineStyle lineStyle = ((NationalInstruments.UI.ComplexPointAnnotation)Annotation).ShapeLineStyle;
                return lineStyle;
            }
        }

        protected override FillStyle ShapeFillStyle
        {
            get
            {
                FillStyle fillStyle = ((NationalInstruments.UI.ComplexPointAnnotation)Annotation).ShapeFillStyle;
                return fillStyle;
            }
        }

        protected override Color ShapeLineColor
        {
            get
            {
                Color shapeLineColor = ((NationalInstruments.UI.ComplexPointAnnotation)Annotation).ShapeLineColor;
                return shapeLineColor;
            }
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // A null context keeps the one cached by an earlier call, so the instance lookup below
            // can still run.
            if (context != null)
            {
                Context = context;
            }
            // Starts as the incoming value, so a value that is not a ShapeStyle, a missing editor
            // service or a cancelled dialog returns the value unchanged.
            object retVal = value;
            ShapeStyle shapeStyle = value as ShapeStyle;
            if (shapeStyle != null)
            {
                IWindowsFormsEditorService editorService =
                  provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (editorService != null)
                {
                    if (Context != null)
                    {
                        // Annotation is refreshed from the context's instance before the dialog is
                        // built, so the dialog and the four overrides see the annotation being
                        // edited; the as-cast leaves it null if the instance is of another type.
                        Annotation = DesignUtility.GetInstanceOfType(Context.Instance, typeof(NationalInstruments.UI.ComplexPointAnnotation)) as NationalInstruments.UI.ComplexPointAnnotation;
                    }
                    // The using block disposes the dialog whichever way it closes.
                    using (ComplexPointAnnotationShapeStyleEditorDialog dialog = new ComplexPointAnnotationShapeStyleEditorDialog(
                        Annotation, shapeStyle))
                    {
                        if (editorService.ShowDialog(dialog) == DialogResult.OK)
                        {
                            retVal = dialog.SelectedStyle;
                        }
                    }
                }
            }
            return retVal;
        }

    }
}
