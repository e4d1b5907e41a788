/*
 * A popup window that shows a node's status image and name above a bordered, scrollable list of
 * label controls supplied by the caller. The constructor stores those values and builds the
 * control tree, and the Load handler copies them into the window title, the header label and the
 * scroll area. Pressing Escape closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Controls;

namespace NationalInstruments.LicenseManagement.UI.Utility
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Includes all controls that make up popup.")]
    internal class PopupLocalLicenseInformation : IxridexSimpleForm
    {
        #region Construtors

        /// <summary>
        /// The arguments are only read in the Load handler, so they take effect when the form is
        /// first shown.
        /// </summary>
        public PopupLocalLicenseInformation(string title, Image nodeStatusImage, string nodeName, List<IxridexLabelControl> messages)
        {
            this.title = title;
            this.nodeStatusImage = nodeStatusImage;
            this.nodeName = nodeName;
            this.messages = messages;

            InitializeComponent();
        }

        /// <summary>
        /// This constructor leaves every field null, so Load throws on the null message list and
        /// only logs it.
        /// </summary>
        private PopupLocalLicenseInformation()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        // Closes the window when the Escape key is pressed.
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.Close();
                // Returning true marks the key as handled, so the base form does not process it
                // further.
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void PopupLocalLicenseInformation_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = this.title;
                lblNodeName.Appearance.Image = this.nodeStatusImage;
                lblNodeName.Text = this.nodeName;
                // Labels are added from the last index down to the first; with three messages the
                // order is 2, 1, 0.
                for (int i = this.messages.Count() - 1; i >= 0; i--)
                {
                    this.scrollNodeInformation.Controls.Add(this.messages[i]);
                }
            }
            catch (Exception ex)
            {
                // On failure the popup still opens, keeping whatever was set before the exception.
                Logger.LogException("Exception while trying to load the Local License Information popup. Details: {0}", ex);
            }
        }

        #endregion

        #region Fields & Properties

        private string title;
        private Image nodeStatusImage;
        private string nodeName;
        private List<IxridexLabelControl> messages;

        #endregion

        #region Designer

        private IContainer components;
        private IxridexLabelControl lblNodeName;
        private IxridexPanelControl pnlMainContent;
        private IxridexPanelControl pnlNodeInformation;
        private IxridexScrollableControl scrollNodeInformation;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The window uses a manual start position, so the caller must set its location before
        /// showing it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNodeName = new IxridexLabelControl();
            this.pnlMainContent = new IxridexPanelControl();
            this.pnlNodeInformation = new IxridexPanelControl();
            this.scrollNodeInformation = new IxridexScrollableControl();
            ((ISupportInitialize)(this.pnlMainContent)).BeginInit();
            this.pnlMainContent.SuspendLayout();
            ((ISupportInitialize)(this.pnlNodeInformation)).BeginInit();
            this.pnlNodeInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNodeName
            // 
            this.lblNodeName.Appearance.Font = new Font("Segoe UI Semibold", 9F);
            this.lblNodeName.Appearance.ImageAlign = ContentAlignment.MiddleLeft;
            this.lblNodeName.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNodeName.Dock = DockStyle.Top;
            this.lblNodeName.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.lblNodeName.Location = new Point(8, 0);
            this.lblNodeName.Name = "lblNodeName";
            this.lblNodeName.Padding = new Padding(0, 0, 0, 8);
            this.lblNodeName.ResourceLookupString = "Global.EmptyString";
            this.lblNodeName.Size = new Size(470, 23);
            this.lblNodeName.TabIndex = 1;
            this.lblNodeName.Text = "lblNodeName";
            // 
            // pnlMainContent
            // 
            this.pnlMainContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlMainContent.Controls.Add(this.pnlNodeInformation);
            this.pnlMainContent.Controls.Add(this.lblNodeName);
            this.pnlMainContent.Dock = DockStyle.Fill;
            this.pnlMainContent.Location = new Point(0, 32);
            this.pnlMainContent.Name = "pnlMainContent";
            this.pnlMainContent.Padding = new Padding(8, 0, 8, 8);
            this.pnlMainContent.Size = new Size(486, 161);
            this.pnlMainContent.TabIndex = 3;
            // 
            // pnlNodeInformation
            // 
            this.pnlNodeInformation.Appearance.Options.UseBorderColor = true;
            this.pnlNodeInformation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.pnlNodeInformation.Controls.Add(this.scrollNodeInformation);
            this.pnlNodeInformation.Dock = DockStyle.Fill;
            this.pnlNodeInformation.Location = new Point(8, 23);
            this.pnlNodeInformation.Name = "pnlNodeInformation";
            this.pnlNodeInformation.Size = new Size(470, 130);
            this.pnlNodeInformation.TabIndex = 2;
            // 
            // scrollNodeInformation
            // 
            this.scrollNodeInformation.Dock = DockStyle.Fill;
            this.scrollNodeInformation.Location = new Point(2, 2);
            this.scrollNodeInformation.Name = "scrollNodeInformation";
            this.scrollNodeInformation.Size = new Size(466, 126);
            this.scrollNodeInformation.TabIndex = 0;
            // 
            // PopupLocalLicenseInformation
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(486, 193);
            this.Controls.Add(this.pnlMainContent);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PopupLocalLicenseInformation";
            this.ResourceLookupString = "Global.EmptyString";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "PopupLocalLicenseInformation";
            this.Load += new EventHandler(this.PopupLocalLicenseInformation_Load);
            this.Controls.SetChildIndex(this.pnlMainContent, 0);
            ((ISupportInitialize)(this.pnlMainContent)).EndInit();
            this.pnlMainContent.ResumeLayout(false);
            ((ISupportInitialize)(this.pnlNodeInformation)).EndInit();
            this.pnlNodeInformation.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
