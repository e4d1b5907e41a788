/*
 * Dialog that holds a PrecisionWaveformTiming's time stamp, sample interval and time offset in
 * three properties and binds a PropertyEditor to each by property name. The constructor copies the
 * values in, and PrecisionWaveformTimingEditor reads them back after OK to build a new timing with
 * CreateWithRegularInterval; this dialog only reads the timing it is given. The OK and Cancel
 * buttons and the separator come from ModalEditorDialog and are only repositioned here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using NationalInstruments;

namespace NationalInstruments.Internal.Design.WindowsForms
{
    /// <summary>
    /// Dialog for editing precision waveform timing information.
    /// </summary>
     internal class PrecisionWaveformTimingEditorDialog : ModalEditorDialog
    {
        private System.Windows.Forms.Label _labelTimeStamp;
        private PropertyEditor _sampleIntervalPropertyEditor;
        private System.Windows.Forms.Label _labelSampleInterval;
        /// <summary>
        /// Working copies of the timing values, set in the constructor and afterwards changed only
        /// through the property setters.
        /// </summary>
        private PrecisionDateTime _timeStamp;
        private PrecisionTimeSpan _sampleInterval;
        private System.Windows.Forms.Label _labelTimeOffset;
        private PropertyEditor _timeStampPropertyEditor;
        private PropertyEditor _timeOffsetPropertyEditor;
        private PrecisionTimeSpan _timeOffset;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The timing must be non-null; PrecisionWaveformTimingEditor constructs this dialog only
        /// after its as-cast succeeded.
        /// </summary>
        public PrecisionWaveformTimingEditorDialog(PrecisionWaveformTiming timing) : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Copied before the editors are bound below, so the bound properties already return
            // the timing's values.
            this._timeStamp = timing.TimeStamp;
            this._sampleInterval = timing.SampleInterval;
            this._timeOffset = timing.TimeOffset;

            // The strings name the public properties below, so renaming a property means changing
            // its string here too.
            _sampleIntervalPropertyEditor.Source = new PropertyEditorSource(this,"SampleInterval");
            _timeStampPropertyEditor.Source = new PropertyEditorSource(this,"TimeStamp");
            _timeOffsetPropertyEditor.Source = new PropertyEditorSource(this,"TimeOffset");
        }

        /// <summary>
        /// The initial timestamp value of the <b>Waveform</b>.
        /// </summary>
        [Editor(typeof(PrecisionDateTimeEditor),typeof(UITypeEditor))]
        public PrecisionDateTime TimeStamp
        {
            get { return  _timeStamp;}
            set { _timeStamp = value; }
        }

        /// <summary>
        /// The time interval between each sample in the <b>Waveform</b>.
        /// </summary>
        [Editor(typeof(PrecisionTimeSpanEditor),typeof(UITypeEditor))]
        public PrecisionTimeSpan SampleInterval
        {
            get { return _sampleInterval; }
            set { _sampleInterval = value; }
        }

        /// <summary>
        /// The time offset between the first sample and the trigger event.
        /// </summary>
        [Editor(typeof(PrecisionTimeSpanEditor),typeof(UITypeEditor))]
        public PrecisionTimeSpan TimeOffset
        {
            get { return _timeOffset; }
            set { _timeOffset = value; }
        }

        #region Component Designer generated code

       /// <summary>
       /// Clean up any resources being used.
       /// </summary>
        protected override void Dispose( bool disposing )
        {
            // The container is disposed only when set, and base.Dispose runs in every case.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelTimeStamp = new System.Windows.Forms.Label();
            this._labelSampleInterval = new System.Windows.Forms.Label();
            this._sampleIntervalPropertyEditor = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this._timeStampPropertyEditor = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this._labelTimeOffset = new System.Windows.Forms.Label();
            this._timeOffsetPropertyEditor = new NationalInstruments.UI.WindowsForms.PropertyEditor();
            this.SuspendLayout();
            //
            // _okButton
            //
            this._okButton.Location = new System.Drawing.Point(116, 125);
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(196, 125);
            // 
            // _separator
            // 
            this._separator.Location = new System.Drawing.Point(8, 109);
            this._separator.Size = new System.Drawing.Size(264, 8);
            // 
            // _labelTimeStamp
            // 
            this._labelTimeStamp.AutoSize = true;
            this._labelTimeStamp.Location = new System.Drawing.Point(5, 48);
            this._labelTimeStamp.Name = "_labelTimeStamp";  
            this._labelTimeStamp.Size = new System.Drawing.Size(66, 13);
            this._labelTimeStamp.TabIndex = 5;
            this._labelTimeStamp.Text = "Time Stamp:";
            // 
            // _labelSampleInterval
            // 
            this._labelSampleInterval.AutoSize = true;
            this._labelSampleInterval.Location = new System.Drawing.Point(5, 17);
            this._labelSampleInterval.Name = "_labelSampleInterval";
            this._labelSampleInterval.Size = new System.Drawing.Size(83, 13);
            this._labelSampleInterval.TabIndex = 3;
            this._labelSampleInterval.Text = "Sample Interval:";
            // 
            // _sampleIntervalPropertyEditor
            // 
            this._sampleIntervalPropertyEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._sampleIntervalPropertyEditor.Location = new System.Drawing.Point(123, 13);
            this._sampleIntervalPropertyEditor.Name = "_sampleIntervalPropertyEditor";
            this._sampleIntervalPropertyEditor.Size = new System.Drawing.Size(148, 20);
            this._sampleIntervalPropertyEditor.TabIndex = 4;
            // 
            // _timeStampPropertyEditor
            // 
            this._timeStampPropertyEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._timeStampPropertyEditor.Location = new System.Drawing.Point(123, 46);
            this._timeStampPropertyEditor.Name = "_timeStampPropertyEditor";
            this._timeStampPropertyEditor.Size = new System.Drawing.Size(148, 20);
            this._timeStampPropertyEditor.TabIndex = 6;
            // 
            // _labelTimeOffset
            // 
            this._labelTimeOffset.AutoSize = true;
            this._labelTimeOffset.Location = new System.Drawing.Point(5, 79);
            this._labelTimeOffset.Name = "_labelTimeOffset";
            this._labelTimeOffset.Size = new System.Drawing.Size(64, 13);
            this._labelTimeOffset.TabIndex = 7;
            this._labelTimeOffset.Text = "Time Offset:";
            // 
            // _timeOffsetPropertyEditor
            // 
            this._timeOffsetPropertyEditor.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._timeOffsetPropertyEditor.Location = new System.Drawing.Point(123, 79);
            this._timeOffsetPropertyEditor.Name = "_timeOffsetPropertyEditor";
            this._timeOffsetPropertyEditor.Size = new System.Drawing.Size(148, 20);
            this._timeOffsetPropertyEditor.TabIndex = 8;
            // 
            // PrecisionWaveformTimingEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 177);
            this.Controls.Add(this._timeOffsetPropertyEditor);
            this.Controls.Add(this._labelTimeOffset);
            this.Controls.Add(this._timeStampPropertyEditor);
            this.Controls.Add(this._sampleIntervalPropertyEditor);
            this.Controls.Add(this._labelSampleInterval);
            this.Controls.Add(this._labelTimeStamp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PrecisionWaveformTimingEditorDialog";
            this.Text = "Precision Timing Editor";
            this.Controls.SetChildIndex(this._labelTimeStamp, 0);
            this.Controls.SetChildIndex(this._labelSampleInterval, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.Controls.SetChildIndex(this._sampleIntervalPropertyEditor, 0);
            this.Controls.SetChildIndex(this._timeStampPropertyEditor, 0);
            this.Controls.SetChildIndex(this._labelTimeOffset, 0);
            this.Controls.SetChildIndex(this._timeOffsetPropertyEditor, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
