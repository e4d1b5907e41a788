/*
 * Modal dialog that lets the user choose either a fixed-count or an automatic control array scale
 * mode. The constructor builds the controls and hooks both radio buttons to UpdateUI. It then
 * seeds the count editor from the initial mode's FixedCount and checks the button that matches the
 * mode's Type. Checking a button turns the count editor on or off. When OK is pressed, OnOk first
 * commits any count text the user typed. The caller then reads ScaleMode, which builds a new mode
 * from whichever button is checked.
 */
using System;
using NationalInstruments.Restricted;

namespace NationalInstruments.UI.Internal.Design
{
    internal class ControlArrayScaleModeEditorDialog : NationalInstruments.Internal.Design.ModalEditorDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton _fixedRadioButton;
        private System.Windows.Forms.RadioButton _automaticRadioButton;
        private NationalInstruments.UI.WindowsForms.NumericEdit _countNumericEdit;
        private System.Windows.Forms.TableLayoutPanel _mainTableLayoutPanel;
        private System.Windows.Forms.Label _countLabel;

        public ControlArrayScaleModeEditorDialog(NationalInstruments.UI.ControlArrayScaleMode initialScaleMode)
            : base()
        {
            InitializeComponent();

            // The handlers are attached before the starting button is checked, so the check below
            // already runs UpdateUI and sets the count editor's enabled state for the initial
            // mode.
            _fixedRadioButton.CheckedChanged += new EventHandler(OnFixedRadioButtonCheckedChanged);
            _automaticRadioButton.CheckedChanged += new EventHandler(OnAutomaticRadioButtonCheckedChanged);
            // The count is seeded even for an automatic mode, so switching to Fixed shows the
            // previous fixed count.
            _countNumericEdit.Value = (double)initialScaleMode.FixedCount;
            switch (initialScaleMode.Type)
            {
                case (ControlArrayScaleModeType.Fixed):
                    _fixedRadioButton.Checked = true;
                    break;
                case (ControlArrayScaleModeType.Automatic):
                    _automaticRadioButton.Checked = true;
                    break;
            }
        }

        private void OnFixedRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        private void OnAutomaticRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._fixedRadioButton = new System.Windows.Forms.RadioButton();
            this._automaticRadioButton = new System.Windows.Forms.RadioButton();
            this._countLabel = new System.Windows.Forms.Label();
            this._countNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            this._mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._countNumericEdit)).BeginInit();
            this._mainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(119, 77);
            this._okButton.TabIndex = 3;
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(199, 77);
            this._cancelButton.TabIndex = 4;
            // 
            // _separator
            // 
            this._separator.Location = new System.Drawing.Point(8, 61);
            this._separator.Size = new System.Drawing.Size(267, 8);
            // 
            // _fixedRadioButton
            // 
            this._fixedRadioButton.AutoSize = true;
            this._fixedRadioButton.Location = new System.Drawing.Point(3, 3);
            this._fixedRadioButton.Name = "_fixedRadioButton";
            this._fixedRadioButton.Size = new System.Drawing.Size(50, 17);
            this._fixedRadioButton.TabIndex = 0;
            this._fixedRadioButton.Text = "Fixed";
            // 
            // _automaticRadioButton
            // 
            this._automaticRadioButton.AutoSize = true;
            this._automaticRadioButton.Location = new System.Drawing.Point(3, 26);
            this._automaticRadioButton.Name = "_automaticRadioButton";
            this._automaticRadioButton.Size = new System.Drawing.Size(72, 17);
            this._automaticRadioButton.TabIndex = 1;
            this._automaticRadioButton.Text = "Automatic";
            // 
            // _countLabel
            // 
            this._countLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._countLabel.Location = new System.Drawing.Point(81, 0);
            this._countLabel.Name = "_countLabel";
            this._countLabel.Size = new System.Drawing.Size(86, 20);
            this._countLabel.TabIndex = 2;
            this._countLabel.Text = "Count:";
            this._countLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _countNumericEdit
            // 
            this._countNumericEdit.CoercionMode = NumericCoercionMode.ToInterval;
            this._countNumericEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this._countNumericEdit.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
            this._countNumericEdit.InteractionMode =
                ((NationalInstruments.UI.NumericEditInteractionModes)(((NationalInstruments.UI.NumericEditInteractionModes.Buttons | NationalInstruments.UI.NumericEditInteractionModes.ArrowKeys)
                        | NationalInstruments.UI.NumericEditInteractionModes.Text)));
            this._countNumericEdit.Location = new System.Drawing.Point(170, 0);
            this._countNumericEdit.Margin = new System.Windows.Forms.Padding(0);
            this._countNumericEdit.Name = "_countNumericEdit";
            this._countNumericEdit.Range = new Range(0, int.MaxValue);
            this._countNumericEdit.Size = new System.Drawing.Size(97, 20);
            this._countNumericEdit.TabIndex = 2;
            // 
            // _mainTableLayoutPanel
            // 
            this._mainTableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._mainTableLayoutPanel.ColumnCount = 3;
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._mainTableLayoutPanel.Controls.Add(this._countNumericEdit, 2, 0);
            this._mainTableLayoutPanel.Controls.Add(this._fixedRadioButton, 0, 0);
            this._mainTableLayoutPanel.Controls.Add(this._countLabel, 1, 0);
            this._mainTableLayoutPanel.Controls.Add(this._automaticRadioButton, 0, 1);
            this._mainTableLayoutPanel.Location = new System.Drawing.Point(8, 12);
            this._mainTableLayoutPanel.Name = "_mainTableLayoutPanel";
            this._mainTableLayoutPanel.RowCount = 2;
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this._mainTableLayoutPanel.Size = new System.Drawing.Size(267, 51);
            this._mainTableLayoutPanel.TabIndex = 5;
            // 
            // ControlArrayScaleModeEditorDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 112);
            this.Controls.Add(this._mainTableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(295, 146);
            this.Name = "ControlArrayScaleModeEditorDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Control Array Scale Mode Editor";
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.Controls.SetChildIndex(this._mainTableLayoutPanel, 0);
            ((System.ComponentModel.ISupportInitialize)(this._countNumericEdit)).EndInit();
            this._mainTableLayoutPanel.ResumeLayout(false);
            this._mainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        public ControlArrayScaleMode ScaleMode
        {
            get
            {
                ControlArrayScaleMode scaleMode = null;
                if (_fixedRadioButton.Checked)
                {
                    // The editor is limited to 0 through int.MaxValue with zero decimal places,
                    // and Convert.ToInt32 rounds any fractional value to the nearest integer.
                    scaleMode = ControlArrayScaleMode.CreateFixedMode(Convert.ToInt32(_countNumericEdit.Value));
                }
                else if (_automaticRadioButton.Checked)
                {
                    scaleMode = ControlArrayScaleMode.CreateAutomaticMode();
                }
                // Null is returned when neither radio button is checked.
                return scaleMode;
            }
        }

        protected override void OnOk()
        {
            double value = _countNumericEdit.Value;
            // Text typed into the count editor may not yet be in Value. Parsing it with the
            // editor's own format mode and assigning it before base.OnOk lets ScaleMode see the
            // typed number; if parsing fails, the last committed Value is kept.
            if (_countNumericEdit.FormatMode.TryParse(_countNumericEdit.Text, out value))
            {
                _countNumericEdit.Value = value;
            }
            base.OnOk();
        }

        private void UpdateUI()
        {
            // The count editor is enabled only for Fixed, and the other button is unchecked so
            // that exactly one mode stays selected.
            if (_fixedRadioButton.Checked)
            {
                _countNumericEdit.Enabled = true;
                _automaticRadioButton.Checked = false;
            }
            else if (_automaticRadioButton.Checked)
            {
                _countNumericEdit.Enabled = false;
                _fixedRadioButton.Checked = false;
            }
        }
    }
}
