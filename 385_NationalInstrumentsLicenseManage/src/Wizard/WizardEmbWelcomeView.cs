/*
 * Builds the welcome page of an embedded licensing wizard, where the user can evaluate, activate
 * or purchase. The constructor lays out the controls first, then localizes them, then reads the
 * model once through SetupControls. SetupControls asks the licensing engine for a product banner,
 * enables or disables buttons from the model's flags, and shows the remaining demo days. Button
 * and flyout clicks go straight to the controller. The Evaluate click alone decides between a
 * prompt, the initial demo and the extended demo.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controller;
using NationalInstruments.LicenseManagement.UI.Controller.InputRules;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Model;
using NationalInstruments.LicenseManagement.UI.Properties;
using NationalInstruments.LicenseManagement.UI.Wizard.InputDescriptions;
using DevExpress.Utils;
using NationalInstruments.LicenseManagement.EngineInterface;
using DevExpress.XtraEditors;

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    /// <summary>
    /// The Embeded Wizard Welcome View.
    /// </summary>
    internal class WizardEmbWelcomeView : WizardEmbView
    {
        #region Fields

        /// <summary>
        /// Checked in Dispose; it is disposed only when it is not null.
        /// </summary>
        private IContainer components;
        private IxridexPanelControl pnlBanner;
        /// <summary>
        /// Starts with the designer's default banner and is replaced when the engine returns a
        /// product-specific image.
        /// </summary>
        private IxridexTransparentImageControl imageBanner;
        private IxridexPanelControl pnlWelcome;
        private IxridexLabelControl lblWelcome;
        private IxridexSimpleButtonTransparent pnlButtonPurchase;
        private IxridexSimpleButtonTransparent pnlButtonEvaluate;
        /// <summary>
        /// Anchored to the Evaluate button; its Yes and No events start the extended or the initial
        /// demo.
        /// </summary>
        private IxridexYesNoFlyoutPanel pnlFlyoutExtendEvaluation;
        private IxridexPanelControl pnlEvaluationButtons;
        private IxridexSimpleButtonTransparent pnlButtonActivate;
        /// <summary>
        /// Bottom-docked strip, 145 pixels high, holding the three buttons, the days label and the
        /// logo.
        /// </summary>
        private IxridexPanelControl pnlButtons;
        /// <summary>
        /// Text comes from SetDaysRemainingLabel; hidden when no demo count applies.
        /// </summary>
        private IxridexLabelControl lblDaysRemaining;
        private IxridexTransparentImageControl imageLogo;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardEmbWelcomeView" /> class.
        /// </summary>
        /// <param name="model">The model.</param>
        /// <param name="controller">The controller.</param>
        /// <param name="parent">The parent.</param>
        public WizardEmbWelcomeView(IWizardModel model, IWizardController controller, Control parent)
            : base(model, controller, parent)
        {
            // Creates every control, so it must run before localization and SetupControls, which
            // use those controls.
            InitializeComponent();

            // Runs on the fully built control tree, after InitializeComponent has created all the
            // controls.
            Localizer.LocalizeUserControl(this);

            // Called only from here, so the page shows the model's state as it was when the page
            // was built.
            SetupControls();
        }

        #region Properties

        /// <summary>
        /// Gets the wizard background image.
        /// </summary>
        /// <value>
        /// The wizard background image.
        /// </value>
        public override Bitmap WizardBackgroundImage
        {
            get
            {
                // The same half-cover image is used whatever the model holds.
                return Resources.WizardBackgroundCover_Half;
            }
        }

        #endregion

        #region Util Methods

        /// <summary>
        /// Setups the controls.
        /// </summary>
        private void SetupControls()
        {
            LoadBannerImage();
            SetButtonsUsability();
            SetDaysRemainingLabel();
        }

        /// <summary>
        /// Loads the banner image.
        /// </summary>
        private void LoadBannerImage()
        {
            // The lookup uses the product name and version from the wizard's custom info.
            Image containerImage = LicensingEngine.GetBannerImageFromProductInfo(
                Model.CustomWizardInfo.ProductName,
                Model.CustomWizardInfo.ProductVersion);

            // On null, the designer's default banner stays at its fixed 327x27 size and position.
            if (containerImage != null)
            {
                imageBanner.BackgroundImage = containerImage;
                // The control is resized to the image's own pixel size so the image is not
                // stretched.
                imageBanner.Size = new Size(containerImage.Width, containerImage.Height);
                // Centers the image in the panel with integer division, e.g. a 400x100 image in
                // the 950x150 panel lands at (275, 25).
                imageBanner.Location = new Point((pnlBanner.Width - imageBanner.Width) / 2, (pnlBanner.Height - imageBanner.Height) / 2);
            }
        }

        /// <summary>
        /// Sets the buttons useability.
        /// </summary>
        private void SetButtonsUsability()
        {
            // Disable Evaluate Button if Core evaluation is no longer available..
            pnlButtonEvaluate.Disabled = !Model.CanEvaluateCore;
            // Each button's disabled state is the inverse of its model flag; the Purchase button
            // is not touched here and stays enabled.
            pnlButtonActivate.Disabled = !Model.CanActivate;
        }

        /// <summary>
        /// Sets the days remaining label.
        /// </summary>
        private void SetDaysRemainingLabel()
        {
            // With no demo info there is nothing to count, so the label is hidden.
            if (Model.CoreDemoInfo != null)
            {
                // The initial demo wins; the extended count is shown only when the initial demo is
                // unavailable.
                if (Model.CoreDemoInfo.IsInitialDemoAvailable())
                {
                    SetDaysRemainingLabel(Model.CoreDemoInfo.InitialDemoDaysRemaining());
                }
                else if (Model.CoreDemoInfo.IsExtendedDemoAvailable() &&
                     Model.CoreDemoInfo.HasExtendedDemoStarted())
                {
                    // An extended demo that is available but not yet started shows no count and
                    // falls to the hidden case.
                    SetDaysRemainingLabel(Model.CoreDemoInfo.ExtendedDemoDaysRemaining());
                }
                else
                {
                    lblDaysRemaining.Visible = false;
                }
            }
            else
            {
                lblDaysRemaining.Visible = false;
            }
        }

        /// <summary>
        /// Sets the days remaining label.
        /// </summary>
        /// <param name="daysRemaining">The days remaining.</param>
        private void SetDaysRemainingLabel(int daysRemaining)
        {
            // A negative count only logs an assertion and leaves the label's text and visibility
            // unchanged.
            if (daysRemaining < 0)
            {
                Logger.AssertMessage("Demo days remaining ({0}) should not be less than 0.", daysRemaining);
            }
            else if (daysRemaining == 0)
            {
                // Zero uses its own message instead of "0 days".
                lblDaysRemaining.Text = Localizer.GetString("WizardGlobal.EvaluationEndsToday");
            }
            else if (daysRemaining == 1)
            {
                // Exactly one day uses a singular string.
                lblDaysRemaining.Text = Localizer.GetString("WizardGlobal.1DayRemaining");
            }
            else
            {
                // Two or more days use a format string, e.g. 5 is passed in to fill the
                // days-remaining message.
                lblDaysRemaining.Text = Localizer.GetFormattedString("WizardGlobal.DaysRemaining", daysRemaining);
            }
        }
        #endregion

        #region UI Events

        /// <summary>
        /// Handles the Click event of the BtnEvaluate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private async void BtnEvaluate_Click(object sender, EventArgs e)
        {
            // We prompt the user to extend the evaluation if both the initial demo and extended demo are available.
            // This is the case that when the user has started the initial demo but didn't started the extended demo yet.
            if (Model.CoreDemoInfo.IsInitialDemoAvailable() && Model.CoreDemoInfo.IsExtendedDemoAvailable())
            {
                // Both demos are available, so the user chooses in the flyout: Yes extends, No
                // continues the initial demo.
                pnlFlyoutExtendEvaluation.ShowBeakForm();
            }
            else
            {
                // Only one demo applies here; if neither is available, the click does nothing.
                if (Model.CoreDemoInfo.IsInitialDemoAvailable())
                {
                    // The handler is async void, so it returns at the first await while the
                    // controller keeps working.
                    await Controller.StartInitialDemoAsync();
                }
                else if (Model.CoreDemoInfo.IsExtendedDemoAvailable())
                {
                    await Controller.StartExtendedDemoAsync();
                }
            }
        }

        /// <summary>
        /// Handles the Click event of the BtnActivate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private async void BtnActivate_Click(object sender, EventArgs e)
        {
            // All activation logic lives in the controller; the view only forwards the click.
            await Controller.OnActivate();
        }

        /// <summary>
        /// Handles the Click event of the BtnPurchase control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void BtnPurchase_Click(object sender, EventArgs e)
        {
            // Synchronous, unlike the other actions, because the controller call returns nothing
            // to await.
            Controller.OnPurchase();
        }

        /// <summary>
        /// Handles the YesBtnClick event of the PnlFlyoutExtendEvaluation control.
        /// </summary>
        /// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private async void PnlFlyoutExtendEvaluation_YesBtnClick(object sender, EventArgs e)
        {
            // Chosen in the flyout, so the extended demo starts even though the initial demo is
            // still available.
            await Controller.StartExtendedDemoAsync();
        }

        /// <summary>
        /// Handles the NoBtnClick event of the PnlFlyoutExtendEvaluation control.
        /// </summary>
        /// <param name="sender">The <see cref="System.Object"/> instance containing the event data.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private async void PnlFlyoutExtendEvaluation_NoBtnClick(object sender, EventArgs e)
        {            
            // Declining the extension keeps the user on the initial demo.
            await Controller.StartInitialDemoAsync();
        }

        #endregion

        #region Auto-Generated Code

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"/> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose, not when called with
            // disposing false.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // The base class disposes the child controls it hosts.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the component.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlFlyoutExtendEvaluation = new NationalInstruments.LicenseManagement.UI.Controls.IxridexYesNoFlyoutPanel("WizardGlobal.lblExtendEvaluation");
            this.pnlBanner = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.imageBanner = new NationalInstruments.LicenseManagement.UI.Controls.IxridexTransparentImageControl();
            this.pnlWelcome = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.lblWelcome = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            this.pnlButtonPurchase = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.pnlButtonEvaluate = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.pnlEvaluationButtons = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.pnlButtonActivate = new NationalInstruments.LicenseManagement.UI.Controls.IxridexSimpleButtonTransparent();
            this.pnlButtons = new NationalInstruments.LicenseManagement.UI.Controls.IxridexPanelControl();
            this.imageLogo = new NationalInstruments.LicenseManagement.UI.Controls.IxridexTransparentImageControl();
            this.lblDaysRemaining = new NationalInstruments.LicenseManagement.UI.Controls.IxridexLabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.pnlBanner)).BeginInit();
            this.pnlBanner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlWelcome)).BeginInit();
            this.pnlWelcome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtonPurchase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtonEvaluate)).BeginInit();
            this.pnlButtonEvaluate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEvaluationButtons)).BeginInit();
            this.pnlEvaluationButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtonActivate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlBanner
            // 
            this.pnlBanner.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlBanner.Appearance.Options.UseBackColor = true;
            this.pnlBanner.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlBanner.Controls.Add(this.imageBanner);
            this.pnlBanner.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlBanner.Location = new System.Drawing.Point(0, 235);
            this.pnlBanner.MaximumSize = new System.Drawing.Size(950, 150);
            this.pnlBanner.MinimumSize = new System.Drawing.Size(950, 150);
            this.pnlBanner.Name = "pnlBanner";
            this.pnlBanner.Size = new System.Drawing.Size(950, 150);
            this.pnlBanner.TabIndex = 1;
            // 
            // imageBanner
            // 
            this.imageBanner.Appearance.Options.UseTextOptions = true;
            this.imageBanner.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageBanner.BackgroundImage = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.WizardBanner;
            this.imageBanner.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imageBanner.Location = new System.Drawing.Point(311, 67);
            this.imageBanner.Name = "imageBanner";
            this.imageBanner.Size = new System.Drawing.Size(327, 27);
            this.imageBanner.TabIndex = 0;
            // 
            // pnlWelcome
            // 
            this.pnlWelcome.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlWelcome.Appearance.Options.UseBackColor = true;
            this.pnlWelcome.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlWelcome.Controls.Add(this.lblWelcome);
            this.pnlWelcome.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlWelcome.Location = new System.Drawing.Point(0, 200);
            this.pnlWelcome.MaximumSize = new System.Drawing.Size(950, 35);
            this.pnlWelcome.MinimumSize = new System.Drawing.Size(950, 35);
            this.pnlWelcome.Name = "pnlWelcome";
            this.pnlWelcome.Size = new System.Drawing.Size(950, 35);
            this.pnlWelcome.TabIndex = 2;
            // 
            // lblWelcome
            // 
            this.lblWelcome.Appearance.Font = new System.Drawing.Font("Segoe UI Semibold", 12F);
            this.lblWelcome.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblWelcome.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblWelcome.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblWelcome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblWelcome.Location = new System.Drawing.Point(0, 0);
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Size = new System.Drawing.Size(950, 21);
            this.lblWelcome.TabIndex = 0;
            this.lblWelcome.Text = "lblWelcome";
            // 
            // pnlButtonPurchase
            // 
            this.pnlButtonPurchase.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonPurchase.Appearance.Options.UseBackColor = true;
            this.pnlButtonPurchase.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.pnlButtonPurchase.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtonPurchase.BtnMinimumSize = new System.Drawing.Size(220, 35);
            this.pnlButtonPurchase.BtnSize = new System.Drawing.Size(220, 35);
            this.pnlButtonPurchase.Disabled = false;
            this.pnlButtonPurchase.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.pnlButtonPurchase.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.pnlButtonPurchase.DownTextColor = System.Drawing.Color.White;
            this.pnlButtonPurchase.FillColor = System.Drawing.Color.Transparent;
            this.pnlButtonPurchase.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.pnlButtonPurchase.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlButtonPurchase.HoverTextColor = System.Drawing.Color.White;
            this.pnlButtonPurchase.Image = null;
            this.pnlButtonPurchase.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.pnlButtonPurchase.Location = new System.Drawing.Point(615, 15);
            this.pnlButtonPurchase.MaximumSize = new System.Drawing.Size(220, 35);
            this.pnlButtonPurchase.MinimumSize = new System.Drawing.Size(220, 35);
            this.pnlButtonPurchase.Name = "pnlButtonPurchase";
            this.pnlButtonPurchase.ResourceLookupString = "WizardEmbWelcomeView.btnPurchase";
            this.pnlButtonPurchase.Size = new System.Drawing.Size(220, 35);
            this.pnlButtonPurchase.TabIndex = 1;
            this.pnlButtonPurchase.TextColor = System.Drawing.Color.White;
            this.pnlButtonPurchase.Click += new System.EventHandler(this.BtnPurchase_Click);
            // 
            // pnlButtonEvaluate
            // 
            this.pnlButtonEvaluate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonEvaluate.Appearance.Options.UseBackColor = true;
            this.pnlButtonEvaluate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.pnlButtonEvaluate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtonEvaluate.BtnMinimumSize = new System.Drawing.Size(220, 35);
            this.pnlButtonEvaluate.BtnSize = new System.Drawing.Size(220, 35);
            this.pnlButtonEvaluate.Disabled = false;
            this.pnlButtonEvaluate.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.pnlButtonEvaluate.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.pnlButtonEvaluate.DownTextColor = System.Drawing.Color.White;
            this.pnlButtonEvaluate.FillColor = System.Drawing.Color.Transparent;
            this.pnlButtonEvaluate.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.pnlButtonEvaluate.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlButtonEvaluate.HoverTextColor = System.Drawing.Color.White;
            this.pnlButtonEvaluate.Image = null;
            this.pnlButtonEvaluate.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.pnlButtonEvaluate.Location = new System.Drawing.Point(115, 15);
            this.pnlButtonEvaluate.MaximumSize = new System.Drawing.Size(220, 35);
            this.pnlButtonEvaluate.MinimumSize = new System.Drawing.Size(220, 35);
            this.pnlButtonEvaluate.Name = "pnlButtonEvaluate";
            this.pnlButtonEvaluate.ResourceLookupString = "WizardGlobal.Evaluate";
            this.pnlButtonEvaluate.Size = new System.Drawing.Size(220, 35);
            this.pnlButtonEvaluate.TabIndex = 2;
            this.pnlButtonEvaluate.TextColor = System.Drawing.Color.White;
            this.pnlButtonEvaluate.Click += new System.EventHandler(this.BtnEvaluate_Click);
            // 
            // pnlFlyoutExtendEvaluation
            // 
            this.pnlFlyoutExtendEvaluation.OwnerControl = this.pnlButtonEvaluate;
            this.pnlFlyoutExtendEvaluation.NoBtnClick += new System.EventHandler(this.PnlFlyoutExtendEvaluation_NoBtnClick);
            this.pnlFlyoutExtendEvaluation.YesBtnClick += new System.EventHandler(this.PnlFlyoutExtendEvaluation_YesBtnClick);
            // 
            // pnlButtonActivate
            // 
            this.pnlButtonActivate.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtonActivate.Appearance.Options.UseBackColor = true;
            this.pnlButtonActivate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(204)))), ((int)(((byte)(209)))));
            this.pnlButtonActivate.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtonActivate.BtnMinimumSize = new System.Drawing.Size(220, 35);
            this.pnlButtonActivate.BtnSize = new System.Drawing.Size(220, 35);
            this.pnlButtonActivate.Disabled = false;
            this.pnlButtonActivate.DownBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.pnlButtonActivate.DownFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.pnlButtonActivate.DownTextColor = System.Drawing.Color.White;
            this.pnlButtonActivate.FillColor = System.Drawing.Color.Transparent;
            this.pnlButtonActivate.HoverBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(134)))), ((int)(((byte)(185)))));
            this.pnlButtonActivate.HoverFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.pnlButtonActivate.HoverTextColor = System.Drawing.Color.White;
            this.pnlButtonActivate.Image = null;
            this.pnlButtonActivate.ImageAlignToText = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.pnlButtonActivate.Location = new System.Drawing.Point(365, 15);
            this.pnlButtonActivate.MaximumSize = new System.Drawing.Size(220, 35);
            this.pnlButtonActivate.MinimumSize = new System.Drawing.Size(220, 35);
            this.pnlButtonActivate.Name = "pnlButtonActivate";
            this.pnlButtonActivate.ResourceLookupString = "WizardGlobal.Activate";
            this.pnlButtonActivate.Size = new System.Drawing.Size(220, 35);
            this.pnlButtonActivate.TabIndex = 3;
            this.pnlButtonActivate.TextColor = System.Drawing.Color.White;
            this.pnlButtonActivate.Click += new System.EventHandler(this.BtnActivate_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlButtons.Appearance.Options.UseBackColor = true;
            this.pnlButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButtons.Controls.Add(this.imageLogo);
            this.pnlButtons.Controls.Add(this.lblDaysRemaining);
            this.pnlButtons.Controls.Add(this.pnlButtonActivate);
            this.pnlButtons.Controls.Add(this.pnlButtonEvaluate);
            this.pnlButtons.Controls.Add(this.pnlButtonPurchase);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 385);
            this.pnlButtons.MaximumSize = new System.Drawing.Size(950, 145);
            this.pnlButtons.MinimumSize = new System.Drawing.Size(950, 145);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(950, 145);
            this.pnlButtons.TabIndex = 0;
            // 
            // imageLogo
            // 
            this.imageLogo.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.imageLogo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.imageLogo.Appearance.Options.UseBackColor = true;
            this.imageLogo.BackgroundImage = global::NationalInstruments.LicenseManagement.UI.Properties.Resources.NationalInstrumentsLogo;
            this.imageLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.imageLogo.Location = new System.Drawing.Point(795, 93);
            this.imageLogo.Margin = new System.Windows.Forms.Padding(3, 3, 30, 30);
            this.imageLogo.Name = "imageLogo";
            this.imageLogo.Size = new System.Drawing.Size(136, 33);
            this.imageLogo.TabIndex = 5;
            // 
            // lblDaysRemaining
            // 
            this.lblDaysRemaining.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.lblDaysRemaining.Appearance.ForeColor = System.Drawing.Color.White;
            this.lblDaysRemaining.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblDaysRemaining.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblDaysRemaining.Location = new System.Drawing.Point(115, 55);
            this.lblDaysRemaining.Name = "lblDaysRemaining";
            this.lblDaysRemaining.ResourceLookupString = "Global.EmptyString";
            this.lblDaysRemaining.Size = new System.Drawing.Size(220, 17);
            this.lblDaysRemaining.TabIndex = 4;
            this.lblDaysRemaining.Text = "lblDaysRemaining";
            // 
            // WizardEmbWelcomeView
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlWelcome);
            this.Controls.Add(this.pnlBanner);
            this.Controls.Add(this.pnlButtons);
            this.MaximumSize = new System.Drawing.Size(950, 530);
            this.MinimumSize = new System.Drawing.Size(950, 530);
            this.Name = "WizardEmbWelcomeView";
            this.Size = new System.Drawing.Size(950, 530);
            ((System.ComponentModel.ISupportInitialize)(this.pnlBanner)).EndInit();
            this.pnlBanner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlWelcome)).EndInit();
            this.pnlWelcome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtonPurchase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtonEvaluate)).EndInit();
            this.pnlButtonEvaluate.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlEvaluationButtons)).EndInit();
            this.pnlEvaluationButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtonActivate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButtons)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
