/*
 * Shows a drop-down panel of radio buttons for the display mode, scale mode and plotted data part
 * of a ComplexWaveformPlotOptions value. The constructor checks the buttons that match the
 * incoming value. Each CheckedChanged handler then replaces _value with a new options object that
 * keeps two settings and swaps in its own. The hosting editor reads Value once the drop-down
 * closes, so whatever the handlers last stored is what gets returned.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Provides a user interface for editing a <see cref="NationalInstruments.UI.ComplexWaveformPlotOptions"/> object.
	/// </summary>
	internal class ComplexWaveformPlotOptionsEditorUI : System.Windows.Forms.UserControl
	{
		// UI Components
		private System.Windows.Forms.GroupBox _groupBoxDisplayMode;
		/// <summary>
		/// Each group box holds the buttons for one options property. WinForms radio buttons only
		/// uncheck their siblings in the same container, so each group stays mutually exclusive
		/// without any code here.
		/// </summary>
		private System.Windows.Forms.GroupBox _groupBoxScaleMode;
		private System.Windows.Forms.GroupBox _groupBoxDataToPlot;
		private System.Windows.Forms.RadioButton _radioButtonSamples;
		private System.Windows.Forms.RadioButton _radioButtonTime;
		private System.Windows.Forms.RadioButton _radioButtonScaled;
		private System.Windows.Forms.RadioButton _radioButtonRaw;
		private System.Windows.Forms.RadioButton _radioButtonReal;
		private System.Windows.Forms.RadioButton _radioButtonImaginary;
		private System.Windows.Forms.RadioButton _radioButtonPhase;
		private System.Windows.Forms.RadioButton _radioButtonMagnitude;

		/// <summary>
		/// Used to track what we are editing.
		/// </summary>
		private ComplexWaveformPlotOptions _value;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Constructor taking a <see cref="NationalInstruments.UI.ComplexWaveformPlotOptions"/> object.
		/// </summary>
		/// <param name="value">Complex waveform plot attributes.</param>
		public ComplexWaveformPlotOptionsEditorUI(ComplexWaveformPlotOptions value)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// _value must be set before any button is checked. Setting Checked raises
			// CheckedChanged, and the handler reads _value. A null value throws at the switch
			// below.
			_value = value;

			// select the appropriate radio button based on the value of DisplayMode property
			switch (_value.DisplayMode)
			{
				// A display mode other than Samples or Time leaves both buttons in this group
				// unchecked, and _value keeps that mode.
				case ComplexWaveformPlotDisplayMode.Samples:
					_radioButtonSamples.Checked = true;
					break;
				case ComplexWaveformPlotDisplayMode.Time:
					_radioButtonTime.Checked = true;
					break;
			}

			// select the appropriate radio button based on the value of ScaleMode property
			if (_value.ScaleMode == ComplexWaveformPlotScaleMode.Raw)
				_radioButtonRaw.Checked = true;
			else if(_value.ScaleMode == ComplexWaveformPlotScaleMode.Scaled)
				_radioButtonScaled.Checked = true;
           
			// select the appropriate radio button based on the value of DataToPlot property
			switch (_value.DataToPlot)
			{
				// Checking a button here also runs its handler, which rebuilds _value with the
				// same three settings, so the value is unchanged.
				case ComplexDataPart.Real:
					_radioButtonReal.Checked = true;
					break;
				case ComplexDataPart.Imaginary:
					_radioButtonImaginary.Checked = true;
					break;
				case ComplexDataPart.Phase:
					_radioButtonPhase.Checked = true;
					break;
				case ComplexDataPart.Magnitude:
					_radioButtonMagnitude.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Used to track what we are editing.
		/// </summary>
		public virtual ComplexWaveformPlotOptions Value
		{
			// Returns the most recent options object built by the handlers, not necessarily the
			// instance passed to the constructor.
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is only disposed when disposing is true; the base class still runs in
			// both cases.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region internal methods

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_groupBoxDisplayMode = new System.Windows.Forms.GroupBox();
			_radioButtonTime = new System.Windows.Forms.RadioButton();
			_radioButtonSamples = new System.Windows.Forms.RadioButton();
			_groupBoxScaleMode = new System.Windows.Forms.GroupBox();
			_radioButtonRaw = new System.Windows.Forms.RadioButton();
			_radioButtonScaled = new System.Windows.Forms.RadioButton();
			_groupBoxDataToPlot = new System.Windows.Forms.GroupBox();
			_radioButtonReal = new System.Windows.Forms.RadioButton();
			_radioButtonImaginary = new System.Windows.Forms.RadioButton();
			_radioButtonPhase = new System.Windows.Forms.RadioButton();
			_radioButtonMagnitude = new System.Windows.Forms.RadioButton();
			_groupBoxDisplayMode.SuspendLayout();
			_groupBoxScaleMode.SuspendLayout();
			_groupBoxDataToPlot.SuspendLayout();
			SuspendLayout();
			// 
			// _groupBoxDisplayMode
			// 
			_groupBoxDisplayMode.Controls.Add(_radioButtonTime);
			_groupBoxDisplayMode.Controls.Add(_radioButtonSamples);
			_groupBoxDisplayMode.Location = new System.Drawing.Point(6, 2);
			_groupBoxDisplayMode.Name = "_groupBoxDisplayMode";
			_groupBoxDisplayMode.Size = new System.Drawing.Size(120, 86);
			_groupBoxDisplayMode.TabIndex = 0;
			_groupBoxDisplayMode.TabStop = false;
			_groupBoxDisplayMode.Text = "Display Mode";
			// 
			// _radioButtonTime
			// 
			_radioButtonTime.Location = new System.Drawing.Point(8, 52);
			_radioButtonTime.Name = "_radioButtonTime";
			_radioButtonTime.Size = new System.Drawing.Size(96, 24);
			_radioButtonTime.TabIndex = 1;
			_radioButtonTime.Text = "Time";
			_radioButtonTime.CheckedChanged += new System.EventHandler(_radioButtonTime_CheckedChanged);
			// 
			// _radioButtonSamples
			// 
			_radioButtonSamples.Location = new System.Drawing.Point(8, 24);
			_radioButtonSamples.Name = "_radioButtonSamples";
			_radioButtonSamples.Size = new System.Drawing.Size(96, 24);
			_radioButtonSamples.TabIndex = 0;
			_radioButtonSamples.Text = "Samples";
			_radioButtonSamples.CheckedChanged += new System.EventHandler(_radioButtonSamples_CheckedChanged);
			// 
			// _groupBoxScaleMode
			// 
			_groupBoxScaleMode.Controls.Add(_radioButtonRaw);
			_groupBoxScaleMode.Controls.Add(_radioButtonScaled);
			_groupBoxScaleMode.Location = new System.Drawing.Point(138, 2);
			_groupBoxScaleMode.Name = "_groupBoxScaleMode";
			_groupBoxScaleMode.Size = new System.Drawing.Size(120, 86);
			_groupBoxScaleMode.TabIndex = 1;
			_groupBoxScaleMode.TabStop = false;
			_groupBoxScaleMode.Text = "Scale Mode";
			// 
			// _radioButtonRaw
			// 
			_radioButtonRaw.Location = new System.Drawing.Point(8, 52);
			_radioButtonRaw.Name = "_radioButtonRaw";
			_radioButtonRaw.Size = new System.Drawing.Size(96, 24);
			_radioButtonRaw.TabIndex = 1;
			_radioButtonRaw.Text = "Raw";
			_radioButtonRaw.CheckedChanged += new System.EventHandler(radioButtonRaw_CheckedChanged);
			// 
			// _radioButtonScaled
			// 
			_radioButtonScaled.Location = new System.Drawing.Point(8, 24);
			_radioButtonScaled.Name = "_radioButtonScaled";
			_radioButtonScaled.Size = new System.Drawing.Size(96, 24);
			_radioButtonScaled.TabIndex = 0;
			_radioButtonScaled.Text = "Scaled";
			_radioButtonScaled.CheckedChanged += new System.EventHandler(_radioButtonScaled_CheckedChanged);
			// 
			// _groupBoxDataToPlot
			// 
			_groupBoxDataToPlot.Controls.Add(_radioButtonReal);
			_groupBoxDataToPlot.Controls.Add(_radioButtonImaginary);
			_groupBoxDataToPlot.Controls.Add(_radioButtonPhase);
			_groupBoxDataToPlot.Controls.Add(_radioButtonMagnitude);
			_groupBoxDataToPlot.Location = new System.Drawing.Point(6, 98);
			_groupBoxDataToPlot.Name = "_groupBoxDataToPlot";
			_groupBoxDataToPlot.Size = new System.Drawing.Size(252, 86);
			_groupBoxDataToPlot.TabIndex = 2;
			_groupBoxDataToPlot.TabStop = false;
			_groupBoxDataToPlot.Text = "Data To Plot";
			// 
			// _radioButtonReal
			// 
			_radioButtonReal.Location = new System.Drawing.Point(24, 24);
			_radioButtonReal.Name = "_radioButtonReal";
			_radioButtonReal.Size = new System.Drawing.Size(96, 24);
			_radioButtonReal.TabIndex = 0;
			_radioButtonReal.Text = "Real";
			_radioButtonReal.CheckedChanged += new System.EventHandler(radioButtonReal_CheckedChanged);
			// 
			// _radioButtonImaginary
			// 
			_radioButtonImaginary.Location = new System.Drawing.Point(24, 52);
			_radioButtonImaginary.Name = "_radioButtonImaginary";
			_radioButtonImaginary.Size = new System.Drawing.Size(96, 24);
			_radioButtonImaginary.TabIndex = 0;
			_radioButtonImaginary.Text = "Imaginary";
			_radioButtonImaginary.CheckedChanged += new System.EventHandler(radioButtonImaginary_CheckedChanged);
			// 
			// _radioButtonPhase
			// 
			_radioButtonPhase.Location = new System.Drawing.Point(128, 24);
			_radioButtonPhase.Name = "_radioButtonPhase";
			_radioButtonPhase.Size = new System.Drawing.Size(96, 24);
			_radioButtonPhase.TabIndex = 0;
			_radioButtonPhase.Text = "Phase";
			_radioButtonPhase.CheckedChanged += new System.EventHandler(radioButtonPhase_CheckedChanged);
			// 
			// _radioButtonMagnitude
			// 
			_radioButtonMagnitude.Location = new System.Drawing.Point(128, 52);
			_radioButtonMagnitude.Name = "_radioButtonMagnitude";
			_radioButtonMagnitude.Size = new System.Drawing.Size(96, 24);
			_radioButtonMagnitude.TabIndex = 0;
			_radioButtonMagnitude.Text = "Magnitude";
			_radioButtonMagnitude.CheckedChanged += new System.EventHandler(radioButtonMagnitude_CheckedChanged);
			// 
			// ComplexWaveformPlotOptionEditorUI
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
			AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			Controls.Add(_groupBoxScaleMode);
			Controls.Add(_groupBoxDisplayMode);
			Controls.Add(_groupBoxDataToPlot);
			Name = "ComplexWaveformPlotOptionEditorUI";
			Size = new System.Drawing.Size(264, 192);
			_groupBoxDisplayMode.ResumeLayout(false);
			_groupBoxScaleMode.ResumeLayout(false);
			_groupBoxDataToPlot.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion

		#endregion
		#region private methods
		/// <summary>
		/// Options are rebuilt rather than mutated. For example, Time/Raw/Phase becomes
		/// Time/Scaled/Phase when Scaled is chosen, because the other two settings are copied from
		/// the current _value.
		/// </summary>
		private void radioButtonRaw_CheckedChanged(object sender, System.EventArgs e)
		{
			_value = new ComplexWaveformPlotOptions(_value.DisplayMode, 
				NationalInstruments.UI.ComplexWaveformPlotScaleMode.Raw, _value.DataToPlot);
		}

		private void _radioButtonScaled_CheckedChanged(object sender, System.EventArgs e)
		{
			_value = new ComplexWaveformPlotOptions(_value.DisplayMode, 
				NationalInstruments.UI.ComplexWaveformPlotScaleMode.Scaled, _value.DataToPlot);
		}

		private void _radioButtonSamples_CheckedChanged(object sender, System.EventArgs e)
		{
			_value = new ComplexWaveformPlotOptions(ComplexWaveformPlotDisplayMode.Samples, 
				_value.ScaleMode, _value.DataToPlot);
		}

		private void _radioButtonTime_CheckedChanged(object sender, System.EventArgs e)
		{
			_value = new ComplexWaveformPlotOptions(ComplexWaveformPlotDisplayMode.Time, 
				_value.ScaleMode, _value.DataToPlot);
		}

		/// <summary>
		/// The four data-part handlers differ only in the ComplexDataPart they pass. Display and
		/// scale mode always come from the current _value.
		/// </summary>
		private void radioButtonReal_CheckedChanged(object sender, System.EventArgs e)
		{
			_value = new ComplexWaveformPlotOptions(_value.DisplayMode, _value.ScaleMode, ComplexDataPart.Real);
		}

		private void radioButtonImaginary_CheckedChanged(object sender, System.EventArgs e)
		{
			_value = new ComplexWaveformPlotOptions(_value.DisplayMode, _value.ScaleMode, ComplexDataPart.Imaginary);
		}

		private void radioButtonPhase_CheckedChanged(object sender, System.EventArgs e)
		{
			_value = new ComplexWaveformPlotOptions(_value.DisplayMode, _value.ScaleMode, ComplexDataPart.Phase);
		}

		private void radioButtonMagnitude_CheckedChanged(object sender, System.EventArgs e)
		{
			_value = new ComplexWaveformPlotOptions(_value.DisplayMode, _value.ScaleMode, ComplexDataPart.Magnitude);
		}

		#endregion
	}	// class ComplexWaveformPlotOptionsEditorUI
}	// namespace NationalInstruments.UI.Internal.Design
