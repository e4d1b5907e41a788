// The wizard model's interface, which the controllers, view models and activation helper use and no part holds:
// the members of WizardModel that they call.
using System;
using System.Collections.Generic;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.UI.Common;
using ActivationResult = NationalInstruments.LicenseManagement.Activation.ActivationResult;
using PackageActivationRequest = NationalInstruments.LicenseManagement.Activation.PackageActivationRequest;

namespace NationalInstruments.LicenseManagement.UI.Models
{
    internal interface IWizardModel : IDisposable
    {
        IReadOnlyList<CheckoutRequest> CheckoutRequests { get; }

        CheckoutResults CheckoutResults { get; }

        IWizardClient Client { get; }

        CheckoutRequest CoreCheckoutRequest { get; }

        CustomWizardInfo CustomWizardInfo { get; }

        bool CheckForEntitlementUpdates { get; }

        SourceOfActivation SourceOfActivation { get; }

        IList<WizardLicenseInfo> WizardLicenseInfos { get; set; }

        /// <summary>The core licence that is furthest from running out, or null when there is none.</summary>
        WizardLicenseInfo BestCoreWizardLicenseInfo { get; }

        NotificationState CoreNotificationState { get; }

        NotificationState AddonNotificationState { get; }

        IList<PackageActivationRequest> PackageActivationRequests { get; }

        WizardAction WizardAction { get; set; }

        WizardResponse WizardResponse { get; }

        ActivationType LastActivationType { get; set; }

        ActivationResult LastSuccessfulActivationResult { get; set; }

        TypeOfActivation GetTypeOfActivation(bool isExtendingEvaluation);

        void UpdatePackageActivationRequests(ActivationType activationType);

        CheckoutResults Checkout(IEnumerable<CheckoutRequest> checkoutRequests, DemoStartMode demoStartMode);

        void Checkin(IEnumerable<CheckoutRequest> checkinRequests);
    }
}
