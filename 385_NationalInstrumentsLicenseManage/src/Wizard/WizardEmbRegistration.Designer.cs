using System;
using NationalInstruments.LicenseManagement.UI.Common;

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    internal class WizardEmbRegistration : WizardEmbView
    {
        #region Generated Code
        #region Private Variables

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlContent;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl lblRegistrationMessage;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlButtons;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent btnLaunch;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent btnClose;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent btnBack;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl lblRegistrationAdditionalInfo1;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlRegistrationAdditionalInfo;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl lblRegistrationAdditionalInfo4;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl lblRegistrationAdditionalInfo2;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl lblRegistrationAdditionalInfo3;
        #endregion

        #region Constructor and Finalize

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">Pointer to the model.</param>
        /// <param name="controller">Pointer to the controller.</param>
        /// <param name="parent">Parent control.</param>
        public WizardEmbRegistration(NationalInstruments.LicenseManagement.UI.Model.IWizardModel model, NationalInstruments.LicenseManagement.UI.Controller.IWizardController controller, System.Windows.Forms.Control parent)
            : base(model, controller, parent)
        {
            //base call to create internal controller, model and view
            InitializeComponent();
            Localizer.LocalizeUserControl(this);
            this.lblRegistrationMessage.Text = Localizer.GetFormattedString("WizardEmbRegistration.lblRegistrationWizard", Localizer.GetString("Global.InfoCodeDisplayUrl"), Constants.RegistrationInfoCode);

            //Set the position checking max(0,..) for autosize moce for labels on half resolutions
            lblRegistrationMessage.Location = new System.Drawing.Point(Math.Max((this.Width - lblRegistrationMessage.Width) / 2, 0), Math.Max((this.Height - lblRegistrationMessage.Height - pnlRegistrationAdditionalInfo.Height) / 2, 0));
            pnlRegistrationAdditionalInfo.Location = new System.Drawing.Point(lblRegistrationMessage.Location.X, lblRegistrationMessage.Location.Y + lblRegistrationMessage.Height);

            //Get rid of Close button and show prod button
            if (Controller.CanLaunchProduct())
            {
                btnLaunch.Visible = true;
                btnClose.Visible = false;
            }
        }
        #endregion
        #endregion
       
        #region Properties

        /// <summary>
        /// Show login.
        /// </summary>
        public override bool ShowLogin
        {
            get
            {
                return false;
            }
        }
        #endregion        

        #region Events

        #region Buttons Clicks

        /// <summary>
        /// Back button was clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnBack_Click(object sender, System.EventArgs e)
        {
            try
            {
                Controller.OnBack();
            }
            catch (System.Exception ex)
            {
                Engine.Logger.LogException("Exception trying to go back from the Registration dialog. Details: {0}", ex);
            }
        }

        /// <summary>
        /// Close button was clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                Controller.OnClose();
            }
            catch (System.Exception ex)
            {
                Engine.Logger.LogException("Exception trying to Close from the Registration dialog. Details: {0}", ex);
            }
        }

        /// <summary>
        /// Launch button was clicked.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnLaunch_Click(object sender, System.EventArgs e)
        {
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                Controller.OnLaunch();
            }
            catch (System.Exception ex)
            {
                Engine.Logger.LogException("Exception trying to Launch from the Registration dialog. Details: {0}", ex);
            }
        }
        #endregion

        #region Button Url

        /// <summary>
        /// View download url link was clicked.
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LblRegistrationMessage_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            try
            {
                Engine.ProcessUtils.LaunchUrl(e.Link);
            }
            catch (System.Exception ex)
            {
                Engine.Logger.LogException("Exception trying to Register from the Registration dialog. Details: {0}", ex);
            }
        }
        #endregion

        #endregion

        #region Methods

        #region IDispose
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
        #endregion
        
        #region InitializeComponent
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlContent = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblRegistrationMessage = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.pnlRegistrationAdditionalInfo = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblRegistrationAdditionalInfo4 = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.lblRegistrationAdditionalInfo3 = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.lblRegistrationAdditionalInfo2 = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.lblRegistrationAdditionalInfo1 = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.pnlButtons = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.btnLaunch = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.btnClose = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.btnBack = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRegistrationAdditionalInfo)).BeginInit();
            this.pnlRegistrationAdditionalInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnLaunch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlContent.Controls.Add(this.lblRegistrationMessage);
            this.pnlContent.Controls.Add(this.pnlRegistrationAdditionalInfo);
            this.pnlContent.Controls.Add(this.pnlButtons);
            this.pnlContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlContent.Location = new System.Drawing.Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new System.Drawing.Size(950, 530);
            this.pnlContent.TabIndex = 0;
            // 
            // lblRegistrationMessage
            // 
            this.lblRegistrationMessage.AllowHtmlString = true;
            // 
            // lblRegistrationMessage.Appearance
            // 
            this.lblRegistrationMessage.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblRegistrationMessage.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblRegistrationMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblRegistrationMessage.Location = new System.Drawing.Point(3, 3);
            this.lblRegistrationMessage.Name = "lblRegistrationMessage";
            this.lblRegistrationMessage.ResourceLookupString = "Global.EmptyString";
            this.lblRegistrationMessage.Size = new System.Drawing.Size(162, 21);
            this.lblRegistrationMessage.TabIndex = 1;
            this.lblRegistrationMessage.Text = "lblRegistrationMessage";
            this.lblRegistrationMessage.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.LblRegistrationMessage_HyperlinkClick);
            // 
            // pnlRegistrationAdditionalInfo
            // 
            this.pnlRegistrationAdditionalInfo.AutoSize = true;
            this.pnlRegistrationAdditionalInfo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlRegistrationAdditionalInfo.Controls.Add(this.lblRegistrationAdditionalInfo4);
            this.pnlRegistrationAdditionalInfo.Controls.Add(this.lblRegistrationAdditionalInfo3);
            this.pnlRegistrationAdditionalInfo.Controls.Add(this.lblRegistrationAdditionalInfo2);
            this.pnlRegistrationAdditionalInfo.Controls.Add(this.lblRegistrationAdditionalInfo1);
            this.pnlRegistrationAdditionalInfo.Location = new System.Drawing.Point(20, 77);
            this.pnlRegistrationAdditionalInfo.Name = "pnlRegistrationAdditionalInfo";
            this.pnlRegistrationAdditionalInfo.Size = new System.Drawing.Size(850, 106);
            this.pnlRegistrationAdditionalInfo.TabIndex = 3;
            // 
            // lblRegistrationAdditionalInfo4
            // 
            // 
            // lblRegistrationAdditionalInfo4.Appearance
            // 
            this.lblRegistrationAdditionalInfo4.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblRegistrationAdditionalInfo4.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblRegistrationAdditionalInfo4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblRegistrationAdditionalInfo4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRegistrationAdditionalInfo4.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRegistrationAdditionalInfo4.Location = new System.Drawing.Point(0, 82);
            this.lblRegistrationAdditionalInfo4.Margin = new System.Windows.Forms.Padding(0);
            this.lblRegistrationAdditionalInfo4.Name = "lblRegistrationAdditionalInfo4";
            this.lblRegistrationAdditionalInfo4.Padding = new System.Windows.Forms.Padding(20, 3, 0, 0);
            this.lblRegistrationAdditionalInfo4.ResourceLookupString = "WizardEmbRegistration.lblRegistrationAdditionalInfo4";
            this.lblRegistrationAdditionalInfo4.Size = new System.Drawing.Size(149, 24);
            this.lblRegistrationAdditionalInfo4.TabIndex = 6;
            this.lblRegistrationAdditionalInfo4.Text = "ixridexLabelControl1";
            // 
            // lblRegistrationAdditionalInfo3
            // 
            // 
            // lblRegistrationAdditionalInfo3.Appearance
            // 
            this.lblRegistrationAdditionalInfo3.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblRegistrationAdditionalInfo3.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblRegistrationAdditionalInfo3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblRegistrationAdditionalInfo3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRegistrationAdditionalInfo3.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRegistrationAdditionalInfo3.Location = new System.Drawing.Point(0, 58);
            this.lblRegistrationAdditionalInfo3.Margin = new System.Windows.Forms.Padding(0);
            this.lblRegistrationAdditionalInfo3.Name = "lblRegistrationAdditionalInfo3";
            this.lblRegistrationAdditionalInfo3.Padding = new System.Windows.Forms.Padding(20, 3, 0, 0);
            this.lblRegistrationAdditionalInfo3.ResourceLookupString = "WizardEmbRegistration.lblRegistrationAdditionalInfo3";
            this.lblRegistrationAdditionalInfo3.Size = new System.Drawing.Size(149, 24);
            this.lblRegistrationAdditionalInfo3.TabIndex = 4;
            this.lblRegistrationAdditionalInfo3.Text = "ixridexLabelControl1";
            // 
            // lblRegistrationAdditionalInfo2
            // 
            // 
            // lblRegistrationAdditionalInfo2.Appearance
            // 
            this.lblRegistrationAdditionalInfo2.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblRegistrationAdditionalInfo2.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblRegistrationAdditionalInfo2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblRegistrationAdditionalInfo2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRegistrationAdditionalInfo2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRegistrationAdditionalInfo2.Location = new System.Drawing.Point(0, 34);
            this.lblRegistrationAdditionalInfo2.Margin = new System.Windows.Forms.Padding(0);
            this.lblRegistrationAdditionalInfo2.Name = "lblRegistrationAdditionalInfo2";
            this.lblRegistrationAdditionalInfo2.Padding = new System.Windows.Forms.Padding(20, 3, 0, 0);
            this.lblRegistrationAdditionalInfo2.ResourceLookupString = "WizardEmbRegistration.lblRegistrationAdditionalInfo2";
            this.lblRegistrationAdditionalInfo2.Size = new System.Drawing.Size(149, 24);
            this.lblRegistrationAdditionalInfo2.TabIndex = 5;
            this.lblRegistrationAdditionalInfo2.Text = "ixridexLabelControl1";
            // 
            // lblRegistrationAdditionalInfo1
            // 
            // 
            // lblRegistrationAdditionalInfo1.Appearance
            // 
            this.lblRegistrationAdditionalInfo1.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblRegistrationAdditionalInfo1.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblRegistrationAdditionalInfo1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.lblRegistrationAdditionalInfo1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblRegistrationAdditionalInfo1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblRegistrationAdditionalInfo1.Location = new System.Drawing.Point(0, 0);
            this.lblRegistrationAdditionalInfo1.Margin = new System.Windows.Forms.Padding(0);
            this.lblRegistrationAdditionalInfo1.Name = "lblRegistrationAdditionalInfo1";
            this.lblRegistrationAdditionalInfo1.Padding = new System.Windows.Forms.Padding(0, 13, 0, 0);
            this.lblRegistrationAdditionalInfo1.ResourceLookupString = "WizardEmbRegistration.lblRegistrationAdditionalInfo1";
            this.lblRegistrationAdditionalInfo1.Size = new System.Drawing.Size(129, 34);
            this.lblRegistrationAdditionalInfo1.TabIndex = 3;
            this.lblRegistrationAdditionalInfo1.Text = "ixridexLabelControl1";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnLaunch);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 465);
            this.pnlButtons.MaximumSize = new System.Drawing.Size(950, 65);
            this.pnlButtons.MinimumSize = new System.Drawing.Size(950, 65);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(15);
            this.pnlButtons.Size = new System.Drawing.Size(950, 65);
            this.pnlButtons.TabIndex = 2;
            // 
            // btnLaunch
            // 
            this.btnLaunch.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnLaunch.Appearance.Options.UseBackColor = true;
            this.btnLaunch.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.btnLaunch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnLaunch.BtnMinimumSize = new System.Drawing.Size(215, 35);
            this.btnLaunch.BtnSize = new System.Drawing.Size(215, 35);
            this.btnLaunch.Disabled = false;
            this.btnLaunch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnLaunch.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnLaunch.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnLaunch.DownTextColor = System.Drawing.Color.White;
            this.btnLaunch.FillColor = System.Drawing.Color.Transparent;
            this.btnLaunch.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnLaunch.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnLaunch.HoverTextColor = System.Drawing.Color.White;
            this.btnLaunch.Image = null;
            this.btnLaunch.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnLaunch.Location = new System.Drawing.Point(500, 15);
            this.btnLaunch.MaximumSize = new System.Drawing.Size(400, 35);
            this.btnLaunch.MinimumSize = new System.Drawing.Size(215, 35);
            this.btnLaunch.Name = "btnLaunch";
            this.btnLaunch.ResourceLookupString = "WizardGlobal.Launch";
            this.btnLaunch.Size = new System.Drawing.Size(215, 35);
            this.btnLaunch.TabIndex = 0;
            this.btnLaunch.TextColor = System.Drawing.Color.White;
            this.btnLaunch.Visible = false;
            this.btnLaunch.Click += new System.EventHandler(this.BtnLaunch_Click);
            // 
            // btnClose
            // 
            this.btnClose.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnClose.Appearance.Options.UseBackColor = true;
            this.btnClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.btnClose.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnClose.BtnMinimumSize = new System.Drawing.Size(220, 35);
            this.btnClose.BtnSize = new System.Drawing.Size(220, 35);
            this.btnClose.Disabled = false;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnClose.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnClose.DownTextColor = System.Drawing.Color.White;
            this.btnClose.FillColor = System.Drawing.Color.Transparent;
            this.btnClose.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnClose.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnClose.HoverTextColor = System.Drawing.Color.White;
            this.btnClose.Image = null;
            this.btnClose.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnClose.Location = new System.Drawing.Point(715, 15);
            this.btnClose.MaximumSize = new System.Drawing.Size(450, 35);
            this.btnClose.MinimumSize = new System.Drawing.Size(220, 35);
            this.btnClose.Name = "btnClose";
            this.btnClose.ResourceLookupString = "Global.Close";
            this.btnClose.Size = new System.Drawing.Size(220, 35);
            this.btnClose.TabIndex = 1;
            this.btnClose.TextColor = System.Drawing.Color.White;
            this.btnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // btnBack
            // 
            this.btnBack.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.Appearance.Options.UseBackColor = true;
            this.btnBack.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.btnBack.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnBack.BtnMinimumSize = new System.Drawing.Size(215, 35);
            this.btnBack.BtnSize = new System.Drawing.Size(215, 35);
            this.btnBack.Disabled = false;
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBack.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnBack.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnBack.DownTextColor = System.Drawing.Color.White;
            this.btnBack.FillColor = System.Drawing.Color.Transparent;
            this.btnBack.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnBack.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnBack.HoverTextColor = System.Drawing.Color.White;
            this.btnBack.Image = null;
            this.btnBack.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnBack.Location = new System.Drawing.Point(15, 15);
            this.btnBack.MaximumSize = new System.Drawing.Size(400, 35);
            this.btnBack.MinimumSize = new System.Drawing.Size(215, 35);
            this.btnBack.Name = "btnBack";
            this.btnBack.ResourceLookupString = "WizardGlobal.Back";
            this.btnBack.Size = new System.Drawing.Size(215, 35);
            this.btnBack.TabIndex = 0;
            this.btnBack.TextColor = System.Drawing.Color.White;
            this.btnBack.Click += new System.EventHandler(this.BtnBack_Click);
            // 
            // WizardEmbRegistration
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.MaximumSize = new System.Drawing.Size(950, 530);
            this.MinimumSize = new System.Drawing.Size(950, 530);
            this.Name = "WizardEmbRegistration";
            this.Size = new System.Drawing.Size(950, 530);
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).EndInit();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlRegistrationAdditionalInfo)).EndInit();
            this.pnlRegistrationAdditionalInfo.ResumeLayout(false);
            this.pnlRegistrationAdditionalInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnLaunch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
