/*
 * Edits a TimeSpan property in a TimeSpanUI drop-down, then rebuilds the value from the days,
 * hours, minutes, seconds and milliseconds the drop-down reports once it closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.Internal.Design
{
	internal class TimeSpanEditor : UITypeEditor
	{
		private IWindowsFormsEditorService _editorService = null;

		public TimeSpanEditor() : base()
		{
		}

        #region Funcs
		public override object EditValue(
			ITypeDescriptorContext context, 
			IServiceProvider provider, 
			object value)  
		{

			// Non-TimeSpan values, a missing provider and a missing editor service all return the
			// value unchanged.
			if (provider != null && value is TimeSpan)  
			{
				TimeSpan ts = (TimeSpan)value;

				// Attempt to get the editorService instance, in the event 
				// that it is not available, we'll return with the lastValue.
				_editorService = 
					provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			
				if (_editorService != null)
				{
					using (TimeSpanUI editorUI = new TimeSpanUI(ts))
					{

						_editorService.DropDownControl(editorUI);
        
						// Each component is checked only after the drop-down closes; an
						// out-of-range value throws instead of returning, and days are not
						// range-checked.
						if (editorUI.Hours < -23 || editorUI.Hours >23)
							throw ExceptionBuilderBase.ArgumentOutOfRange("Hours");
    
						if (editorUI.Minutes < -59 || editorUI.Minutes >59)
							throw ExceptionBuilderBase.ArgumentOutOfRange("Minutes");
            
						if (editorUI.Seconds < -59 || editorUI.Seconds>59)
							throw ExceptionBuilderBase.ArgumentOutOfRange("Seconds");
            
						if (editorUI.MilliSeconds < -999 || editorUI.MilliSeconds > 999)
							throw ExceptionBuilderBase.ArgumentOutOfRange("MilliSeconds");
            
						// The TimeSpan constructor adds the parts together, so mixed signs
						// combine; for example, 1 day and -2 hours give 22 hours.
						value = new TimeSpan(
							editorUI.Days, 
							editorUI.Hours, 
							editorUI.Minutes, 
							editorUI.Seconds, 
							editorUI.MilliSeconds);
					}
				}
			}
     
			// Return the current/updated value.	
			return value;
		}

		/// <summary>
		/// Always return UITypeEditorEditStyle.DropDown.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)  
		{
			return UITypeEditorEditStyle.DropDown;
		}
		#endregion
	}
}
