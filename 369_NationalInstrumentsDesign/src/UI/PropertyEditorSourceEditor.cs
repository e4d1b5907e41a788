/*
 * Edits a PropertyEditorSource through a modal dialog shown by the Windows Forms editor service.
 * EditValue hands the current source and the service provider to the dialog and returns its Source
 * only when the user confirms with OK. In every other case the incoming value comes back
 * unchanged.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	/// <summary>
	///  Provides an interface to edit the value of the <see cref="NationalInstruments.UI.PropertyEditorSource"/> itself.
	/// </summary>
	internal class PropertyEditorSourceEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button that calls EditValue.
            return UITypeEditorEditStyle.Modal;
        }
	
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            PropertyEditorSource currentSource = value as PropertyEditorSource;
            // Without a provider or without the editor service, no dialog is shown and the
            // original value is returned.
            if (provider != null)
            {
                IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (svc != null)
                {
                    // The dialog is disposed when the using block ends, so Source is read inside
                    // it.
                    using (PropertyEditorSourceEditorDialog editorDialog = new PropertyEditorSourceEditorDialog(currentSource, provider))
                    {
                        // Cancel or any result other than OK leaves value as it was passed in.
                        if (svc.ShowDialog(editorDialog) == DialogResult.OK)
                        {
                            value = editorDialog.Source;
                        }
                    }
                }
            }
            return value;
        }
	}
}
