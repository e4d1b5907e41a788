using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
namespace NationalInstruments.Design.UI
{
    partial class PlotArrowDisplayModeEditorDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton _fixedRadioButton;
        private System.Windows.Forms.RadioButton _automaticRadioButton;
        private System.Windows.Forms.RadioButton _noneRadioButton;
        private NumericEdit _arrowCountNumericEdit;
        private Label _arrowCountLabel;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._fixedRadioButton = new System.Windows.Forms.RadioButton();
            this._noneRadioButton = new System.Windows.Forms.RadioButton();
            this._automaticRadioButton = new System.Windows.Forms.RadioButton();
            this._arrowCountLabel = new System.Windows.Forms.Label();
            this._arrowCountNumericEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
            ((System.ComponentModel.ISupportInitialize)(this._arrowCountNumericEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // _okButton
            // 
            this._okButton.Location = new System.Drawing.Point(125, 97);
            this._okButton.Name = "_okButton";
            // 
            // _cancelButton
            // 
            this._cancelButton.Location = new System.Drawing.Point(205, 97);
            this._cancelButton.Name = "_cancelButton";
            // 
            // _separator
            // 
            this._separator.Location = new System.Drawing.Point(8, 81);
            this._separator.Name = "_separator";
            this._separator.Size = new System.Drawing.Size(273, 8);
            // 
            // _fixedRadioButton
            // 
            this._fixedRadioButton.Location = new System.Drawing.Point(12, 12);
            this._fixedRadioButton.Name = "_fixedRadioButton";
            this._fixedRadioButton.Size = new System.Drawing.Size(84, 17);
            this._fixedRadioButton.TabIndex = 3;
            this._fixedRadioButton.Text = "Fixed";
            // 
            // _noneRadioButton
            // 
            this._noneRadioButton.Location = new System.Drawing.Point(12, 58);
            this._noneRadioButton.Name = "_noneRadioButton";
            this._noneRadioButton.Size = new System.Drawing.Size(84, 17);
            this._noneRadioButton.TabIndex = 5;
            this._noneRadioButton.Text = "None";
            // 
            // _automaticRadioButton
            // 
            this._automaticRadioButton.Location = new System.Drawing.Point(12, 35);
            this._automaticRadioButton.Name = "_automaticRadioButton";
            this._automaticRadioButton.Size = new System.Drawing.Size(84, 17);
            this._automaticRadioButton.TabIndex = 4;
            this._automaticRadioButton.Text = "Automatic";
            // 
            // _arrowCountLabel
            // 
            this._arrowCountLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._arrowCountLabel.AutoSize = true;
            this._arrowCountLabel.Location = new System.Drawing.Point(104, 16);
            this._arrowCountLabel.Name = "_arrowCountLabel";
            this._arrowCountLabel.Size = new System.Drawing.Size(70, 16);
            this._arrowCountLabel.TabIndex = 6;
            this._arrowCountLabel.Text = "Arrow Count:";
            // 
            // _arrowCountNumericEdit
            // 
            this._arrowCountNumericEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._arrowCountNumericEdit.CoercionMode = NationalInstruments.UI.NumericCoercionMode.ToInterval;
            this._arrowCountNumericEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
            this._arrowCountNumericEdit.Location = new System.Drawing.Point(184, 14);
            this._arrowCountNumericEdit.Name = "_arrowCountNumericEdit";
            this._arrowCountNumericEdit.Range = new NationalInstruments.UI.Range(0, double.PositiveInfinity);
            this._arrowCountNumericEdit.Size = new System.Drawing.Size(96, 20);
            this._arrowCountNumericEdit.TabIndex = 7;
            // 
            // PlotArrowDisplayModeEditorDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(290, 130);
            this.Controls.Add(this._noneRadioButton);
            this.Controls.Add(this._fixedRadioButton);
            this.Controls.Add(this._arrowCountLabel);
            this.Controls.Add(this._automaticRadioButton);
            this.Controls.Add(this._arrowCountNumericEdit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "PlotArrowDisplayModeEditorDialog";
            this.Text = "Plot Arrow Display Mode Editor";
            this.Controls.SetChildIndex(this._arrowCountNumericEdit, 0);
            this.Controls.SetChildIndex(this._okButton, 0);
            this.Controls.SetChildIndex(this._cancelButton, 0);
            this.Controls.SetChildIndex(this._separator, 0);
            this.Controls.SetChildIndex(this._automaticRadioButton, 0);
            this.Controls.SetChildIndex(this._arrowCountLabel, 0);
            this.Controls.SetChildIndex(this._fixedRadioButton, 0);
            this.Controls.SetChildIndex(this._noneRadioButton, 0);
            ((System.ComponentModel.ISupportInitialize)(this._arrowCountNumericEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
