/*
 * Holds the modal dialog that edits a waveform timing's time stamp and sample interval. The
 * constructor copies both values from the incoming timing into fields. It then points two property
 * editors at this dialog's TimeStamp and SampleInterval properties, so edits flow into those
 * fields, and WaveformTimingEditor reads them back after OK.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// The dialog box for editing a WaveformTiming value.
    /// </summary>
    internal class WaveformTimingEditorDialog : ModalEditorDialog
    {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Backing fields for the bound properties. They start from the incoming timing, and this
        /// dialog does not write them back to it.
        /// </summary>
        private System.DateTime _timeStamp;
        private NationalInstruments.UI.WindowsForms.PropertyEditor timeStampPropertyEditor;
        private System.Windows.Forms.Label label1;
        private NationalInstruments.UI.WindowsForms.PropertyEditor sampleIntervalPropertyEditor;
        private System.Windows.Forms.Label label2;
        private System.TimeSpan _sampleInterval;

		public WaveformTimingEditorDialog(WaveformTiming timing)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();			

			// Store the WaveformTiming values
			this._timeStamp = timing.TimeStamp;
			this._sampleInterval = timing.SampleInterval;
			// The sources bind by property name, so renaming TimeStamp or SampleInterval breaks
			// the binding without a compile error. They are assigned after the fields are filled,
			// so the bound properties already hold the incoming values.
			this.timeStampPropertyEditor.Source = new NationalInstruments.UI.PropertyEditorSource(this, "TimeStamp");
			this.sampleIntervalPropertyEditor.Source = new NationalInstruments.UI.PropertyEditorSource(this, "SampleInterval");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        public System.DateTime TimeStamp
        {
            get
            {
                return this._timeStamp;
            }
            set
            {
                this._timeStamp = value;
            }
        }

        /// <summary>
        /// Makes TimeSpanEditor the UITypeEditor that TypeDescriptor reports for this property.
        /// </summary>
        [Editor(typeof(NationalInstruments.Design.UI.TimeSpanEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public System.TimeSpan SampleInterval
        {
            get
            {
                return this._sampleInterval;
            }
            set
            {
                this._sampleInterval = value;
            }
        }
	
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.timeStampPropertyEditor = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.label1 = new System.Windows.Forms.Label();
            this.sampleIntervalPropertyEditor = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(88, 106);
            this._okButton.Name = "_okButton";
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(168, 106);
            this._cancelButton.Name = "_cancelButton";
            // 
            // _separator
            // 
            this._separator.Location = new System.Drawing.Point(8, 90);
            this._separator.Name = "_separator";
            this._separator.Size = new System.Drawing.Size(236, 8);
            // 
            // timeStampPropertyEditor
            // 
            this.timeStampPropertyEditor.Location = new System.Drawing.Point(112, 16);
            this.timeStampPropertyEditor.Name = "timeStampPropertyEditor";
            this.timeStampPropertyEditor.Size = new System.Drawing.Size(128, 20);
            this.timeStampPropertyEditor.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 16);
            this.label1.TabIndex = 4;
            this.label1.Text = "Time Stamp";
            // 
            // sampleIntervalPropertyEditor
            // 
            this.sampleIntervalPropertyEditor.Location = new System.Drawing.Point(112, 56);
            this.sampleIntervalPropertyEditor.Name = "sampleIntervalPropertyEditor";
            this.sampleIntervalPropertyEditor.Size = new System.Drawing.Size(128, 20);
            this.sampleIntervalPropertyEditor.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(83, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "Sample Interval";
            // 
            // WaveformTimingEditorDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(256, 158);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.sampleIntervalPropertyEditor);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.timeStampPropertyEditor);
            this.Name = "WaveformTimingEditorDialog";
            this.Text = "Waveform Timing Editor";
            this.Controls.SetChildIndex(this.timeStampPropertyEditor, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.sampleIntervalPropertyEditor, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.ResumeLayout(false);

        }
		#endregion		
	}
}
