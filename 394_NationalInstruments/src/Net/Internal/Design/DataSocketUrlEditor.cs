/*
 * Property editor for URL strings. It offers a modal editor button and lets the user pick a URL
 * through a temporary DataSocket.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;

namespace NationalInstruments.Net.Internal.Design
{
    internal class DataSocketUrlEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {   // enable modal editor for instances
                return UITypeEditorEditStyle.Modal;
            }
            // Without a context instance, the choice of edit style falls to the base.
            return base.GetEditStyle(context);
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object newValue = value;
            using (DataSocket dataSocket = new DataSocket())
            {
                dataSocket.SelectUrl();
                string selectedUrl = dataSocket.Url;
                if ((selectedUrl != null) && (selectedUrl.Length > 0))
                {
                    // Only a non-empty selection replaces the value. A null or empty result
                    // returns the original value unchanged.
                    newValue = selectedUrl;
                }
            }
            return newValue;
        }
    }
}
