/*
 * Shows an animated waiting view with two phases that subclasses share. StartWaitingPhase runs
 * from the constructor: it shows the spinner, hides Try Again and Back, and starts a 100 ms timer
 * that cycles eight frames. StopWaitingPhase stops the timer, hides the spinner, gets the error
 * text from the subclass's SetErrorMessageLabel, shows Try Again, and shows Back only if the
 * controller allows it. Subclasses must override TryAgainAsync, SetErrorMessageLabel and
 * DisableCurrentActionCancellation, because the base versions throw. Visibility and text changes
 * go through SetControlProperty, which moves the change to the UI thread when called from another
 * thread.
 */
#region Using output

using DevExpress.XtraEditors;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controller;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Properties;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

#endregion

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    /// <summary>
    /// Represents the state of the Wizard2016 where the helper has good communication with the server and the system is
    /// waiting to check if there's a new entitlement that does not require a new helper session.
    /// The corresponding UI shows a waiting animation with appropriate messages.
    /// </summary>
    internal class WizardEmbWaitingScreen : WizardEmbView
    {
        #region private fields

        /// <summary>
        /// Position in waitingAnimationFrames. It starts at 0 to match the designer's first frame.
        /// </summary>
        int frameIndex = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// These controls are protected internal so that a subclass's InitializeComponent can
        /// restyle them and add its own controls to pnlContent.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields", Justification = "Necessary for derived form to nest contols into this custom control")]
        protected internal IxridexSimpleButtonTransparent btnBack;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields", Justification = "Necessary for derived form to nest contols into this custom control")]
        protected internal IxridexSimpleButtonTransparent btnTryAgain;

        private IxridexTransparentImageControl imageWaitingAnimation;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields", Justification = "Necessary for derived form to nest contols into this custom control")]
        protected internal IxridexLabelControl lblWaitingText;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields", Justification = "Necessary for derived form to nest contols into this custom control")]
        protected internal IxridexPanelControl pnlContent;

        /// <summary>
        /// With eight frames and a 100 ms tick, one full spin takes 800 ms.
        /// </summary>
        private readonly Image[] waitingAnimationFrames = new Image[] {
            Resources.Waiting_64_FR1,
            Resources.Waiting_64_FR2,
            Resources.Waiting_64_FR3,
            Resources.Waiting_64_FR4,
            Resources.Waiting_64_FR5,
            Resources.Waiting_64_FR6,
            Resources.Waiting_64_FR7,
            Resources.Waiting_64_FR8
        };

        /// <summary>
        /// This is the Windows Forms timer from the imported namespace, so Tick runs on the UI
        /// thread. It is not in components, so Dispose stops and frees it explicitly.
        /// </summary>
        private Timer timer = new Timer();
        /// <summary>
        /// Makes StartWaitingPhase and StopWaitingPhase run one at a time, so the timer state and
        /// visible controls stay consistent.
        /// </summary>
        private Object phaseLock = new Object();

        #endregion //private fields

        #region Constructor and WinForms Designer Code

        /// <summary>
        /// Creates a new instance of WizardEmbWaitingScreen
        /// </summary>
        [SuppressMessage("Microsoft.Mobility", "CA1601:DoNotUseTimersThatPreventPowerStateChanges", Justification = "To be evaluated")]
        public WizardEmbWaitingScreen(IWizardController controller, Control parent) :
            base(model: null, controller: controller, parent: parent)
        {
            InitializeComponent();
            timer.Interval = 100;
            timer.Tick += TimerTick;
            // The view is already in the waiting phase when the constructor returns.
            StartWaitingPhase();
        }

        /// <summary>
        /// This constructor is needed for the designer only.
        /// </summary>
        protected WizardEmbWaitingScreen()
        {
            InitializeComponent();
            Logger.AssertTrue(ControlUtils.IsDesignTime, "This constructor is for the designer only");
        }

        private void TimerTick(object sender, EventArgs e)
        {
            try
            {
                // The index wraps around: from 7 it goes to (7+1) % 8 = 0.
                this.frameIndex = (this.frameIndex + 1) % waitingAnimationFrames.Length;
                this.imageWaitingAnimation.BackgroundImage = waitingAnimationFrames[this.frameIndex];

            }
            catch (Exception exception)
            {
                // A failed tick is logged and not rethrown, so the timer keeps running.
                Logger.LogException("Exception trying to handle timer tick in the Waiting Screen dialog. Details: {0}", exception);
            }
        }

        private async void BtnTryAgain_Click(object sender, EventArgs e)
        {
            try
            {
                // The await makes exceptions from the subclass's task land in this catch. Without
                // it, an async void handler would let them escape.
                await TryAgainAsync();
            }
            catch (Exception exception)
            {
                Logger.LogException("Exception trying to Try Again from the Waiting Screen dialog. Details: {0}", exception);
            }
        }

        private void BtnBack_Click(object sender, EventArgs e)
        {
            try
            {
                // This button is only visible after completion and only when CanBack returned
                // true.
                Controller.OnBack();
            }
            catch (Exception exception)
            {
                Logger.LogException("Exception trying to go back from the Waiting Screen dialog. Details: {0}", exception);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                timer.Stop();
                timer.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout centers items in the 950-pixel width. The spinner is at (950−64)/2 = 443, the
        /// label at (950−450)/2 = 250 and Try Again at (950−150)/2 = 400. The spinner and Try Again
        /// start hidden, and StartWaitingPhase shows the spinner.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnBack = new IxridexSimpleButtonTransparent();
            this.pnlContent = new IxridexPanelControl();
            this.lblWaitingText = new IxridexLabelControl();
            this.imageWaitingAnimation = new IxridexTransparentImageControl();
            this.btnTryAgain = new IxridexSimpleButtonTransparent();
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).BeginInit();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnTryAgain)).BeginInit();
            this.SuspendLayout();
            this.btnBack.Appearance.BackColor = Color.Transparent;
            this.btnBack.Appearance.Options.UseBackColor = true;
            this.btnBack.BorderColor = Color.FromArgb(199, 204, 209);
            this.btnBack.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnBack.BtnMinimumSize = new Size(220, 35);
            this.btnBack.BtnSize = new Size(220, 35);
            this.btnBack.Disabled = false;
            this.btnBack.DownBorderColor = Color.FromArgb(67, 134, 185);
            this.btnBack.DownFillColor = Color.FromArgb(67, 134, 185);
            this.btnBack.DownTextColor = Color.White;
            this.btnBack.FillColor = Color.Transparent;
            this.btnBack.HoverBorderColor = Color.FromArgb(67, 134, 185);
            this.btnBack.HoverFillColor = Color.FromArgb(128, 0, 0, 0);
            this.btnBack.HoverTextColor = Color.White;
            this.btnBack.Image = null;
            this.btnBack.ImageAlignToText = ImageAlignToText.None;
            this.btnBack.Location = new Point(15, 480);
            this.btnBack.MaximumSize = new Size(350, 35);
            this.btnBack.MinimumSize = new Size(220, 35);
            this.btnBack.Name = "btnBack";
            this.btnBack.ResourceLookupString = "WizardGlobal.Back";
            this.btnBack.Size = new Size(220, 35);
            this.btnBack.TabIndex = 9;
            this.btnBack.TextColor = Color.White;
            this.btnBack.Click += new EventHandler(this.BtnBack_Click);
            this.pnlContent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlContent.Controls.Add(this.lblWaitingText);
            this.pnlContent.Controls.Add(this.imageWaitingAnimation);
            this.pnlContent.Controls.Add(this.btnTryAgain);
            this.pnlContent.Controls.Add(this.btnBack);
            this.pnlContent.Dock = DockStyle.Fill;
            this.pnlContent.Location = new Point(0, 0);
            this.pnlContent.Name = "pnlContent";
            this.pnlContent.Size = new Size(950, 530);
            this.pnlContent.TabIndex = 0;
            this.lblWaitingText.Appearance.Font = new Font("Segoe UI", 12F);
            this.lblWaitingText.Appearance.ForeColor = Color.White;
            this.lblWaitingText.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lblWaitingText.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.lblWaitingText.Location = new Point(250, 270);
            this.lblWaitingText.MinimumSize = new Size(450, 50);
            this.lblWaitingText.Name = "lblWaitingText";
            this.lblWaitingText.ResourceLookupString = "Global.EmptyString";
            this.lblWaitingText.Size = new Size(450, 50);
            this.lblWaitingText.TabIndex = 12;
            this.lblWaitingText.Text = "lblWaitingText";
            this.imageWaitingAnimation.Appearance.Options.UseTextOptions = true;
            this.imageWaitingAnimation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.imageWaitingAnimation.BackgroundImage = Resources.Waiting_64_FR1;
            this.imageWaitingAnimation.BackgroundImageLayout = ImageLayout.Stretch;
            this.imageWaitingAnimation.Location = new Point(443, 186);
            this.imageWaitingAnimation.MinimumSize = new Size(64, 64);
            this.imageWaitingAnimation.Name = "imageWaitingAnimation";
            this.imageWaitingAnimation.Size = new Size(64, 64);
            this.imageWaitingAnimation.TabIndex = 11;
            this.imageWaitingAnimation.Visible = false;
            this.btnTryAgain.Appearance.BackColor = Color.Transparent;
            this.btnTryAgain.Appearance.Options.UseBackColor = true;
            this.btnTryAgain.BorderColor = Color.FromArgb(199, 204, 209);
            this.btnTryAgain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.btnTryAgain.BtnMinimumSize = new Size(150, 35);
            this.btnTryAgain.BtnSize = new Size(150, 35);
            this.btnTryAgain.Disabled = false;
            this.btnTryAgain.DownBorderColor = Color.FromArgb(67, 134, 185);
            this.btnTryAgain.DownFillColor = Color.FromArgb(67, 134, 185);
            this.btnTryAgain.DownTextColor = Color.White;
            this.btnTryAgain.FillColor = Color.Transparent;
            this.btnTryAgain.HoverBorderColor = Color.FromArgb(67, 134, 185);
            this.btnTryAgain.HoverFillColor = Color.FromArgb(128, 0, 0, 0);
            this.btnTryAgain.HoverTextColor = Color.White;
            this.btnTryAgain.Image = null;
            this.btnTryAgain.ImageAlignToText = ImageAlignToText.None;
            this.btnTryAgain.Location = new Point(400, 350);
            this.btnTryAgain.MaximumSize = new Size(450, 35);
            this.btnTryAgain.MinimumSize = new Size(150, 35);
            this.btnTryAgain.Name = "btnTryAgain";
            this.btnTryAgain.ResourceLookupString = "WizardGlobal.TryAgain";
            this.btnTryAgain.Size = new Size(150, 35);
            this.btnTryAgain.TabIndex = 10;
            this.btnTryAgain.TextColor = Color.White;
            this.btnTryAgain.Visible = false;
            this.btnTryAgain.Click += new EventHandler(this.BtnTryAgain_Click);
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.MaximumSize = new Size(950, 530);
            this.MinimumSize = new Size(950, 530);
            this.Name = "WizardEmbWaitingScreen";
            this.Size = new Size(950, 530);
            ((System.ComponentModel.ISupportInitialize)(this.btnBack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlContent)).EndInit();
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnTryAgain)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion //Constructor and WinForms Designer Code

        #region WizardEmbView Properties

        public override bool IsTransient
        {
            get
            {
                return true;
            }
        }

        public void StartWaitingPhase()
        {
            lock (phaseLock)
            {
                // Drawing and layout are suspended so that all the visibility changes show up at
                // once. The timer starts only after the controls are updated.
                DrawingControl.SuspendDrawing(this.pnlContent);
                this.SuspendLayout();
                UpdateControlsForWaitingPhase();
                this.ResumeLayout();
                DrawingControl.ResumeDrawing(this.pnlContent);
                timer.Start();
            }
        }

        public void StopWaitingPhase()
        {
            lock (phaseLock)
            {
                // The timer stops first so that no tick swaps a frame into the spinner after it
                // has been hidden.
                timer.Stop();
                DrawingControl.SuspendDrawing(this.pnlContent);
                this.SuspendLayout();
                UpdateControlsForWaitingPhaseCompletion();
                this.ResumeLayout();
                DrawingControl.ResumeDrawing(this.pnlContent);
            }
        }

        /// <summary>
        /// Disables current user action cancellation.
        /// </summary>
        protected internal virtual void DisableCurrentActionCancellation()
        {
            // Screens that support cancellation must override this.
            throw new InvalidOperationException();
        }

        #endregion //WizardEmbView Properties

        #region helper Methods
        protected virtual void UpdateControlsForWaitingPhase()
        {
            Show(imageWaitingAnimation);
            Hide(btnTryAgain);
            Hide(btnBack);
        }

        protected virtual void UpdateControlsForWaitingPhaseCompletion()
        {
            Hide(imageWaitingAnimation);
            SetErrorMessageLabel();
            Show(btnTryAgain);
            // If this returns false, Back stays hidden from the waiting phase.
            if (Controller.CanBack())
            {
                Show(btnBack);
            }
        }

        protected void Hide(Control control)
        {
            SetControlProperty(control, () => control.Visible = false);
        }

        protected void Show(Control control)
        {
            SetControlProperty(control, () => control.Visible = true);
        }

        protected void SetLabelText(Control control, string text)
        {
            SetControlProperty(control, () => control.Text = text);
        }

        protected void DisableButton(IxridexSimpleButtonTransparent button)
        {
            SetControlProperty(button, () => button.Disabled = true);
        }

        protected virtual Task TryAgainAsync()
        {
            throw new InvalidOperationException();
        }

        protected virtual void SetErrorMessageLabel()
        {
            throw new InvalidOperationException();
        }

        /// <summary>
        /// Runs the action directly on the UI thread. Otherwise Invoke runs it on the UI thread
        /// synchronously, and the caller waits until it finishes.
        /// </summary>
        private void SetControlProperty(Control control, Action action)
        {
            if (control.InvokeRequired)
            {
                this.Invoke(action);
                return;
            }
            action();
        }
        #endregion //Helper Methods
    }
}
