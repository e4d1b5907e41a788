// The interfaces and kinds of the wizard's helpers that their callers use and no part holds: only the members
// they call, as the classes of the same names implement them.
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using NationalInstruments.LicenseManagement.EngineInterface;
using NationalInstruments.LicenseManagement.UI.Models;
using ActivationResult = NationalInstruments.LicenseManagement.Activation.ActivationResult;
using PackageActivationRequest = NationalInstruments.LicenseManagement.Activation.PackageActivationRequest;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    /// <summary>The way licences were last activated.</summary>
    internal enum ActivationType
    {
        /// <summary>
        /// IWizardModel.LastActivationType holds one of these values, and
        /// UpdatePackageActivationRequests takes one to choose which requests to refresh.
        /// </summary>
        SerialNumberActivation,
        EntitlementActivation,
        EntitlementUpdate,
        ExtendedDemo,
        NetworkCheckout,
    }

    /// <summary>A licence shown by the wizard, with the requests that activate, extend or update it.</summary>
    internal interface IWizardLicenseInfo
    {
        string LicenseDisplayName { get; }

        int AvailableDays { get; }

        NotificationState NotificationState { get; }

        bool IsEntitlement { get; }

        /// <summary>
        /// Each of the three requests can be set as well as read, and each has a matching Create
        /// method below that builds a new request of that kind.
        /// </summary>
        PackageActivationRequest PackageActivationRequest { get; set; }

        PackageActivationRequest EvaluationExtensionRequest { get; set; }

        PackageActivationRequest EntitlementUpdateRequest { get; set; }

        PackageActivationRequest CreatePackageActivationRequest();

        PackageActivationRequest CreateEvaluationExtensionRequest();

        PackageActivationRequest CreateEntitlementUpdateRequest();
    }

    internal interface IWizardActivationHelper
    {
        /// <summary>
        /// Extending the evaluation takes no cancellation source, unlike the serial-number,
        /// entitlement and update paths below, so once started it can't be cancelled through this
        /// interface.
        /// </summary>
        Task<ActivationResult> ExtendDemoAsync(IWizardModel model, UserInfo currentUserInfo);

        Task<ActivationResult> ActivateUsingSerialNumbersAsync(IWizardModel model, UserInfo currentUserInfo, CancellationTokenSource cancellationTokenSource);

        /// <summary>
        /// Only entitlement activation also takes a ResolveConflictsAsyncCallback, which is passed
        /// along with its own cancellation source.
        /// </summary>
        Task<ActivationResult> ActivateUsingEntitlementsAsync(IWizardModel model, UserInfo currentUserInfo, CancellationTokenSource activationCancellationTokenSource, ResolveConflictsAsyncCallback resolveConflictsCallBack);

        Task<ActivationResult> UpdateEntitlementsAsync(IWizardModel model, UserInfo currentUserInfo, CancellationTokenSource activationCancellationTokenSource);

        /// <summary>
        /// Gives one pair per licence with the status of applying the codes.
        /// UpdateActivationCodeResult takes pairs of the same type, so a caller can hand this
        /// result straight on.
        /// </summary>
        IEnumerable<System.Tuple<LicenseInfo, ApplyActivationCodeStatus>> ApplyActivationCodes(IWizardModel model, IList<string> activationCodes);

        void UpdateActivationCodeResult(IWizardModel model, IEnumerable<System.Tuple<LicenseInfo, ApplyActivationCodeStatus>> activationCodeResults);

        /// <summary>
        /// The CheckoutResults returned here are the kind IsActivationFromNetworkSuccessful takes,
        /// together with the name of the volume licence server.
        /// </summary>
        CheckoutResults ReloadEngineAndCheckout(IWizardModel wizardModel);

        bool IsActivationFromNetworkSuccessful(IWizardModel wizardModel, CheckoutResults checkoutResults, string vlmServerName);
    }

    /// <summary>What the user asks a licence server for: the groups and the fields of the user and the computer.</summary>
    internal interface IPermissionRequestModel : System.IDisposable
    {
        /// <summary>
        /// The model is IDisposable. PermissionRequestServerInfoPageViewModelBase disposes it with
        /// the page unless it handed it to the submitted page.
        /// </summary>
        string ServerDisplayName { get; }

        IEnumerable<DisplayGroup> GroupInfo { get; }

        IEnumerable<ICustomField> UserInfo { get; }

        IEnumerable<ICustomField> ComputerInfo { get; }

        bool RequestSubmitted { get; }

        bool RequestSubmissionFailed { get; }

        bool UseSameInformationForComputerAndUser { get; set; }

        /// <summary>
        /// The task carries no result. TrySubmitPermissionRequestsAndNavigateAsync awaits it and
        /// then reads RequestSubmitted to pick between the submitted page and the error banner.
        /// </summary>
        Task TrySubmitPermissionRequestsAsync();
    }

    public interface IHyperLinkLauncher
    {
        /// <summary>
        /// A caller that passes only a URL gets addProdRefQueryParameter as true.
        /// </summary>
        void NavigateToUrl(string url, bool addProdRefQueryParameter = true);
    }

    public interface IAssemblyLoader
    {
        Assembly LoadAssembly(string assemblyFilePath);
    }
}
