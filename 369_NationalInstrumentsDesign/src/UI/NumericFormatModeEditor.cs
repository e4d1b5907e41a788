using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI 
{
    /// <summary>
    /// UITypeEditor for the Format Precision of the numeric controls.
    /// </summary>
    internal class NumericFormatModeEditor : UITypeEditor 
    {
        /// <summary>
        /// Gets the editing style.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The editing type</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="val">The val.</param>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val) 
        {
            // Cancel or a missing editor service returns the original value, which may be null.
            object editedResult = val;

            // if the control does not currently have a format mode, then initialize a
            // simple double.
            NumericFormatMode formatMode;
            // A null value starts the dialog from a simple double mode, so the user edits a real
            // mode instead of nothing.
            if (val == null)
            {
                formatMode = NumericFormatMode.CreateSimpleDoubleMode();
            }
            else
            {
                formatMode = val as NumericFormatMode;
            }

            IWindowsFormsEditorService svc =  provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (svc != null) 
            {
                // A non-null value of another type leaves formatMode null and opens the dialog
                // with its own defaults.
                if(formatMode != null)
                {
                    using(NumericFormatModeEditorDialog dialog = new NumericFormatModeEditorDialog(formatMode) )
                    {
                        if (svc.ShowDialog(dialog) == DialogResult.OK) 
                        {
                            editedResult = dialog.SelectedMode;
                        }
                    }
                }
                else
                {
                    using(NumericFormatModeEditorDialog dialog = new NumericFormatModeEditorDialog())
                    {
                        if (svc.ShowDialog(dialog) == DialogResult.OK)
                        {
                            editedResult = dialog.SelectedMode;
                        }
                    }
                }
            }

            return editedResult;
        }
    }
}
