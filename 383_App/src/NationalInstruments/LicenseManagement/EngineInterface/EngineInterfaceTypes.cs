// The engine interface's public types that no part holds: the views of servers, products, licence files and licences
// that the licence manager's user interface reads, the handlers it supplies, and the sign-in service. Only the members
// the tree calls. The sign-in service is not rebuilt: nobody is signed in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Licensing;
using NationalInstruments.LicenseManagement.Activation;
using NationalInstruments.LicenseManagement.ClientInteraction;
using NationalInstruments.LicenseManagement.Engine;
using ActivationResult = NationalInstruments.LicenseManagement.Activation.ActivationResult;

namespace NationalInstruments.LicenseManagement.EngineInterface
{
    /// <summary>A network licence server known to this computer.</summary>
    public interface IServer
    {
        string DisplayName { get; }

        /// <summary>The server's groups that a user or computer may ask to join.</summary>
        IEnumerable<IGroup> Groups { get; }

        /// <summary>The fields the server asks of a user who requests permission.</summary>
        IEnumerable<ICustomField> UserInfo { get; }

        /// <summary>The fields the server asks of a computer that requests permission.</summary>
        IEnumerable<ICustomField> ComputerInfo { get; }

        IAdminInfo AdminInfo { get; }

        /// <summary>Asks the server to admit the user or computer to the groups, with the fields filled in; true when it accepted.</summary>
        bool SendRequestToServer(IEnumerable<string> groupIds, IEnumerable<ICustomField> customFields, GroupType groupType);

        /// <summary>Keeps the package from being checked out from this server.</summary>
        void BlockPackage(string packageName);

        void UnblockPackage(string packageName);
    }

    /// <summary>An installed product: a set of packages.</summary>
    public interface IProduct
    {
        string DisplayName { get; }
    }

    /// <summary>A supplemental licence file.</summary>
    public interface ILicenseFile
    {
        LicenseFileType LicenseFileType { get; }

        bool IsInstalledByUser { get; }

        string Filename { get; }

        IEnumerable<ISupplementalLicense> Licenses { get; }
    }

    /// <summary>A licence of a supplemental licence file.</summary>
    public interface ISupplementalLicense
    {
        string DisplayString { get; }
    }

    public interface ILicensingName
    {
        string DisplayString { get; }

        string SortableName { get; }

        long SortableVersion { get; }
    }

    /// <summary>How to reach a licence server's administrator.</summary>
    public interface IAdminInfo
    {
        string Name { get; }

        string Email { get; }

        string Phone { get; }

        string Url { get; }
    }

    /// <summary>The user interface that the client API shows: the licensing wizard and the blocked-guest dialog.</summary>
    public interface IUserInteractionHandler
    {
        WizardResponse Activate(CultureInfo locale, SourceOfActivation sourceOfActivation, IReadOnlyList<CheckoutRequest> checkoutRequests, CustomWizardInfo customWizardInfo, Client client);

        WizardResponse ActivateAll(CultureInfo locale, SourceOfActivation sourceOfActivation, Client client);

        void ShowBlockedGuestDialog(CultureInfo locale);
    }

    /// <summary>Sends activation requests to the activation service and applies what comes back.</summary>
    public interface IActivationHandler
    {
        event EventHandler ActivationCompleting;

        ActivationResult Activate(ActivationRequest activationRequest);

        ActivationResult Activate(ActivationRequest activationRequest, ResolveConflictsCallback resolveConflicts);

        Task<ActivationResult> ActivateAsync(ActivationRequest activationRequest, CancellationToken cancellationToken);

        Task<ActivationResult> ActivateAsync(ActivationRequest activationRequest, CancellationToken cancellationToken, ResolveConflictsAsyncCallback resolveConflictsAsync);

        ActivationResult PreviewActivation(ActivationRequest activationRequest);

        Task<ActivationResult> PreviewActivationAsync(ActivationRequest activationRequest, CancellationToken cancellationToken);
    }

    public static class ActivationHandlerProvider
    {
        /// <summary>Activates through the activation web service.</summary>
        public static IActivationHandler CreateActivationHandler() => new ActivationAdapter();

        /// <summary>
        /// Activates through the entitlements service. Its own handler is not in the tree: the activation web service's
        /// handler stands in, and like it gets no answer.
        /// </summary>
        public static IActivationHandler CreateEntitlementHandler() => new ActivationAdapter();
    }

    /// <summary>The signed-in user of the sign-in service.</summary>
    public interface IUserAccountService
    {
        event EventHandler UserAccountLoggedIn;

        event EventHandler UserAccountLoggedOut;

        bool UserLoggedIn { get; }

        UserInfo CurrentUserInfo { get; }

        bool LogIn();

        string GetAccessTokenWithActivationCodeScope();
    }

    public static class UserAccountServiceProvider
    {
        public static IUserAccountService CreateUserAccountService() => new SignedOutUserAccountService();

        /// <summary>The user interface's dispatcher, on whose thread the sign-in service shows its windows.</summary>
        public static IDispatcher Dispatcher { get; private set; }

        public static void AssignDispatcher(IDispatcher dispatcher)
        {
            Dispatcher = dispatcher;
        }

        public static void ResetDispatcher()
        {
            Dispatcher = null;
        }

        /// <summary>Stand-in for the sign-in service, which is not rebuilt: nobody is signed in and nobody can sign in.</summary>
        private sealed class SignedOutUserAccountService : IUserAccountService
        {
            /// <summary>Nobody ever signs in or out here.</summary>
            public event EventHandler UserAccountLoggedIn
            {
                add { }
                remove { }
            }

            public event EventHandler UserAccountLoggedOut
            {
                add { }
                remove { }
            }

            public bool UserLoggedIn => false;

            public UserInfo CurrentUserInfo => null;

            public bool LogIn() => false;

            /// <summary>No token without a signed-in user.</summary>
            public string GetAccessTokenWithActivationCodeScope() => null;
        }
    }

    internal sealed class LicenseServer : IServer
    {
        private readonly Server server;

        public LicenseServer(Server server)
        {
            this.server = server;
        }

        public string DisplayName => server.Id.DisplayName;

        /// <summary>The server's groups and fields come with its metadata, which it never sends here: there are none.</summary>
        public IEnumerable<IGroup> Groups => Enumerable.Empty<IGroup>();

        public IEnumerable<ICustomField> UserInfo => Enumerable.Empty<ICustomField>();

        public IEnumerable<ICustomField> ComputerInfo => Enumerable.Empty<ICustomField>();

        public IAdminInfo AdminInfo => server.GetAdminInfo() is AdminInfo adminInfo ? new AdminInfoWrapper(adminInfo) : null;

        public bool SendRequestToServer(IEnumerable<string> groupIds, IEnumerable<ICustomField> customFields, GroupType groupType)
        {
            var request = Tuple.Create(groupType, groupIds.ToList(), customFields.ToDictionary(field => field.Id, field => field.Value));
            return server.SendQuery(request, TimeSpan.FromSeconds(30)) == QueryResult.Success;
        }

        public void BlockPackage(string packageName) => server.BlockPackage(packageName);

        public void UnblockPackage(string packageName) => server.UnblockPackage(packageName);
    }

    internal sealed class ProductWrapper : IProduct
    {
        private readonly LicenseSet licenseSet;

        public ProductWrapper(LicenseSet licenseSet)
        {
            this.licenseSet = licenseSet;
        }

        public string DisplayName => licenseSet.Context?.GetDescription()?.Lookup(Engine.LicensingEngine.GetCulture() ?? CultureInfo.CurrentUICulture);
    }

    internal sealed class SupplementalLicense : ISupplementalLicense
    {
        private readonly LicenseEntry entry;

        public SupplementalLicense(LicenseEntry entry)
        {
            this.entry = entry;
        }

        public string DisplayString => entry.GetDisplayName();
    }

    internal sealed class AdminInfoWrapper : IAdminInfo
    {
        private readonly AdminInfo adminInfo;

        public AdminInfoWrapper(AdminInfo adminInfo)
        {
            this.adminInfo = adminInfo;
        }

        public string Name => adminInfo.Name;

        public string Email => adminInfo.Email;

        public string Phone => adminInfo.Phone;

        public string Url => adminInfo.Url;
    }

    /// <summary>A server connected to from the configuration tool, kept open until disposed.</summary>
    public sealed class TemporaryServerConnection : IDisposable
    {
        private readonly Server server;

        internal TemporaryServerConnection(Server server)
        {
            this.server = server;
        }

        public IServer Server => new LicenseServer(server);

        public void Dispose()
        {
            server.Dispose();
        }
    }
}
