/*
 * A wizard page that takes activation or evaluation-extension codes typed by the user, checks them
 * against a pattern and asks the controller to apply them. The shared model holds the parsed
 * codes: ValidateCodes writes them, and ShowPreviouslyEnteredCodes reads them back whenever the
 * page becomes visible again. The controller's IsExtendingEvaluation flag chooses the label texts,
 * the help page and whether the serial-number link is shown. The controller also supplies
 * navigation and warnings, and a logout event that the page subscribes to on construction and
 * unsubscribes from in Dispose.
 */
namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    using DevExpress.Utils;
    using NationalInstruments.LicenseManagement;
    using NationalInstruments.LicenseManagement.Engine;
    using NationalInstruments.LicenseManagement.UI.Common;
    using NationalInstruments.LicenseManagement.UI.Controller;
    using NationalInstruments.LicenseManagement.UI.Controls;
    using NationalInstruments.LicenseManagement.UI.Model;
    using NationalInstruments.LicenseManagement.UI.Properties;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using static NationalInstruments.LicenseManagement.EngineInterface.LicensingEngine;

    internal class WizardEmbEnterCodes : WizardEmbView
    {
        private IEnterCodesModel model;
        private IEnterCodesController controller;
        private IContainer components = null;
        private IxridexPanelControl pnlButtons;
        private IxridexSimpleButtonTransparent btnBack;
        private IxridexPanelControl pnlHeader;
        private IxridexPanelControl pnlHeaderLeft;
        private IxridexLabelControl lblCodes;
        private IxridexPanelControl pnlObtainActivationCodes;
        private IxridexTextBox textCodes;
        private IxridexSimpleButtonTransparent btnApplyCodes;
        private IxridexPanelControl pnlTextActivationCodes;
        private IxridexLabelControl lblObtainCodes;
        private IxridexPanelControl pnlLblInvalidActivationCode;
        private IxridexLabelControl lblInvalidCode;
        private IxridexLabelControl lblEnterSerialNumbersLink;

        public WizardEmbEnterCodes(IEnterCodesModel model, IEnterCodesController controller, Control parent)
            :base(null, null, parent)
        {
            this.model = model;
            this.controller = controller;
            // Controls must exist before localization and SetupControls touch them, and
            // SetupControls runs after localization so the mode-specific texts it assigns are not
            // replaced by that call.
            this.InitializeComponent();
            this.controller.UserAccountLogout += this.WizardEmbEnterCodes_UserAccountLogout;
            Localizer.LocalizeUserControl(this);
            this.SetupControls();
        }

        /// <summary>
        /// Gets the help dialog keyword that should be used when displaying the help dialog
        /// while this control is visible.
        /// </summary>
        public override string HelpDialogKeyword
        {
            get
            {
                return this.controller.IsExtendingEvaluation ? "eval.html" :
                    "activating.html";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches from the controller's event so the controller no longer calls into this
                // control once it is disposed.
                this.controller.UserAccountLogout -= this.WizardEmbEnterCodes_UserAccountLogout;
                this.components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Constructs a enter codes dialog message that has a call for assistance and looks
        /// similar to the following:
        ///     <prefix message> <info code url>. <call for assistance>
        /// </summary>
        private static string ConstructEnterCodesDialogMessage(string prefixMessage, string infoCode)
        {
            // The three pieces are joined with no separator, so the localized strings must carry
            // their own spacing and punctuation, giving "<prefix><info code text><contact text>".
            var contactForAssistanceMessage = Localizer.GetFormattedString("WizardEmbEnterCodes.ContactForAssistance",
                ContactUrl);
            var enterInfoCodeUrlDisplayText = Localizer.GetString("Global.InfoCodeDisplayUrl");
            var enterInfoCodeMessage = Localizer.GetFormattedString("WizardEmbEnterCodes.EnterInfoCode",
                EnterInfoCodeUrl,
                enterInfoCodeUrlDisplayText,
                infoCode,
                ComputerId);
            var serialNumberDialogMessage = prefixMessage + enterInfoCodeMessage + contactForAssistanceMessage;
            return serialNumberDialogMessage;
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            this.controller.OnBack();
        }

        private void BtnApplyCodes_Click(object sender, EventArgs e)
        {
            // The border and error label are updated on every click, even when nothing will be
            // applied, so a previous error state is cleared as soon as the input becomes valid.
            var areCodesValid = this.ValidateCodes();
            this.UpdateControlsOnCodeValidation(areCodesValid);
            if (areCodesValid && this.model.EnteredCodes.Any())
            {
                this.controller.OnApplyCodes();
            }
        }

        private void LblEnterSerialNumbersLink_Click(object sender, EventArgs e)
        {
            this.controller.OnEnterSerialNumbers(false);
        }

        private void WizardEmbEnterCodes_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Refills the text box from the model, so codes parsed on an earlier visit
                // reappear after navigating back to this page.
                this.ShowPreviouslyEnteredCodes();

                // Hide the warning if all codes have been applied successfully.
                this.controller.UpdateWarning(hideWarningIfNoCodes: true);
            }
        }

        private void LblObtainCodes_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            try
            {
                // A failed launch is only logged; the user sees no message and the page stays as
                // it was.
                ProcessUtils.LaunchUrl(e.Link);
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to activate/extend evaluate using codes. Details: {0}", ex);
            }
        }

        private void WizardEmbEnterCodes_UserAccountLogout(object sender, EventArgs e)
        {
            // Hidden instances ignore the logout so that only the page on screen raises the
            // warning.
            if (this.Visible)
            {
                this.controller.ShowWarning(WizardFrmMain.WarningLabelType.UserNotLoggedIn);
            }
        }

        private bool ValidateCodes()
        {
            var areCodesValid = true;
            // Blank or whitespace-only input clears the model's list and counts as invalid, so
            // Apply does nothing.
            if (string.IsNullOrWhiteSpace(this.textCodes.Text))
            {
                this.model.EnteredCodes = new List<string>();
                areCodesValid = false;
            }
            else
            {
                // Tokens are split on commas, spaces and newlines with empty entries dropped, so
                // "AAAA-..., BBBB-..." yields two codes. The model is updated even if a later
                // check fails.
                this.model.EnteredCodes = this.textCodes.Text
                    .Trim()
                    .Split(new[] { ",", " ", Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                    .ToList();
                foreach (var code in this.model.EnteredCodes)
                {
                    // Stops at the first code that does not match the pattern; one bad token marks
                    // the whole entry invalid.
                    if (!Constants.ActivationCodeRegex.IsMatch(code))
                    {
                        areCodesValid = false;
                        break;
                    }
                }
            }

            return areCodesValid;
        }

        private void SetupControls()
        {
            this.textCodes.ForeColor = ControlUtils.NIGrayCool36;
            this.lblInvalidCode.ForeColor = ControlUtils.NIError;
            // Back is shown only when the controller reports that there is a previous step.
            this.btnBack.Visible = this.controller.CanBack();

            // Evaluation-extension mode hides the serial-number link and uses its own info code
            // and texts. Activation mode shows the link and uses the activation info code.
            if (this.controller.IsExtendingEvaluation)
            {
                this.lblEnterSerialNumbersLink.Visible = false;
                this.lblObtainCodes.Text = ConstructEnterCodesDialogMessage(
                    Localizer.GetString("WizardEmbEnterCodes.lblObtainExtendEvaluationCodes"),
                    Constants.ExtendEvaluationCodeInfoCode);
                this.lblInvalidCode.Text = Localizer.GetString("WizardEmbEnterCodes.lblInvalidEvaluationExtensionCode");
                this.lblCodes.Text = Localizer.GetString("WizardEmbEnterCodes.lblEvaluationCodes");
            }
            else
            {
                this.lblEnterSerialNumbersLink.Visible = true;
                this.lblEnterSerialNumbersLink.Appearance.ForeColor = ControlUtils.NIHighlight;
                this.lblObtainCodes.Text = ConstructEnterCodesDialogMessage(
                    Localizer.GetString("WizardEmbEnterCodes.lblObtainActivationCodes"),
                    Constants.ActivateInfoCode);
                this.lblInvalidCode.Text = Localizer.GetString("WizardEmbEnterCodes.lblInvalidActivationCode");
                this.lblCodes.Text = Localizer.GetString("WizardEmbEnterCodes.lblActivationCodes");
            }
        }

        private void UpdateControlsOnCodeValidation(bool areCodesValid)
        {
            // Invalid input turns the text box border to the error color and reveals the panel
            // holding the error label.
            this.textCodes.Properties.Appearance.BorderColor = areCodesValid
                ? ControlUtils.BorderGray
                : ControlUtils.NIError;
            this.pnlLblInvalidActivationCode.Visible = !areCodesValid;
        }

        private void ShowPreviouslyEnteredCodes()
        {
            // An empty model leaves the current text untouched. Joining with ", " produces text
            // that ValidateCodes splits back into the same tokens.
            if (this.model.EnteredCodes.Any())
            {
                this.textCodes.Text = string.Join(", ", this.model.EnteredCodes);
            }
        }

        private void ShowWarningMessageIfNotConnectedToInternet()
        {
            // Raises the no-internet warning only when the controller reports no connection.
            if (!this.controller.IsConnectedToInternet)
            {
                this.controller.ShowWarning(WizardFrmMain.WarningLabelType.NoInternet);
            }
        }

        /// <summary>
        /// Builds the control tree between the paired BeginInit/SuspendLayout and
        /// EndInit/ResumeLayout calls. WinForms docks the most recently added child first, so the
        /// buttons take the bottom, the header the top, the obtain-codes panel sits above the
        /// buttons, and the text panel fills the rest. Upper-case character casing on textCodes
        /// means the code pattern always sees upper-case input.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.pnlLblInvalidActivationCode = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblInvalidCode = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.btnApplyCodes = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.btnBack = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.pnlHeader = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.pnlHeaderLeft = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblCodes = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.pnlObtainActivationCodes = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblObtainCodes = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.lblEnterSerialNumbersLink = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.textCodes = new NationalInstruments.LicenseManagement.UI.Controls.IxridexTextBox();
            this.pnlTextActivationCodes = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLblInvalidActivationCode)).BeginInit();
            this.pnlLblInvalidActivationCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyCodes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderLeft)).BeginInit();
            this.pnlHeaderLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlObtainActivationCodes)).BeginInit();
            this.pnlObtainActivationCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textCodes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTextActivationCodes)).BeginInit();
            this.pnlTextActivationCodes.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.pnlLblInvalidActivationCode);
            this.pnlButtons.Controls.Add(this.btnApplyCodes);
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 465);
            this.pnlButtons.MaximumSize = new System.Drawing.Size(950, 65);
            this.pnlButtons.MinimumSize = new System.Drawing.Size(950, 65);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(15);
            this.pnlButtons.Size = new System.Drawing.Size(950, 65);
            this.pnlButtons.TabIndex = 0;
            // 
            // pnlLblInvalidActivationCode
            // 
            this.pnlLblInvalidActivationCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlLblInvalidActivationCode.Controls.Add(this.lblInvalidCode);
            this.pnlLblInvalidActivationCode.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLblInvalidActivationCode.Location = new System.Drawing.Point(265, 15);
            this.pnlLblInvalidActivationCode.MaximumSize = new System.Drawing.Size(450, 35);
            this.pnlLblInvalidActivationCode.MinimumSize = new System.Drawing.Size(450, 35);
            this.pnlLblInvalidActivationCode.Name = "pnlLblInvalidActivationCode";
            this.pnlLblInvalidActivationCode.Padding = new System.Windows.Forms.Padding(0, 8, 10, 0);
            this.pnlLblInvalidActivationCode.Size = new System.Drawing.Size(450, 35);
            this.pnlLblInvalidActivationCode.TabIndex = 2;
            this.pnlLblInvalidActivationCode.Visible = false;
            // 
            // lblInvalidCode
            // 
            this.lblInvalidCode.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblInvalidCode.Appearance.Image = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.ErrorExclamationPoint_16;
            this.lblInvalidCode.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblInvalidCode.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.lblInvalidCode.Location = new System.Drawing.Point(251, 8);
            this.lblInvalidCode.Name = "lblInvalidCode";
            this.lblInvalidCode.ResourceLookupString = "Global.EmptyString";
            this.lblInvalidCode.Size = new System.Drawing.Size(189, 21);
            this.lblInvalidCode.TabIndex = 3;
            this.lblInvalidCode.Text = "lblInvalidActivationCode";
            // 
            // btnApplyCodes
            // 
            this.btnApplyCodes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnApplyCodes.Appearance.Options.UseBackColor = true;
            this.btnApplyCodes.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.btnApplyCodes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnApplyCodes.BtnMinimumSize = new System.Drawing.Size(220, 35);
            this.btnApplyCodes.BtnSize = new System.Drawing.Size(220, 35);
            this.btnApplyCodes.Disabled = false;
            this.btnApplyCodes.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnApplyCodes.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnApplyCodes.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnApplyCodes.DownTextColor = System.Drawing.Color.White;
            this.btnApplyCodes.FillColor = System.Drawing.Color.Transparent;
            this.btnApplyCodes.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnApplyCodes.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnApplyCodes.HoverTextColor = System.Drawing.Color.White;
            this.btnApplyCodes.Image = null;
            this.btnApplyCodes.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
            this.btnApplyCodes.Location = new System.Drawing.Point(715, 15);
            this.btnApplyCodes.MaximumSize = new System.Drawing.Size(450, 35);
            this.btnApplyCodes.MinimumSize = new System.Drawing.Size(220, 35);
            this.btnApplyCodes.Name = "btnApplyCodes";
            this.btnApplyCodes.ResourceLookupString = "WizardEmbEnterCodes.ApplyCodes";
            this.btnApplyCodes.Size = new System.Drawing.Size(220, 35);
            this.btnApplyCodes.TabIndex = 1;
            this.btnApplyCodes.TextColor = System.Drawing.Color.White;
            this.btnApplyCodes.Click += new System.EventHandler(this.BtnApplyCodes_Click);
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
            // pnlHeader
            // 
            this.pnlHeader.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeader.Appearance.Options.UseBackColor = true;
            this.pnlHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHeader.Controls.Add(this.pnlHeaderLeft);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(950, 66);
            this.pnlHeader.TabIndex = 0;
            // 
            // pnlHeaderLeft
            // 
            this.pnlHeaderLeft.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlHeaderLeft.Appearance.Options.UseBackColor = true;
            this.pnlHeaderLeft.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlHeaderLeft.Controls.Add(this.lblCodes);
            this.pnlHeaderLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeaderLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderLeft.Name = "pnlHeaderLeft";
            this.pnlHeaderLeft.Padding = new System.Windows.Forms.Padding(15, 15, 15, 5);
            this.pnlHeaderLeft.Size = new System.Drawing.Size(950, 66);
            this.pnlHeaderLeft.TabIndex = 0;
            // 
            // lblCodes
            // 
            this.lblCodes.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCodes.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblCodes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblCodes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblCodes.Location = new System.Drawing.Point(15, 40);
            this.lblCodes.Name = "lblCodes";
            this.lblCodes.ResourceLookupString = "Global.EmptyString";
            this.lblCodes.Size = new System.Drawing.Size(920, 21);
            this.lblCodes.TabIndex = 0;
            this.lblCodes.Text = "lblActivationCodes";
            // 
            // pnlObtainActivationCodes
            // 
            this.pnlObtainActivationCodes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlObtainActivationCodes.Appearance.Options.UseBackColor = true;
            this.pnlObtainActivationCodes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlObtainActivationCodes.Controls.Add(this.lblObtainCodes);
            this.pnlObtainActivationCodes.Controls.Add(this.lblEnterSerialNumbersLink);
            this.pnlObtainActivationCodes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlObtainActivationCodes.Location = new System.Drawing.Point(0, 266);
            this.pnlObtainActivationCodes.Name = "pnlObtainActivationCodes";
            this.pnlObtainActivationCodes.Padding = new System.Windows.Forms.Padding(15);
            this.pnlObtainActivationCodes.Size = new System.Drawing.Size(950, 199);
            this.pnlObtainActivationCodes.TabIndex = 0;
            // 
            // lblObtainCodes
            // 
            this.lblObtainCodes.AllowHtmlString = true;
            this.lblObtainCodes.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblObtainCodes.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblObtainCodes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblObtainCodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblObtainCodes.Location = new System.Drawing.Point(15, 44);
            this.lblObtainCodes.Name = "lblObtainCodes";
            this.lblObtainCodes.ResourceLookupString = "Global.EmptyString";
            this.lblObtainCodes.Size = new System.Drawing.Size(920, 21);
            this.lblObtainCodes.TabIndex = 0;
            this.lblObtainCodes.Text = "lblObtainActivationCodes";
            this.lblObtainCodes.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.LblObtainCodes_HyperlinkClick);
            // 
            // lblEnterSerialNumbersLink
            // 
            this.lblEnterSerialNumbersLink.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblEnterSerialNumbersLink.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblEnterSerialNumbersLink.AppearanceHovered.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Underline);
            this.lblEnterSerialNumbersLink.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblEnterSerialNumbersLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblEnterSerialNumbersLink.Location = new System.Drawing.Point(15, 15);
            this.lblEnterSerialNumbersLink.Name = "lblEnterSerialNumbersLink";
            this.lblEnterSerialNumbersLink.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.lblEnterSerialNumbersLink.ResourceLookupString = "WizardEmbEnterCodes.lblEnterSerialNumbersLink";
            this.lblEnterSerialNumbersLink.Size = new System.Drawing.Size(186, 29);
            this.lblEnterSerialNumbersLink.TabIndex = 1;
            this.lblEnterSerialNumbersLink.Text = "lblEnterSerialNumbersLink";
            this.lblEnterSerialNumbersLink.Click += new System.EventHandler(this.LblEnterSerialNumbersLink_Click);
            // 
            // textCodes
            // 
            this.textCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textCodes.Location = new System.Drawing.Point(15, 0);
            this.textCodes.Margin = new System.Windows.Forms.Padding(0);
            this.textCodes.Name = "textCodes";
            this.textCodes.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.textCodes.Properties.Appearance.Options.UseFont = true;
            this.textCodes.Properties.Appearance.Options.UseTextOptions = true;
            this.textCodes.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.textCodes.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.textCodes.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.textCodes.Properties.NullValuePrompt = "XXXX-XXXX-XXXX-XXXX-XXXX,";
            this.textCodes.Size = new System.Drawing.Size(920, 200);
            this.textCodes.TabIndex = 0;
            this.textCodes.TabStop = false;
            // 
            // pnlTextActivationCodes
            // 
            this.pnlTextActivationCodes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTextActivationCodes.Controls.Add(this.textCodes);
            this.pnlTextActivationCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTextActivationCodes.Location = new System.Drawing.Point(0, 66);
            this.pnlTextActivationCodes.Name = "pnlTextActivationCodes";
            this.pnlTextActivationCodes.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.pnlTextActivationCodes.Size = new System.Drawing.Size(950, 200);
            this.pnlTextActivationCodes.TabIndex = 1;
            // 
            // WizardEmbEnterCodes
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlTextActivationCodes);
            this.Controls.Add(this.pnlObtainActivationCodes);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.MaximumSize = new System.Drawing.Size(950, 530);
            this.MinimumSize = new System.Drawing.Size(950, 530);
            this.Name = "WizardEmbEnterCodes";
            this.Size = new System.Drawing.Size(950, 530);
            this.VisibleChanged += new System.EventHandler(this.WizardEmbEnterCodes_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlLblInvalidActivationCode)).EndInit();
            this.pnlLblInvalidActivationCode.ResumeLayout(false);
            this.pnlLblInvalidActivationCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnApplyCodes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderLeft)).EndInit();
            this.pnlHeaderLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlObtainActivationCodes)).EndInit();
            this.pnlObtainActivationCodes.ResumeLayout(false);
            this.pnlObtainActivationCodes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textCodes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTextActivationCodes)).EndInit();
            this.pnlTextActivationCodes.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
