/*
 * Edits a TimeSpan in a drop-down. EditValue shows a TimeSpanUI seeded with the current value.
 * Once the drop-down closes, it checks each component the control reports and builds a new
 * TimeSpan from them. A component outside its range makes EditValue throw instead of returning a
 * value. A value that is not a TimeSpan, or a missing provider or editor service, is returned
 * unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments.Restricted;

namespace NationalInstruments.Design.UI
{
    internal class TimeSpanEditor : System.Drawing.Design.UITypeEditor
    {
        private System.Windows.Forms.Design.IWindowsFormsEditorService _editorService;

        /// <summary>
        /// Zero arg constructor
        /// </summary>
        public TimeSpanEditor()
        {
            this._editorService = null;
        }

        /// <summary>
        /// Return edited value
        /// </summary>
        public override object EditValue(
            System.ComponentModel.ITypeDescriptorContext context,
            System.IServiceProvider provider,
            object value)
        {
            if (provider != null && (value is System.TimeSpan))
            {
                System.TimeSpan orignalValue = (System.TimeSpan)value;
                this._editorService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService)) as System.Windows.Forms.Design.IWindowsFormsEditorService;
                if (this._editorService != null)
                {
                    using (TimeSpanUI timeSpanUI = new TimeSpanUI(orignalValue))
                    {
                        // Blocks until the drop-down closes. The control may still hold numbers
                        // its own range checks flagged, because it stores every integer it parses.
                        this._editorService.DropDownControl(timeSpanUI);
                        // Double check validity of values we got back.
                        if (timeSpanUI.Hours < -23 || timeSpanUI.Hours > 23)
                        {
                            // The ranges allow negative components because a negative TimeSpan
                            // reports its components with a minus sign: -01:30:00 gives Hours -1
                            // and Minutes -30. Days is not checked here.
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
                        // Example: Days 1, Hours 2, Minutes 3, Seconds 4 and MilliSeconds 5 give
                        // 1.02:03:04.0050000.
                        value = new System.TimeSpan(timeSpanUI.Days, timeSpanUI.Hours, timeSpanUI.Minutes, timeSpanUI.Seconds, timeSpanUI.MilliSeconds);
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// Overridden to return DropDown for editor style
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }
    }
}
