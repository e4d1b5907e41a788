using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// UITypeEditor used by the <see cref="NationalInstruments.UI.WindowsForms.Graph"/>'s 
    /// <see cref="NationalInstruments.UI.WindowsForms.Graph.InteractionMouseCursors"/>.
    /// </summary>
    internal class InteractionMouseCursorsEditor : UITypeEditor
    {

        /// <summary>
        /// Gets the UITypeEditorEditStyle of this editor, 
        /// which in this case is a dialog.
        /// </summary>
        /// <param name="context">
        /// An ITypeDescriptorContext that can be used to gain
        /// additional context information.
        /// </param>
        /// <returns>The editor's edit style.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show an ellipsis button that opens the dialog from
            // EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Shows the dialog that allows the user to edit the InteractionMouseCursors' state.
        /// </summary>
        /// <param name="context">
        /// An ITypeDescriptorContext that can be used to gain
        /// additional context information.
        /// </param>
        /// <param name="provider">
        /// An IServiceProvider from which services can be obtained.
        /// </param>
        /// <param name="value">The current object.</param>
        /// <returns>
        /// The edited object.
        /// </returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With nothing to edit or no services, the value is returned untouched and no dialog
            // opens.
            if (value == null || provider == null)
            {
                return value;
            }

            // This service is only present when hosted in a Windows Forms property grid; elsewhere
            // it is null and no dialog is shown.
            IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            // Both the context and the editor service are needed; without either, the value comes
            // back unchanged.
            if (context != null && service != null)
            {
                // Only allowed in a modal context.
                using (InteractionMouseCursorsEditorDialog dlg = new InteractionMouseCursorsEditorDialog(context, provider, value))
                service.ShowDialog(dlg);
            }

            // The same instance is always returned; the dialog edits it in place rather than
            // producing a new object.
            return value;
        }
    }
}
