/*
 * Adds a pair of radio buttons to each bound of the base range editor, so either end can be set to
 * infinity instead of a typed value. The constructor builds the buttons and then checks one button
 * in each pair to match whether the bound passed in is infinite. The Minimum and Maximum getters
 * return infinity while the infinity button is checked and otherwise return the base editor's
 * value. Each click handler calls the matching Sync method, which sets both buttons and enables or
 * disables the text box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace NationalInstruments.Design.UI
{
	class RangeWithInfinityEditorUI : RangeEditorUI                                         
	{
		RadioButton _choiceMinimumNegativeInfinity;
		RadioButton _choiceMinimumValue;
		RadioButton _choiceMaximumPositiveInfinity;
		RadioButton _choiceMaximumValue;
		private Container components;

		public RangeWithInfinityEditorUI(double minimum, double maximum) : base(minimum,maximum)
		{
			InitializeComponent();
			// This must run after InitializeComponent because it sets the buttons that method
			// creates; for example, a minimum of negative infinity checks the infinity choice and
			// disables the minimum text box.
			SyncMinimumValueUI(Double.IsNegativeInfinity(minimum));
			SyncMaximumValueUI(Double.IsPositiveInfinity(maximum));
		}

		protected override void Dispose(bool disposing)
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

		protected override void OnLoad(EventArgs e)
		{			
			base.OnLoad(e);
			// The captions are built with the double converter under the current culture,
			// replacing the fixed texts set in InitializeComponent.
			TypeConverter converter = TypeDescriptor.GetConverter(typeof(double));		

			_choiceMinimumNegativeInfinity.Text = converter.ConvertToString(null,
				System.Threading.Thread.CurrentThread.CurrentCulture,
				Double.NegativeInfinity);
			
			_choiceMaximumPositiveInfinity.Text = converter.ConvertToString(null,
				System.Threading.Thread.CurrentThread.CurrentCulture,
				Double.PositiveInfinity);

		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Every choice button has AutoCheck off and reacts to Click, so checked state changes
		/// only through the Sync methods and each pair stays mutually exclusive.
		/// </summary>
		private void InitializeComponent()
		{
            this._choiceMinimumNegativeInfinity = new System.Windows.Forms.RadioButton();
            this._choiceMinimumValue = new System.Windows.Forms.RadioButton();
            this._choiceMaximumPositiveInfinity = new System.Windows.Forms.RadioButton();
            this._choiceMaximumValue = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // _labelMinimum
            // 
            this._labelMinimum.Location = new System.Drawing.Point(24, 8);
            this._labelMinimum.Name = "_labelMinimum";
            // 
            // _labelMaximum
            // 
            this._labelMaximum.Location = new System.Drawing.Point(132, 8);
            this._labelMaximum.Name = "_labelMaximum";
            this._labelMaximum.TabIndex = 4;
            // 
            // _labelSeparator
            // 
            this._labelSeparator.Location = new System.Drawing.Point(100, 24);
            this._labelSeparator.Name = "_labelSeparator";
            this._labelSeparator.TabIndex = 5;
            // 
            // _textboxMinimum
            // 
            this._textboxMinimum.Location = new System.Drawing.Point(24, 24);
            this._textboxMinimum.Name = "_textboxMinimum";
            this._textboxMinimum.TabIndex = 2;
            // 
            // _textboxMaximum
            // 
            this._textboxMaximum.Location = new System.Drawing.Point(132, 24);
            this._textboxMaximum.Name = "_textboxMaximum";
            this._textboxMaximum.TabIndex = 7;
            // 
            // _choiceMinimumNegativeInfinity
            // 
            this._choiceMinimumNegativeInfinity.AutoCheck = false;
            this._choiceMinimumNegativeInfinity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._choiceMinimumNegativeInfinity.Location = new System.Drawing.Point(8, 52);
            this._choiceMinimumNegativeInfinity.Name = "_choiceMinimumNegativeInfinity";
            this._choiceMinimumNegativeInfinity.Size = new System.Drawing.Size(96, 24);
            this._choiceMinimumNegativeInfinity.TabIndex = 3;
            this._choiceMinimumNegativeInfinity.Text = "-Infinity";
            this._choiceMinimumNegativeInfinity.Click += delegate(object sender, EventArgs e) { OnChoiceMinimumNegativeInfinityClick(sender, null); };
            // 
            // _choiceMinimumValue
            // 
            this._choiceMinimumValue.AutoCheck = false;
            this._choiceMinimumValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._choiceMinimumValue.Location = new System.Drawing.Point(8, 24);
            this._choiceMinimumValue.Name = "_choiceMinimumValue";
            this._choiceMinimumValue.Size = new System.Drawing.Size(16, 24);
            this._choiceMinimumValue.TabIndex = 1;
            this._choiceMinimumValue.Click += delegate(object sender, EventArgs e) { OnChoiceMinimumValueClick(sender, null); };
            // 
            // _choiceMaximumPositiveInfinity
            // 
            this._choiceMaximumPositiveInfinity.AutoCheck = false;
            this._choiceMaximumPositiveInfinity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._choiceMaximumPositiveInfinity.Location = new System.Drawing.Point(116, 52);
            this._choiceMaximumPositiveInfinity.Name = "_choiceMaximumPositiveInfinity";
            this._choiceMaximumPositiveInfinity.Size = new System.Drawing.Size(92, 24);
            this._choiceMaximumPositiveInfinity.TabIndex = 8;
            this._choiceMaximumPositiveInfinity.Text = "Infinity";
            this._choiceMaximumPositiveInfinity.Click += delegate(object sender, EventArgs e) { OnChoiceMaximumPositiveInfinityClick(sender, null); };
            // 
            // _choiceMaximumValue
            // 
            this._choiceMaximumValue.AutoCheck = false;
            this._choiceMaximumValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._choiceMaximumValue.Location = new System.Drawing.Point(116, 24);
            this._choiceMaximumValue.Name = "_choiceMaximumValue";
            this._choiceMaximumValue.Size = new System.Drawing.Size(16, 24);
            this._choiceMaximumValue.TabIndex = 6;
            this._choiceMaximumValue.Click += delegate(object sender, EventArgs e) { OnChoiceMaximumValueClick(sender, null); };
            // 
            // RangeWithInfinityEditorUI
            // 
            this.Controls.Add(this._choiceMaximumValue);
            this.Controls.Add(this._choiceMaximumPositiveInfinity);
            this.Controls.Add(this._choiceMinimumValue);
            this.Controls.Add(this._choiceMinimumNegativeInfinity);
            this.Name = "RangeWithInfinityEditorUI";
            this.Size = new System.Drawing.Size(212, 80);
            this.Controls.SetChildIndex(this._choiceMinimumNegativeInfinity, 0);
            this.Controls.SetChildIndex(this._choiceMinimumValue, 0);
            this.Controls.SetChildIndex(this._choiceMaximumPositiveInfinity, 0);
            this.Controls.SetChildIndex(this._choiceMaximumValue, 0);
            this.Controls.SetChildIndex(this._labelMinimum, 0);
            this.Controls.SetChildIndex(this._labelMaximum, 0);
            this.Controls.SetChildIndex(this._labelSeparator, 0);
            this.Controls.SetChildIndex(this._textboxMinimum, 0);
            this.Controls.SetChildIndex(this._textboxMaximum, 0);
            this.ResumeLayout(false);

		}
		#endregion


		public override double Minimum
		{
			get
			{
				// The checked button decides the result, so a finite value in the base editor is
				// ignored while the infinity choice is checked.
				if (_choiceMinimumNegativeInfinity.Checked)
					return (Double.NegativeInfinity);
				else
					return (base.Minimum);
			}
		}

		
		public override double Maximum
		{
			get
			{
				if (_choiceMaximumPositiveInfinity.Checked)
					return (Double.PositiveInfinity);
				else
					return (base.Maximum);
			}
		}

		/// <summary>
		/// The two buttons are set to opposite states and the text box is enabled only with the
		/// finite choice, which keeps exactly one button checked.
		/// </summary>
		void SyncMinimumValueUI(bool isNegativeInfinity)
		{
			_choiceMinimumValue.Checked = !isNegativeInfinity;
			_textboxMinimum.Enabled = !isNegativeInfinity;
			_choiceMinimumNegativeInfinity.Checked = isNegativeInfinity;
		}

		void SyncMaximumValueUI(bool isPositiveInfinity)
		{
			_choiceMaximumValue.Checked = !isPositiveInfinity;
			_textboxMaximum.Enabled = !isPositiveInfinity;
			_choiceMaximumPositiveInfinity.Checked = isPositiveInfinity;
		}

		void OnChoiceMinimumValueClick(object sender, MouseEventArgs e)
		{
			// An infinite minimum was never parsed from the placeholder the box shows, so it is now.
			if (Double.IsNegativeInfinity(base.Minimum))
				OnTextChanged(_textboxMinimum, EventArgs.Empty);
			SyncMinimumValueUI(false);
		}

		void OnChoiceMinimumNegativeInfinityClick(object sender, MouseEventArgs e)
		{
			SyncMinimumValueUI(true);
		}

		void OnChoiceMaximumValueClick(object sender, MouseEventArgs e)
		{
			// This mirrors the minimum case: a still-infinite base maximum is parsed again from
			// the text box before the finite choice takes over.
			if (Double.IsPositiveInfinity(base.Maximum))
				OnTextChanged(_textboxMaximum, EventArgs.Empty);
			SyncMaximumValueUI(false);
		}

		void OnChoiceMaximumPositiveInfinityClick(object sender, MouseEventArgs e)
		{
			SyncMaximumValueUI(true);
		}		
	}
}
