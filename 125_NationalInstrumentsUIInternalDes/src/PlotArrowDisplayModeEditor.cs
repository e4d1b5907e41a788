/*
 * Modal editor for a plot's arrow display mode: EditValue opens a dialog with Fixed, Automatic and
 * None choices plus an arrow count, and takes the dialog's DisplayMode only when the dialog closes
 * with OK. The dialog reads the starting mode through a descriptor that the mode object returns as
 * a service, and it enables the count only for Fixed. Before closing, it commits any count text
 * that has been typed.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace NationalInstruments.UI.Internal.Design
{
	internal class PlotArrowDisplayModeEditor : UITypeEditor
	{
		public PlotArrowDisplayModeEditor()
			: base()
		{ }

		#region UITypeEditor

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// The value comes back unchanged when it is not a PlotArrowDisplayMode, when no
		/// IWindowsFormsEditorService is available, or when the dialog does not return OK.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			object returnValue = value;

			PlotArrowDisplayMode arrowMode = value as PlotArrowDisplayMode;
			if (arrowMode != null)
			{
				IWindowsFormsEditorService edSvc = provider.GetService(typeof(IWindowsFormsEditorService))
										as IWindowsFormsEditorService;
				if (edSvc != null)
				{
					using (PlotArrowDisplayModeEditorDialog dialog = new PlotArrowDisplayModeEditorDialog(arrowMode))
					{
						if (edSvc.ShowDialog(dialog) == DialogResult.OK)
						{
							returnValue = dialog.DisplayMode;
						}
					}
				}
			}

			return returnValue;
		}

		#endregion UITypeEditor
	}

	internal class PlotArrowDisplayModeEditorDialog : NationalInstruments.Internal.Design.ModalEditorDialog
	{
		/// <summary>
		/// Handlers are attached before a button is checked, so UpdateUI runs and sets whether the
		/// count box is enabled; the count starts at 5, and only a Fixed mode replaces it with its
		/// ArrowCount.
		/// </summary>
		public PlotArrowDisplayModeEditorDialog(PlotArrowDisplayMode initialDisplayMode)
		{
			InitializeComponent();

			_fixedRadioButton.CheckedChanged += OnFixedRadioButtonCheckedChanged;
			_automaticRadioButton.CheckedChanged += OnAutomaticRadioButtonCheckedChanged;
			_noneRadioButton.CheckedChanged += OnNoneRadioButtonCheckedChanged;

			_arrowCountNumericEdit.Value = 5;

			NationalInstruments.Restricted.PlotArrowDisplayModeDescriptor desc = GetDescriptor(initialDisplayMode);
			switch (desc.Type)
			{
				case NationalInstruments.Restricted.PlotArrowDisplayModeType.Fixed:
					_fixedRadioButton.Checked = true;
					_arrowCountNumericEdit.Value = desc.ArrowCount;
					break;
				case NationalInstruments.Restricted.PlotArrowDisplayModeType.Automatic:
					_automaticRadioButton.Checked = true;
					break;
				case NationalInstruments.Restricted.PlotArrowDisplayModeType.None:
					_noneRadioButton.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Asks the mode, cast to IServiceProvider, for its PlotArrowDisplayModeDescriptor, which
		/// supplies Type and ArrowCount.
		/// </summary>
		private static NationalInstruments.Restricted.PlotArrowDisplayModeDescriptor GetDescriptor(PlotArrowDisplayMode mode)
		{
			IServiceProvider provider = mode as IServiceProvider;
			NationalInstruments.Restricted.PlotArrowDisplayModeDescriptor desc = provider.GetService(
				typeof(NationalInstruments.Restricted.PlotArrowDisplayModeDescriptor))
				as NationalInstruments.Restricted.PlotArrowDisplayModeDescriptor;
			return desc;
		}

		private void OnFixedRadioButtonCheckedChanged(object sender, EventArgs e)
		{
			UpdateUI();
		}

		private void OnAutomaticRadioButtonCheckedChanged(object sender, EventArgs e)
		{
			UpdateUI();
		}

		private void OnNoneRadioButtonCheckedChanged(object sender, EventArgs e)
		{
			UpdateUI();
		}

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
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
			this._arrowCountNumericEdit.Range = new NationalInstruments.UI.Range(0D, double.PositiveInfinity);
			this._arrowCountNumericEdit.Size = new System.Drawing.Size(96, 20);
			this._arrowCountNumericEdit.TabIndex = 7;
			// 
			// PlotArrowDisplayModeEditorDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.RadioButton _fixedRadioButton;
		private System.Windows.Forms.RadioButton _automaticRadioButton;
		private System.Windows.Forms.RadioButton _noneRadioButton;
		private NationalInstruments.UI.WindowsForms.NumericEdit _arrowCountNumericEdit;
		private System.Windows.Forms.Label _arrowCountLabel;
		#endregion Windows Form Designer generated code

		/// <summary>
		/// Builds a new mode from whichever button is checked; Convert.ToInt32 rounds the count to
		/// the nearest even number on ties (2.5 becomes 2), and null comes back when no button is
		/// checked.
		/// </summary>
		public PlotArrowDisplayMode DisplayMode
		{
			get
			{
				PlotArrowDisplayMode arrowMode = null;

				if (_fixedRadioButton.Checked)
					arrowMode = PlotArrowDisplayMode.CreateFixedMode(Convert.ToInt32(_arrowCountNumericEdit.Value));
				else if (_automaticRadioButton.Checked)
					arrowMode = PlotArrowDisplayMode.CreateAutomaticMode();
				else if (_noneRadioButton.Checked)
					arrowMode = PlotArrowDisplayMode.CreateNoneMode();

				return arrowMode;
			}
		}

		/// <summary>
		/// Parses the box's current text and stores it as Value before closing, so a count that was
		/// typed but not yet committed still reaches DisplayMode; if parsing fails, the earlier
		/// Value stays.
		/// </summary>
		protected override void OnOk()
		{
			double value = _arrowCountNumericEdit.Value;
			if (_arrowCountNumericEdit.FormatMode.TryParse(_arrowCountNumericEdit.Text, out value))
			{
				_arrowCountNumericEdit.Value = value;
			}
			base.OnOk();
		}

		/// <summary>
		/// The count box is enabled only for Fixed; when no button is checked, its enabled state is
		/// left as it is.
		/// </summary>
		private void UpdateUI()
		{
			if (_fixedRadioButton.Checked)
				_arrowCountNumericEdit.Enabled = true;
			else if (_automaticRadioButton.Checked)
				_arrowCountNumericEdit.Enabled = false;
			else if (_noneRadioButton.Checked)
				_arrowCountNumericEdit.Enabled = false;
		}
	}
}
