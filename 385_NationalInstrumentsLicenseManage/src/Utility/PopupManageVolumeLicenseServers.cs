/*
 * Dialog for editing the volume license server list: on load it centers the title and fills the
 * text box from LicensingEngine.ServerList. OK hands the edited text to
 * LicensingEngine.TryCreateServerList. If that fails, the returned errors are shown and the dialog
 * stays open; if it succeeds, the owner form reloads and the dialog closes. Cancel closes the
 * dialog only through its DialogResult and the form's CancelButton, without touching the engine.
 * The Help button and F1 open the same help page.
 */
using System;
using NationalInstruments.LicenseManagement.EngineInterface;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Properties;
using System.Collections.Generic;

namespace NationalInstruments.LicenseManagement.UI.Utility
{
    /// <summary>
    /// Popup form to edit the list of volume license servers
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    internal class PopupManageVolumeLicenseServers : IxridexSimpleForm
    {
        private IContainer components;
        private IxridexLabelControl lblTitle;
        private IxridexLabelControl lblVolumeLicenseServers;
        private IxridexTextEdit txtVolumeLicenseServers;
        private IxridexLabelControl lblExample;
        private IxridexSimpleButton btnHelp;
        private IxridexSimpleButton btnCancel;
        private IxridexSimpleButton btnOk;
        private IxridexPanelControl pnlMain;
        private IxridexPanelControl pnlButtons;
        private IxridexPanelControl pnlSpaceBuffer1;

        /// <summary>
        /// The owner is stored before the designer setup runs; the OK handler calls Reload on it,
        /// so it must not be null when a server list is accepted.
        /// </summary>
        public PopupManageVolumeLicenseServers(FrmMain ownerForm)
        {
            this.OwnerForm = ownerForm;
            this.InitializeComponent();
        }

        private FrmMain OwnerForm { get; set; }

        void BtnHelp_Click(object sender, EventArgs e)
        {
            HelpDialog.LaunchHelp(this, "/html/network.html");
        }

        void BtnOk_Click(object sender, EventArgs e)
        {
            IEnumerable<string> errorList;
            // A false result leaves the dialog open with the user's text intact, so the listed
            // errors can be corrected and OK pressed again.
            if (!LicensingEngine.TryCreateServerList(this.txtVolumeLicenseServers.Text, out errorList))
            {
                PopupManager.PopupInformation(this, "Global.Error", "PopupManageVolumeLicenseServersError.ErrorMessage", errorList);
                return;
            }

            // The owner is reloaded only after the engine has accepted the list.
            this.OwnerForm.Reload();
            this.Close();
        }

        void PopupManageVolumeLicenseServers_Load(object sender, EventArgs e)
        {
            // Centers the title horizontally and keeps its Y. With the designer sizes of 486 and
            // 57 this gives (486 - 57) / 2 = 214 under integer division.
            this.lblTitle.Location = new Point((this.ClientSize.Width - this.lblTitle.Width) / 2, this.lblTitle.Location.Y);
            this.txtVolumeLicenseServers.Text = LicensingEngine.ServerList;
        }

        private void PopupManageVolumeLicenseServers_HelpRequested(object sender, HelpEventArgs e)
        {
            HelpDialog.LaunchHelp(this, "/html/network.html");

            // Marking the request handled stops WinForms from passing the help request on to
            // parent controls.
            e.Handled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblTitle = new IxridexLabelControl();
            this.lblVolumeLicenseServers = new IxridexLabelControl();
            this.txtVolumeLicenseServers = new IxridexTextEdit();
            this.lblExample = new IxridexLabelControl();
            this.btnHelp = new IxridexSimpleButton();
            this.btnCancel = new IxridexSimpleButton();
            this.btnOk = new IxridexSimpleButton();
            this.pnlMain = new IxridexPanelControl();
            this.pnlButtons = new IxridexPanelControl();
            this.pnlSpaceBuffer1 = new IxridexPanelControl();
            ((ISupportInitialize)(this.txtVolumeLicenseServers.Properties)).BeginInit();
            ((ISupportInitialize)(this.pnlMain)).BeginInit();
            this.pnlMain.SuspendLayout();
            ((ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((ISupportInitialize)(this.pnlSpaceBuffer1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Appearance.Image = Resources.ManageServers_16;
            this.lblTitle.ClickThrough = true;
            this.lblTitle.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblTitle.Location = new Point(0, 6);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(57, 20);
            this.lblTitle.TabIndex = 1;
            this.lblTitle.Text = "lblTitle";
            // 
            // lblVolumeLicenseServers
            // 
            this.lblVolumeLicenseServers.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblVolumeLicenseServers.Dock = DockStyle.Top;
            this.lblVolumeLicenseServers.Location = new Point(6, 8);
            this.lblVolumeLicenseServers.Name = "lblVolumeLicenseServers";
            this.lblVolumeLicenseServers.Padding = new Padding(0, 0, 0, 6);
            this.lblVolumeLicenseServers.Size = new Size(474, 21);
            this.lblVolumeLicenseServers.TabIndex = 2;
            this.lblVolumeLicenseServers.Text = "lblVolumeLicenseServers";
            // 
            // txtVolumeLicenseServers
            // 
            this.txtVolumeLicenseServers.Dock = DockStyle.Top;
            this.txtVolumeLicenseServers.Location = new Point(6, 29);
            this.txtVolumeLicenseServers.Margin = new Padding(12, 12, 12, 3);
            this.txtVolumeLicenseServers.Name = "txtVolumeLicenseServers";
            this.txtVolumeLicenseServers.Size = new Size(474, 22);
            this.txtVolumeLicenseServers.TabIndex = 2;
            // 
            // lblExample
            // 
            this.lblExample.Appearance.Font = new Font("Segoe UI", 8F);
            this.lblExample.Appearance.ForeColor = Color.Gray;
            this.lblExample.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblExample.Dock = DockStyle.Top;
            this.lblExample.Location = new Point(6, 51);
            this.lblExample.Name = "lblExample";
            this.lblExample.Padding = new Padding(0, 6, 0, 0);
            this.lblExample.Size = new Size(474, 19);
            this.lblExample.TabIndex = 4;
            this.lblExample.Text = "lblExample";
            // 
            // btnHelp
            // 
            this.btnHelp.Dock = DockStyle.Left;
            this.btnHelp.Location = new Point(6, 15);
            this.btnHelp.Margin = new Padding(0);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.ResourceLookupString = "Global.Help";
            this.btnHelp.Size = new Size(75, 23);
            this.btnHelp.TabIndex = 3;
            this.btnHelp.Text = "btnHelp";
            this.btnHelp.Click += new EventHandler(this.BtnHelp_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Location = new Point(405, 15);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Padding = new Padding(8, 0, 8, 0);
            this.btnCancel.ResourceLookupString = "Global.Cancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "btnCancel";
            // 
            // btnOk
            // 
            this.btnOk.Dock = DockStyle.Right;
            this.btnOk.Location = new Point(322, 15);
            this.btnOk.Name = "btnOk";
            this.btnOk.ResourceLookupString = "Global.Ok";
            this.btnOk.Size = new Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "btnOk";
            this.btnOk.Click += new EventHandler(this.BtnOk_Click);
            // 
            // pnlMain
            // 
            this.pnlMain.AutoSize = true;
            this.pnlMain.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pnlMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMain.Controls.Add(this.lblExample);
            this.pnlMain.Controls.Add(this.txtVolumeLicenseServers);
            this.pnlMain.Controls.Add(this.lblVolumeLicenseServers);
            this.pnlMain.Dock = DockStyle.Top;
            this.pnlMain.Location = new Point(0, 32);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Padding = new Padding(6, 8, 6, 8);
            this.pnlMain.Size = new Size(486, 78);
            this.pnlMain.TabIndex = 5;
            // 
            // pnlButtons
            // 
            this.pnlButtons.AutoSize = true;
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnHelp);
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Controls.Add(this.pnlSpaceBuffer1);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 118);
            this.pnlButtons.Margin = new Padding(3, 15, 3, 6);
            this.pnlButtons.MinimumSize = new Size(0, 44);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new Padding(6, 15, 6, 6);
            this.pnlButtons.Size = new Size(486, 44);
            this.pnlButtons.TabIndex = 5;
            // 
            // pnlSpaceBuffer1
            // 
            this.pnlSpaceBuffer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlSpaceBuffer1.Dock = DockStyle.Right;
            this.pnlSpaceBuffer1.Location = new Point(397, 15);
            this.pnlSpaceBuffer1.MinimumSize = new Size(8, 0);
            this.pnlSpaceBuffer1.Name = "pnlSpaceBuffer1";
            this.pnlSpaceBuffer1.Size = new Size(8, 23);
            this.pnlSpaceBuffer1.TabIndex = 4;
            // 
            // PopupManageVolumeLicenseServers
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(486, 162);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "PopupManageVolumeLicenseServers";
            this.ResourceLookupString = "Global.EmptyString";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Load += new EventHandler(this.PopupManageVolumeLicenseServers_Load);
            this.HelpRequested += new HelpEventHandler(this.PopupManageVolumeLicenseServers_HelpRequested);
            this.Controls.SetChildIndex(this.lblTitle, 0);
            this.Controls.SetChildIndex(this.pnlMain, 0);
            this.Controls.SetChildIndex(this.pnlButtons, 0);
            ((ISupportInitialize)(this.txtVolumeLicenseServers.Properties)).EndInit();
            ((ISupportInitialize)(this.pnlMain)).EndInit();
            this.pnlMain.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlSpaceBuffer1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
