/*
 * Edits a TimeSpan property in a TimeSpanUI drop-down opened on the current value. It then builds
 * a new TimeSpan from the days, hours, minutes, seconds and milliseconds left in the control.
 * DropDownControl returns only after the drop-down closes, so the range checks and the rebuild see
 * the final entries.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design
{
	/// <summary>
	/// Represents the TimeSpan Editor.
	/// </summary>
    internal class TimeSpanEditor : UITypeEditor
    {
		/// <summary>
		/// Looked up again on each EditValue call from that call's provider.
		/// </summary>
		private IWindowsFormsEditorService _editorService;

		/// <summary>
        /// TimeSpanEditor constructor.
        /// </summary>
        public TimeSpanEditor()
            : base()
        {
            _editorService = null;
        }

		/// <inheritdoc />
        public override object EditValue(ITypeDescriptorContext context, System.IServiceProvider provider, object value)
        {
            // A null provider or a non-TimeSpan value is returned untouched, as it is when no
            // editor service is found.
            if (provider != null && value is System.TimeSpan)
            {
                System.TimeSpan val = (System.TimeSpan)value;
                _editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;                           

                if (_editorService != null)
                {
                    using (var timeSpanUI = new TimeSpanUI(val))
                    {
                        _editorService.DropDownControl(timeSpanUI);
                        // Each part below days must stay within plus or minus one unit below its
                        // carry limit. Out-of-range input throws instead of carrying over; days
                        // are not checked.
                        if (timeSpanUI.Hours < -23 || timeSpanUI.Hours > 23)
                        {
                            throw ExceptionBuilderBase.ArgumentOutOfRange("Hours");
                        }
                        if (timeSpanUI.Minutes < -59 || timeSpanUI.Minutes > 59)
                        {
                            throw ExceptionBuilderBase.ArgumentOutOfRange("Minutes");
                        }
                        if (timeSpanUI.Seconds < -59 || timeSpanUI.Seconds > 59)
                        {
                            throw ExceptionBuilderBase.ArgumentOutOfRange("Seconds");
                        }
                        if (timeSpanUI.MilliSeconds < -999 || timeSpanUI.MilliSeconds > 999)
                        {
                            throw ExceptionBuilderBase.ArgumentOutOfRange("MilliSeconds");
                        }
                        // The constructor adds the parts, so mixed signs combine: 1 day with -1
                        // hour gives 23 hours.
                        value = new System.TimeSpan(timeSpanUI.Days, timeSpanUI.Hours, timeSpanUI.Minutes, timeSpanUI.Seconds, timeSpanUI.MilliSeconds);
                    }
                }
            }

            return value;
        }

		/// <inheritdoc />
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
    }
}
