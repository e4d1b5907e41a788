/*
 * Shows a fixed 950×530 transient view with no model, whose only content is a localized message on
 * a panel that fills the view. The label is centered in code after localization, and the login
 * button is hidden.
 */
using NationalInstruments.LicenseManagement.UI.Controller;
using NationalInstruments.LicenseManagement.UI.Controls;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    /// <summary>
    /// Empty view to hide the subview in login screen since it does not contain the login logic here.
    /// </summary>
    internal class WizardEmbUAULoginScreen : WizardEmbView
    {
        private System.ComponentModel.IContainer components = null;
        private IxridexPanelControl pnlUAULoginMessage;
        private IxridexLabelControl lblUAULoginMessage;

        public WizardEmbUAULoginScreen(IWizardController controller, System.Windows.Forms.Control parent) : base(model: null, controller: controller, parent: parent)
        {
            InitializeComponent();
            Common.Localizer.LocalizeUserControl(this);
            // This runs after localization so it uses the label's current size. The panel fills
            // the view, so the view's size gives the centre. With the designer size of 149×21, the
            // label goes to ((950−149)/2, (530−21)/2) = (400, 254). If the label is larger than
            // the view, Math.Max clamps it to 0.
            lblUAULoginMessage.Location = new System.Drawing.Point(Math.Max((this.Width - this.lblUAULoginMessage.Width) / 2, 0), Math.Max((this.Height - this.lblUAULoginMessage.Height) / 2, 0));
        }

        #region WizardEmbView Properties

        public override bool IsTransient
        {
            get
            {
                // The wizard treats this view as transient.
                return true;
            }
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

        #endregion // WizardEmbView Properties

        #region Component Designer generated code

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
            this.pnlUAULoginMessage = new IxridexPanelControl();
            this.lblUAULoginMessage = new IxridexLabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlUAULoginMessage)).BeginInit();
            this.pnlUAULoginMessage.SuspendLayout();
            this.SuspendLayout();
            this.pnlUAULoginMessage.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlUAULoginMessage.Controls.Add(this.lblUAULoginMessage);
            this.pnlUAULoginMessage.Dock = DockStyle.Fill;
            this.pnlUAULoginMessage.Location = new Point(0, 0);
            this.pnlUAULoginMessage.Name = "pnlUAULoginMessage";
            this.pnlUAULoginMessage.Size = new Size(950, 530);
            this.pnlUAULoginMessage.TabIndex = 0;
            this.lblUAULoginMessage.Appearance.Font = new Font("Segoe UI", 12F);
            this.lblUAULoginMessage.Appearance.ForeColor = Color.White;
            this.lblUAULoginMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblUAULoginMessage.Location = new Point(3, 3);
            this.lblUAULoginMessage.Name = "lblUAULoginMessage";
            this.lblUAULoginMessage.ResourceLookupString = "WizardEmbUAULoginScreen.lblUAULoginMessage";
            this.lblUAULoginMessage.Size = new Size(149, 21);
            this.lblUAULoginMessage.TabIndex = 0;
            this.lblUAULoginMessage.Text = "lblUAULoginMessage";
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlUAULoginMessage);
            this.MaximumSize = new Size(950, 530);
            this.MinimumSize = new Size(950, 530);
            this.Name = "WizardEmbUAULoginScreen";
            this.Size = new Size(950, 530);
            ((System.ComponentModel.ISupportInitialize)(this.pnlUAULoginMessage)).EndInit();
            this.pnlUAULoginMessage.ResumeLayout(false);
            this.pnlUAULoginMessage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
