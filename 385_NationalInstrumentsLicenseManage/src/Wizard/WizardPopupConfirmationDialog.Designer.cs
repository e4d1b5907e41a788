namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    partial class WizardPopupConfirmationDialog
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Controls.IxridexPanelControl pnlMessageLabel;
        private Controls.IxridexLabelControl lblMessage;
        private Controls.IxridexPanelControl pnlScrollableControl;
        private Controls.IxridexScrollableControl scrollableControl;
        private Controls.IxridexPanelControl pnlButtons;
        private Controls.IxridexSimpleButtonTransparent btnNo;
        private Controls.IxridexSimpleButtonTransparent btnYes;
        private Controls.IxridexPanelControl btnSpacer;
        private Controls.IxridexPanelControl btnSpacer2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPopupConfirmationDialog));
            this.pnlMessageLabel = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblMessage = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.scrollableControl = new NationalInstruments.LicenseManagement.UI.Controls.IxridexScrollableControl();
            this.pnlScrollableControl = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.pnlButtons = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.btnYes = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.btnSpacer = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.btnNo = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.btnSpacer2 = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.ctrlBackgroundOverlay.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).BeginInit();
            this.pnlBackground.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMessageLabel)).BeginInit();
            this.pnlMessageLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScrollableControl)).BeginInit();
            this.pnlScrollableControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSpacer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSpacer2)).BeginInit();
            this.SuspendLayout();
            // 
            // ctrlBackgroundOverlay
            // 
            this.ctrlBackgroundOverlay.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ctrlBackgroundOverlay.Appearance.Options.UseBackColor = true;
            this.ctrlBackgroundOverlay.Controls.Add(this.pnlButtons);
            this.ctrlBackgroundOverlay.Controls.Add(this.pnlScrollableControl);
            this.ctrlBackgroundOverlay.Controls.Add(this.pnlMessageLabel);
            this.ctrlBackgroundOverlay.MinimumSize = new System.Drawing.Size(500, 0);
            this.ctrlBackgroundOverlay.Size = new System.Drawing.Size(790, 410);
            // 
            // pnlBackground
            // 
            this.pnlBackground.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlBackground.Appearance.Options.UseBackColor = true;
            this.pnlBackground.ContentImage = ((System.Drawing.Image)(resources.GetObject("pnlBackground.ContentImage")));
            this.pnlBackground.Size = new System.Drawing.Size(790, 410);
            // 
            // pnlMessageLabel
            // 
            this.pnlMessageLabel.AutoSize = true;
            this.pnlMessageLabel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.pnlMessageLabel.Controls.Add(this.lblMessage);
            this.pnlMessageLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlMessageLabel.Location = new System.Drawing.Point(0, 0);
            this.pnlMessageLabel.MinimumSize = new System.Drawing.Size(0, 65);
            this.pnlMessageLabel.Name = "pnlMessageLabel";
            this.pnlMessageLabel.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.pnlMessageLabel.Size = new System.Drawing.Size(790, 65);
            this.pnlMessageLabel.TabIndex = 14;
            // 
            // lblMessage
            // 
            this.lblMessage.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblMessage.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblMessage.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblMessage.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblMessage.Location = new System.Drawing.Point(0, 12);
            this.lblMessage.MinimumSize = new System.Drawing.Size(0, 35);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Padding = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.lblMessage.ResourceLookupString = "Global.EmptyString";
            this.lblMessage.Size = new System.Drawing.Size(91, 35);
            this.lblMessage.TabIndex = 10;
            this.lblMessage.Text = "lblMessage";
            // 
            // scrollableControl
            // 
            this.scrollableControl.Appearance.BackColor = System.Drawing.Color.White;
            this.scrollableControl.Appearance.Options.UseBackColor = true;
            this.scrollableControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scrollableControl.FireScrollEventOnMouseWheel = true;
            this.scrollableControl.Location = new System.Drawing.Point(10, 0);
            this.scrollableControl.Margin = new System.Windows.Forms.Padding(0);
            this.scrollableControl.Name = "scrollableControl";
            this.scrollableControl.Size = new System.Drawing.Size(770, 280);
            this.scrollableControl.TabIndex = 5;
            // 
            // pnlScrollableControl
            // 
            this.pnlScrollableControl.AutoSize = true;
            this.pnlScrollableControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.pnlScrollableControl.Controls.Add(this.scrollableControl);
            this.pnlScrollableControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlScrollableControl.Location = new System.Drawing.Point(0, 65);
            this.pnlScrollableControl.MaximumSize = new System.Drawing.Size(0, 280);
            this.pnlScrollableControl.MinimumSize = new System.Drawing.Size(0, 280);
            this.pnlScrollableControl.Name = "pnlScrollableControl";
            this.pnlScrollableControl.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.pnlScrollableControl.Size = new System.Drawing.Size(790, 280);
            this.pnlScrollableControl.TabIndex = 15;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Appearance.Options.UseBackColor = true;
            this.pnlButtons.AutoSize = true;
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.pnlButtons.Controls.Add(this.btnYes);
            this.pnlButtons.Controls.Add(this.btnSpacer);
            this.pnlButtons.Controls.Add(this.btnNo);
            this.pnlButtons.Controls.Add(this.btnSpacer2);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Location = new System.Drawing.Point(0, 345);
            this.pnlButtons.MaximumSize = new System.Drawing.Size(0, 65);
            this.pnlButtons.MinimumSize = new System.Drawing.Size(0, 65);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.pnlButtons.Size = new System.Drawing.Size(790, 65);
            this.pnlButtons.TabIndex = 15;
            // 
            // btnYes
            // 
            this.btnYes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnYes.Appearance.Options.UseBackColor = true;
            this.btnYes.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.btnYes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btnYes.BtnMinimumSize = new System.Drawing.Size(150, 35);
            this.btnYes.BtnSize = new System.Drawing.Size(150, 35);
            this.btnYes.Disabled = false;
            this.btnYes.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnYes.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnYes.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnYes.DownTextColor = System.Drawing.Color.White;
            this.btnYes.FillColor = System.Drawing.Color.Transparent;
            this.btnYes.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnYes.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnYes.HoverTextColor = System.Drawing.Color.White;
            this.btnYes.Image = null;
            this.btnYes.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
            this.btnYes.Location = new System.Drawing.Point(460, 12);
            this.btnYes.MaximumSize = new System.Drawing.Size(450, 35);
            this.btnYes.MinimumSize = new System.Drawing.Size(150, 35);
            this.btnYes.Name = "btnYes";
            this.btnYes.ResourceLookupString = "Global.Yes";
            this.btnYes.Size = new System.Drawing.Size(150, 35);
            this.btnYes.TabIndex = 13;
            this.btnYes.TextColor = System.Drawing.Color.White;
            this.btnYes.Click += new System.EventHandler(this.BtnYes_Click);
            // 
            // btnSpacer
            // 
            this.btnSpacer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btnSpacer.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSpacer.Location = new System.Drawing.Point(610, 12);
            this.btnSpacer.MaximumSize = new System.Drawing.Size(15, 35);
            this.btnSpacer.MinimumSize = new System.Drawing.Size(15, 35);
            this.btnSpacer.Name = "btnSpacer";
            this.btnSpacer.Size = new System.Drawing.Size(15, 35);
            this.btnSpacer.TabIndex = 5;
            // 
            // btnNo
            // 
            this.btnNo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnNo.Appearance.Options.UseBackColor = true;
            this.btnNo.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.btnNo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btnNo.BtnMinimumSize = new System.Drawing.Size(150, 35);
            this.btnNo.BtnSize = new System.Drawing.Size(150, 35);
            this.btnNo.Disabled = false;
            this.btnNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNo.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnNo.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnNo.DownTextColor = System.Drawing.Color.White;
            this.btnNo.FillColor = System.Drawing.Color.Transparent;
            this.btnNo.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnNo.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnNo.HoverTextColor = System.Drawing.Color.White;
            this.btnNo.Image = null;
            this.btnNo.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
            this.btnNo.Location = new System.Drawing.Point(625, 12);
            this.btnNo.MaximumSize = new System.Drawing.Size(450, 35);
            this.btnNo.MinimumSize = new System.Drawing.Size(150, 35);
            this.btnNo.Name = "btnNo";
            this.btnNo.ResourceLookupString = "Global.No";
            this.btnNo.Size = new System.Drawing.Size(150, 35);
            this.btnNo.TabIndex = 12;
            this.btnNo.TextColor = System.Drawing.Color.White;
            this.btnNo.Click += new System.EventHandler(this.BtnNo_Click);
            // 
            // btnSpacer2
            // 
            this.btnSpacer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btnSpacer2.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSpacer2.Location = new System.Drawing.Point(775, 12);
            this.btnSpacer2.MaximumSize = new System.Drawing.Size(15, 35);
            this.btnSpacer2.MinimumSize = new System.Drawing.Size(15, 35);
            this.btnSpacer2.Name = "btnSpacer2";
            this.btnSpacer2.Size = new System.Drawing.Size(15, 35);
            this.btnSpacer2.TabIndex = 6;
            // 
            // WizardPopupConfirmationDialog
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
            this.ClientSize = new System.Drawing.Size(800, 455);
            this.Name = "WizardPopupConfirmationDialog";
            this.Load += new System.EventHandler(this.WizardPopupConfirmationDialog_Load);
            this.ctrlBackgroundOverlay.ResumeLayout(false);
            this.ctrlBackgroundOverlay.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBackground)).EndInit();
            this.pnlBackground.ResumeLayout(false);
            this.pnlBackground.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlMessageLabel)).EndInit();
            this.pnlMessageLabel.ResumeLayout(false);
            this.pnlMessageLabel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlScrollableControl)).EndInit();
            this.pnlScrollableControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnYes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSpacer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnNo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSpacer2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
