using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ColorGeneratorEditor : UITypeEditor
    {
        /// <summary>
        /// Gets and edit style for the ColorGenerator Editor 
        /// Tells IDE to show the color generator editor using the modal form
        /// </summary>
        /// <param name="context">type descriptor context</param>
        /// <returns>service being used (modal form service)</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Show the color generator editor using the Dialog Service to display the editor
        /// </summary>
        /// <param name="context">type descriptor context</param>
        /// <param name="provider">system provider... must report back IWindowsFormsEditorService as service to show dialog with</param>
        /// <param name="value">value to edit (narrowest type is ColorGenerator)</param>
        /// <returns>value edited (narrowest type is ColorGenerator)</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The incoming value is returned unchanged when the dialog is cancelled or cannot be
            // shown.
            object rValue = value;
            ColorGenerator colorGenerator = value as ColorGenerator;

            // A null value or provider goes to the base editor; the other failures below just
            // return the value unchanged.
            if (value != null && provider != null)
            {
                IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                // A missing context also skips the dialog, even when the editor service is
                // available.
                if (svc != null && context != null)
                {
                    // colorGenerator is null when value is not a ColorGenerator; the dialog is
                    // still opened with it.
                    using (ColorGeneratorEditorUI editor = new ColorGeneratorEditorUI(colorGenerator))
                    {
                        if (svc.ShowDialog(editor) == DialogResult.OK)
                        {
                            // Only an OK result replaces the value; the dialog is disposed either
                            // way.
                            rValue = editor.SelectedColorGenerator;
                        }
                    }
                }
            }
            else
            {
                rValue = base.EditValue(context, provider, value);
            }

            return rValue;
        }
    }
}
