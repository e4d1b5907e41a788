using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.Internal.Design.WindowsForms
{
	/// <summary>
	/// Edits a PrecisionDateTime with a month calendar in a drop-down (the copy 369 holds under
	/// NationalInstruments.Design).
	/// </summary>
	internal class PrecisionDateTimeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Values that are not a PrecisionDateTime, or a missing editor service, return the value unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider != null && value is PrecisionDateTime)
			{
				IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (editorService != null)
				{
					using (MonthCalendar calendar = new MonthCalendar())
					{
						calendar.SetDate(((PrecisionDateTime)value).ToDateTime());
						editorService.DropDownControl(calendar);
						value = new PrecisionDateTime(calendar.SelectionStart);
					}
				}
			}
			return value;
		}
	}
}
