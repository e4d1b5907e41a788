/*
 * Shows the waiting screen that checks for entitlements and adds a Skip button to the shared
 * waiting layout. The base constructor runs first: it builds the Back and Try Again buttons, the
 * label and the content panel, then starts the waiting animation. This class's InitializeComponent
 * then restyles those controls and adds btnSkip to the same panel. Try Again and Skip go to the
 * entitlement controller, and Back goes to the wizard controller through the base class. When the
 * base ends the waiting phase, it calls SetErrorMessageLabel here to show the server-access
 * message.
 */
#region Using output

using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controller;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Properties;

#endregion

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    /// <summary>
    /// Represents the state of the Wizard2016 where the helper was able to communicate with the server and the system is
    /// waiting to check if there's a new entitlement that does not require a new helper session.
    /// The corresponding UI shows a waiting animation with appropriate messages.
    /// </summary>
    internal class WizardEmbEntitlementActivationWaitingScreen : WizardEmbWaitingScreen
    {
        #region Constructor and WinForms Designer Code

        private IEntitlementActivationWaitingScreenController controller;
        private System.ComponentModel.IContainer components = null;
        private IxridexSimpleButtonTransparent btnSkip;

        public WizardEmbEntitlementActivationWaitingScreen(IEntitlementActivationWaitingScreenController controller, IWizardController wizardController, Control parent) :
            base(wizardController, parent)
        {
            // The base constructor has already started the waiting phase and its timer before this
            // field is set.
            this.controller = controller;
            InitializeComponent();
            Localizer.LocalizeUserControl(this);
        }

        /// <summary>
        /// This constructor is needed for the designer.
        /// </summary>
        public WizardEmbEntitlementActivationWaitingScreen()
        {
            InitializeComponent();
            Logger.AssertTrue(ControlUtils.IsDesignTime, "This constructor is for the designer only");
        }

        /// <summary>
        /// Indicates to hide the Login button
        /// </summary>
        public override bool ShowLogin
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Disables current user action cancellation by disabling Skip button
        /// </summary>
        protected internal override void DisableCurrentActionCancellation()
        {
            // The base version throws InvalidOperationException, so this override is what lets
            // callers cancel-proof this screen; the change is marshalled to the UI thread if
            // needed.
            DisableButton(btnSkip);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This can touch btnBack, btnTryAgain, pnlContent and lblWaitingText only because the base
        /// constructor has already created them. Each SetChildIndex(x, 0) moves x to the front, so
        /// the last call wins: lblWaitingText ends frontmost, then btnTryAgain, btnBack and
        /// btnSkip. btnSkip at x 715 and 220 wide ends at 935, inside the 950-pixel panel and
        /// across from btnBack at x 15.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSkip = new IxridexSimpleButtonTransparent();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTryAgain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnSkip)).BeginInit();
            this.SuspendLayout();
            this.btnBack.Appearance.BackColor = Color.Transparent;
            this.btnBack.Appearance.Options.UseBackColor = true;
            this.btnTryAgain.Appearance.BackColor = Color.Transparent;
            this.btnTryAgain.Appearance.Options.UseBackColor = true;
            this.lblWaitingText.Appearance.Font = new Font("Segoe UI", 12F);
            this.lblWaitingText.Appearance.ForeColor = Color.White;
            this.lblWaitingText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblWaitingText.ResourceLookupString = "WizardEmbEntitlementActivationWaitingScreen.CheckingEntitlements";
            this.pnlContent.Controls.Add(this.btnSkip);
            this.pnlContent.Size = new Size(950, 530);
            this.pnlContent.Controls.SetChildIndex(this.btnSkip, 0);
            this.pnlContent.Controls.SetChildIndex(this.btnBack, 0);
            this.pnlContent.Controls.SetChildIndex(this.btnTryAgain, 0);
            this.pnlContent.Controls.SetChildIndex(this.lblWaitingText, 0);
            this.btnSkip.Appearance.BackColor = Color.Transparent;
            this.btnSkip.Appearance.Options.UseBackColor = true;
            this.btnSkip.BorderColor = Color.FromArgb(199, 204, 209);
            this.btnSkip.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnSkip.BtnMinimumSize = new Size(220, 35);
            this.btnSkip.BtnSize = new Size(220, 35);
            this.btnSkip.Disabled = false;
            this.btnSkip.DownBorderColor = Color.FromArgb(67, 134, 185);
            this.btnSkip.DownFillColor = Color.FromArgb(67, 134, 185);
            this.btnSkip.DownTextColor = Color.White;
            this.btnSkip.FillColor = Color.Transparent;
            this.btnSkip.HoverBorderColor = Color.FromArgb(67, 134, 185);
            this.btnSkip.HoverFillColor = Color.FromArgb(128, 0, 0, 0);
            this.btnSkip.HoverTextColor = Color.White;
            this.btnSkip.Image = null;
            this.btnSkip.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
            this.btnSkip.Location = new Point(715, 480);
            this.btnSkip.MaximumSize = new Size(450, 35);
            this.btnSkip.MinimumSize = new Size(220, 35);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.ResourceLookupString = "WizardEmbEntitlementActivationWaitingScreen.Skip";
            this.btnSkip.Size = new Size(220, 35);
            this.btnSkip.TabIndex = 13;
            this.btnSkip.TextColor = Color.White;
            this.btnSkip.Click += new EventHandler(this.BtnSkip_Click);
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "WizardEmbEntitlementActivationWaitingScreen";
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnTryAgain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).EndInit();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnSkip)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion //Constructor and WinForms Designer Code

        #region Helper methods

        /// <summary>
        /// Perform user action when try again button is clicked.
        /// </summary>
        protected async override Task TryAgainAsync()
        {
            // The base click handler awaits this method, so an exception from OnTryAgain is logged
            // there.
            await controller.OnTryAgain();
        }

        /// <summary>
        /// Sets Error message label when all checks are done.
        /// </summary>
        protected override void SetErrorMessageLabel()
        {
            // The base calls this from StopWaitingPhase, after the animation is hidden and before
            // Try Again is shown.
            SetLabelText(lblWaitingText, Localizer.GetString("WizardEmbWaitingScreen.ProblemAccessingServer"));
        }

        /// <summary>
        /// Perform user action when Skip button is clicked.
        /// </summary>
        private void BtnSkip_Click(object sender, EventArgs e)
        {
            controller.OnSkip();
        }

        #endregion //Helper methods
    }
}
