using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// This is the default editor for ControlArrayScaleMode.
    /// </summary>
    internal class ControlArrayScaleModeEditor : UITypeEditor
    {
        #region Overridden method

        /// <summary>
        /// Get the edit style that is used by this editor.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <returns>The edit style that is used by EditValue. </returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal: the value is edited in a separate dialog opened from the property grid.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the specified value using the editor style supported by this editor.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
        /// <param name="value">An instance of the value being edited.</param>
        /// <returns>The new value of the object. If the value of the object has not changed, this should return the same object it was passed.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The passed value is returned unchanged in four cases: there is no context instance,
            // the value is not a ControlArrayScaleMode, the editor service is missing, or the
            // dialog is not confirmed with OK.
            if (context != null && context.Instance != null)
            {
                ControlArrayScaleMode controlArrayScaleMode = value as ControlArrayScaleMode;
                if (controlArrayScaleMode != null)
                {
                    // provider is used without a null check, so callers must supply one.
                    IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                    if (editorService != null)
                    {
                        using (ControlArrayScaleModeEditorDialog dlg = new ControlArrayScaleModeEditorDialog(controlArrayScaleMode))
                        {
                            if (editorService.ShowDialog(dlg) == DialogResult.OK)
                            {
                                // The dialog's ScaleMode replaces the value only when the dialog
                                // returns OK.
                                value = dlg.ScaleMode;
                            }
                        }
                    }
                }
            }
            return value;
        }

        #endregion
    }
}
