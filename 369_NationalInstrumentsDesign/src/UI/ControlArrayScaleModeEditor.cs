/*
 * Lets a property grid edit a ControlArrayScaleMode value in a modal dialog opened through the
 * Windows Forms editor service. The dialog starts from the current value, and its ScaleMode
 * replaces the value only when the dialog closes with OK; every other path returns the passed
 * value unchanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    internal class ControlArrayScaleModeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null)
            {
                ControlArrayScaleMode scaleMode = value as ControlArrayScaleMode;
                if (scaleMode != null)
                {
                    IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                    if (editorService != null)
                    {
                        using (ControlArrayScaleModeEditorDialog dialog = new ControlArrayScaleModeEditorDialog(scaleMode))
                        {
                            // Cancelling or closing the dialog keeps the original object, so the
                            // property is left as it was.
                            if (editorService.ShowDialog(dialog) == DialogResult.OK)
                            {
                                value = dialog.ScaleMode;
                            }
                        }
                    }
                }
            }

            return value;
        }
    }
}
