using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Licensing;
using NationalInstruments.SourceModel;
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

        /// <summary>Initializes a new instance of the <see cref="ApplicationFeatureSet"/> class from its application's
        /// start information and the identifier of the application's resources (the themed applications).</summary>
        /// <param name="resourcesId">The identifier of the application's resources.</param>
        /// <param name="startupInfo">The start information.</param>
        protected ApplicationFeatureSet(Guid resourcesId, StartupInfo startupInfo)
            : this(startupInfo)
        {
            ResourcesId = resourcesId;
        }

        /// <summary>Gets the identifier of the application's resources; empty unless the application names one.</summary>
        public Guid ResourcesId { get; }

        /// <summary>Gets the start information the feature set was made with, or null.</summary>
        public StartupInfo StartupInfo => _startupInfo;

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

        /// <summary>Initializes the application; nothing unless overridden. The shell application adds the feature set's
        /// resources (<see cref="GetApplicationResources"/>, which an override may make here) to the application's after it.</summary>
        /// <param name="app">The application.</param>
        public virtual void InitializeApplication(PlatformApplication app)
        {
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

        /// <summary>Initializes a saved project the command line opened; nothing unless overridden.</summary>
        /// <param name="project">The project.</param>
        /// <param name="arguments">The command line's arguments.</param>
        public virtual void InitializeProjectFromCommandLine(Project project, CommandLineArguments arguments)
        {
        }

        /// <summary>Gets whether a command can execute in the application: every command the application doesn't remove
        /// (<see cref="CommandsToRemove"/>) unless overridden.</summary>
        /// <param name="command">The command.</param>
        /// <param name="sender">The visual or target.</param>
        /// <param name="commandParameter">The parameter.</param>
        /// <param name="editSite">The edit site.</param>
        /// <param name="handled">Set when the feature set decided.</param>
        /// <returns>Whether the command can execute.</returns>
        public virtual bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // A command the application removes (CommandsToRemove) is hidden and can't execute.
            if (!CommandsToRemove.Any(removed => removed.AreEqual(command)))
            {
                return true;
            }
            if (commandParameter is ICommandParameter parameter)
            {
                parameter.Visible = false;
            }
            return false;
        }

        /// <summary>Gets the commands the application doesn't offer (hidden and refused by <see cref="CanExecuteCommand"/>); none unless overridden.</summary>
        public virtual IEnumerable<ICommandEx> CommandsToRemove => Enumerable.Empty<ICommandEx>();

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

        /// <summary>Gets the application's short name: its display name unless a feature set gives its own.</summary>
        public virtual string ApplicationShortName => ApplicationDisplayName;

        /// <summary>Gets the language the application's user interface prefers: the current UI culture unless a feature set reads its own setting.</summary>
        public virtual string LanguagePreference => System.Globalization.CultureInfo.CurrentUICulture.Name;

        /// <summary>Gets the version of the application; that of the feature set's assembly unless overridden.</summary>
        public virtual string VersionString => GetType().Assembly.GetName().Version.ToString();

        /// <summary>Gets the application's key bindings; its studio windows take them over. Made on first use, so a
        /// feature set without a user interface (the command-line host's) loads without the presentation assemblies.</summary>
        public System.Windows.Input.InputBindingCollection InputBindings =>
            (System.Windows.Input.InputBindingCollection)(_inputBindings ?? (_inputBindings = new System.Windows.Input.InputBindingCollection()));

        private System.Collections.IList _inputBindings;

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
        /// <remarks>An export whose licence the application's licence status provider refuses is excluded.</remarks>
        public virtual FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier) =>
            CreateLicenseStatusProvider()?.GetFeatureStatus(exportIdentifier) == LicenseStatus.NotLicensed ? FilterResult.Exclude : FilterResult.Include;

        /// <summary>Creates the provider of the licence status of the application's licensed exports (asked by <see cref="FilterExport"/>,
        /// made on each ask so that it reads the activation storage the start recorded last); none unless overridden.</summary>
        /// <returns>The provider, or null.</returns>
        protected virtual IFeatureStatusProvider CreateLicenseStatusProvider() => null;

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
            return new QueryResult<T>(this as T, _services);
        }

        /// <inheritdoc />
        public virtual NodeLayoutStrategy NodeLayoutStrategy => NodeLayoutStrategy.Legacy;

        /// <inheritdoc />
        public virtual IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy)
        {
            // The envoy asked for is the one edited unless the application chooses others.
            yield return envoy;
        }

        private readonly ServiceAggregator _services = new ServiceAggregator();

        /// <summary>Attaches a service of the application (its launcher content providers, ...): <see cref="QueryService{T}"/> finds it.</summary>
        /// <param name="service">The service.</param>
        protected void AttachService(object service) => _services.AttachService(service);

        /// <summary>Creates the control the launcher page shows; none unless the application has a launcher.</summary>
        /// <returns>The control, or null.</returns>
        public virtual PlatformVisual CreateLauncherControl() => null;

        /// <summary>Gets whether the application offers a storage type; all unless overridden.</summary>
        /// <param name="storageTypeInfo">The storage type's metadata.</param>
        /// <returns>Whether the storage type is offered.</returns>
        public virtual bool AllowStorageManager(IStorageTypeInfo storageTypeInfo) => true;

        /// <summary>Gets the form a project is saved in for a storage type: a project file unless overridden.</summary>
        /// <param name="storageTypeInfo">The storage type's metadata.</param>
        /// <returns>The save format.</returns>
        public virtual ProjectSaveFormat GetProjectSaveFormats(IStorageTypeInfo storageTypeInfo) => ProjectSaveFormat.Project;

        /// <summary>Gets the folder a new project is first offered to be saved in: the user's documents unless overridden.</summary>
        protected virtual string InitialDefaultProjectSaveDirectory => Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>Gets the application's text for an identifier from its string table; none unless overridden.</summary>
        /// <param name="identifier">The identifier of the text.</param>
        /// <returns>The text, or null.</returns>
        public virtual string GetApplicationString(string identifier) => null;

        /// <summary>Adds the application's own shell content (menu items, ...) when the document services are ready; none unless overridden.</summary>
        /// <param name="context">The presentation context.</param>
        public virtual void CreateApplicationContent(ICommandPresentationContext context)
        {
        }

        /// <summary>Gets whether the application registers its document types with the system; no unless overridden.</summary>
        public virtual bool ShouldRegisterDocumentTypes => false;

        /// <summary>Initializes the project of the command line (a saved one: <see cref="InitializeProjectFromCommandLine"/>; else the one
        /// the application made: <see cref="InitializeNewProjectFromCommandLine"/>), then calls <paramref name="onCompleted"/>.</summary>
        /// <param name="project">The project.</param>
        /// <param name="arguments">The command line's arguments.</param>
        /// <param name="onCompleted">Called when the initialization is complete; may be null.</param>
        /// <returns>Whether the command line was handled: true once the project is initialized.</returns>
        public virtual bool InitializeFromCommandLine(Project project, CommandLineArguments arguments, Action onCompleted)
        {
            if (project?.IsNewAndUnsaved == false)
            {
                InitializeProjectFromCommandLine(project, arguments);
            }
            else
            {
                InitializeNewProjectFromCommandLine(project, arguments);
            }
            onCompleted?.Invoke();
            return true;
        }

        /// <summary>Selects the target that new items of the given types are added to: the project's one target
        /// unless the application chooses (<see cref="SelectScopeForItemsCore"/>).</summary>
        /// <param name="project">The project.</param>
        /// <param name="modelDefinitionTypes">The types of the items.</param>
        /// <param name="isSupported">Set to whether a target can hold the items.</param>
        /// <returns>The target, or null.</returns>
        public virtual ITargetScopeService SelectScopeForItems(Project project, IEnumerable<ModelDefinitionTypePair> modelDefinitionTypes, out bool isSupported) =>
            SelectScopeForItemsCore(Host, project, modelDefinitionTypes, null, targets => targets.ToList(), out isSupported);

        /// <summary>
        /// Selects the target that new items are added to among the project's targets that <paramref name="filterTargets"/>
        /// keeps: the default target where it is among them, else the only one; null where none or several are left.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="project">The project.</param>
        /// <param name="modelDefinitionTypes">The types of the items.</param>
        /// <param name="defaultTarget">The target chosen when it is kept; may be null.</param>
        /// <param name="filterTargets">Keeps the targets the application offers.</param>
        /// <param name="isSupported">Set to whether any target is left.</param>
        /// <returns>The target, or null.</returns>
        public static ITargetScopeService SelectScopeForItemsCore(ICompositionHost host, Project project, IEnumerable<ModelDefinitionTypePair> modelDefinitionTypes,
            ITargetScopeService defaultTarget, Func<IEnumerable<ITargetScopeService>, IReadOnlyCollection<ITargetScopeService>> filterTargets, out bool isSupported)
        {
            var targets = filterTargets(project.GetTargets());
            isSupported = targets.Count > 0;
            if (defaultTarget != null && targets.Contains(defaultTarget))
            {
                return defaultTarget;
            }
            return targets.Count == 1 ? targets.First() : null;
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

        /// <summary>Gets the storage types the feature set offers (<see cref="ApplicationFeatureSet.AllowStorageManager"/>; all where it
        /// is no <see cref="ApplicationFeatureSet"/>), in the order given.</summary>
        public static IEnumerable<Lazy<IStorageType, IStorageTypeInfo>> GetSortedAllowedStorageTypes(
            this IApplicationFeatureSet featureSet, IEnumerable<Lazy<IStorageType, IStorageTypeInfo>> providers)
        {
            var applicationFeatureSet = featureSet as ApplicationFeatureSet;
            return providers.Where(provider => applicationFeatureSet == null || applicationFeatureSet.AllowStorageManager(provider.Metadata));
        }
    }
}
