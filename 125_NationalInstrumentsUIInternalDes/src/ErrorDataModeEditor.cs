/*
 * Supplies a modal editor for error data mode that shows ErrorDataModeEditorDialog through the
 * Windows Forms editor service and returns the mode picked there. The value being edited must
 * itself be an IServiceProvider, which is handed to the dialog.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides an editor for error data display mode.
    /// </summary>
    internal class ErrorDataModeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits and returns the specified item.
        /// </summary>
        /// <param name="context">Context info.</param>
        /// <param name="provider">Service provider.</param>
        /// <param name="value">The error data mode.</param>
        /// <returns>The selected error data mode.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object returnValue = value;
            // The edited value serves as the dialog's service provider. If value is not an
            // IServiceProvider, if provider is null or if no IWindowsFormsEditorService is
            // available, value is returned unchanged and no dialog is shown.
            IServiceProvider ambientPreviewServices = value as IServiceProvider;
            if (ambientPreviewServices != null && provider != null)
            {
                IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (editorService != null)
                {
                    using (ErrorDataModeEditorDialog waveformGraphErrorDataModeEditorDialog = new ErrorDataModeEditorDialog(ambientPreviewServices))
                    {
                        // Only OK replaces the result; any other dialog result keeps the original
                        // value, and the dialog is disposed either way.
                        if (DialogResult.OK == editorService.ShowDialog(waveformGraphErrorDataModeEditorDialog))
                        {
                            returnValue = waveformGraphErrorDataModeEditorDialog.SelectedMode;
                        }
                    }
                }
            }
            return returnValue;
        }
    }
}
