/*
 * Edits a FormatString property through a modal dialog. EditValue first gathers the allowed format
 * modes: all FormatStringMode values, narrowed when the edited object resolves to a service
 * provider that offers a property-value filter. It then opens FormatStringEditorDialog through the
 * Windows Forms editor service. On OK it builds a new FormatString from the dialog's mode and
 * text.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using NationalInstruments.UI;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    internal class FormatStringEditor : System.Drawing.Design.UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val)
        {
            Array formatStringModes = Enum.GetValues(typeof(FormatStringMode));
            object contextObject = null;
            if (context != null)
            {
                contextObject = NationalInstruments.Internal.Design.DesignUtility.GetContextObject(context.Instance);
            }

            // Without a filter service every mode stays available.
            if (contextObject is IServiceProvider)
            {
                IPropertyValueFilterService propService = ((IServiceProvider)contextObject).GetService(typeof(IPropertyValueFilterService)) as IPropertyValueFilterService;
                if (propService != null)
                {
                    ArrayList modesToReturn = new ArrayList();
                    foreach (FormatStringMode mode in formatStringModes)
                    {
                        if (!propService.ShouldFilterPropertyValue(mode))
                        {
                            modesToReturn.Add(mode);
                        }
                    }

                    // The typed overload yields a FormatStringMode array, and if every mode is
                    // filtered out the dialog receives an empty one.
                    formatStringModes = modesToReturn.ToArray(typeof(FormatStringMode));
                }
            }

            // A null value starts from Numeric mode with "G5", and that default is returned even
            // if the dialog is cancelled.
            object currentValue = val != null ? val : new FormatString(FormatStringMode.Numeric, "G5");
            // A non-FormatString value, a null provider or a missing editor service returns the
            // value untouched.
            if ((currentValue is FormatString) && (provider != null))
            {
                FormatString formatString = (FormatString)currentValue;
                IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (edSvc != null)
                {
                    using (FormatStringEditorDialog f = new FormatStringEditorDialog(formatString, formatStringModes))
                    {
                        if (edSvc.ShowDialog(f) == System.Windows.Forms.DialogResult.OK)
                        {
                            currentValue = new FormatString(f.FormatMode, f.FormatString);
                        }
                    }
                }
            }
            return currentValue;
        }
    }
}
