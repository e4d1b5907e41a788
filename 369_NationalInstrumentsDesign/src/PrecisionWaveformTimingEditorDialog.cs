/*
 * Modal dialog that edits a copy of a PrecisionWaveformTiming's time stamp and sample interval.
 * The constructor copies both values into private fields, then binds each PropertyEditor to the
 * same-named property on this dialog, so edits change only the dialog's fields and never the
 * timing object passed in. The Editor attributes on those properties pick the editors used. The OK
 * and Cancel buttons and the separator come from ModalEditorDialog and are only repositioned here.
 */
#region Using Directives

using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using System.Drawing.Design;
#endregion

namespace NationalInstruments.Design
{
	/// <summary>
	/// Dialog for editing the time stamp and sample interval of a PrecisionWaveformTiming.
	/// </summary>
	internal class PrecisionWaveformTimingEditorDialog : ModalEditorDialog
	{
		private System.Windows.Forms.Label _labelTimeStamp;
		private System.Windows.Forms.Label _labelSampleInterval;

		PrecisionDateTime _timeStamp;
		PrecisionTimeSpan _sampleInterval;

		private NationalInstruments.UI.WindowsForms.PropertyEditor sampleIntervalPropertyEditor;
		private NationalInstruments.UI.WindowsForms.PropertyEditor timeStampPropertyEditor;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PrecisionWaveformTimingEditorDialog(PrecisionWaveformTiming timing)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// InitializeComponent must run before this point because it creates the two
			// PropertyEditor controls that the lines below assign.
			_timeStamp = timing.TimeStamp;
			_sampleInterval = timing.SampleInterval;

			// The property names are plain strings, so renaming TimeStamp or SampleInterval needs
			// these updated too.
			sampleIntervalPropertyEditor.Source = new PropertyEditorSource(
				this, "SampleInterval");
			timeStampPropertyEditor.Source = new PropertyEditorSource(
				this, "TimeStamp");
		}

		[Editor(typeof(PrecisionDateTimeEditor), typeof(UITypeEditor))]
		public PrecisionDateTime TimeStamp
		{
			get { return _timeStamp; }
			set	
			{
				_timeStamp = value;
			}
		}

		[Editor(typeof(PrecisionTimeSpanEditor), typeof(UITypeEditor))]
		public PrecisionTimeSpan SampleInterval
		{
			get { return _sampleInterval; }
			set	
			{
				_sampleInterval = value;
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this._labelTimeStamp = new System.Windows.Forms.Label();
			this._labelSampleInterval = new System.Windows.Forms.Label();
			this.sampleIntervalPropertyEditor = new NationalInstruments.UI.WindowsForms.PropertyEditor();
			this.timeStampPropertyEditor = new NationalInstruments.UI.WindowsForms.PropertyEditor();
			this.SuspendLayout();
			// 
			// _okButton
			// 
			this._okButton.Location = new System.Drawing.Point(116, 106);
			// 
			// _cancelButton
			// 
			this._cancelButton.Location = new System.Drawing.Point(196, 106);
			// 
			// _separator
			// 
			this._separator.Location = new System.Drawing.Point(8, 90);
			this._separator.Size = new System.Drawing.Size(264, 8);
			// 
			// _labelTimeStamp
			// 
			this._labelTimeStamp.AutoSize = true;
			this._labelTimeStamp.Location = new System.Drawing.Point(5, 20);
			this._labelTimeStamp.Name = "_labelTimeStamp";
			this._labelTimeStamp.Size = new System.Drawing.Size(69, 13);
			this._labelTimeStamp.TabIndex = 3;
			this._labelTimeStamp.Text = "Time Stamp :";
			// 
			// _labelSampleInterval
			// 
			this._labelSampleInterval.AutoSize = true;
			this._labelSampleInterval.Location = new System.Drawing.Point(5, 62);
			this._labelSampleInterval.Name = "_labelSampleInterval";
			this._labelSampleInterval.Size = new System.Drawing.Size(86, 13);
			this._labelSampleInterval.TabIndex = 4;
			this._labelSampleInterval.Text = "Sample Interval :";
			// 
			// sampleIntervalPropertyEditor
			// 
			this.sampleIntervalPropertyEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.sampleIntervalPropertyEditor.Location = new System.Drawing.Point(123, 58);
			this.sampleIntervalPropertyEditor.Name = "sampleIntervalPropertyEditor";
			this.sampleIntervalPropertyEditor.Size = new System.Drawing.Size(148, 20);
			this.sampleIntervalPropertyEditor.TabIndex = 6;
			// 
			// timeStampPropertyEditor
			// 
			this.timeStampPropertyEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.timeStampPropertyEditor.Location = new System.Drawing.Point(123, 16);
			this.timeStampPropertyEditor.Name = "timeStampPropertyEditor";
			this.timeStampPropertyEditor.Size = new System.Drawing.Size(148, 20);
			this.timeStampPropertyEditor.TabIndex = 8;
			// 
			// PrecisionWaveformTimingEditorDialog
			// 
			this.ClientSize = new System.Drawing.Size(284, 158);
			this.Controls.Add(this.timeStampPropertyEditor);
			this.Controls.Add(this.sampleIntervalPropertyEditor);
			this.Controls.Add(this._labelSampleInterval);
			this.Controls.Add(this._labelTimeStamp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "PrecisionWaveformTimingEditorDialog";
			this.Text = "Precision Timing Editor";
			this.Controls.SetChildIndex(this._labelTimeStamp, 0);
			this.Controls.SetChildIndex(this._labelSampleInterval, 0);
			this.Controls.SetChildIndex(this._okButton, 0);
			this.Controls.SetChildIndex(this._cancelButton, 0);
			this.Controls.SetChildIndex(this._separator, 0);
			this.Controls.SetChildIndex(this.sampleIntervalPropertyEditor, 0);
			this.Controls.SetChildIndex(this.timeStampPropertyEditor, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

                #endregion
	}
}
