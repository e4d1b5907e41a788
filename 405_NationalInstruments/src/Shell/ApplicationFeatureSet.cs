using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Licensing;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part of this generation; 094 holds the older generation's): the base of the
    // applications' feature sets, with the members that the usage-data logging reads (it queries the feature set for
    // the application's usage-data client) and those the command-line host's start calls (245: its components, its
    // preferences, the composition filter that admits licensed parts only when their licence is activated). The application's start (a later
    // issue) creates its feature set and runs the licence checks, which fill the feature set's activation storage.

    /// <summary>
    /// The base of an application's feature set: its identity, its version and the licence activation state that its
    /// start recorded.
    /// </summary>
    public abstract class ApplicationFeatureSet : IApplicationFeatureSet, IQueryService, ICompositionFilter, IPushCommandContent
    {
        private readonly StartupInfo _startupInfo;

        /// <summary>Initializes a new instance of the <see cref="ApplicationFeatureSet"/> class.</summary>
        protected ApplicationFeatureSet()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="ApplicationFeatureSet"/> class from its application's
        /// start information (212's compare application: its identifier and version).</summary>
        /// <param name="startupInfo">The start information.</param>
        protected ApplicationFeatureSet(StartupInfo startupInfo)
        {
            _startupInfo = startupInfo;
        }

        /// <inheritdoc />
        /// <remarks>That of the start information the feature set was made with, unless overridden.</remarks>
        public virtual string ApplicationNameIdentifier => _startupInfo?.ApplicationIdentifier;

        /// <summary>Gets or sets the composition host of the application.</summary>
        [System.ComponentModel.Composition.Import(AllowDefault = true)]
        public ICompositionHost Host { get; set; }

        /// <summary>Gets the names of the languages the application offers: the installed cultures unless overridden.</summary>
        public virtual IEnumerable<string> AvailableLanguages => LocalizationHelpers.GetAvailableCultures().Select(culture => culture.Name);

        /// <summary>Gets whether the application holds a single project only.</summary>
        public virtual bool SingleProjectOnly => false;

        /// <summary>Gets whether the application edits one document at a time (its editor is replaced rather than a linked
        /// document switched to in the same edit site): no unless an application says so.</summary>
        public virtual bool SingleDocumentEditor => false;

        /// <summary>Gets the command a menu shows for a command: the command itself unless an application shows it otherwise.</summary>
        /// <param name="command">The command.</param>
        /// <returns>The command to show.</returns>
        public virtual ICommandEx PrePresentCommand(ICommandEx command) => command;

        /// <summary>Gets the build number of the application: that of the feature set's assembly unless overridden.</summary>
        public virtual Version BuildNumber => GetType().Assembly.GetName().Version;

        /// <summary>Gets whether the application uses a tool window; all unless overridden.</summary>
        /// <param name="toolWindowInfo">The tool window's type.</param>
        /// <returns>Whether the tool window is allowed.</returns>
        public virtual bool AllowToolWindow(IToolWindowTypeInfo toolWindowInfo) => true;

        /// <summary>Gets whether the application makes use of projects.</summary>
        public virtual bool EnableProjectSupport => true;

        /// <summary>Gets the icon of the application; none unless overridden.</summary>
        public virtual PlatformImage ApplicationIcon => PlatformImage.NullImage;

        /// <summary>Gets the resources the application adds to the application's resources; none unless overridden.</summary>
        /// <returns>The resources, or null.</returns>
        public virtual System.Windows.ResourceDictionary GetApplicationResources() => null;

        /// <summary>Initializes the application: adds the feature set's resources (<see cref="GetApplicationResources"/>)
        /// to the application's.</summary>
        /// <param name="app">The application.</param>
        public virtual void InitializeApplication(PlatformApplication app)
        {
            var resources = GetApplicationResources();
            if (resources != null && app.Application != null && !app.Application.Resources.MergedDictionaries.Contains(resources))
            {
                app.Application.Resources.MergedDictionaries.Add(resources);
            }
        }

        /// <summary>Initializes a project the application made; nothing unless overridden.</summary>
        /// <param name="project">The project.</param>
        /// <param name="projectCreateInfo">How it was made.</param>
        public virtual void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
        }

        /// <summary>Initializes the project the application made for its command line; nothing unless overridden.</summary>
        /// <param name="project">The project.</param>
        /// <param name="arguments">The command line's arguments.</param>
        public virtual void InitializeNewProjectFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        /// <summary>Gets whether a command can execute in the application: every command unless overridden.</summary>
        /// <param name="command">The command.</param>
        /// <param name="sender">The visual or target.</param>
        /// <param name="commandParameter">The parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">Set when the feature set decided.</param>
        /// <returns>Whether the command can execute.</returns>
        public virtual bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled) => true;

        /// <summary>Lets the application execute a command itself; none unless overridden.</summary>
        /// <param name="command">The command.</param>
        /// <param name="sender">The visual or target.</param>
        /// <param name="commandParameter">The parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">Set when the feature set executed it.</param>
        public virtual void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
        }

        /// <inheritdoc />
        public virtual bool AllowParsingOfUnknownElementsAndProperties => false;

        /// <summary>Gets the name of the application shown to the user; its identifier unless overridden.</summary>
        public virtual string ApplicationDisplayName => ApplicationNameIdentifier;

        /// <summary>Gets the version of the application; that of the feature set's assembly unless overridden.</summary>
        public virtual string VersionString => GetType().Assembly.GetName().Version.ToString();

        /// <summary>Gets or sets the licence activation state recorded by the application's licence checks.</summary>
        public LicenseActivationStorage LicenseActivationStorage { get; set; } = new LicenseActivationStorage();

        /// <summary>Gets the folders the application's components are composed from: the application's own folder.</summary>
        public virtual IEnumerable<ComponentLocation> ComponentPaths => new[] { new ComponentLocation(AppDomain.CurrentDomain.BaseDirectory) };

        /// <summary>Sets the application's own preferences in the preferences manager (the base sets none).</summary>
        public virtual void InitializePreferences(IPreferencesManager preferences)
        {
        }

        /// <inheritdoc />
        public virtual ICompositionFilter Clone() => (ICompositionFilter)MemberwiseClone();

        /// <summary>Includes a catalog that needs no licence, or whose licence is activated.</summary>
        public virtual FilterResult FilterCatalog(string licenseIdentifier) =>
            string.IsNullOrEmpty(licenseIdentifier) || LicenseActivationStorage.IsIdentifierActivated(licenseIdentifier) ? FilterResult.Include : FilterResult.Exclude;

        /// <inheritdoc />
        public virtual FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier) => FilterResult.Include;

        /// <summary>Includes a licensed export when one of its licences is activated.</summary>
        public virtual FilterResult FilterLicensedExport(ComposablePartDefinition part, IEnumerable<string> licenseIdentifiers) =>
            licenseIdentifiers.Any(LicenseActivationStorage.IsIdentifierActivated) ? FilterResult.Include : FilterResult.Exclude;

        /// <inheritdoc />
        public virtual void FilterExportMetadata(string exportIdentifier, IDictionary<string, object> metadata)
        {
        }

        /// <inheritdoc />
        public virtual void FilterFeatureToggleMetadata(FilterableFeatureToggleMetadata metadata)
        {
        }

        /// <summary>
        /// Gets the services of the application of a type: the feature set itself when it is one (an application's
        /// feature set implements the clients of the services it uses, such as the usage-data logging's).
        /// </summary>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            var service = this as T;
            return service != null ? new QueryResult<T>(service) : new QueryResult<T>();
        }

        /// <inheritdoc />
        public virtual IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy)
        {
            // The envoy asked for is the one edited unless the application chooses others.
            yield return envoy;
        }
    }

    /// <summary>The preferences of an application's feature set, as the application's start hands them in.</summary>
    public static class ApplicationFeatureSetExtensions
    {
        /// <summary>Lets the feature set, where it is an <see cref="ApplicationFeatureSet"/>, set its preferences.</summary>
        public static void InitializePreferences(this IApplicationFeatureSet featureSet, IPreferencesManager preferences)
        {
            (featureSet as ApplicationFeatureSet)?.InitializePreferences(preferences);
        }
    }
}
