/*
 * Lets a property grid edit an elapsed-time format string in a modal dialog. EditValue uses "G" in
 * place of a null value. It opens ElapsedTimeFormatEditorDialog only when the value is a string
 * and both the context and the editor service are available. On OK it returns the dialog's text.
 * In every other case it returns the incoming value unchanged, or "G" for a null value.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.Internal;
using NationalInstruments.Internal.Design;
using System.ComponentModel;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ElapsedTimeFormatEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object val)
        {
            FormatStringMode[] elapsedCollection = new FormatStringMode[] { FormatStringMode.ElapsedTime };
            Array ary = elapsedCollection;
            ary = elapsedCollection;

            object tmpFormatString = val != null ? val : "G";
            if (val is string && provider != null && context != null)
            {
                IWindowsFormsEditorService svc = provider.GetService(typeof(IWindowsFormsEditorService))
                                                    as IWindowsFormsEditorService;
                if (svc != null)
                {
                    FormatString format = new FormatString(FormatStringMode.ElapsedTime, tmpFormatString as String);
                    using (ElapsedTimeFormatEditorDialog dlg = new ElapsedTimeFormatEditorDialog(format, ary))
                    {
                        // Cancel or close leaves tmpFormatString as the string that came in, so
                        // the property keeps its old format.
                        if (svc.ShowDialog(dlg) == System.Windows.Forms.DialogResult.OK)
                            tmpFormatString = dlg.FormatString;
                    }
                }
            }
            return tmpFormatString;
        }        
   }
}
