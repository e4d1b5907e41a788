/*
 * Property-grid editor for annotation caption alignments that shows the value as a small preview
 * and edits it in a modal dialog. Painting reuses BoundsAlignmentEditor on the wrapped Alignment
 * value. Editing picks a dialog by the kind of annotation being edited and takes the dialog's
 * SelectedValue only when the user confirms with OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class AnnotationCaptionAlignmentEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            AnnotationCaptionAlignment annotationCaptionAlignment = e.Value as AnnotationCaptionAlignment;
            if (annotationCaptionAlignment != null)
            {
                BoundsAlignmentEditor boundsAlignmentEditor = new BoundsAlignmentEditor();
                // The preview is drawn from new event args that carry the inner Alignment instead
                // of the wrapper, with the same context, graphics and bounds.
                PaintValueEventArgs paintValueArgs = new PaintValueEventArgs(e.Context, annotationCaptionAlignment.Alignment, e.Graphics, e.Bounds);
                boundsAlignmentEditor.PaintValue(paintValueArgs);
            }
            else
            {
                base.PaintValue(e);
            }
        }

        /// <summary>
        /// The original value comes back unchanged if no editor service is found or the dialog is
        /// not closed with OK. A null value, a value of another type or a null provider goes to the
        /// base editor instead.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object returnValue = value;
            if (value != null && value is AnnotationCaptionAlignment && provider != null)
            {
                AnnotationCaptionAlignment alignment = (AnnotationCaptionAlignment)value;
                IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (service != null)
                {
                    // Complex annotations get their own dialog. Every other owner, including a
                    // null context, uses the general dialog.
                    if (context != null && context.Instance is ComplexAnnotation)
                    {
                        // The using block disposes the dialog once it closes, so SelectedValue has
                        // to be read inside the block.
                        using (ComplexAnnotationCaptionAlignmentEditorUI annotationCaptionAlignmentUI = new ComplexAnnotationCaptionAlignmentEditorUI(context, alignment))
                        {
                            if (service.ShowDialog(annotationCaptionAlignmentUI) == System.Windows.Forms.DialogResult.OK)
                            {
                                returnValue = annotationCaptionAlignmentUI.SelectedValue;
                            }
                        }
                    }
                    else
                    {
                        using (AnnotationCaptionAlignmentEditorUI annotationCaptionAlignmentUI = new AnnotationCaptionAlignmentEditorUI(context, alignment))
                        {
                            if (service.ShowDialog(annotationCaptionAlignmentUI) == System.Windows.Forms.DialogResult.OK)
                            {
                                returnValue = annotationCaptionAlignmentUI.SelectedValue;
                            }
                        }
                    }
                }
            }
            else
            {
                returnValue = base.EditValue(context, provider, value);
            }
            return returnValue;
        }
    }
}
