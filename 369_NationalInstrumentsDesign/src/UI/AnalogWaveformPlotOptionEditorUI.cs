/*
 * A user control that edits an AnalogWaveformPlotOptions value with two radio groups: display mode
 * (Samples or Time) and scale mode (Raw or Scaled). The constructor checks the buttons that match
 * the value it is given. Each button's CheckedChanged handler replaces the stored value with a new
 * options object that changes one mode and keeps the other, and the caller reads the result back
 * through Value.
 */
#region Using directives

using System.Windows.Forms;
using System.ComponentModel;

using NationalInstruments.Restricted;
using NationalInstruments.UI;

using CategoryAttribute = System.ComponentModel.CategoryAttribute;
using DescriptionAttribute = System.ComponentModel.DescriptionAttribute;
using FlagsAttribute = System.FlagsAttribute;

#endregion

namespace NationalInstruments.Design.UI
{
	/// <summary>
	/// Summary description for AnalogWaveformPlotOptionEditorUI.
	/// </summary>
	public class AnalogWaveformPlotOptionEditorUI : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private System.Windows.Forms.GroupBox _groupBoxDisplayMode;
        private System.Windows.Forms.GroupBox _groupBoxScaleMode;
        private System.Windows.Forms.RadioButton _radioButtonSamples;
        private System.Windows.Forms.RadioButton _radioButtonTime;
        private System.Windows.Forms.RadioButton _radioButtonScaled;
        private System.Windows.Forms.RadioButton _radioButtonRaw;
        /// <summary>
        /// The options being edited; the handlers replace this value as a whole instead of changing
        /// it in place.
        /// </summary>
        private AnalogWaveformPlotOptions _value;

		public AnalogWaveformPlotOptionEditorUI(AnalogWaveformPlotOptions value)
		{
                        InitializeComponent();

            // Must be assigned before any button is checked, because checking raises the
            // CheckedChanged handlers below and they read _value.
            _value = value;
            // A display mode other than Time or Samples leaves both display buttons unchecked.
            switch (_value.DisplayMode)
            {
                case AnalogWaveformPlotDisplayMode.Time:
                    _radioButtonTime.Checked = true;
                    break;
                case AnalogWaveformPlotDisplayMode.Samples:
                    _radioButtonSamples.Checked = true;
                    break;
            }
            // In the same way, a scale mode other than Raw or Scaled leaves both scale buttons
            // unchecked.
            if (_value.ScaleMode == AnalogWaveformPlotScaleMode.Raw)
                _radioButtonRaw.Checked = true;
            else if (_value.ScaleMode == AnalogWaveformPlotScaleMode.Scaled)
                _radioButtonScaled.Checked = true;
		}

        public virtual AnalogWaveformPlotOptions Value
        {
            // The setter only replaces the stored value and does not re-check the radio buttons.
            get { return _value; }
            set { _value = value; }
        }
        
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container is released only on an explicit dispose, while the base class is
			// called in both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this._groupBoxDisplayMode = new System.Windows.Forms.GroupBox();
            this._radioButtonTime = new System.Windows.Forms.RadioButton();
            this._radioButtonSamples = new System.Windows.Forms.RadioButton();
            this._groupBoxScaleMode = new System.Windows.Forms.GroupBox();
            this._radioButtonRaw = new System.Windows.Forms.RadioButton();
            this._radioButtonScaled = new System.Windows.Forms.RadioButton();
            this._groupBoxDisplayMode.SuspendLayout();
            this._groupBoxScaleMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBoxDisplayMode
            // 
            this._groupBoxDisplayMode.Controls.Add(this._radioButtonTime);
            this._groupBoxDisplayMode.Controls.Add(this._radioButtonSamples);
            this._groupBoxDisplayMode.Location = new System.Drawing.Point(6, 2);
            this._groupBoxDisplayMode.Name = "_groupBoxDisplayMode";
            this._groupBoxDisplayMode.Size = new System.Drawing.Size(120, 86);
            this._groupBoxDisplayMode.TabIndex = 0;
            this._groupBoxDisplayMode.TabStop = false;
            this._groupBoxDisplayMode.Text = "Display Mode";
            // 
            // _radioButtonTime
            // 
            this._radioButtonTime.Location = new System.Drawing.Point(8, 52);
            this._radioButtonTime.Name = "_radioButtonTime";
            this._radioButtonTime.Size = new System.Drawing.Size(96, 24);
            this._radioButtonTime.TabIndex = 1;
            this._radioButtonTime.Text = "Time";
            this._radioButtonTime.CheckedChanged += new System.EventHandler(this._radioButtonTime_CheckedChanged);
            // 
            // _radioButtonSamples
            // 
            this._radioButtonSamples.Location = new System.Drawing.Point(8, 24);
            this._radioButtonSamples.Name = "_radioButtonSamples";
            this._radioButtonSamples.Size = new System.Drawing.Size(96, 24);
            this._radioButtonSamples.TabIndex = 0;
            this._radioButtonSamples.Text = "Samples";
            this._radioButtonSamples.CheckedChanged += new System.EventHandler(this._radioButtonSamples_CheckedChanged);
            // 
            // _groupBoxScaleMode
            // 
            this._groupBoxScaleMode.Controls.Add(this._radioButtonRaw);
            this._groupBoxScaleMode.Controls.Add(this._radioButtonScaled);
            this._groupBoxScaleMode.Location = new System.Drawing.Point(138, 2);
            this._groupBoxScaleMode.Name = "_groupBoxScaleMode";
            this._groupBoxScaleMode.Size = new System.Drawing.Size(120, 86);
            this._groupBoxScaleMode.TabIndex = 1;
            this._groupBoxScaleMode.TabStop = false;
            this._groupBoxScaleMode.Text = "Scale Mode";
            // 
            // _radioButtonRaw
            // 
            this._radioButtonRaw.Location = new System.Drawing.Point(8, 52);
            this._radioButtonRaw.Name = "_radioButtonRaw";
            this._radioButtonRaw.Size = new System.Drawing.Size(96, 24);
            this._radioButtonRaw.TabIndex = 1;
            this._radioButtonRaw.Text = "Raw";
            this._radioButtonRaw.CheckedChanged += new System.EventHandler(this.radioButtonRaw_CheckedChanged);
            // 
            // _radioButtonScaled
            // 
            this._radioButtonScaled.Location = new System.Drawing.Point(8, 24);
            this._radioButtonScaled.Name = "_radioButtonScaled";
            this._radioButtonScaled.Size = new System.Drawing.Size(96, 24);
            this._radioButtonScaled.TabIndex = 0;
            this._radioButtonScaled.Text = "Scaled";
            this._radioButtonScaled.CheckedChanged += new System.EventHandler(this._radioButtonScaled_CheckedChanged);
            // 
            // AnalogWaveformPlotOptionEditorUI
            // 
            this.Controls.Add(this._groupBoxScaleMode);
            this.Controls.Add(this._groupBoxDisplayMode);
            this.Name = "AnalogWaveformPlotOptionEditorUI";
            this.Size = new System.Drawing.Size(264, 96);
            this._groupBoxDisplayMode.ResumeLayout(false);
            this._groupBoxScaleMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Keeps the current display mode and sets the scale to Raw.
        /// </summary>
        private void radioButtonRaw_CheckedChanged(object sender, System.EventArgs e)
        {
            _value = new AnalogWaveformPlotOptions(_value.DisplayMode, AnalogWaveformPlotScaleMode.Raw);
        }

        private void _radioButtonSamples_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps the current scale mode and sets the display to Samples.
            _value = new AnalogWaveformPlotOptions(AnalogWaveformPlotDisplayMode.Samples, _value.ScaleMode);
        }

        private void _radioButtonTime_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps the current scale mode and sets the display to Time.
            _value = new AnalogWaveformPlotOptions(AnalogWaveformPlotDisplayMode.Time, _value.ScaleMode);
        }

        private void _radioButtonScaled_CheckedChanged(object sender, System.EventArgs e)
        {
            // Keeps the current display mode and sets the scale to Scaled.
            _value = new AnalogWaveformPlotOptions(_value.DisplayMode, AnalogWaveformPlotScaleMode.Scaled);
        }
	}
}
