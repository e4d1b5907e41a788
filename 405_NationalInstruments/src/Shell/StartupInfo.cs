using NationalInstruments.Core;
using NationalInstruments.Licensing;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): what an application's start hands its host, with the members the command-line
    // host (245) calls; the desktop start (230) hands the same object to its shell.

    /// <summary>The start information of an application: its feature set and its licensing.</summary>
    public abstract class StartupInfo
    {
        /// <summary>Creates the application's feature set.</summary>
        public abstract IApplicationFeatureSet CreateFeatureSet();

        /// <summary>Creates the provider that activates the application's licences.</summary>
        public abstract ILicensingProvider CreateLicensingProvider();

        /// <summary>Gets the identifier of the application, or null where the start names none.</summary>
        public virtual string ApplicationIdentifier => null;

        /// <summary>Called when the start has ended (the application's window is shown, or the start refused): closes
        /// what the start showed meanwhile (a splash screen); nothing unless overridden.</summary>
        public virtual void OnStartupEnded()
        {
        }

        /// <summary>Gets or sets whether user messages carry the full exception text (diagnostics; off unless the start sets it).</summary>
        public static bool IncludeDiagnostics { get; set; }
    }

    /// <summary>
    /// The start information of an application that names its identifier and version (212's compare application): its
    /// feature set is a new <typeparamref name="TFeatureSet"/>; the licensing provider is the licence manager's, made
    /// without licence information (the provider that refuses, as the command-line host's).
    /// </summary>
    /// <typeparam name="TFeatureSet">The type of the application's feature set.</typeparam>
    public class ApplicationStartupInfo<TFeatureSet> : StartupInfo
        where TFeatureSet : IApplicationFeatureSet, new()
    {
        /// <summary>Initializes a new instance of the <see cref="ApplicationStartupInfo{TFeatureSet}"/> class.</summary>
        /// <param name="applicationIdentifier">The identifier of the application.</param>
        /// <param name="applicationVersion">The version of the application.</param>
        public ApplicationStartupInfo(string applicationIdentifier, System.Version applicationVersion)
        {
            _applicationIdentifier = applicationIdentifier;
            ApplicationVersion = applicationVersion;
        }

        private readonly string _applicationIdentifier;

        /// <inheritdoc />
        public override string ApplicationIdentifier => _applicationIdentifier;

        /// <summary>Gets the version of the application.</summary>
        public System.Version ApplicationVersion { get; }

        /// <inheritdoc />
        public override IApplicationFeatureSet CreateFeatureSet() => new TFeatureSet();

        /// <inheritdoc />
        public override ILicensingProvider CreateLicensingProvider() => PririZoLicensingProviderHelper.CreateLicensingProvider(null);
    }
}
