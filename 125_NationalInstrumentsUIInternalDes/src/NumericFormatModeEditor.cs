using NationalInstruments.Internal.Design;
using NationalInstruments.UI;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class NumericFormatModeEditor : UITypeEditor
    {
        /// <summary>
        /// Gets the editing style of this type editor. Returns <see cref="UITypeEditorEditStyle.Modal"/>.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>.</param>
        /// <returns>Returns <see cref="UITypeEditorEditStyle.Modal"/>. </returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Shows a <see cref="NumericFormatModeEditorDialog"/> if there is an <see cref="IWindowsFormsEditorService"/>
        ///  and returns the modified value.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>.</param>
        /// <param name="provider">The <see cref="IServiceProvider"/>.</param>
        /// <param name="value">The object to edit.</param>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object returnValue = value;
            NumericFormatMode mode;

            // A null value starts the dialog from a simple double mode instead of from nothing.
            if(value == null)
            {
                mode = NumericFormatMode.CreateSimpleDoubleMode();
            }
            else
            {
                // A value that is not a NumericFormatMode becomes null here and takes the
                // parameterless dialog branch.
                mode = value as NumericFormatMode;
            }

            // This throws if provider is null. Without an editor service, the value is returned
            // unchanged.
            IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            if (editorService != null)
            {
                if (mode != null)
                {
                    using (NumericFormatModeEditorDialog dialog = new NumericFormatModeEditorDialog(mode))
                    {
                        // Cancelling the dialog keeps the original value, which may be null,
                        // rather than the default mode.
                        if (editorService.ShowDialog(dialog) == DialogResult.OK)
                        {
                            returnValue = dialog.SelectedMode;
                        }
                    }
                }
                else
                {
                    using (NumericFormatModeEditorDialog dialog = new NumericFormatModeEditorDialog())
                    {
                        if (editorService.ShowDialog(dialog) == DialogResult.OK)
                        {
                            returnValue = dialog.SelectedMode;
                        }
                    }
                }
            }
            return returnValue;
        }
    }
}
