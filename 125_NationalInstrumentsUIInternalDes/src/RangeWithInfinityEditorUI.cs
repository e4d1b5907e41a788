/*
 * Extends the range drop-down with a pair of radio buttons per bound: one chooses a typed value
 * and one chooses infinity. The buttons don't check themselves. Their Click handlers call
 * SyncMinimumValueUI or SyncMaximumValueUI, which keep each pair mutually exclusive and enable the
 * text box only for a typed value. Minimum and Maximum report infinity while the infinity button
 * is checked, and otherwise the value the base class last parsed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    internal class RangeWithInfinityEditorUI : RangeEditorUI
    {
        private RadioButton _choiceMinimumNegativeInfinity;
        private RadioButton _choiceMinimumValue;
        private RadioButton _choiceMaximumPositiveInfinity;
        private RadioButton _choiceMaximumValue;

        private Container components = null;

        public RangeWithInfinityEditorUI(double minimum, double maximum)
            : base(minimum, maximum)
        {
            // Runs after the base constructor has already filled the text boxes; the radio buttons
            // exist only from here on, so the Sync calls must follow it.
            InitializeComponent();
            SyncMinimumValueUI(Double.IsNegativeInfinity(minimum));
            SyncMaximumValueUI(Double.IsPositiveInfinity(maximum));
            SetLocalizedItems();
        }

        private void SetLocalizedItems() 
        {
            _choiceMinimumNegativeInfinity.Text = UIDesignStrings.RangeWithInfinityEditorUIChoiceMinimumNegativeInfinity;
            _choiceMaximumPositiveInfinity.Text = UIDesignStrings.RangeWithInfinityEditorUIChoiceMaximumPositiveInfinity;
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

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._choiceMinimumNegativeInfinity = new System.Windows.Forms.RadioButton();
            this._choiceMinimumValue = new System.Windows.Forms.RadioButton();
            this._choiceMaximumPositiveInfinity = new System.Windows.Forms.RadioButton();
            this._choiceMaximumValue = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            this._labelMinimum.Location = new System.Drawing.Point(24, 8);
            this._labelMinimum.Name = "_labelMinimum";
            this._labelMaximum.Location = new System.Drawing.Point(132, 8);
            this._labelMaximum.Name = "_labelMaximum";
            this._labelMaximum.TabIndex = 4;
            this._labelSeparator.Location = new System.Drawing.Point(100, 24);
            this._labelSeparator.Name = "_labelSeparator";
            this._labelSeparator.TabIndex = 5;
            this._textboxMinimum.Location = new System.Drawing.Point(24, 24);
            this._textboxMinimum.Name = "_textboxMinimum";
            this._textboxMinimum.TabIndex = 2;
            this._textboxMaximum.Location = new System.Drawing.Point(132, 24);
            this._textboxMaximum.Name = "_textboxMaximum";
            this._textboxMaximum.TabIndex = 7;
            this._choiceMinimumNegativeInfinity.AutoCheck = false;
            this._choiceMinimumNegativeInfinity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._choiceMinimumNegativeInfinity.Location = new System.Drawing.Point(8, 52);
            this._choiceMinimumNegativeInfinity.Name = "_choiceMinimumNegativeInfinity";
            this._choiceMinimumNegativeInfinity.Size = new System.Drawing.Size(96, 24);
            this._choiceMinimumNegativeInfinity.TabIndex = 3;
            this._choiceMinimumNegativeInfinity.Text = "-Infinity";
            this._choiceMinimumNegativeInfinity.Click += delegate(object sender, EventArgs e) { OnChoiceMinimumNegativeInfinityClick(sender, null); };
            this._choiceMinimumValue.AutoCheck = false;
            this._choiceMinimumValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._choiceMinimumValue.Location = new System.Drawing.Point(8, 24);
            this._choiceMinimumValue.Name = "_choiceMinimumValue";
            this._choiceMinimumValue.Size = new System.Drawing.Size(16, 24);
            this._choiceMinimumValue.TabIndex = 1;
            this._choiceMinimumValue.Click += delegate(object sender, EventArgs e) { OnChoiceMinimumValueClick(sender, null); };
            this._choiceMaximumPositiveInfinity.AutoCheck = false;
            this._choiceMaximumPositiveInfinity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._choiceMaximumPositiveInfinity.Location = new System.Drawing.Point(116, 52);
            this._choiceMaximumPositiveInfinity.Name = "_choiceMaximumPositiveInfinity";
            this._choiceMaximumPositiveInfinity.Size = new System.Drawing.Size(92, 24);
            this._choiceMaximumPositiveInfinity.TabIndex = 8;
            this._choiceMaximumPositiveInfinity.Text = "Infinity";
            this._choiceMaximumPositiveInfinity.Click += delegate(object sender, EventArgs e) { OnChoiceMaximumPositiveInfinityClick(sender, null); };
            this._choiceMaximumValue.AutoCheck = false;
            this._choiceMaximumValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this._choiceMaximumValue.Location = new System.Drawing.Point(116, 24);
            this._choiceMaximumValue.Name = "_choiceMaximumValue";
            this._choiceMaximumValue.Size = new System.Drawing.Size(16, 24);
            this._choiceMaximumValue.TabIndex = 6;
            this._choiceMaximumValue.Click += delegate(object sender, EventArgs e) { OnChoiceMaximumValueClick(sender, null); };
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
                // The base field is left alone when infinity is chosen, so switching back to a
                // value restores the last typed number.
                if (_choiceMinimumNegativeInfinity.Checked)
                {
                    return Double.NegativeInfinity;
                }

                return base.Minimum;
            }
        }

        public override double Maximum
        {
            get
            {
                if (_choiceMaximumPositiveInfinity.Checked)
                {
                    return Double.PositiveInfinity;
                }

                return base.Maximum;
            }
        }

        /// <summary>
        /// Sets both buttons of the pair and the text box together; with isNegativeInfinity true
        /// the box is disabled and only the infinity button is checked.
        /// </summary>
        private void SyncMinimumValueUI(bool isNegativeInfinity)
        {
            _choiceMinimumValue.Checked = !isNegativeInfinity;
            _textboxMinimum.Enabled = !isNegativeInfinity;
            _choiceMinimumNegativeInfinity.Checked = isNegativeInfinity;
        }

        private void SyncMaximumValueUI(bool isPositiveInfinity)
        {
            _choiceMaximumValue.Checked = !isPositiveInfinity;
            _textboxMaximum.Enabled = !isPositiveInfinity;
            _choiceMaximumPositiveInfinity.Checked = isPositiveInfinity;
        }

        /// <summary>
        /// Handled on Click, because the radio buttons do not check themselves.
        /// </summary>
        private void OnChoiceMinimumValueClick(object sender, MouseEventArgs e)
        {
            // An infinite minimum was never parsed from the placeholder the box shows, so it is now.
            if (Double.IsNegativeInfinity(base.Minimum))
            {
                OnTextChanged(_textboxMinimum, EventArgs.Empty);
            }
            SyncMinimumValueUI(false);
        }

        private void OnChoiceMinimumNegativeInfinityClick(object sender, MouseEventArgs e)
        {
            SyncMinimumValueUI(true);
        }

        private void OnChoiceMaximumValueClick(object sender, MouseEventArgs e)
        {
            // Same as the minimum side: an infinite stored maximum means the box holds an unparsed
            // placeholder, so it is parsed now, before the box is enabled.
            if (Double.IsPositiveInfinity(base.Maximum))
            {
                OnTextChanged(_textboxMaximum, EventArgs.Empty);
            }
            SyncMaximumValueUI(false);
        }

        /// <summary>
        /// Choosing infinity doesn't touch the stored field; the Maximum override reports infinity
        /// from the button state.
        /// </summary>
        private void OnChoiceMaximumPositiveInfinityClick(object sender, MouseEventArgs e)
        {
            SyncMaximumValueUI(true);
        }
    }
}
