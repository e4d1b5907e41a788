using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace NationalInstruments.Internal.Design.WindowsForms
{
	/// <summary>
	/// Edits a PrecisionTimeSpan in the drop-down PrecisionTimeSpanEditorUI, as TimeSpanEditor edits a TimeSpan.
	/// </summary>
	internal class PrecisionTimeSpanEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Values that are not a PrecisionTimeSpan, or a missing editor service, return the value unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (provider != null && value is PrecisionTimeSpan)
			{
				IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
				if (editorService != null)
				{
					using (PrecisionTimeSpanEditorUI editorUI = new PrecisionTimeSpanEditorUI((PrecisionTimeSpan)value))
					{
						editorService.DropDownControl(editorUI);
						value = PrecisionTimeSpan.FromTimeSpan(new TimeSpan(editorUI.Days, editorUI.Hour, editorUI.Minutes, editorUI.Seconds, editorUI.MilliSeconds));
					}
				}
			}
			return value;
		}
	}
}
