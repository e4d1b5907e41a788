using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.Internal.Design
{
	/// <summary>
	/// Base OK/Cancel dialog. Subclasses place their controls above the separator and override OnOk
	/// or OnCancel to change what closing does.
	/// </summary>
	internal class ModalEditorDialog : Form 
	{
		protected System.Windows.Forms.Button _okButton;
		protected System.Windows.Forms.Button _cancelButton;
		protected System.Windows.Forms.GroupBox _separator;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// Initializes a new instance of the ModalEditorDialog class. 
		/// </summary>
		public ModalEditorDialog() 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Windows Generated Code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the contents of this method with the code editor. 
		/// </summary>
		private void InitializeComponent() 
		{
			_okButton = new System.Windows.Forms.Button();
			_cancelButton = new System.Windows.Forms.Button();
			_separator = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			this._okButton.Anchor = 
				((System.Windows.Forms.AnchorStyles)
				((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._okButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._okButton.Location = new System.Drawing.Point(274, 290);
			this._okButton.Name = "_okButton";
			this._okButton.TabIndex = 0;
			this._okButton.Text = "&OK";
			this._okButton.Click += new System.EventHandler(this.OnOkButtonClick);
			this._cancelButton.Anchor = 
				((System.Windows.Forms.AnchorStyles)
				((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this._cancelButton.Location = new System.Drawing.Point(354, 290);
			this._cancelButton.Name = "_cancelButton";
			this._cancelButton.TabIndex = 1;
			this._cancelButton.Text = "&Cancel";
			this._cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
			this._separator.Anchor = 
				((System.Windows.Forms.AnchorStyles)
				(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._separator.Location = new System.Drawing.Point(8, 274);
			this._separator.Name = "_separator";
			this._separator.Size = new System.Drawing.Size(422, 8);
			this._separator.TabIndex = 2;
			this._separator.TabStop = false;
			this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AcceptButton = this._okButton;
			this.CancelButton = this._cancelButton;
			this.ClientSize = new System.Drawing.Size(442, 342);
			this.ControlBox = false;
			this.Controls.Add(this._separator);
			this.Controls.Add(this._cancelButton);
			this.Controls.Add(this._okButton);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ModalEditorDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Modal Editor";
			this.ResumeLayout(false);
		}
		#endregion
        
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

		/// <summary>
		/// Exposes the inner OK button.
		/// </summary>
		protected Button OkButton
		{
			get
			{
				return _okButton;
			}
		}

		/// <summary>
		/// Handles the click event on the ok button.
		/// </summary>
		private void OnOkButtonClick(object sender, EventArgs e)
		{
			OnOk();
		}
	
		/// <summary>
		/// Called from OnOkButtonClick.
		/// Use to trigger the ok button with a custom behavior.
		/// </summary>
		protected virtual void OnOk()
		{
			// ShowDialog returns this DialogResult to the caller.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Handles the click event on the cancel button.
		/// </summary>
		private void OnCancelButtonClick(object sender, EventArgs e)
		{
			OnCancel();
		}

		/// <summary>
		/// Called from OnCancelButtonClick.
		/// Use to trigger the cancel button with a custom behavior.
		/// </summary>
		protected virtual void OnCancel()
		{
			// The cancel button is also the form's CancelButton, so Escape clicks it and reaches
			// this method.
			DialogResult = DialogResult.Cancel;
			Close();
		}
	}
}
