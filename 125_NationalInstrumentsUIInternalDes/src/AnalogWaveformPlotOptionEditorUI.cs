/*
 * Three groups of radio buttons edit the display mode, scale mode and timing mode of an
 * AnalogWaveformPlotOptions value. InitializeComponent builds the display and scale groups, then
 * InitializeTimingModeComponents adds the timing group, shifts the first two groups and widens the
 * control. The constructor checks the buttons that match the given options. Each CheckedChanged
 * handler replaces _value with a new options object that sets one mode and copies the other two.
 * AnalogWaveformPlotOptionEditor shows this control as a drop-down and reads Value once it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.UI;

using Control=System.Windows.Forms.Control;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// UI used to edit the analog waveform plot options.
	/// </summary>
	internal class AnalogWaveformPlotOptionEditorUI : System.Windows.Forms.UserControl
	{
		#region Private Variables
		/// <summary>
		/// Each group box holds its own radio buttons, so checking a button clears only the other
		/// buttons in the same group.
		/// </summary>
		private System.Windows.Forms.GroupBox _groupBoxDisplayMode;
		private System.Windows.Forms.GroupBox _groupBoxScaleMode;
		private System.Windows.Forms.RadioButton _radioButtonSamples;
		private System.Windows.Forms.RadioButton _radioButtonTime;
		private System.Windows.Forms.RadioButton _radioButtonScaled;
		private System.Windows.Forms.RadioButton _radioButtonRaw;
		private System.Windows.Forms.GroupBox _groupBoxTimingMode;
		private System.Windows.Forms.RadioButton _radioButtonPrecisionTiming;
		private System.Windows.Forms.RadioButton _radioButtonTiming;
		private System.Windows.Forms.RadioButton _radioButtonAuto;
        private System.ComponentModel.Container components;
		/// <summary>
		/// Current edited options; every handler replaces this object rather than changing it.
		/// </summary>
		private AnalogWaveformPlotOptions _value;
		#endregion

		#region Constructor


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="value">The options to edit.</param>
		public AnalogWaveformPlotOptionEditorUI(AnalogWaveformPlotOptions value)
		{
			// This call must come first, because InitializeTimingModeComponents repositions the
			// display and scale group boxes it creates.
			InitializeComponent();
			InitializeTimingModeComponents();

			// Assigned before any button is checked, because setting Checked raises
			// CheckedChanged, and the handler reads _value; a null value would throw here or in
			// those handlers.
			_value = value;

			// Check the radio buttons that match the current options.
            switch (_value.DisplayMode)
            {
                    // Checking a button here runs its handler, which rebuilds _value with the same
                    // mode, so _value ends up as a new but equal object.
                    case AnalogWaveformPlotDisplayMode.Samples:
                    _radioButtonSamples.Checked = true;
                    break;

				case AnalogWaveformPlotDisplayMode.Time:
					_radioButtonTime.Checked = true;
					break;
			}
			
			// A mode with no matching case leaves every button in that group unchecked.
			// The scale modes are objects, not constants, so they are compared one by one.
			if (_value.ScaleMode == AnalogWaveformPlotScaleMode.Raw)
			{
				_radioButtonRaw.Checked = true;
			}
			else if (_value.ScaleMode == AnalogWaveformPlotScaleMode.Scaled)
			{
				_radioButtonScaled.Checked = true;
			}
			
			
			// The timing switch has one case for each of the three timing buttons.
			switch (_value.TimingMode)
			{
				case AnalogWaveformPlotTimingMode.Timing:
					_radioButtonTiming.Checked = true;
					break;

                case AnalogWaveformPlotTimingMode.PrecisionTiming:
                    _radioButtonPrecisionTiming.Checked = true;
                    break;
			
                case AnalogWaveformPlotTimingMode.Auto:
                    _radioButtonAuto.Checked = true;
                    break;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a disposing call releases the components container; the base call runs in both
			// cases.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

        #region Windows Form Designer generated code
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._groupBoxScaleMode);
            this.Controls.Add(this._groupBoxDisplayMode);
            this.Name = "AnalogWaveformPlotOptionEditorUI";
            this.Size = new System.Drawing.Size(264, 96);
            this._groupBoxDisplayMode.ResumeLayout(false);
            this._groupBoxScaleMode.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		/// <summary>
		/// Initializes the components necessary for Auto, Timing and Precision Timing components
		/// </summary>
		private void InitializeTimingModeComponents()
		{
			// Creates the timing group and its three buttons; the display and scale groups already
			// exist at this point.
			this._groupBoxTimingMode = new System.Windows.Forms.GroupBox();
			this._radioButtonPrecisionTiming = new System.Windows.Forms.RadioButton();
			this._radioButtonTiming = new System.Windows.Forms.RadioButton();
			this._radioButtonAuto = new System.Windows.Forms.RadioButton();
			this._groupBoxTimingMode.SuspendLayout();
			// Layout stays suspended while the new controls are placed, and ResumeLayout(false) at
			// the end lifts the suspension without forcing a layout pass.
			this.SuspendLayout();
			//
			// _groupBoxDisplayMode
			//
			this._groupBoxDisplayMode.Location = new System.Drawing.Point(8, 4);
			// The display group moves from (6, 2) to (8, 4) and the scale group from (138, 2) to
			// (140, 4).
			this._groupBoxScaleMode.Location = new System.Drawing.Point(140, 4);
			//
			// _groupBoxTimingMode
			//
			this._groupBoxTimingMode.Controls.Add(this._radioButtonPrecisionTiming);
			this._groupBoxTimingMode.Controls.Add(this._radioButtonTiming);
			this._groupBoxTimingMode.Controls.Add(this._radioButtonAuto);
			// The scale group spans 140 to 260, so x = 272 leaves a 12 pixel gap. With a width of
			// 155 the right edge is 427.
			this._groupBoxTimingMode.Location = new System.Drawing.Point(272, 5);
			this._groupBoxTimingMode.Name = "_groupBoxTimingMode";
			this._groupBoxTimingMode.Size = new System.Drawing.Size(155, 86);
			this._groupBoxTimingMode.TabIndex = 2;
			this._groupBoxTimingMode.TabStop = false;
			this._groupBoxTimingMode.Text = "Timing Mode";
			//
			// _radioButtonPrecisionTiming
			//
			this._radioButtonPrecisionTiming.Location = new System.Drawing.Point(8, 60);
			this._radioButtonPrecisionTiming.Name = "_radioButtonPrecisionTiming";
			this._radioButtonPrecisionTiming.Size = new System.Drawing.Size(140, 24);
			this._radioButtonPrecisionTiming.TabIndex = 2;
			this._radioButtonPrecisionTiming.Text = "PrecisionTiming";
            this._radioButtonPrecisionTiming.CheckedChanged += new System.EventHandler(this._radioButtonPrecisionTiming_CheckedChanged);
			//
			// _radioButtonTiming
			//
			this._radioButtonTiming.Location = new System.Drawing.Point(8, 40);
			this._radioButtonTiming.Name = "_radioButtonTiming";
			this._radioButtonTiming.Size = new System.Drawing.Size(130, 24);
			this._radioButtonTiming.TabIndex = 1;
			this._radioButtonTiming.Text = "Timing";
            this._radioButtonTiming.CheckedChanged += new System.EventHandler(this._radioButtonTiming_CheckedChanged);
			//
			// _radioButtonAuto
			//
			this._radioButtonAuto.Location = new System.Drawing.Point(8, 20);
			this._radioButtonAuto.Name = "_radioButtonAuto";
			this._radioButtonAuto.Size = new System.Drawing.Size(130, 24);
			this._radioButtonAuto.TabIndex = 0;
			this._radioButtonAuto.Text = "Auto";
            this._radioButtonAuto.CheckedChanged += new System.EventHandler(this._radioButtonAuto_CheckedChanged);
			//
			// AnalogWaveformPlotOptionEditorUI
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			// Without this add the timing group would never be shown.
			this.Controls.Add(this._groupBoxTimingMode);
			// Overrides the 264 pixel width set in InitializeComponent: 427 plus a 12 pixel margin
			// gives 439.
			this.Size = new System.Drawing.Size(439, 96);
			this._groupBoxTimingMode.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion

		#region Properties
		/// <summary>
		/// Gets or sets the analog waveform plot options.
		/// </summary>
		public virtual AnalogWaveformPlotOptions Value
		{
			get
			{
				// Returns the latest options, built by whichever handlers have run since
				// construction.
				return _value;
			}
			set
			{
				// Replaces the options without re-checking any radio button, so the buttons can
				// show different modes than Value.
				_value = value;
			}
		}
		#endregion
        #region Event Handlers

		/// <summary>
		/// The handlers do not test Checked, so each also runs when its button is unchecked. Each
		/// passes the two unchanged modes through from the current _value.
		/// </summary>
		private void radioButtonRaw_CheckedChanged(object sender, System.EventArgs e)
		{
			_value = new AnalogWaveformPlotOptions(_value.DisplayMode, AnalogWaveformPlotScaleMode.Raw, _value.TimingMode);
		}

		private void _radioButtonSamples_CheckedChanged(object sender, System.EventArgs e)
		{			
			// Keeps the scale mode and timing mode; only the display mode becomes Samples.
			_value = new AnalogWaveformPlotOptions(AnalogWaveformPlotDisplayMode.Samples, _value.ScaleMode, _value.TimingMode);
		}
	
		
		private void _radioButtonTime_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the scale mode and timing mode; only the display mode becomes Time.
			_value = new AnalogWaveformPlotOptions(AnalogWaveformPlotDisplayMode.Time, _value.ScaleMode, _value.TimingMode);
		}

		private void _radioButtonScaled_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the display mode and timing mode; only the scale mode becomes Scaled.
			_value = new AnalogWaveformPlotOptions(_value.DisplayMode, AnalogWaveformPlotScaleMode.Scaled, _value.TimingMode);
		}

		/// <summary>
		/// Set the Timing Mode to Timing.
		/// </summary>
		/// <param name="sender">Set for object sending the event.</param>
		/// <param name="e">The Event Arguments.</param>
		private void _radioButtonTiming_CheckedChanged(object sender, System.EventArgs e)
		{
			// The display mode and scale mode are copied unchanged from the current _value.
			_value = new AnalogWaveformPlotOptions(_value.DisplayMode, _value.ScaleMode, AnalogWaveformPlotTimingMode.Timing);
		}

		/// <summary>
		/// Set the Timing Mode to PrecisionTiming.
		/// </summary>
		/// <param name="sender">Set for object sending the event.</param>
		/// <param name="e">The Event Arguments.</param>
		private void _radioButtonPrecisionTiming_CheckedChanged(object sender, System.EventArgs e)
		{
			// The display mode and scale mode are copied unchanged from the current _value.
			_value = new AnalogWaveformPlotOptions(_value.DisplayMode, _value.ScaleMode, AnalogWaveformPlotTimingMode.PrecisionTiming);
		}

		/// <summary>
		/// Set the Timing Mode to Auto.
		/// </summary>
		/// <param name="sender">Set for object sending the event.</param>
		/// <param name="e">The Event Arguments.</param>
		private void _radioButtonAuto_CheckedChanged(object sender, System.EventArgs e)
		{
			// The display mode and scale mode are copied unchanged from the current _value.
			_value = new AnalogWaveformPlotOptions(_value.DisplayMode, _value.ScaleMode, AnalogWaveformPlotTimingMode.Auto);
		}

		#endregion

	}
}
