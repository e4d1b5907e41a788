using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using NationalInstruments.UI;
using NationalInstruments.Design.UI;
using System.Windows.Forms;

namespace NationalInstruments.Design.UI
{
    #region DateTimeFormatModeEditor
    
    /// <summary>
    /// Implementation of UITypeEditor for editing IXYGraph, WaveformGraph
    /// and XYPlot formatting via a dialog.  
    /// </summary>
    internal class DateTimeFormatModeEditor : System.Drawing.Design.UITypeEditor
    {
        #region Public Methods

        /// <summary>
        /// Gets the edit style for the value using the specified context.
        /// </summary>
        /// <param name="context">Context</param>
        /// <returns>Property editor style to use</returns>
        public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return System.Drawing.Design.UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Edits the value of teh spcified object using the specified service provider and context
        /// </summary>
        /// <param name="context"></param>
        /// <param name="provider"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public override object EditValue(ITypeDescriptorContext context, 
			IServiceProvider provider, 
			object value)
        {
            object retVal = value;
            DateTimeFormatMode dateTimeFormatMode = value as DateTimeFormatMode;
			// Null or other values are returned unchanged.
			if (dateTimeFormatMode != null)
            {
				IWindowsFormsEditorService service = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                if (service != null)
                {
                    using (DateTimeFormatModeEditorDialog dialog = new DateTimeFormatModeEditorDialog(dateTimeFormatMode))
                    {
                        // Only OK replaces the value; otherwise the original mode is kept.
                        if (service.ShowDialog(dialog) == DialogResult.OK)
                        {
                            retVal = dialog.SelectedMode;
                        }
                    }
                }
            }
            return retVal;
        }
        #endregion Public Methods
    }
    #endregion
}
