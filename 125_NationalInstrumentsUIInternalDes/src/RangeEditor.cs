/*
 * Shows a Range as a drop-down in the property grid. EditValue builds the editor control from the
 * current bounds and blocks in DropDownControl until the drop-down closes. It then builds a new
 * Range from whatever bounds the control reports. Subclasses swap in a different control by
 * overriding CreateEditorUI, as RangeWithInfinityEditor does.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class RangeEditor : UITypeEditor
    {
        // The editor service which will display our UI.
        private IWindowsFormsEditorService _editorService;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            Range currentRange = value as Range;

            // A null provider, a value that isn't a Range, or a missing editor service returns the
            // incoming value unchanged.
            if (provider != null && currentRange != null)
            {
                // Get the IWindowsFormsEditorService object from the provider
                _editorService = provider.GetService(typeof(IWindowsFormsEditorService))
                    as IWindowsFormsEditorService;

                if (_editorService != null)
                {
                    using (RangeEditorUI editor = CreateEditorUI(currentRange.Minimum, currentRange.Maximum))
                    {
                        _editorService.DropDownControl(editor);

                        try
                        {
                            value = new Range(editor.Minimum, editor.Maximum);
                        }
                        // We need to handle the CLS exceptions
                        catch (Exception exp)
                        {
                            // When editing from a designer action list, the error is shown in a
                            // message box and the original value is returned, since value was
                            // never reassigned; from any other context the exception is rethrown.
                            if (context.Instance is System.ComponentModel.Design.DesignerActionList)
                            {
                                string expMessage = "Error setting property '" + context.PropertyDescriptor.DisplayName + "'. Details: " + exp.Message;
                                MessageBox.Show(expMessage, "Measurement Studio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                throw exp;
                            }
                        }
                    }
                }
            }

            return value;
        }

        protected virtual RangeEditorUI CreateEditorUI(double minimum, double maximum)
        {
            return new RangeEditorUI(minimum, maximum);
        }
    }
}
