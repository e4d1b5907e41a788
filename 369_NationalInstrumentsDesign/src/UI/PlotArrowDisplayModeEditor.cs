using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// UITypeEditor for the arrow display mode of plots.
    /// </summary>
    internal class PlotArrowDisplayModeEditor : UITypeEditor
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
        /// <param name="value">The value.</param>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The incoming value is returned unchanged unless the dialog is confirmed, so cancel
            // or a missing service leaves the property as it was.
            object editedResult = value;

            // Any value that is not a PlotArrowDisplayMode, including null, skips the dialog
            // entirely and is handed back untouched.
            PlotArrowDisplayMode displayMode = value as PlotArrowDisplayMode;
            if (displayMode != null)
            {
                IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (svc != null)
                {
                    using (PlotArrowDisplayModeEditorDialog dialog = new PlotArrowDisplayModeEditorDialog(displayMode))
                    {
                        // Only OK replaces the result; the dialog is disposed either way when the
                        // using block ends.
                        if (svc.ShowDialog(dialog) == DialogResult.OK)
                        {
                            editedResult = dialog.DisplayMode;
                        }
                    }
                }
            }

            return editedResult;
        }
    }
}
