#region Using directives

using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

using NationalInstruments.UI;

#endregion

namespace NationalInstruments.Design
{
	/// <summary>
	/// Summary description for PrecisionDateTimeEditor.
	/// </summary>
	internal class PrecisionDateTimeEditor : UITypeEditor
	{
		private IWindowsFormsEditorService _editorService = null;

		public PrecisionDateTimeEditor()
			: base()
		{
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Opens a month calendar in a drop-down. Values that are not a PrecisionDateTime, or a
		/// missing editor service, return the value unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider != null && value is PrecisionDateTime)				
			{
				PrecisionDateTime tmpDateTime = (PrecisionDateTime)value;

				_editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if(_editorService != null)
				{
					#region create the calendar control to show in the drop down
					// DropDownControl blocks until the drop-down closes, so SelectionStart then
					// holds the user's pick.
					using (MonthCalendar calendar = new MonthCalendar())
					{
						// Initialize the MonthCalendar to the current value.
						calendar.SetDate(tmpDateTime.ToDateTime());

						// Show the control as a drop down.
						_editorService.DropDownControl(calendar);

						// update the PrecisionDateTime value with the select date from the MonthCalendar
						value = new PrecisionDateTime(calendar.SelectionStart);
					}
					#endregion
				}
			}
			
			return value;
		}
	}
}
