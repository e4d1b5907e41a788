/*
 * Modal dialog for choosing a control-array scale mode, either fixed with a count or automatic.
 * The constructor loads the count and checks the matching radio button. Each radio change reruns
 * UpdateUI, which enables the count only in fixed mode. OnOk commits any typed count text before
 * the dialog closes, and ScaleMode then builds the result from whichever button is checked.
 */
namespace NationalInstruments.Design.UI
{
    using NationalInstruments.Restricted;
    using NationalInstruments.UI;
    using NationalInstruments.UI.WindowsForms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    internal class ControlArrayScaleModeEditorDialog : ModalEditorDialog
    {
        private IContainer components;
        private RadioButton _fixedRadioButton;
        private RadioButton _automaticRadioButton;
        private NumericEdit _countNumericEdit;
        private Label _countLabel;

        public ControlArrayScaleModeEditorDialog(ControlArrayScaleMode initialScaleMode)
        {
            this.InitializeComponent();
            // Handlers are attached before Checked is set, so UpdateUI runs and the count's
            // enabled state matches the initial mode.
            this._fixedRadioButton.CheckedChanged += new EventHandler(this.OnFixedRadioButtonCheckedChanged);
            this._automaticRadioButton.CheckedChanged += new EventHandler(this.OnAutomaticRadioButtonCheckedChanged);
            // The count is loaded even for automatic mode, so switching to Fixed shows the mode's
            // stored fixed count.
            this._countNumericEdit.Value = initialScaleMode.FixedCount;
            // Any other type leaves both buttons unchecked, so UpdateUI never runs and ScaleMode
            // returns null.
            switch (initialScaleMode.Type)
            {
                case ControlArrayScaleModeType.Automatic:
                    this._automaticRadioButton.Checked = true;
                    break;

                case ControlArrayScaleModeType.Fixed:
                    this._fixedRadioButton.Checked = true;
                    break;
            }
        }

        private void OnFixedRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        private void OnAutomaticRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            this.UpdateUI();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The count's Range is 0 to int.MaxValue, so a value inside it fits Convert.ToInt32 in
        /// ScaleMode. The simple double format with 0 digits displays whole numbers.
        /// </summary>
        private void InitializeComponent()
        {
            this._fixedRadioButton = new RadioButton();
            this._automaticRadioButton = new RadioButton();
            this._countLabel = new Label();
            this._countNumericEdit = new NumericEdit();
            ((ISupportInitialize)this._countNumericEdit).BeginInit();
            base.SuspendLayout();
            base._okButton.Location = new Point(0x77, 0x4d);
            base._cancelButton.Location = new Point(0xc7, 0x4d);
            base._separator.Location = new Point(8, 0x3d);
            base._separator.Size = new Size(0x10b, 8);
            this._fixedRadioButton.AutoSize = true;
            this._fixedRadioButton.Location = new Point(12, 12);
            this._fixedRadioButton.Name = "_fixedRadioButton";
            this._fixedRadioButton.Size = new Size(50, 0x11);
            this._fixedRadioButton.TabIndex = 3;
            this._fixedRadioButton.Text = "Fixed";
            this._automaticRadioButton.AutoSize = true;
            this._automaticRadioButton.Location = new Point(12, 0x23);
            this._automaticRadioButton.Name = "_automaticRadioButton";
            this._automaticRadioButton.Size = new Size(0x48, 0x11);
            this._automaticRadioButton.TabIndex = 4;
            this._automaticRadioButton.Text = "Automatic";
            this._countLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._countLabel.AutoSize = true;
            this._countLabel.Location = new Point(0x72, 14);
            this._countLabel.Name = "_countLabel";
            this._countLabel.Size = new Size(0x26, 13);
            this._countLabel.TabIndex = 6;
            this._countLabel.Text = "Count:";
            this._countNumericEdit.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this._countNumericEdit.CoercionMode = NumericCoercionMode.ToInterval;
            this._countNumericEdit.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            this._countNumericEdit.InteractionMode = NumericEditInteractionModes.Text | NumericEditInteractionModes.Buttons;
            this._countNumericEdit.Location = new Point(0x9a, 14);
            this._countNumericEdit.Name = "_countNumericEdit";
            this._countNumericEdit.Range = new Range(0.0, (double)int.MaxValue);
            this._countNumericEdit.Size = new Size(120, 20);
            this._countNumericEdit.TabIndex = 7;
            this.ClientSize = new Size(0x11f, 0x70);
            base.Controls.Add(this._fixedRadioButton);
            base.Controls.Add(this._countLabel);
            base.Controls.Add(this._automaticRadioButton);
            base.Controls.Add(this._countNumericEdit);
            this.MinimumSize = new Size(0x127, 0x92);
            this.Name = "ControlArrayScaleModeEditorDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Control Array Scale Mode Editor";
            base.Controls.SetChildIndex(this._countNumericEdit, 0);
            base.Controls.SetChildIndex(base._okButton, 0);
            base.Controls.SetChildIndex(base._cancelButton, 0);
            base.Controls.SetChildIndex(base._separator, 0);
            base.Controls.SetChildIndex(this._automaticRadioButton, 0);
            base.Controls.SetChildIndex(this._countLabel, 0);
            base.Controls.SetChildIndex(this._fixedRadioButton, 0);
            ((ISupportInitialize)this._countNumericEdit).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public ControlArrayScaleMode ScaleMode
        {
            get
            {
                ControlArrayScaleMode scaleMode = null;
                if (this._fixedRadioButton.Checked)
                {
                    // Convert.ToInt32 rounds a fractional double to the nearest even integer on
                    // ties, so 2.5 becomes 2 and 3.5 becomes 4.
                    scaleMode = ControlArrayScaleMode.CreateFixedMode(Convert.ToInt32(this._countNumericEdit.Value));
                }
                else if (this._automaticRadioButton.Checked)
                {
                    scaleMode = ControlArrayScaleMode.CreateAutomaticMode();
                }
                return scaleMode;
            }
        }

        protected override void OnOk()
        {
            // Typed text may not yet be committed to Value. Parsing it with the edit's own format
            // mode and storing the result lets ScaleMode see what the user typed. If parsing
            // fails, Value keeps its earlier content.
            double result = this._countNumericEdit.Value;
            if (this._countNumericEdit.FormatMode.TryParse(this._countNumericEdit.Text, out result))
            {
                this._countNumericEdit.Value = result;
            }
            base.OnOk();
        }

        private void UpdateUI()
        {
            // Clearing the other button keeps exactly one mode selected. That change fires the
            // other handler, which reenters here, finds the other button already cleared and
            // changes nothing more.
            if (this._fixedRadioButton.Checked)
            {
                this._countNumericEdit.Enabled = true;
                this._automaticRadioButton.Checked = false;
            }
            else if (this._automaticRadioButton.Checked)
            {
                this._countNumericEdit.Enabled = false;
                this._fixedRadioButton.Checked = false;
            }
        }
    }
}
