using System;
using NationalInstruments.Restricted;
using NationalInstruments.UI;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.Design.UI 
{
    /// <summary>
    /// Provides UI for the GraphFormatString Edit dialog.
    /// </summary>
    internal class FormatStringEditor : UITypeEditor 
    {
        /// <summary>
        /// Returns the editing style.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <returns>The editor style.</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) 
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the specified value.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="provider">The provider.</param>
        /// <param name="val">The val.</param>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val) 
        {
            // get all allowed values
            Array allowedModes = Enum.GetValues(typeof(FormatStringMode));

            // filter values backed by enum
            object contextObject = null;

            if (context != null)
            {
                // Without a context there is no object to ask for a filter, so every enum value
                // stays allowed.
                contextObject = DesignUtility.GetContextObject(context.Instance);
            }

            // reduce enum if service is available
            if (contextObject is IServiceProvider)
            {
                // The filter service, when present, removes modes the target does not support from
                // the dialog's choices.
                IPropertyValueFilterService service = ((IServiceProvider)contextObject).GetService(typeof(IPropertyValueFilterService)) as IPropertyValueFilterService;
                if (service != null)
                {
                    System.Collections.ArrayList backedEnumValues = new System.Collections.ArrayList();

                    foreach (FormatStringMode mode in allowedModes)
                    {
                        if (!service.ShouldFilterPropertyValue(mode))
                        {
                            backedEnumValues.Add(mode);
                        }
                    }
                    // The filtered list is converted back to a typed array so the dialog receives
                    // the same type as the unfiltered case.
                    allowedModes = backedEnumValues.ToArray(typeof(FormatStringMode));
                }
            }

            object returnValue = null;

            if (val == null)
            {
                // Value that need to be sent to the EditDialog in case of null input
                val = new FormatString(FormatStringMode.Numeric, "G5");
            }

            // if the value is a format string, bring up the dialog
            if (val is FormatString && provider != null) 
            {
                FormatString format = (FormatString) val;

                // retrieve the property edit service
                IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (edSvc != null) 
                {
                    using(FormatStringEditorDialog ofsDialog = new FormatStringEditorDialog(format, allowedModes) )
                    {
                        if (edSvc.ShowDialog(ofsDialog) == DialogResult.OK) 
                        {
                            // A new FormatString is built from the dialog rather than changing the
                            // one passed in.
                            returnValue = new FormatString(ofsDialog.FormatMode, ofsDialog.FormatString);
                        }
                        else
                        {
                            returnValue = val;
                        }
                    }

                }
                else
                {
                    returnValue = val;
                }
            }
            else
            {
                returnValue = val;
            }
            return returnValue;
        }
    }
}
