/*
 * Hosts one wizard step where the user types activation codes or, when the controller is extending
 * an evaluation, evaluation extension codes. The constructor picks the labels and button text for
 * the current mode. Each validation pass splits the box's text into the controller's code list for
 * that mode and checks every code against a shared pattern, showing or hiding the error panel to
 * match. The Activate click validates with empty input treated as invalid and calls the
 * controller's ApplyCodes only when at least one code is held. The serial-number link is shown
 * each time the view becomes visible and is hidden on logout; Dispose removes the logout
 * subscription made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.EngineInterface.Types;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controls;
using Constants = NationalInstruments.LicenseManagement.Common.Constants;
using Logger = NationalInstruments.LicenseManagement.Engine.Logger;
using Localizer = NationalInstruments.LicenseManagement.UI.Common.Localizer;
using Resources = NationalInstruments.LicenseManagement.UI.Properties.Resources;

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    /// <summary>
    /// This control allows the user to enter activation codes (incl. evaluation extension codes)
    /// for resolving validation/activation requests.
    /// </summary>
    internal class WizardEmbActivationCodes : WizardEmbView
    {
        #region Fields
        private System.ComponentModel.IContainer components;
        private IxridexPanelControl pnlButtons;
        private IxridexSimpleButtonTransparent btnBack;
        private IxridexPanelControl pnlHeader;
        private IxridexPanelControl pnlHeaderLeft;
        private IxridexLabelControl lblActivationCodes;
        private IxridexPanelControl pnlObtainActivationCodes;
        private IxridexTextEdit textActivationCodes;
        private IxridexSimpleButtonTransparent btnActivate;
        private IxridexPanelControl pnlTextActivationCodes;
        private IxridexLabelControl lblObtainActivationCodes;
        private IxridexPanelControl pnlLblInvalidActivationCode;
        private IxridexLabelControl lblInvalidActivationCode;
        private IxridexLabelControl lblEnterSerialNumbersLink;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WizardEmbActivationCodes" /> class.
        /// </summary>
        /// <param name="controller">The wizard controller.</param>
        /// <param name="parent">The parent control.</param>
        public WizardEmbActivationCodes(WizardController controller, Control parent) : base(controller, parent)
        {
            InitializeComponent();

            // Paired with the removal in Dispose, so the controller stops calling this handler
            // once the view is disposed.
            Controller.UserAccountLogout += WizardEmbActivationCodes_UserAccountLogout;

            Localizer.LocalizeUserControl(this);
            // Runs with invalidateEmptyOrDefaultText left false, so an empty box or one still
            // holding its default text does not show the error panel when the view first appears.
            ValidateActivationCodes();

            textActivationCodes.ForeColor = ControlUtils.NIGrayCool36;
            lblInvalidActivationCode.ForeColor = ControlUtils.NIError;
            lblEnterSerialNumbersLink.Appearance.ForeColor = ControlUtils.NIHighlight;

            // Visibility
            btnBack.Visible = Controller.PreviousView != null;

            // Each branch formats the computer id into the instructions label and sets three more
            // texts, so both modes set the same four controls.
            if (Controller.IsExtendingEvaluation)
            {
                lblObtainActivationCodes.Text = Localizer.GetFormattedString("WizardEmbActivationCodes.lblObtainExtendEvaluationCodes",
                                                                             LicensingEngine.ComputerId);
                lblInvalidActivationCode.Text = Localizer.GetString("WizardEmbActivationCodes.lblInvalidEvaluationExtensionCode");
                lblActivationCodes.Text = Localizer.GetString("WizardEmbActivationCodes.lblEvaluationCodes");
                btnActivate.Text = Localizer.GetString("WizardGlobal.lblExtendEvaluation");

                if (Controller.EnteredExtendedEvaluationCodes.Any())
                {
                    textActivationCodes.Text = string.Join(", ", Controller.EnteredExtendedEvaluationCodes);
                }
            }
            else
            {
                lblObtainActivationCodes.Text = Localizer.GetFormattedString("WizardEmbActivationCodes.lblObtainActivationCodes",
                                                                             LicensingEngine.ComputerId);
                lblInvalidActivationCode.Text = Localizer.GetString("WizardEmbActivationCodes.lblInvalidActivationCode");
                lblActivationCodes.Text = Localizer.GetString("WizardEmbActivationCodes.lblActivationCodes");
                btnActivate.Text = Localizer.GetString("WizardGlobal.Activate");

                if (Controller.EnteredActivationCodes.Any())
                {
                    textActivationCodes.Text = string.Join(", ", Controller.EnteredActivationCodes);
                }
            }

            // The missing-connection warning is raised here only; VisibleChanged later refreshes
            // warnings through UpdateWarningLabel.
            if (!Controller.IsConnectedToInternet)
            {
                Controller.ShowWarningLabel(WizardFrmMain.WarningLabelType.NoInternet);
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Shows or hides the "Serial #s" link. The link is not present for extending evaluation,
        /// and not available without an internet connection or logged in user account.
        /// </summary>
        /// <param name="show">if set to <c>true</c>, shows the link.</param>
        public void ShowEnterSerialNumbersLink(bool show)
        {
            // Drawing is suspended around the toggle, so the control repaints once, when drawing
            // resumes.
            DrawingControl.SuspendDrawing(this);
            lblEnterSerialNumbersLink.Visible = show;
            DrawingControl.ResumeDrawing(this);
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Writes the parsed codes into the controller list for the current mode before checking
        /// them, so the controller holds what is in the box even when validation fails. Returns
        /// false if any code fails the pattern, or if the box is empty or at its default text and
        /// invalidateEmptyOrDefaultText is set.
        /// </summary>
        private bool ValidateActivationCodes(bool invalidateEmptyOrDefaultText = false)
        {
            bool valid = true;

            // Parse the text of the box into a collection of activation codes
            if (!string.IsNullOrWhiteSpace(textActivationCodes.Text) && textActivationCodes.Text != textActivationCodes.DefaultText)
            {
                // Commas and spaces both split, and RemoveEmptyEntries drops empty pieces. For
                // example "A1, B2,,C3" yields A1, B2 and C3.
                char[] deliminators = { ',', ' ' };
                if (Controller.IsExtendingEvaluation)
                {
                    Controller.EnteredExtendedEvaluationCodes =
                        textActivationCodes.Text.Split(deliminators, StringSplitOptions.RemoveEmptyEntries);
                }
                else
                {
                    Controller.EnteredActivationCodes = textActivationCodes.Text.Split(deliminators, StringSplitOptions.RemoveEmptyEntries);
                }
            }
            else
            {
                // If the textbox is empty or holds exactly the default text then clear the enterred codes
                if (Controller.IsExtendingEvaluation)
                {
                    // Clearing the list keeps the controller from holding codes that are no longer
                    // in the box.
                    Controller.EnteredExtendedEvaluationCodes = Enumerable.Empty<string>();
                }
                else
                {
                    Controller.EnteredActivationCodes = Enumerable.Empty<string>();
                }

                if (invalidateEmptyOrDefaultText)
                {
                    valid = false; // If the textbox is empty, we obviously want to invalidate it as it won't help the user
                }
            }

            // Validate all the activation codes
            IEnumerable<string> codes = Controller.IsExtendingEvaluation ? Controller.EnteredExtendedEvaluationCodes :
                                                                           Controller.EnteredActivationCodes;
            // Stops at the first code that fails. An empty list leaves valid as set above.
            foreach (string code in codes)
            {
                if (!Constants.ActivationCodeRegex.IsMatch(code))
                {
                    valid = false;
                    break;
                }
            }

            // The red border and the error panel always follow the same result.
            textActivationCodes.Properties.Appearance.BorderColor = valid ? ControlUtils.BorderGray : ControlUtils.NIError;
            pnlLblInvalidActivationCode.Visible = !valid;
            return valid;
        }

        #region Button event handlers
        /// <summary>
        /// Exceptions from navigation are logged and not rethrown, so a failed Back leaves the user
        /// on this view.
        /// </summary>
        private void BtnBack_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.Back();
            }
            catch (Exception exception)
            {
                Logger.LogException("Exception trying to go back from the Enter Activation Codes dialog. Details: {0}", exception);
            }
        }

        private void BtnActivate_Click(object sender, EventArgs e)
        {
            try
            {
                // With the flag true, clicking Activate on an empty or default box shows the error
                // instead of doing nothing silently.
                if (ValidateActivationCodes(invalidateEmptyOrDefaultText: true))
                {
                    // Validation can pass with no codes. For example, text ", ," is neither blank
                    // nor the default, splits to an empty list and matches nothing, so this check
                    // keeps ApplyCodes from running with nothing to apply.
                    if ((!Controller.IsExtendingEvaluation && Controller.EnteredActivationCodes.Any())
                        || (Controller.IsExtendingEvaluation && Controller.EnteredExtendedEvaluationCodes.Any()))
                    {
                        Controller.ApplyCodes();
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.LogException("Exception trying to Activate from the Enter Activation Codes dialog. Details: {0}", exception);
            }
        }
        #endregion Button event handlers

        #region Link event handlers
        private void LblEnterSerialNumbersLink_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the serial-number view through the controller; an exception is logged and
                // the user stays on this view.
                Controller.NewView(WizardController.View.EnterSerialNumbers, false);
            }
            catch (Exception exception)
            {
                Logger.LogException("Exception trying to link to the Enter Serial Numbers dialog from the Enter Activation Codes dialog. Details: {0}", exception);
            }
        }
        #endregion Link event handlers

        private void WizardEmbActivationCodes_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the view is hidden. Only showing it recomputes the
            // link from the current mode, connection and login state, so conditions that changed
            // while it was hidden are applied.
            if (Visible)
            {
                // Serial numbers only available if connected to internet and have a logged in user account. Can't use serial numbers for extending evaluation.
                ShowEnterSerialNumbersLink(!Controller.IsExtendingEvaluation && Controller.IsConnectedToInternet && Controller.UserInfo != null);
                Controller.UpdateWarningLabel(true);
            }
        }

        private void WizardEmbActivationCodes_UserAccountLogout(object sender, EventArgs e)
        {
            // A logout while hidden changes nothing here; the link is recomputed when the view is
            // next shown.
            if (Visible)
            {
                ShowEnterSerialNumbersLink(false);
                Controller.ShowWarningLabel(WizardFrmMain.WarningLabelType.UserNotLoggedIn);
            }
        }
        #endregion Private methods

        #region Misc methods
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Controller.UserAccountLogout -= WizardEmbActivationCodes_UserAccountLogout;

                // The null-conditional skips disposal when the container was never created.
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Docking runs from the last added control to the first: pnlButtons
        /// takes the bottom 65 pixels (y 465 to 530), pnlHeader the top 66, and
        /// pnlObtainActivationCodes the 199 above the buttons (y 266 to 465), leaving y 66 to 266
        /// for the text panel. The text box's DefaultText is the value that ValidateActivationCodes
        /// treats as empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new IxridexPanelControl();
            this.pnlLblInvalidActivationCode = new IxridexPanelControl();
            this.lblInvalidActivationCode = new IxridexLabelControl();
            this.btnActivate = new IxridexSimpleButtonTransparent();
            this.btnBack = new IxridexSimpleButtonTransparent();
            this.pnlHeader = new IxridexPanelControl();
            this.pnlHeaderLeft = new IxridexPanelControl();
            this.lblActivationCodes = new IxridexLabelControl();
            this.pnlObtainActivationCodes = new IxridexPanelControl();
            this.lblObtainActivationCodes = new IxridexLabelControl();
            this.lblEnterSerialNumbersLink = new IxridexLabelControl();
            this.textActivationCodes = new IxridexTextEdit();
            this.pnlTextActivationCodes = new IxridexPanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlLblInvalidActivationCode)).BeginInit();
            this.pnlLblInvalidActivationCode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnActivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderLeft)).BeginInit();
            this.pnlHeaderLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlObtainActivationCodes)).BeginInit();
            this.pnlObtainActivationCodes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textActivationCodes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTextActivationCodes)).BeginInit();
            this.pnlTextActivationCodes.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.pnlLblInvalidActivationCode);
            this.pnlButtons.Controls.Add(this.btnActivate);
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 465);
            this.pnlButtons.MaximumSize = new System.Drawing.Size(950, 65);
            this.pnlButtons.MinimumSize = new System.Drawing.Size(950, 65);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(15, 15, 15, 15);
            this.pnlButtons.Size = new System.Drawing.Size(950, 65);
            this.pnlButtons.TabIndex = 0;
            // 
            // pnlLblInvalidActivationCode
            // 
            this.pnlLblInvalidActivationCode.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlLblInvalidActivationCode.Controls.Add(this.lblInvalidActivationCode);
            this.pnlLblInvalidActivationCode.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlLblInvalidActivationCode.Location = new System.Drawing.Point(365, 15);
            this.pnlLblInvalidActivationCode.MaximumSize = new System.Drawing.Size(350, 35);
            this.pnlLblInvalidActivationCode.MinimumSize = new System.Drawing.Size(350, 35);
            this.pnlLblInvalidActivationCode.Name = "pnlLblInvalidActivationCode";
            this.pnlLblInvalidActivationCode.Padding = new System.Windows.Forms.Padding(0, 8, 10, 0);
            this.pnlLblInvalidActivationCode.Size = new System.Drawing.Size(350, 35);
            this.pnlLblInvalidActivationCode.TabIndex = 2;
            this.pnlLblInvalidActivationCode.Visible = false;
            // 
            // lblInvalidActivationCode
            // 
            this.lblInvalidActivationCode.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblInvalidActivationCode.Appearance.Image = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.ErrorExclamationPoint_16;
            this.lblInvalidActivationCode.Dock = System.Windows.Forms.DockStyle.Right;
            this.lblInvalidActivationCode.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.RightCenter;
            this.lblInvalidActivationCode.Location = new System.Drawing.Point(151, 8);
            this.lblInvalidActivationCode.Name = "lblInvalidActivationCode";
            this.lblInvalidActivationCode.Size = new System.Drawing.Size(189, 21);
            this.lblInvalidActivationCode.TabIndex = 3;
            this.lblInvalidActivationCode.Text = "lblInvalidActivationCode";
            // 
            // btnActivate
            // 
            this.btnActivate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.btnActivate.Appearance.Options.UseBackColor = true;
            this.btnActivate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.btnActivate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnActivate.BtnMinimumSize = new System.Drawing.Size(220, 35);
            this.btnActivate.BtnSize = new System.Drawing.Size(220, 35);
            this.btnActivate.Disabled = false;
            this.btnActivate.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnActivate.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnActivate.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnActivate.DownTextColor = System.Drawing.Color.White;
            this.btnActivate.FillColor = System.Drawing.Color.Transparent;
            this.btnActivate.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.btnActivate.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.btnActivate.HoverTextColor = System.Drawing.Color.White;
            this.btnActivate.Image = null;
            this.btnActivate.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.None;
            this.btnActivate.Location = new System.Drawing.Point(715, 15);
            this.btnActivate.MaximumSize = new System.Drawing.Size(450, 35);
            this.btnActivate.MinimumSize = new System.Drawing.Size(220, 35);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.ResourceLookupString = "WizardGlobal.Activate";
            this.btnActivate.Size = new System.Drawing.Size(220, 35);
            this.btnActivate.TabIndex = 1;
            this.btnActivate.TextColor = System.Drawing.Color.White;
            this.btnActivate.Click += new System.EventHandler(this.BtnActivate_Click);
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
            this.pnlHeaderLeft.Controls.Add(this.lblActivationCodes);
            this.pnlHeaderLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeaderLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderLeft.Name = "pnlHeaderLeft";
            this.pnlHeaderLeft.Padding = new System.Windows.Forms.Padding(15, 15, 15, 5);
            this.pnlHeaderLeft.Size = new System.Drawing.Size(950, 66);
            this.pnlHeaderLeft.TabIndex = 0;
            // 
            // lblActivationCodes
            // 
            this.lblActivationCodes.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblActivationCodes.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblActivationCodes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblActivationCodes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lblActivationCodes.Location = new System.Drawing.Point(15, 40);
            this.lblActivationCodes.Name = "lblActivationCodes";
            this.lblActivationCodes.Size = new System.Drawing.Size(920, 21);
            this.lblActivationCodes.TabIndex = 0;
            this.lblActivationCodes.Text = "lblActivationCodes";
            // 
            // pnlObtainActivationCodes
            // 
            this.pnlObtainActivationCodes.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlObtainActivationCodes.Appearance.Options.UseBackColor = true;
            this.pnlObtainActivationCodes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlObtainActivationCodes.Controls.Add(this.lblObtainActivationCodes);
            this.pnlObtainActivationCodes.Controls.Add(this.lblEnterSerialNumbersLink);
            this.pnlObtainActivationCodes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlObtainActivationCodes.Location = new System.Drawing.Point(0, 266);
            this.pnlObtainActivationCodes.Name = "pnlObtainActivationCodes";
            this.pnlObtainActivationCodes.Padding = new System.Windows.Forms.Padding(15, 15, 15, 15);
            this.pnlObtainActivationCodes.Size = new System.Drawing.Size(950, 199);
            this.pnlObtainActivationCodes.TabIndex = 0;
            // 
            // lblObtainActivationCodes
            // 
            this.lblObtainActivationCodes.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.lblObtainActivationCodes.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblObtainActivationCodes.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblObtainActivationCodes.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblObtainActivationCodes.Location = new System.Drawing.Point(15, 44);
            this.lblObtainActivationCodes.Name = "lblObtainActivationCodes";
            this.lblObtainActivationCodes.ResourceLookupString = "Global.EmptyString";
            this.lblObtainActivationCodes.Size = new System.Drawing.Size(920, 21);
            this.lblObtainActivationCodes.TabIndex = 0;
            this.lblObtainActivationCodes.Text = "lblObtainActivationCodes";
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
            this.lblEnterSerialNumbersLink.ResourceLookupString = "WizardEmbActivationCodes.lblEnterSerialNumbersLink";
            this.lblEnterSerialNumbersLink.Size = new System.Drawing.Size(186, 29);
            this.lblEnterSerialNumbersLink.TabIndex = 1;
            this.lblEnterSerialNumbersLink.Text = "lblEnterSerialNumbersLink";
            this.lblEnterSerialNumbersLink.Click += new System.EventHandler(this.LblEnterSerialNumbersLink_Click);
            // 
            // textActivationCodes
            // 
            this.textActivationCodes.DefaultText = "XXXX-XXXX-XXXX-XXXX-XXXX,";
            this.textActivationCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textActivationCodes.EditValue = "XXXX-XXXX-XXXX-XXXX-XXXX,";
            this.textActivationCodes.GotFocusClearsDefaultText = true;
            this.textActivationCodes.Location = new System.Drawing.Point(15, 0);
            this.textActivationCodes.LostFocusResetsDefaultText = true;
            this.textActivationCodes.Margin = new System.Windows.Forms.Padding(0);
            this.textActivationCodes.Name = "textActivationCodes";
            this.textActivationCodes.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.textActivationCodes.Properties.Appearance.Options.UseFont = true;
            this.textActivationCodes.Properties.Appearance.Options.UseTextOptions = true;
            this.textActivationCodes.Properties.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.textActivationCodes.Properties.AutoHeight = false;
            this.textActivationCodes.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.textActivationCodes.Size = new System.Drawing.Size(920, 200);
            this.textActivationCodes.TabIndex = 0;
            this.textActivationCodes.TabStop = false;
            // 
            // pnlTextActivationCodes
            // 
            this.pnlTextActivationCodes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlTextActivationCodes.Controls.Add(this.textActivationCodes);
            this.pnlTextActivationCodes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTextActivationCodes.Location = new System.Drawing.Point(0, 66);
            this.pnlTextActivationCodes.Name = "pnlTextActivationCodes";
            this.pnlTextActivationCodes.Padding = new System.Windows.Forms.Padding(15, 0, 15, 0);
            this.pnlTextActivationCodes.Size = new System.Drawing.Size(950, 200);
            this.pnlTextActivationCodes.TabIndex = 1;
            // 
            // WizardEmbActivationCodes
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
            this.Name = "WizardEmbActivationCodes";
            this.Size = new System.Drawing.Size(950, 530);
            this.VisibleChanged += new System.EventHandler(this.WizardEmbActivationCodes_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlLblInvalidActivationCode)).EndInit();
            this.pnlLblInvalidActivationCode.ResumeLayout(false);
            this.pnlLblInvalidActivationCode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnActivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeaderLeft)).EndInit();
            this.pnlHeaderLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlObtainActivationCodes)).EndInit();
            this.pnlObtainActivationCodes.ResumeLayout(false);
            this.pnlObtainActivationCodes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textActivationCodes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlTextActivationCodes)).EndInit();
            this.pnlTextActivationCodes.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Misc methods
    }
}
