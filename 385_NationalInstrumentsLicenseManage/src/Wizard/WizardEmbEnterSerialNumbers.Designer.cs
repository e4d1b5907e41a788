namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    internal partial class WizardEmbEnterSerialNumbers
    {
        private System.ComponentModel.IContainer components;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexWizardListFrame pnlListFrame;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlButtons;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent btnBack;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent btnSkip;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl btnSpacer;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent btnActivate;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlHeader;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlHeaderLeft;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl lblEnterSerialNumbers;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl lblEntitlementFailed;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlHeaderRight;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl lblSerialNumber;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlListFooter;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlListLinks;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl pnlListButtons;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent btnRefresh;
        private NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl lblEnterActivationCodes;

        private void InitializeComponent()
        {
            this.pnlButtons = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.btnBack = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.btnSkip = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.btnSpacer = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.btnActivate = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.pnlHeader = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.pnlHeaderRight = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblSerialNumber = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.pnlHeaderLeft = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblEntitlementFailed = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.lblEnterSerialNumbers = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.pnlListFooter = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.pnlListButtons = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.btnRefresh = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.pnlListLinks = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblEnterActivationCodes = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.pnlListFrame = new NationalInstruments.LicenseManagement.UI.Controls.IxridexWizardListFrame();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkip)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSpacer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderRight)).BeginInit();
            this.pnlHeaderRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderLeft)).BeginInit();
            this.pnlHeaderLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlListFooter)).BeginInit();
            this.pnlListFooter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlListButtons)).BeginInit();
            this.pnlListButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlListLinks)).BeginInit();
            this.pnlListLinks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlListFrame)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Controls.Add(this.btnSkip);
            this.pnlButtons.Controls.Add(this.btnSpacer);
            this.pnlButtons.Controls.Add(this.btnActivate);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 465);
            this.pnlButtons.MaximumSize = new System.Drawing.Size(950, 65);
            this.pnlButtons.MinimumSize = new System.Drawing.Size(950, 65);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(15);
            this.pnlButtons.Size = new System.Drawing.Size(950, 65);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnBack
            // 
            this.btnBack.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.Appearance.Options.UseBackColor = true;
            this.btnBack.BorderColor = System.Drawing.Color.FromArgb(199, 204, 209);
            this.btnBack.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnBack.BtnMinimumSize = new System.Drawing.Size(215, 35);
            this.btnBack.BtnSize = new System.Drawing.Size(215, 35);
            this.btnBack.Disabled = false;
            this.btnBack.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnBack.DownBorderColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnBack.DownFillColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnBack.DownTextColor = System.Drawing.Color.White;
            this.btnBack.FillColor = System.Drawing.Color.Transparent;
            this.btnBack.HoverBorderColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnBack.HoverFillColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            this.btnBack.HoverTextColor = System.Drawing.Color.White;
            this.btnBack.Image = null;
            this.btnBack.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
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
            // btnSkip
            // 
            this.btnSkip.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnSkip.Appearance.Options.UseBackColor = true;
            this.btnSkip.BorderColor = System.Drawing.Color.FromArgb(199, 204, 209);
            this.btnSkip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSkip.BtnMinimumSize = new System.Drawing.Size(215, 35);
            this.btnSkip.BtnSize = new System.Drawing.Size(215, 35);
            this.btnSkip.Disabled = false;
            this.btnSkip.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSkip.DownBorderColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnSkip.DownFillColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnSkip.DownTextColor = System.Drawing.Color.White;
            this.btnSkip.FillColor = System.Drawing.Color.Transparent;
            this.btnSkip.HoverBorderColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnSkip.HoverFillColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            this.btnSkip.HoverTextColor = System.Drawing.Color.White;
            this.btnSkip.Image = null;
            this.btnSkip.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
            this.btnSkip.Location = new System.Drawing.Point(490, 15);
            this.btnSkip.MaximumSize = new System.Drawing.Size(400, 35);
            this.btnSkip.MinimumSize = new System.Drawing.Size(215, 35);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.ResourceLookupString = "WizardEmbEnterSerialNumbers.Skip";
            this.btnSkip.Size = new System.Drawing.Size(215, 35);
            this.btnSkip.TabIndex = 0;
            this.btnSkip.TextColor = System.Drawing.Color.White;
            this.btnSkip.Click += new System.EventHandler(this.BtnSkip_Click);
            // 
            // btnSpacer
            // 
            this.btnSpacer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSpacer.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSpacer.Location = new System.Drawing.Point(705, 15);
            this.btnSpacer.MaximumSize = new System.Drawing.Size(15, 35);
            this.btnSpacer.MinimumSize = new System.Drawing.Size(15, 35);
            this.btnSpacer.Name = "btnSpacer";
            this.btnSpacer.Size = new System.Drawing.Size(15, 35);
            this.btnSpacer.TabIndex = 2;
            // 
            // btnActivate
            // 
            this.btnActivate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnActivate.Appearance.Options.UseBackColor = true;
            this.btnActivate.BorderColor = System.Drawing.Color.FromArgb(199, 204, 209);
            this.btnActivate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnActivate.BtnMinimumSize = new System.Drawing.Size(215, 35);
            this.btnActivate.BtnSize = new System.Drawing.Size(215, 35);
            this.btnActivate.Disabled = false;
            this.btnActivate.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnActivate.DownBorderColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnActivate.DownFillColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnActivate.DownTextColor = System.Drawing.Color.White;
            this.btnActivate.FillColor = System.Drawing.Color.Transparent;
            this.btnActivate.HoverBorderColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnActivate.HoverFillColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            this.btnActivate.HoverTextColor = System.Drawing.Color.White;
            this.btnActivate.Image = null;
            this.btnActivate.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
            this.btnActivate.Location = new System.Drawing.Point(720, 15);
            this.btnActivate.MaximumSize = new System.Drawing.Size(400, 35);
            this.btnActivate.MinimumSize = new System.Drawing.Size(215, 35);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.ResourceLookupString = "WizardGlobal.Activate";
            this.btnActivate.Size = new System.Drawing.Size(215, 35);
            this.btnActivate.TabIndex = 0;
            this.btnActivate.TextColor = System.Drawing.Color.White;
            this.btnActivate.Click += new System.EventHandler(this.BtnActivate_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeader.Appearance.Options.UseBackColor = true;
            this.pnlHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHeader.Controls.Add(this.pnlHeaderRight);
            this.pnlHeader.Controls.Add(this.pnlHeaderLeft);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(950, 103);
            this.pnlHeader.TabIndex = 0;
            // 
            // pnlHeaderRight
            // 
            this.pnlHeaderRight.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeaderRight.Appearance.Options.UseBackColor = true;
            this.pnlHeaderRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHeaderRight.Controls.Add(this.lblSerialNumber);
            this.pnlHeaderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHeaderRight.Location = new System.Drawing.Point(647, 0);
            this.pnlHeaderRight.Name = "pnlHeaderRight";
            this.pnlHeaderRight.Padding = new System.Windows.Forms.Padding(0, 15, 15, 0);
            this.pnlHeaderRight.Size = new System.Drawing.Size(303, 103);
            this.pnlHeaderRight.TabIndex = 0;
            // 
            // lblSerialNumber
            // 
            this.lblSerialNumber.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblSerialNumber.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblSerialNumber.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblSerialNumber.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblSerialNumber.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblSerialNumber.Location = new System.Drawing.Point(0, 82);
            this.lblSerialNumber.Margin = new System.Windows.Forms.Padding(0);
            this.lblSerialNumber.Name = "lblSerialNumber";
            this.lblSerialNumber.ResourceLookupString = "WizardEmbEnterSerialNumbers.lblSerialNumber";
            this.lblSerialNumber.Size = new System.Drawing.Size(114, 21);
            this.lblSerialNumber.TabIndex = 0;
            this.lblSerialNumber.Text = "lblSerialNumber";
            // 
            // pnlHeaderLeft
            // 
            this.pnlHeaderLeft.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeaderLeft.Appearance.Options.UseBackColor = true;
            this.pnlHeaderLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHeaderLeft.Controls.Add(this.lblEntitlementFailed);
            this.pnlHeaderLeft.Controls.Add(this.lblEnterSerialNumbers);
            this.pnlHeaderLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeaderLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderLeft.Name = "pnlHeaderLeft";
            this.pnlHeaderLeft.Padding = new System.Windows.Forms.Padding(15, 15, 15, 5);
            this.pnlHeaderLeft.Size = new System.Drawing.Size(950, 103);
            this.pnlHeaderLeft.TabIndex = 0;
            // 
            // lblEntitlementFailed
            // 
            this.lblEntitlementFailed.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold);
            this.lblEntitlementFailed.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblEntitlementFailed.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblEntitlementFailed.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblEntitlementFailed.Location = new System.Drawing.Point(15, 56);
            this.lblEntitlementFailed.Name = "lblEntitlementFailed";
            this.lblEntitlementFailed.ResourceLookupString = "WizardEmbEnterSerialNumbers.lblEntitlementFailed";
            this.lblEntitlementFailed.Size = new System.Drawing.Size(920, 21);
            this.lblEntitlementFailed.TabIndex = 0;
            this.lblEntitlementFailed.Text = "lblEntitlementFailed";
            // 
            // lblEnterSerialNumbers
            // 
            this.lblEnterSerialNumbers.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEnterSerialNumbers.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblEnterSerialNumbers.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblEnterSerialNumbers.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblEnterSerialNumbers.Location = new System.Drawing.Point(15, 77);
            this.lblEnterSerialNumbers.Name = "lblEnterSerialNumbers";
            this.lblEnterSerialNumbers.ResourceLookupString = "WizardEmbEnterSerialNumbers.lblEnterSerialNumbers";
            this.lblEnterSerialNumbers.Size = new System.Drawing.Size(920, 21);
            this.lblEnterSerialNumbers.TabIndex = 0;
            this.lblEnterSerialNumbers.Text = "lblEnterSerialNumbers";
            // 
            // pnlListFooter
            // 
            this.pnlListFooter.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlListFooter.Appearance.Options.UseBackColor = true;
            this.pnlListFooter.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlListFooter.Controls.Add(this.pnlListButtons);
            this.pnlListFooter.Controls.Add(this.pnlListLinks);
            this.pnlListFooter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlListFooter.Location = new System.Drawing.Point(0, 400);
            this.pnlListFooter.Name = "pnlListFooter";
            this.pnlListFooter.Size = new System.Drawing.Size(950, 65);
            this.pnlListFooter.TabIndex = 0;
            // 
            // pnlListButtons
            // 
            this.pnlListButtons.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlListButtons.Appearance.Options.UseBackColor = true;
            this.pnlListButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlListButtons.Controls.Add(this.btnRefresh);
            this.pnlListButtons.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlListButtons.Location = new System.Drawing.Point(613, 0);
            this.pnlListButtons.MinimumSize = new System.Drawing.Size(160, 45);
            this.pnlListButtons.Name = "pnlListButtons";
            this.pnlListButtons.Padding = new System.Windows.Forms.Padding(15);
            this.pnlListButtons.Size = new System.Drawing.Size(337, 65);
            this.pnlListButtons.TabIndex = 0;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnRefresh.Appearance.Options.UseBackColor = true;
            this.btnRefresh.BorderColor = System.Drawing.Color.FromArgb(199, 204, 209);
            this.btnRefresh.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnRefresh.BtnMinimumSize = new System.Drawing.Size(125, 35);
            this.btnRefresh.BtnSize = new System.Drawing.Size(125, 35);
            this.btnRefresh.Disabled = false;
            this.btnRefresh.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnRefresh.DownBorderColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnRefresh.DownFillColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnRefresh.DownTextColor = System.Drawing.Color.White;
            this.btnRefresh.FillColor = System.Drawing.Color.Transparent;
            this.btnRefresh.HoverBorderColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.btnRefresh.HoverFillColor = System.Drawing.Color.FromArgb(128, 0, 0, 0);
            this.btnRefresh.HoverTextColor = System.Drawing.Color.White;
            this.btnRefresh.Image = null;
            this.btnRefresh.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
            this.btnRefresh.Location = new System.Drawing.Point(197, 15);
            this.btnRefresh.MaximumSize = new System.Drawing.Size(400, 35);
            this.btnRefresh.MinimumSize = new System.Drawing.Size(125, 35);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.ResourceLookupString = "WizardGlobal.Refresh";
            this.btnRefresh.Size = new System.Drawing.Size(125, 35);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.TextColor = System.Drawing.Color.White;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefresh_Click);
            // 
            // pnlListLinks
            // 
            this.pnlListLinks.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlListLinks.Appearance.Options.UseBackColor = true;
            this.pnlListLinks.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlListLinks.Controls.Add(this.lblEnterActivationCodes);
            this.pnlListLinks.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlListLinks.Location = new System.Drawing.Point(0, 0);
            this.pnlListLinks.Name = "pnlListLinks";
            this.pnlListLinks.Padding = new System.Windows.Forms.Padding(15);
            this.pnlListLinks.Size = new System.Drawing.Size(614, 65);
            this.pnlListLinks.TabIndex = 0;
            // 
            // lblEnterActivationCodes
            // 
            this.lblEnterActivationCodes.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblEnterActivationCodes.Appearance.ForeColor = System.Drawing.Color.FromArgb(67, 134, 185);
            this.lblEnterActivationCodes.AppearanceHovered.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Underline);
            this.lblEnterActivationCodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEnterActivationCodes.Location = new System.Drawing.Point(15, 15);
            this.lblEnterActivationCodes.Name = "lblEnterActivationCodes";
            this.lblEnterActivationCodes.ResourceLookupString = "WizardGlobal.EnterActivationCodes";
            this.lblEnterActivationCodes.Size = new System.Drawing.Size(165, 21);
            this.lblEnterActivationCodes.TabIndex = 0;
            this.lblEnterActivationCodes.Text = "lblEnterActivationCodes";
            this.lblEnterActivationCodes.Click += new System.EventHandler(this.LblEnterActivationCodes_Click);
            // 
            // pnlListFrame
            // 
            this.pnlListFrame.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlListFrame.Appearance.Options.UseBackColor = true;
            this.pnlListFrame.BorderColor = System.Drawing.Color.FromArgb(214, 214, 214);
            this.pnlListFrame.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlListFrame.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlListFrame.Location = new System.Drawing.Point(0, 103);
            this.pnlListFrame.Margin = new System.Windows.Forms.Padding(0);
            this.pnlListFrame.Name = "pnlListFrame";
            this.pnlListFrame.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.pnlListFrame.Size = new System.Drawing.Size(950, 297);
            this.pnlListFrame.TabIndex = 0;
            // 
            // WizardEmbEnterSerialNumbers
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlListFrame);
            this.Controls.Add(this.pnlListFooter);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.MaximumSize = new System.Drawing.Size(950, 530);
            this.MinimumSize = new System.Drawing.Size(950, 530);
            this.Name = "WizardEmbEnterSerialNumbers";
            this.Size = new System.Drawing.Size(950, 530);
            this.VisibleChanged += new System.EventHandler(this.WizardEmbEnterSerialNumbers_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkip)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnSpacer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnActivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderRight)).EndInit();
            this.pnlHeaderRight.ResumeLayout(false);
            this.pnlHeaderRight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderLeft)).EndInit();
            this.pnlHeaderLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlListFooter)).EndInit();
            this.pnlListFooter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlListButtons)).EndInit();
            this.pnlListButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlListLinks)).EndInit();
            this.pnlListLinks.ResumeLayout(false);
            this.pnlListLinks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlListFrame)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
