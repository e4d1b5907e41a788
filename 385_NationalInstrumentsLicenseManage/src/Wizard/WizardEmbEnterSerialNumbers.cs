using System;
using System.Linq;
using System.Windows.Forms;
using NationalInstruments.LicenseManagement.UI.Common;
using NationalInstruments.LicenseManagement.UI.Controller;
using NationalInstruments.LicenseManagement.UI.Controls;
using NationalInstruments.LicenseManagement.UI.Model;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.Engine;

namespace NationalInstruments.LicenseManagement.UI.Wizard
{
    /// <summary>
    /// This panel handles the activation process of a list of Serial Numbers.
    /// </summary>
    internal partial class WizardEmbEnterSerialNumbers : WizardEmbView
    {
        public WizardEmbEnterSerialNumbers(IWizardModel model, IWizardController controller, Control parent)
            : base(model, controller, parent)
        {
            InitializeComponent();

            // Attach our event handlers:
            Controller.UserAccountLogout += WizardEmbEnterSerialNumbers_UserAccountLogout;

            // Apply localization
            Localizer.LocalizeUserControl(this);

            // Set the usability of the Back and Skip buttons.
            SetButtonUsability();
            // On a hardware change, the header text is replaced, and the model is seeded with the
            // licenses already in the datastore. This happens once, at construction, before the
            // first refresh when the page becomes visible.
            if (Model.HardwareChanged)
            {
                lblEnterSerialNumbers.Text = Localizer.GetString("WizardGlobal.HardwareChanged");
                // Populate the model with the activatable licenses from the datastore.
                Controller.AddSerialNumbersFromDatastore();
            }
        }

        public override string HelpDialogKeyword
        {
            get { return "activating.html"; }
        }

        /// <summary>
        /// Performs a reload/refresh of the activation list.
        /// </summary>
        public void RefreshList()
        {
            try
            {
                Focus();
                // The controller reloads the activatable licenses before FillList, so the list is
                // built from the updated model. The button visibility is then re-evaluated against
                // that same state.
                Controller.OnRefreshActivatableLicenses();
                FillList(false);
                SetButtonUsability();
            }
            catch (Exception ex)
            {
                // Failures are only logged and the user sees no message, so the list and buttons
                // may be left partly updated.
                Logger.LogException("Exception trying to Refresh in the Enter Serial Numbers dialog. Details: {0}", ex);
            }
        }

        /// <summary>
        /// A logout while this page is visible is handled at once. Otherwise it is left to
        /// VisibleChanged, which calls the same controller method when the page is shown.
        /// </summary>
        private void WizardEmbEnterSerialNumbers_UserAccountLogout(object sender, EventArgs e)
        {
            // no need to handle the login if this page isn't visible. When the page becomes visible it will handle it.
            if (Visible)
            {
                Controller.HandleUserLoginForActivation();
            }
        }

        private void SetButtonUsability()
        {
            // The BtnBack button is only enabled when the Model knows that there was some place we can go back to
            btnBack.Visible = Controller.CanBack();

            // Set whether the Skip button is visible
            btnSkip.Visible = Model.CanLaunchActivatedProduct;
        }

        /// <summary>
        /// Fill the activation list (pnlListFrame).
        /// </summary>
        private void FillList(bool invalidateEmptySerialNumbers)
        {
            Cursor = Cursors.WaitCursor;
            // This SuspendDrawing must stay paired with the ResumeDrawing below. The cursor is
            // also reset only there, after FillWithEntries returns.
            DrawingControl.SuspendDrawing(this);
            // Only entries whose activation status is not Success are listed, so activated
            // products drop out of the list on the next refresh.
            var wizardLicenseInfosNotActivated = Model.OrderedWizardLicenseInfos
                .Where(licenseInfo => licenseInfo.PackageActivationResultStatus != PackageActivationResultStatus.Success).ToList();
            
            pnlListFrame.FillWithEntries(wizardLicenseInfosNotActivated, IxridexWizardListFrame.ListType.EnterSerialNumbers, invalidateEmptySerialNumbers);

            DrawingControl.ResumeDrawing(this);
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Go back to the previous panel.
        /// </summary>
        private void BtnBack_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.OnBack();
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to go back from the Enter Serial Numbers dialog. Details: {0}", ex);
            }
        }

        /// <summary>
        /// Change to the Enter Activation Codes Now panel.
        /// </summary>
        private void LblEnterActivationCodes_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.OnEnterActivationCodes(false);
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to go to Enter Activation Codes from the Enter Serial Numbers dialog. Details: {0}", ex);
            }
        }

        /// <summary>
        /// Refresh the panel.  Mainly the activation list if the Serial Number fields.
        /// </summary>
        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            RefreshList();
        }

        /// <summary>
        /// Attempts activation with the provided Serial Numbers.
        /// </summary>
        private async void BtnActivate_Click(object sender, EventArgs e)
        {
            // Focus moves to the page before the serial numbers are read from the model.
            Focus();

            // Validation covers every entry in Model.WizardLicenseInfos, not only the rows shown.
            // If it fails, the list is refilled. The flag passed to FillList is true only when
            // every serial number is blank or whitespace. For example, three blank entries give
            // true, but one filled and two blank give false.
            try
            {
                // Validate the list of Serial Numbers to activate
                if (SerialNumberUtils.AreSerialNumbersValid(Model.WizardLicenseInfos.Select(info => info.PackageActivationRequest.SerialNumber)))
                {
                    // if we have serial numbers that are valid hand it off to the controller and update the model
                    await Controller.OnSerialNumberActivate();
                }
                else
                {
                    // Refill the list to show the validation failures
                    FillList(Enumerable.All(Model.OrderedWizardLicenseInfos, wizardLicenseInfo => string.IsNullOrWhiteSpace(wizardLicenseInfo.PackageActivationRequest.SerialNumber)));
                }
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to Activate from the Enter Serial Numbers dialog. Details: {0}", ex);
            }
        }

        /// <summary>
        /// Skip this panel and launch the product.
        /// </summary>
        private void BtnSkip_Click(object sender, EventArgs e)
        {
            try
            {
                Controller.OnLaunch();
            }
            catch (Exception ex)
            {
                Logger.LogException("Exception trying to skip the enter serial number dialog.Details: {0}", ex);
            }
        }

        /// <summary>
        /// Show panel
        /// </summary>
        private void WizardEmbEnterSerialNumbers_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged fires on both hide and show. Only showing refreshes the list and
            // checks the login.
            if (Visible)
            {
                // fill the enter serial numbers page
                RefreshList();

                // If the user isn't logged in, handle this scenario since the page was just set visible, and the
                // user is on this page
                Controller.HandleUserLoginForActivation();
            }
        }

        /// <summary>
        /// Unsubscribe from any events.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The controller holds this handler, so it must be detached here. Otherwise a logout
            // could call into a disposed page.
            if (disposing)
            {
                // Detach event handlers:
                Controller.UserAccountLogout -= WizardEmbEnterSerialNumbers_UserAccountLogout;
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
