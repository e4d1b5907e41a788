/*
 * Shows the per-license outcome of an activation or evaluation-extension run as a wizard page, and
 * decides which navigation buttons to offer. The constructor reads the model's license infos and
 * the controller's mode flags once to set the header text and which of Back, Try Again, Close,
 * Launch and Next are visible, then hands the infos to the list frame through FillList. Enabled
 * states are recomputed each time the page becomes visible and when the controller raises a
 * logout. Each button click forwards to the controller and logs any exception rather than letting
 * it leave the UI handler.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controller;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Model;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    internal class WizardEmbActivationResults : WizardEmbView
    {
        /// <summary>
        /// Results shown on this page; the constructor, FillList, the retry handler and the
        /// visibility handler all read it.
        /// </summary>
        private IActivationResultsModel model;
        private IContainer components;
        private IxridexPanelControl pnlButtons;
        private IxridexSimpleButtonTransparent btnBack;
        private IxridexSimpleButtonTransparent btnLaunch;
        private IxridexPanelControl pnlHeader;
        private IxridexPanelControl pnlHeaderLeft;
        private IxridexLabelControl lblActivationResults;
        private IxridexPanelControl pnlHeaderRight;
        private IxridexLabelControl lblResult;
        private IxridexPanelControl pnlListFooter;
        private IxridexPanelControl pnlListLinks;
        private IxridexPanelControl pnlListButtons;
        private IxridexSimpleButtonTransparent btnTryAgain;
        private IxridexWizardListFrame pnlListFrame;
        private IxridexSimpleButtonTransparent btnClose;
        private IxridexSimpleButtonTransparent btnNext;

        public WizardEmbActivationResults(
            IActivationResultsModel model,
            IWizardController controller,
            Control parent) : base(null, controller, parent)
        {
            this.model = model;
            InitializeComponent();
            // This subscription is removed in Dispose; without that, the controller would keep a
            // reference to this page and call it after it is gone.
            this.Controller.UserAccountLogout += WizardEmbActivationResults_UserAccountLogout;

            Localizer.LocalizeUserControl(this);
            btnBack.Visible = Controller.CanBack();
            if (Controller.IsExtendingEvaluation)
            {
                lblActivationResults.Text = Localizer.GetString("WizardEmbActivationResults.lblExtendEvaluationResults");
            }
            else
            {
                lblActivationResults.Text = Localizer.GetString("WizardEmbActivationResults.lblActivationResults");
            }

            if (this.model.WizardLicenseInfos.Any())
            {
                // Back is disabled only when every entry succeeded; the VisibleChanged handler
                // applies the same rule again whenever the page is shown.
                if (this.model.WizardLicenseInfos.All(licenseInfo => licenseInfo.PackageActivationResultStatus == PackageActivationResultStatus.Success))
                {
                    this.btnBack.Disabled = true;
                }

                // Try Again shows when at least one entry failed or could not reach the server,
                // e.g. statuses Success and CannotContactServer make it visible.
                this.btnTryAgain.Visible = this.model.WizardLicenseInfos.Any(wizardLicenseInfo => wizardLicenseInfo.PackageActivationResultStatus == PackageActivationResultStatus.Fail ||
                                                                                                  wizardLicenseInfo.PackageActivationResultStatus == PackageActivationResultStatus.CannotContactServer);
                if (this.model.WizardMode == WizardMode.Activation)
                {
                    // In activation mode Close appears only when the product cannot be launched;
                    // otherwise Launch appears for an evaluation extension and Next for a normal
                    // activation, e.g. not extending with canLaunch true gives Next only.
                    bool canLaunchProduct = Controller.CanLaunchProduct();
                    btnClose.Visible = !canLaunchProduct;
                    btnLaunch.Visible = this.Controller.IsExtendingEvaluation && canLaunchProduct;
                    btnNext.Visible = !this.Controller.IsExtendingEvaluation && canLaunchProduct;
                }
                else if (this.model.WizardMode == WizardMode.MigrationOnly)
                {
                    btnClose.Visible = true;
                    btnLaunch.Visible = false;
                    btnNext.Visible = false;
                }
                else
                {
                    // In the remaining modes one success is enough to offer Next instead of Close.
                    bool activationSuccessfull = this.model.WizardLicenseInfos.Any(wizardInfo => wizardInfo.PackageActivationResultStatus == PackageActivationResultStatus.Success);
                    btnClose.Visible = !activationSuccessfull;
                    btnLaunch.Visible = false;
                    btnNext.Visible = activationSuccessfull;
                }
            }
            else
            {
                // With no license infos, Close is the only exit offered.
                this.btnTryAgain.Visible = false;
                this.btnLaunch.Visible = false;
                this.btnNext.Visible = false;
                this.btnClose.Visible = true;
            }

            // The first fill never marks empty serial numbers as invalid.
            FillList(false);
        }

        public override string HelpDialogKeyword
        {
            get
            {
                if (Controller.IsExtendingEvaluation == false)
                {
                    return "activating.html";
                }

                return "eval.html";
            }
        }

        /// <summary>
        /// Drawing is suspended while the frame repopulates so it is not repainted entry by entry;
        /// the invalidate flag reaches only the activation list, because the evaluation list always
        /// passes false.
        /// </summary>
        private void FillList(bool invalidateEmptySerialNumbers)
        {
            this.Cursor = Cursors.WaitCursor;
            DrawingControl.SuspendDrawing(this);
            if (Controller.IsExtendingEvaluation)
            {
                pnlListFrame.FillWithEntries(model.WizardLicenseInfos, IxridexWizardListFrame.ListType.ExtendedEvaluationResults, false);
            }
            else
            {
                pnlListFrame.FillWithEntries(model.WizardLicenseInfos, IxridexWizardListFrame.ListType.ActivationResults, invalidateEmptySerialNumbers);
            }

            DrawingControl.ResumeDrawing(this);
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Each click handler catches and logs every exception, so a controller failure leaves the
        /// page open instead of crashing the event loop.
        /// </summary>
        private void BtnBack_Click(object sender, EventArgs e)
        {
            try
            {
                this.Controller.OnBack();
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to go back from the Activation Results dialog. Details: {0}", ex);
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.OnClose();
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to Close from the Activation Results dialog. Details: {0}", ex);
            }
        }

        private void BtnLaunch_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Controller.OnLaunch();
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to Launch from the Activation Results dialog. Details: {0}", ex);
            }
        }

        /// <summary>
        /// Because the handler is async void, the try block is the only place that can catch
        /// failures from the awaited retry.
        /// </summary>
        private async void BtnTryAgain_Click(object sender, EventArgs e)
        {
            this.Focus();
            try
            {
                // Retry runs only when the serial numbers pass AreSerialNumbersValid; otherwise
                // the list is refilled, and entries are flagged only when every serial is blank,
                // e.g. two empty serials give FillList(true), but one empty and one malformed give
                // FillList(false).
                if (model.WizardLicenseInfos.Select(info => info.PackageActivationRequest.SerialNumber).AreSerialNumbersValid())
                {
                    await Controller.OnTryAgainActivate();
                }
                else
                {
                    FillList(model.WizardLicenseInfos.All(wizardLicenseInfo => string.IsNullOrWhiteSpace(wizardLicenseInfo.PackageActivationRequest.SerialNumber)));
                }
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to Retry activation from the Activation Results dialog. Details: {0}", ex);
            }
        }

        private void BtnNext_Click(object sender, EventArgs e)
        {
            try
            {
                this.Controller.OnRegistration();
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to go to Next dialog from the Activation Results dialog. Details: {0}", ex);
            }
        }

        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Logout", Justification = "We prefer Logout")]
        private void WizardEmbActivationResults_UserAccountLogout(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                this.btnTryAgain.Disabled = true;
                this.btnBack.Disabled = !this.btnBack.Disabled && this.Controller.PreviousView is WizardEmbEnterSerialNumbers;
            }
        }

        /// <summary>
        /// Whenever the page is shown, Try Again is enabled only while a user is logged in, and
        /// Back is disabled when all entries succeeded or when the user is logged out and came from
        /// the serial number page, e.g. logged out with one failure after serial entry disables
        /// both.
        /// </summary>
        private void WizardEmbActivationResults_VisibleChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                bool loggedIn = Controller.UserLoggedIn;
                this.btnTryAgain.Disabled = !loggedIn;
                this.btnBack.Disabled = this.model.WizardLicenseInfos.All(licenseInfo => licenseInfo.PackageActivationResultStatus == PackageActivationResultStatus.Success) ||
                                        (!loggedIn && this.Controller.PreviousView is WizardEmbEnterSerialNumbers);
            }
        }

        /// <summary>
        /// Detaching from the controller event here pairs with the subscription made in the
        /// constructor.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Controller.UserAccountLogout -= WizardEmbActivationResults_UserAccountLogout;
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a fixed 950 by 530 layout: the header docks at the top, the button bar at the
        /// bottom, the list footer holding Try Again sits above the bar, and the list frame fills
        /// the rest. Next, Launch and Try Again start hidden until the constructor sets their
        /// visibility.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new IxridexPanelControl();
            this.btnNext = new IxridexSimpleButtonTransparent();
            this.btnLaunch = new IxridexSimpleButtonTransparent();
            this.btnClose = new IxridexSimpleButtonTransparent();
            this.btnBack = new IxridexSimpleButtonTransparent();
            this.pnlHeader = new IxridexPanelControl();
            this.pnlHeaderLeft = new IxridexPanelControl();
            this.lblActivationResults = new IxridexLabelControl();
            this.pnlHeaderRight = new IxridexPanelControl();
            this.lblResult = new IxridexLabelControl();
            this.pnlListFooter = new IxridexPanelControl();
            this.pnlListButtons = new IxridexPanelControl();
            this.btnTryAgain = new IxridexSimpleButtonTransparent();
            this.pnlListLinks = new IxridexPanelControl();
            this.pnlListFrame = new IxridexWizardListFrame();
            ((ISupportInitialize)this.pnlButtons).BeginInit();
            this.pnlButtons.SuspendLayout();
            ((ISupportInitialize)this.btnNext).BeginInit();
            ((ISupportInitialize)this.btnLaunch).BeginInit();
            ((ISupportInitialize)this.btnClose).BeginInit();
            ((ISupportInitialize)this.btnBack).BeginInit();
            ((ISupportInitialize)this.pnlHeader).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((ISupportInitialize)this.pnlHeaderLeft).BeginInit();
            this.pnlHeaderLeft.SuspendLayout();
            ((ISupportInitialize)this.pnlHeaderRight).BeginInit();
            this.pnlHeaderRight.SuspendLayout();
            ((ISupportInitialize)this.pnlListFooter).BeginInit();
            this.pnlListFooter.SuspendLayout();
            ((ISupportInitialize)this.pnlListButtons).BeginInit();
            this.pnlListButtons.SuspendLayout();
            ((ISupportInitialize)this.btnTryAgain).BeginInit();
            ((ISupportInitialize)this.pnlListLinks).BeginInit();
            ((ISupportInitialize)this.pnlListFrame).BeginInit();
            this.SuspendLayout();
            //
            // pnlButtons
            //
            this.pnlButtons.BorderStyle = BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.btnNext);
            this.pnlButtons.Controls.Add(this.btnLaunch);
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Controls.Add(this.btnBack);
            this.pnlButtons.Dock = DockStyle.Bottom;
            this.pnlButtons.Location = new Point(0, 465);
            this.pnlButtons.MaximumSize = new Size(950, 65);
            this.pnlButtons.MinimumSize = new Size(950, 65);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new Padding(15);
            this.pnlButtons.Size = new Size(950, 65);
            this.pnlButtons.TabIndex = 0;
            //
            // btnNext
            //
            this.btnNext.Appearance.BackColor = Color.Transparent;
            this.btnNext.Appearance.Options.UseBackColor = true;
            this.btnNext.BorderColor = Color.FromArgb(199, 204, 209);
            this.btnNext.BorderStyle = BorderStyles.NoBorder;
            this.btnNext.BtnMinimumSize = new Size(220, 35);
            this.btnNext.BtnSize = new Size(220, 35);
            this.btnNext.Disabled = false;
            this.btnNext.Dock = DockStyle.Right;
            this.btnNext.DownBorderColor = Color.FromArgb(67, 134, 185);
            this.btnNext.DownFillColor = Color.FromArgb(67, 134, 185);
            this.btnNext.DownTextColor = Color.White;
            this.btnNext.FillColor = Color.Transparent;
            this.btnNext.HoverBorderColor = Color.FromArgb(67, 134, 185);
            this.btnNext.HoverFillColor = Color.FromArgb(128, 0, 0, 0);
            this.btnNext.HoverTextColor = Color.White;
            this.btnNext.Image = null;
            this.btnNext.ImageAlignToText = ImageAlignToText.None;
            this.btnNext.Location = new Point(280, 15);
            this.btnNext.MaximumSize = new Size(450, 35);
            this.btnNext.MinimumSize = new Size(220, 35);
            this.btnNext.Name = "btnNext";
            this.btnNext.ResourceLookupString = "WizardGlobal.Next";
            this.btnNext.Size = new Size(220, 35);
            this.btnNext.TabIndex = 2;
            this.btnNext.TextColor = Color.White;
            this.btnNext.Visible = false;
            this.btnNext.Click += new EventHandler(this.BtnNext_Click);
            //
            // btnLaunch
            //
            this.btnLaunch.Appearance.BackColor = Color.Transparent;
            this.btnLaunch.Appearance.Options.UseBackColor = true;
            this.btnLaunch.BorderColor = Color.FromArgb(199, 204, 209);
            this.btnLaunch.BorderStyle = BorderStyles.NoBorder;
            this.btnLaunch.BtnMinimumSize = new Size(215, 35);
            this.btnLaunch.BtnSize = new Size(215, 35);
            this.btnLaunch.Disabled = false;
            this.btnLaunch.Dock = DockStyle.Right;
            this.btnLaunch.DownBorderColor = Color.FromArgb(67, 134, 185);
            this.btnLaunch.DownFillColor = Color.FromArgb(67, 134, 185);
            this.btnLaunch.DownTextColor = Color.White;
            this.btnLaunch.FillColor = Color.Transparent;
            this.btnLaunch.HoverBorderColor = Color.FromArgb(67, 134, 185);
            this.btnLaunch.HoverFillColor = Color.FromArgb(128, 0, 0, 0);
            this.btnLaunch.HoverTextColor = Color.White;
            this.btnLaunch.Image = null;
            this.btnLaunch.ImageAlignToText = ImageAlignToText.None;
            this.btnLaunch.Location = new Point(500, 15);
            this.btnLaunch.MaximumSize = new Size(400, 35);
            this.btnLaunch.MinimumSize = new Size(215, 35);
            this.btnLaunch.Name = "btnLaunch";
            this.btnLaunch.ResourceLookupString = "WizardGlobal.Launch";
            this.btnLaunch.Size = new Size(215, 35);
            this.btnLaunch.TabIndex = 0;
            this.btnLaunch.TextColor = Color.White;
            this.btnLaunch.Visible = false;
            this.btnLaunch.Click += new EventHandler(this.BtnLaunch_Click);
            //
            // btnClose
            //
            this.btnClose.Appearance.BackColor = Color.Transparent;
            this.btnClose.Appearance.Options.UseBackColor = true;
            this.btnClose.BorderColor = Color.FromArgb(199, 204, 209);
            this.btnClose.BorderStyle = BorderStyles.NoBorder;
            this.btnClose.BtnMinimumSize = new Size(220, 35);
            this.btnClose.BtnSize = new Size(220, 35);
            this.btnClose.Disabled = false;
            this.btnClose.Dock = DockStyle.Right;
            this.btnClose.DownBorderColor = Color.FromArgb(67, 134, 185);
            this.btnClose.DownFillColor = Color.FromArgb(67, 134, 185);
            this.btnClose.DownTextColor = Color.White;
            this.btnClose.FillColor = Color.Transparent;
            this.btnClose.HoverBorderColor = Color.FromArgb(67, 134, 185);
            this.btnClose.HoverFillColor = Color.FromArgb(128, 0, 0, 0);
            this.btnClose.HoverTextColor = Color.White;
            this.btnClose.Image = null;
            this.btnClose.ImageAlignToText = ImageAlignToText.None;
            this.btnClose.Location = new Point(715, 15);
            this.btnClose.MaximumSize = new Size(450, 35);
            this.btnClose.MinimumSize = new Size(220, 35);
            this.btnClose.Name = "btnClose";
            this.btnClose.ResourceLookupString = "Global.Close";
            this.btnClose.Size = new Size(220, 35);
            this.btnClose.TabIndex = 1;
            this.btnClose.TextColor = Color.White;
            this.btnClose.Click += new EventHandler(this.BtnClose_Click);
            //
            // btnBack
            //
            this.btnBack.Appearance.BackColor = Color.Transparent;
            this.btnBack.Appearance.Options.UseBackColor = true;
            this.btnBack.BorderColor = Color.FromArgb(199, 204, 209);
            this.btnBack.BorderStyle = BorderStyles.NoBorder;
            this.btnBack.BtnMinimumSize = new Size(215, 35);
            this.btnBack.BtnSize = new Size(215, 35);
            this.btnBack.Disabled = false;
            this.btnBack.Dock = DockStyle.Left;
            this.btnBack.DownBorderColor = Color.FromArgb(67, 134, 185);
            this.btnBack.DownFillColor = Color.FromArgb(67, 134, 185);
            this.btnBack.DownTextColor = Color.White;
            this.btnBack.FillColor = Color.Transparent;
            this.btnBack.HoverBorderColor = Color.FromArgb(67, 134, 185);
            this.btnBack.HoverFillColor = Color.FromArgb(128, 0, 0, 0);
            this.btnBack.HoverTextColor = Color.White;
            this.btnBack.Image = null;
            this.btnBack.ImageAlignToText = ImageAlignToText.None;
            this.btnBack.Location = new Point(15, 15);
            this.btnBack.MaximumSize = new Size(400, 35);
            this.btnBack.MinimumSize = new Size(215, 35);
            this.btnBack.Name = "btnBack";
            this.btnBack.ResourceLookupString = "WizardGlobal.Back";
            this.btnBack.Size = new Size(215, 35);
            this.btnBack.TabIndex = 0;
            this.btnBack.TextColor = Color.White;
            this.btnBack.Click += new EventHandler(this.BtnBack_Click);
            //
            // pnlHeader
            //
            this.pnlHeader.Appearance.BackColor = Color.Transparent;
            this.pnlHeader.Appearance.Options.UseBackColor = true;
            this.pnlHeader.BorderStyle = BorderStyles.NoBorder;
            this.pnlHeader.Controls.Add(this.pnlHeaderLeft);
            this.pnlHeader.Controls.Add(this.pnlHeaderRight);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(950, 66);
            this.pnlHeader.TabIndex = 0;
            //
            // pnlHeaderLeft
            //
            this.pnlHeaderLeft.Appearance.BackColor = Color.Transparent;
            this.pnlHeaderLeft.Appearance.Options.UseBackColor = true;
            this.pnlHeaderLeft.BorderStyle = BorderStyles.NoBorder;
            this.pnlHeaderLeft.Controls.Add(this.lblActivationResults);
            this.pnlHeaderLeft.Dock = DockStyle.Fill;
            this.pnlHeaderLeft.Location = new Point(0, 0);
            this.pnlHeaderLeft.Name = "pnlHeaderLeft";
            this.pnlHeaderLeft.Padding = new Padding(15, 15, 15, 5);
            this.pnlHeaderLeft.Size = new Size(647, 66);
            this.pnlHeaderLeft.TabIndex = 0;
            //
            // lblActivationResults
            //
            this.lblActivationResults.Appearance.Font = new Font("Segoe UI Semibold", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblActivationResults.Appearance.ForeColor = Color.White;
            this.lblActivationResults.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblActivationResults.Dock = DockStyle.Bottom;
            this.lblActivationResults.Location = new Point(15, 40);
            this.lblActivationResults.Name = "lblActivationResults";
            this.lblActivationResults.Size = new Size(617, 21);
            this.lblActivationResults.TabIndex = 0;
            this.lblActivationResults.Text = "lblActivationResults";
            //
            // pnlHeaderRight
            //
            this.pnlHeaderRight.Appearance.BackColor = Color.Transparent;
            this.pnlHeaderRight.Appearance.Options.UseBackColor = true;
            this.pnlHeaderRight.BorderStyle = BorderStyles.NoBorder;
            this.pnlHeaderRight.Controls.Add(this.lblResult);
            this.pnlHeaderRight.Dock = DockStyle.Right;
            this.pnlHeaderRight.Location = new Point(647, 0);
            this.pnlHeaderRight.Name = "pnlHeaderRight";
            this.pnlHeaderRight.Padding = new Padding(25, 15, 15, 5);
            this.pnlHeaderRight.Size = new Size(303, 66);
            this.pnlHeaderRight.TabIndex = 0;
            //
            // lblResult
            //
            this.lblResult.Appearance.Font = new Font("Segoe UI", 12F);
            this.lblResult.Appearance.ForeColor = Color.White;
            this.lblResult.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            this.lblResult.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lblResult.Location = new Point(0, 40);
            this.lblResult.Margin = new Padding(0);
            this.lblResult.Name = "lblResult";
            this.lblResult.ResourceLookupString = "WizardEmbActivationResults.lblResult";
            this.lblResult.Size = new Size(60, 21);
            this.lblResult.TabIndex = 0;
            this.lblResult.Text = "lblResult";
            //
            // pnlListFooter
            //
            this.pnlListFooter.Appearance.BackColor = Color.Transparent;
            this.pnlListFooter.Appearance.Options.UseBackColor = true;
            this.pnlListFooter.BorderStyle = BorderStyles.NoBorder;
            this.pnlListFooter.Controls.Add(this.pnlListButtons);
            this.pnlListFooter.Controls.Add(this.pnlListLinks);
            this.pnlListFooter.Dock = DockStyle.Bottom;
            this.pnlListFooter.Location = new Point(0, 400);
            this.pnlListFooter.Name = "pnlListFooter";
            this.pnlListFooter.Size = new Size(950, 65);
            this.pnlListFooter.TabIndex = 0;
            //
            // pnlListButtons
            //
            this.pnlListButtons.Appearance.BackColor = Color.Transparent;
            this.pnlListButtons.Appearance.Options.UseBackColor = true;
            this.pnlListButtons.BorderStyle = BorderStyles.NoBorder;
            this.pnlListButtons.Controls.Add(this.btnTryAgain);
            this.pnlListButtons.Dock = DockStyle.Right;
            this.pnlListButtons.Location = new Point(613, 0);
            this.pnlListButtons.MinimumSize = new Size(160, 65);
            this.pnlListButtons.Name = "pnlListButtons";
            this.pnlListButtons.Padding = new Padding(15);
            this.pnlListButtons.Size = new Size(337, 65);
            this.pnlListButtons.TabIndex = 0;
            //
            // btnTryAgain
            //
            this.btnTryAgain.Appearance.BackColor = Color.Transparent;
            this.btnTryAgain.Appearance.Options.UseBackColor = true;
            this.btnTryAgain.BorderColor = Color.FromArgb(199, 204, 209);
            this.btnTryAgain.BorderStyle = BorderStyles.NoBorder;
            this.btnTryAgain.BtnMinimumSize = new Size(125, 35);
            this.btnTryAgain.BtnSize = new Size(125, 35);
            this.btnTryAgain.Disabled = false;
            this.btnTryAgain.Dock = DockStyle.Right;
            this.btnTryAgain.DownBorderColor = Color.FromArgb(67, 134, 185);
            this.btnTryAgain.DownFillColor = Color.FromArgb(67, 134, 185);
            this.btnTryAgain.DownTextColor = Color.White;
            this.btnTryAgain.FillColor = Color.Transparent;
            this.btnTryAgain.HoverBorderColor = Color.FromArgb(67, 134, 185);
            this.btnTryAgain.HoverFillColor = Color.FromArgb(128, 0, 0, 0);
            this.btnTryAgain.HoverTextColor = Color.White;
            this.btnTryAgain.Image = null;
            this.btnTryAgain.ImageAlignToText = ImageAlignToText.None;
            this.btnTryAgain.Location = new Point(197, 15);
            this.btnTryAgain.MaximumSize = new Size(400, 35);
            this.btnTryAgain.MinimumSize = new Size(125, 35);
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.ResourceLookupString = "WizardGlobal.TryAgain";
            this.btnTryAgain.Size = new Size(125, 35);
            this.btnTryAgain.TabIndex = 0;
            this.btnTryAgain.TextColor = Color.White;
            this.btnTryAgain.Visible = false;
            this.btnTryAgain.Click += new EventHandler(this.BtnTryAgain_Click);
            //
            // pnlListLinks
            //
            this.pnlListLinks.Appearance.BackColor = Color.Transparent;
            this.pnlListLinks.Appearance.Options.UseBackColor = true;
            this.pnlListLinks.BorderStyle = BorderStyles.NoBorder;
            this.pnlListLinks.Dock = DockStyle.Left;
            this.pnlListLinks.Location = new Point(0, 0);
            this.pnlListLinks.Name = "pnlListLinks";
            this.pnlListLinks.Padding = new Padding(15, 10, 15, 10);
            this.pnlListLinks.Size = new Size(614, 65);
            this.pnlListLinks.TabIndex = 0;
            //
            // pnlListFrame
            //
            this.pnlListFrame.Appearance.BackColor = Color.Transparent;
            this.pnlListFrame.Appearance.Options.UseBackColor = true;
            this.pnlListFrame.BorderColor = Color.FromArgb(214, 214, 214);
            this.pnlListFrame.BorderStyle = BorderStyles.NoBorder;
            this.pnlListFrame.Dock = DockStyle.Fill;
            this.pnlListFrame.Location = new Point(0, 66);
            this.pnlListFrame.Margin = new Padding(0);
            this.pnlListFrame.Name = "pnlListFrame";
            this.pnlListFrame.Padding = new Padding(15, 0, 15, 0);
            this.pnlListFrame.Size = new Size(950, 334);
            this.pnlListFrame.TabIndex = 0;
            //
            // WizardEmbActivationResults
            //
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlListFrame);
            this.Controls.Add(this.pnlListFooter);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlButtons);
            this.MaximumSize = new Size(950, 530);
            this.MinimumSize = new Size(950, 530);
            this.Name = "WizardEmbActivationResults";
            this.Size = new Size(950, 530);
            this.VisibleChanged += new EventHandler(this.WizardEmbActivationResults_VisibleChanged);
            ((ISupportInitialize)this.pnlButtons).EndInit();
            this.pnlButtons.ResumeLayout(false);
            ((ISupportInitialize)this.btnNext).EndInit();
            ((ISupportInitialize)this.btnLaunch).EndInit();
            ((ISupportInitialize)this.btnClose).EndInit();
            ((ISupportInitialize)this.btnBack).EndInit();
            ((ISupportInitialize)this.pnlHeader).EndInit();
            this.pnlHeader.ResumeLayout(false);
            ((ISupportInitialize)this.pnlHeaderLeft).EndInit();
            this.pnlHeaderLeft.ResumeLayout(false);
            ((ISupportInitialize)this.pnlHeaderRight).EndInit();
            this.pnlHeaderRight.ResumeLayout(false);
            this.pnlHeaderRight.PerformLayout();
            ((ISupportInitialize)this.pnlListFooter).EndInit();
            this.pnlListFooter.ResumeLayout(false);
            ((ISupportInitialize)this.pnlListButtons).EndInit();
            this.pnlListButtons.ResumeLayout(false);
            ((ISupportInitialize)this.btnTryAgain).EndInit();
            ((ISupportInitialize)this.pnlListLinks).EndInit();
            ((ISupportInitialize)this.pnlListFrame).EndInit();
            this.ResumeLayout(false);
        }
    }
}
