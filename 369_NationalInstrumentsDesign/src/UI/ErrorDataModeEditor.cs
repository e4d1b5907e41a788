/*
 * Modal type editor that lets the user pick a mode in ErrorDataModeEditorDialog and returns the
 * dialog's SelectedMode when the dialog closes with OK; in every other case the value passed in is
 * returned unchanged.
 */
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion Using Directives

namespace NationalInstruments.Design.UI
{
    [SuppressMessage("Microsoft.Globalization", "CA1303:DoNotPassLiteralsAsLocalizedParameters")]
    [SuppressMessage("Microsoft.Usage", "CA2201:DoNotRaiseReservedExceptionTypes")]
    internal class ErrorDataModeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            Object returnedValue = value;

            // The edited value must itself be an IServiceProvider because it is handed to the
            // dialog; if it is not, or provider is null, or no IWindowsFormsEditorService is
            // available, no dialog is shown.
            IServiceProvider serviceProvider = value as IServiceProvider;
            if (serviceProvider != null && provider != null)
            {
                IWindowsFormsEditorService edSvc =
                    provider.GetService(typeof(IWindowsFormsEditorService))
                    as IWindowsFormsEditorService;

                if (edSvc != null)
                {
                    using (ErrorDataModeEditorDialog errorDataModeDialog = 
                        new ErrorDataModeEditorDialog(serviceProvider))
                    {
                        if (edSvc.ShowDialog(errorDataModeDialog) == DialogResult.OK)
                        {
                            returnedValue = errorDataModeDialog.SelectedMode;
                        }
                    }
                }
            }
            
            // Checked only in debug builds; it fires when a null value was passed in and no
            // selection replaced it.
            Debug.Assert(returnedValue != null);
            return returnedValue;
        }
    }
}
