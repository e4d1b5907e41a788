using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// The UITypeEditor for <see cref="DateTimeFormatMode"/>, which uses the
    /// <see cref="NationalInstruments.UI.Internal.Design.DateTimeFormatModeEditorDialog"/>
    /// as the user interface for creating an instance of DateTimeFormatMode.
    /// </summary>
    internal class DateTimeFormatModeEditor : UITypeEditor
    {
        /// <summary>
        /// Gets the editor style used by the <see cref="EditValue"/> method.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>
        /// that indicates the current context. This implementation
        /// always returns <see cref="UITypeEditorEditStyle.Modal"/>.</param>
        /// <returns>A <see cref="UITypeEditorEditStyle"/>
        /// value that indicates the form of UI provided by with UITypeEditor;
        /// the returned value is always <see cref="UITypeEditorEditStyle.Modal"/>.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <overload>
        /// <summary>
        /// Edits the specified value of the given object using the specified service and
        /// editor style.
        /// </summary>
        /// </overload>
        /// <summary>
        /// Uses the specified service to display the
        /// <see cref="NationalInstruments.UI.Internal.Design.DateTimeFormatModeEditorDialog"/>
        /// modally to enable the user to choose a new <see cref="DateTimeFormatMode"/> instance.
        /// </summary>
        /// <param name="context">An <see cref="ITypeDescriptorContext"/>
        /// that indicates the current context.</param>
        /// <param name="provider">An <see cref="IServiceProvider"/>
        /// that indicates a service provider through which to get and display editing services.</param>
        /// <param name="value">The object whose property is being edited; it must be a
        /// <see cref="DateTimeFormatMode"/> instance.</param>
        /// <returns>The <see cref="DateTimeFormatMode"/> instance chosen by the user;
        /// 'value' is returned if it is not a <see cref="DateTimeFormatMode"/> or the dialog is cancelled.</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // newValue starts as the incoming value, so every failure path hands the original back
            // unchanged.
            object newValue = value;
            DateTimeFormatMode formatMode = value as DateTimeFormatMode;
            if (formatMode != null)
            {
                // Without IWindowsFormsEditorService no dialog can be shown, and the value is
                // returned unchanged.
                IWindowsFormsEditorService editorService =
                    provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (editorService != null)
                {
                    // The dialog is disposed after reading SelectedMode, which has to be read
                    // inside the using block.
                    using (DateTimeFormatModeEditorDialog dialog = new DateTimeFormatModeEditorDialog(formatMode))
                    {
                        if (editorService.ShowDialog(dialog) == System.Windows.Forms.DialogResult.OK)
                        {
                            newValue = dialog.SelectedMode;
                        }
                    }
                }
            }
            return newValue;
        }
    }
}
