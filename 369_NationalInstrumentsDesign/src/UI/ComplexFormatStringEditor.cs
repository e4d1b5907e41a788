using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Implementation of UITypeEditor for editing complex format strings via a dialog.
    /// </summary>
    internal class ComplexFormatStringEditor : UITypeEditor
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="ComplexFormatStringEditor"/> class.
        /// </summary>
        public ComplexFormatStringEditor()
        {
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Gets the edit style for the value using the specified context.
        /// </summary>
        /// <param name="context">Context</param>
        /// <returns>Property editor style to use</returns>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the value of teh spcified object using the specified service provider and context
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object retVal = value;
            string formatString = value as string;
            // Values that are not strings, including null, are returned untouched without opening
            // the dialog.
            if (formatString != null)
            {
              // Without an editor service, such as outside a Windows Forms designer, the original
              // value is returned.
              IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (service != null)
                {
                    using (ComplexFormatStringEditorDialog dialog = new ComplexFormatStringEditorDialog(context, provider, (value as string)))
                    {
                        // Cancelling the dialog keeps the original format string.
                        if (service.ShowDialog(dialog) == DialogResult.OK)
                        {
                            retVal = dialog.ComplexFormatString;
                        }
                    }
                }
            }
            return retVal;
        }
        #endregion Public Methods
    }
}
