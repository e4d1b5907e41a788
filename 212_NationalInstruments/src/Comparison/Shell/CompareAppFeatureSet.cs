using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;
using NationalInstruments.Restricted.Comparison.Shell;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UsageDataLogging;
using NationalInstruments.Compiler;

namespace NationalInstruments.Comparison.Shell
{
    /// <summary>Represents the Compare Engine component name in the ApplicationHostProvider.</summary>
    public class CompareAppFeatureSet : ApplicationFeatureSet, IPelnoNixProductServicesClient, IUsageDataLoggingClient
    {
        /// <summary>Gets CompareEngine as the identifier of this Application instance.</summary>
        public const string Identifier = "NI Compare";

        /// <summary>Gets the comparison preference identifier.</summary>
        public const string PreferenceIdentifier = "{9C5A2F8B-F973-434C-BA81-D994D6AFD5F1}";

        /// <summary>Gets the version.</summary>
        public const string Version = "3.1";

        /// <summary>
        /// CanExecuteCommand returns false for every command in this set and, when the parameter is
        /// an ICommandParameter, also hides it from the menus. Lookup uses the equality of
        /// ICommandEx.
        /// </summary>
        private static readonly HashSet<ICommandEx> _hiddenCommands = new HashSet<ICommandEx>
        {
            MenuPathCommands.EditMenu,
            MenuPathCommands.DataMenu,
            MenuPathCommands.RootMenu,
            MenuPathCommands.RunMenu,
            MenuPathCommands.ViewMenu,
            MenuPathCommands.WindowMenu,
            MenuPathCommands.FileOpenMenu,
            MenuPathCommands.FileRenameMenu,
            ProjectExplorerCommands.ProjectInformationFileMenuItem,
            ShellCommands.ShowLauncherCommand,
            ShellCommands.Open,
            ShellCommands.OpenProject,
            ShellCommands.OpenRecent,
            ShellCommands.CloseProject,
            ShellCommands.DocumentTabRename,
            ShellCommands.ShowExamplesCommand,
            ShellCommands.RenameProject,
            ShellCommands.ForceSaveAll,
            ShellCommands.SaveProjectAs,
            ShellCommands.SaveProject,
            ShellCommands.SaveAll,
            ShellCommands.AddFileToProject,
            ShellCommands.Print,
            DocumentCommands.SaveDocument,
            HelpCommonHelpers.ContextHelpNoToggleCommand,
            HelpCommonHelpers.ContextHelpToggleCommand,
        };

        /// <summary>
        /// Loaded on the first call to GetApplicationResources and reused after that.
        /// </summary>
        private ResourceDictionary _appResources;
        /// <summary>
        /// Cache for BuildNumber. It stays null until the getter first runs.
        /// </summary>
        private Version _buildNumber;

        /// <summary>
        /// Checked before the contract-name table, so an entry here decides the result whatever
        /// contracts the part exports. Keys are matched with the default case-sensitive ordinal
        /// string comparison. The second key is the same string as PreferenceIdentifier.
        /// </summary>
        private static readonly Dictionary<string, FilterResult> _filterResultsByIdentifierKey = new Dictionary<string, FilterResult>
        {
            { "{D7A70148-9A7C-414D-9D72-3E0717418393}", FilterResult.Exclude },
            { "{9C5A2F8B-F973-434C-BA81-D994D6AFD5F1}", FilterResult.Exclude },
            { "{303E0CCB-ECA1-4D96-AC0E-F153FD5EC9E1}", FilterResult.Exclude },
            { "{A6663F5D-F5EB-4B96-A708-BBD34CA6732E}", FilterResult.Exclude },
            { "{5083B095-F74A-40A9-8BD4-C1DA31B240CA}", FilterResult.Exclude },
            { "{E031EEB8-8BAC-4F40-BA74-ED5102E6D49A}", FilterResult.Exclude },
            { "{F4EA1AF3-6612-497E-A308-2928A041C802}", FilterResult.Include },
            { "{897D6B35-057D-497E-900F-DF1284269A30}", FilterResult.Include },
            { "{F567A736-E258-4304-A9DF-0D3F279EC282}", FilterResult.Include }
        };

        /// <summary>
        /// Consulted only when the export identifier is not in the identifier table. Keys are full
        /// type names, matched against each export's ContractName.
        /// </summary>
        private static readonly Dictionary<string, FilterResult> _filterResultsByTypeContractName = new Dictionary<string, FilterResult>
        {
            // Remove the full experience application feature set
            { typeof(IApplicationFeatureSet).FullName, FilterResult.Exclude },

            { typeof(IFindReplaceControlProvider).FullName, FilterResult.Include },
            { typeof(IPushCommandContent).FullName, FilterResult.Include },
            { typeof(IUserPreferencesProvider).FullName, FilterResult.Include },
            { typeof(IOnlineHelpSupport).FullName, FilterResult.Include },
            { typeof(IApplicationWarmUp).FullName, FilterResult.Include }
        };

        /// <summary>Initializes a new instance of the <see cref="CompareAppFeatureSet" /> class.</summary>
        public CompareAppFeatureSet()
            : this(new ApplicationStartupInfo<CompareAppFeatureSet>(Identifier, System.Version.Parse(Version)))
        {
        }

        /// <summary>Initializes a new instance of the <see cref="CompareAppFeatureSet" /> class.</summary>
        /// <param name="startupInfo">The startup info.</param>
        protected CompareAppFeatureSet(StartupInfo startupInfo)
            : base(startupInfo)
        {
        }

        /// <summary>
        /// Null until InitializeComparisonDocumentManager runs; CreateCompareDocumentsAsync
        /// dereferences it without a check.
        /// </summary>
        internal ComparisonDocumentManager ComparisonDocumentManager { get; private set; }

        /// <summary>Gets the AvailableLanguages supported by this feature set.</summary>
        /// <value>Returns all available languages.</value>
        public override IEnumerable<string> AvailableLanguages
        {
            get
            {
                // Only installed cultures can be offered; the filter below can narrow this list
                // but never add to it.
                var allCultures = LocalizationHelpers.GetAvailableCultures();
                var languagesFilter = new[]
                {
                    new CultureInfo("de"),
                    new CultureInfo("en"),
                    new CultureInfo("fr"),
                    new CultureInfo("ja"),
                    new CultureInfo("ko"),
                    new CultureInfo("zh-CN")
                };

                // A culture is kept when FindClosestMatchingCulture returns an index of 0 or more
                // into languagesFilter; a negative result drops it.
                return allCultures
                .Where(c => LocalizationHelpers.FindClosestMatchingCulture(languagesFilter, c) >= 0)
                .Select(c => c.Name);
            }
        }

        /// <summary>Gets IComponentSource with compare components, for the Compare Engine.</summary>
        /// <value>ApplicationHost component source with compare components.</value>
        [SuppressMessage(
            FxCopConstants.MicrosoftPerformance, 
            FxCopConstants.MicrosoftPerformanceUnusedComponentSuppression,
            Justification = "Accessed through Static Set Properties framework.")]
        public override IEnumerable<ComponentLocation> ComponentPaths
        {
            // The Addons location is appended after the base locations.
            get
            {
                // We should include all addons for comparison.
                return base.ComponentPaths.Concat(AdditionalComponentLocations);
            }
        }

        /// <summary>Gets a value indicating whether this application feature set represents a
        /// single project only application.</summary>
        /// <value>Returns <see langword="false" /> as it can handle multiple projects.</value>
        [SuppressMessage(
            FxCopConstants.MicrosoftPerformance,
            FxCopConstants.MicrosoftPerformanceUnusedComponentSuppression,
            Justification = "Accessed through Static Set Properties framework.")]
        public override bool SingleProjectOnly
        {
            get { return false; }
        }

        /// <summary>Gets the application version.</summary>
        /// <value>Returns the sppliction version.</value>
        public override string VersionString
        {
            get { return Version; }
        }

        /// <summary>Gets the build number of the application.</summary>
        /// <value>Returns the build number.</value>
        public override Version BuildNumber
        {
            [DebuggerStepThrough]
            get
            {
                // Computed once per instance; later calls return the cached value.
                if (_buildNumber != null)
                {
                    return _buildNumber;
                }

                Version version = null;

                // The version comes from the assembly that defines ICompareEngineManager, not from
                // the assembly of this class.
                var assembly = typeof(ICompareEngineManager).Assembly;
                var attributes = assembly.GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                {
                    // Don't use the System.Deployment namespace for ClickOnce build, instead get it from
                    // assembly attribute. The attribute is generated in the publish target of app project file.
                    version = System.Version.Parse((attributes[0] as AssemblyFileVersionAttribute).Version);
                }
                else
                {
                    // For signing build, the attribute does not exist. Get it from assembly information.
                    version = assembly.GetName().Version;
                }

                _buildNumber = version;
                return _buildNumber;
            }
        }

        /// <summary>Gets the display name of the application which will be presented to the user.</summary>
        /// <value>The appliaction display name.</value>
        public override string ApplicationDisplayName
        {
            get
            {
                return LocalizedStrings.ApplicationName;
            }
        }

        /// <summary>Gets a value indicating whether the specified tool window is allowed to be used in this application.</summary>
        /// <param name="toolWindowInfo">The tool window info.</param>
        /// <returns>Returns if tool window is allowed.</returns>
        public override bool AllowToolWindow(IToolWindowTypeInfo toolWindowInfo)
        {
            // No tool window is allowed in this application.
            return false;
        }

        /// <summary>Gets a value indicating whether this application makes use of projects.</summary>
        /// <value>Returns whether project support is enabled.</value>
        public override bool EnableProjectSupport
        {
            get
            {
                return false;
            }
        }

        /// <summary>Initializes the application.</summary>
        /// <param name="app">The Platform application to initialize.</param>
        /// <exception cref="PlatformException">Directory or files cannot be created.</exception>
        /// <exception cref="BadStateException">Not all addons were synchronized.</exception>
        public override void InitializeApplication(NationalInstruments.Core.PlatformApplication app)
        {
            // The base initialization runs first; the cache flag is set only after it returns.
            base.InitializeApplication(app);

            // We do not want to use compiled code cache, therefore disable it
            CompilerService.DisableCompiledCodeCacheServiceDatabase = true;
        }

        /// <summary>Returns a value indicating whether a command can be executed in this application.</summary>
        /// <param name="command">The command to check.</param>
        /// <param name="sender">The object that sent the command.</param>
        /// <param name="commandParameter">An optional argument to the command.</param>
        /// <param name="editSite">The targeted <see cref="DocumentEditSite" /> if accessible.</param>
        /// <param name="handled">Set if command is handled.</param>
        /// <returns><see langword="true" /> indicating to whether the command can be executed.</returns>
        public override bool CanExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // We de-restrict this feature only for “New>Compare” option.
            if (_hiddenCommands.Contains(command) ||
                (command.MenuParent == MenuPathCommands.FileNewMenu && !IsNewCompareDocumentCommand(command)))
            {
                // Restricted commands are also hidden from the menus.
                if (commandParameter is ICommandParameter)
                {
                    ((ICommandParameter)commandParameter).Visible = false;
                }

                // Restricted commands return false without setting handled.
                return false;
            }

            // Close is enabled only while a document is active; the command is marked handled so
            // the default rule below does not apply to it.
            if (command == ShellCommands.CloseActiveDocumentWindow)
            {
                handled = true;
                return editSite != null && editSite.ActiveDocument != null;
            }
            else
            {
                // Any command that is not restricted is allowed.
                return true;
            }
        }

        private bool IsNewCompareDocumentCommand(ICommandEx command)
        {
            // Builds the unique id of the New > compare document command. The generic NewDocument
            // command is accepted as well, so both start a compare.
            var uniqueId = HelpCommonHelpers.CreateFullHelpId("NI.ShellCommands", LocalizationHelpers.NotLocalized("New") + ".NationalInstruments.Restricted.VersionManagement.Comparison.CompareEngine.CompareDocument", null);

            return uniqueId.Equals(command.UniqueId) || ShellCommands.NewDocument.UniqueId.Equals(command.UniqueId);
        }

        private bool IsCloseCompareWindow(ICommandEx command)
        {
            // Exit is recognised only by this exact, case-sensitive unique id.
            if ("NI.ShellCommands:Exit".Equals(command.UniqueId))
            {
                return true;
            }

            return false;
        }

        /// <summary>Executes the command.</summary>
        /// <param name="command">The command to execute.</param>
        /// <param name="sender">The object that sent the command.</param>
        /// <param name="commandParameter">An optional argument to the command.</param>
        /// <param name="editSite">The targeted <see cref="DocumentEditSite" /> if accessible.</param>
        /// <param name="handled">Set if command is handled.</param>
        public override void ExecuteCommand(ICommandEx command, object sender, object commandParameter, DocumentEditSite editSite, ref bool handled)
        {
            // If no IDocumentManager is exported, the command is not handled here and falls
            // through to the checks below.
            if (IsNewCompareDocumentCommand(command))
            {
                var documentManager = Host.GetSharedExportedValue<IDocumentManager>();
                if (documentManager != null)
                {
                    handled = true;
                    CompareErrorHandlingUtility.StartDefaultCompare(documentManager, Host);
                    return;
                }
            }

            if (IsCloseCompareWindow(command))
            {
                handled = true;
                // Exit closes the main window directly instead of going through the base handler.
                System.Windows.Application.Current.MainWindow.Close();
                return;
            }

            base.ExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }

        /// <summary>Implements the <see langword="default" /> behavior for whether export is included or not.</summary>
        /// <param name="part">The composition part.</param>
        /// <param name="exportIdentifier">The export identifier.</param>
        /// <returns>Returns <see langword="true" /> to include the export, <see langword="false" /> to exclude the export.</returns>
        [SuppressMessage(
            FxCopConstants.MicrosoftPerformance,
            FxCopConstants.MicrosoftPerformanceUnusedComponentSuppression,
            Justification = "Accessed through Static Set Properties framework.")]
        public override FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier)
        {
            // Composition whitelist. An identifier entry wins outright; otherwise the part's
            // contracts decide; anything else is excluded. For example, a part exporting
            // IPushCommandContent under an unlisted identifier is included.
            if (_filterResultsByIdentifierKey.TryGetValue(exportIdentifier, out FilterResult partResult))
            {
                return partResult;
            }
            else
            {
                // The first export definition, in ExportDefinitions order, whose contract is
                // listed decides the result for the whole part.
                foreach (var exportRegistration in part.ExportDefinitions)
                {
                    if (_filterResultsByTypeContractName.TryGetValue(exportRegistration.ContractName, out FilterResult exportResult))
                    {
                        return exportResult;
                    }
                }
            }

            return FilterResult.Exclude;
        }

        /// <summary>Initializes the new project.</summary>
        /// <param name="project">The new project.</param>
        /// <param name="projectCreateInfo">The project create info.</param>
        public override void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            // The manager is created before the base call. InitializeComparisonDocumentManager
            // does nothing if a manager already exists, so the first project's manager is kept.
            InitializeComparisonDocumentManager(project);
            base.InitializeNewProject(project, projectCreateInfo);
        }

        /// <summary>Initializes a new project with the specified command line arguments.</summary>
        /// <param name="project">The new project.</param>
        /// <param name="arguments">The arguments.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="arguments" /> is <see langword="null" />.
        /// </exception>
        public override void InitializeNewProjectFromCommandLine(Project project, CommandLineArguments arguments)
        {
            // First throws InvalidOperationException if the host has no window. This runs before
            // the argument check.
            var window = ShellApplication.Current.GetWindowsForHost(Host).First();

            Verifier.VerifyArgumentIsNotNull(arguments, nameof(arguments));

            base.InitializeNewProjectFromCommandLine(project, arguments);

            // Log the usage data for opening compare from command line
            ComparisonUsageData.LogCompareToolLaunched(arguments);

            // Start comparing the files given in command line
            // Queue it onto the UI thread so we don't block the main thread from rendering and servicing 
            // other requests
            Host.Dispatcher.BeginInvoke(
                () => !Host.IsDisposed,
                () =>
                {
                    // A minimized window is restored and shown before the compare starts.
                    if (window.WindowState.Equals(WindowState.Minimized))
                    {
                        window.WindowState = WindowState.Normal;
                        window.Show();
                    }

                    // The task is not awaited, so this callback returns before the compare
                    // documents are open.
                    AsyncHelpers.IgnoreAwait(CreateCompareDocumentsAsync(arguments));
                },
                nameof(InitializeNewProjectFromCommandLine));
        }

        internal async Task<IEnumerable<CompareDocument>> CreateCompareDocumentsAsync(CommandLineArguments arguments)
        {
            // Both values are replaced by the out arguments of TryGetArgument below.
            string fileLeft = String.Empty;
            string fileRight = String.Empty;

            bool hasFileLeftArgument = arguments.TryGetArgument(CommandParameters.LeftFile, out fileLeft);
            bool hasFileRightArgument = arguments.TryGetArgument(CommandParameters.RightFile, out fileRight);

            // OpenFiles is read only when neither side is given. If just one side is given, the
            // two-file compare still runs with whatever TryGetArgument left in the other side.
            if (!hasFileLeftArgument && !hasFileRightArgument)
            {
                if (arguments.TryGetArgument(CommandParameters.OpenFiles, out var openFiles))
                {
                    // Plain comma split with no trimming: "a,b" gives two paths, and "a, b" gives
                    // "a" and " b".
                    IEnumerable<string> arrayOfMergeFiles = openFiles.Split(',').ToList();
                    if (arrayOfMergeFiles.Any())
                    {
                        // Merge command
                        return await ComparisonDocumentManager.OpenFilesInCompareAsync(arrayOfMergeFiles);
                    }
                }
            }

            // Comparison command
            return (await ComparisonDocumentManager.CompareTwoFilesAsync(fileLeft, fileRight, arguments)).ToEnumerable();
        }

        internal async Task<CompareDocument> CreateCompareDocumentAsync(CommandLineArguments arguments)
        {
            // Single throws unless exactly one document is produced, so a merge request that opens
            // several files fails here.
            return (await CreateCompareDocumentsAsync(arguments)).Single();
        }

        /// <summary>Gets the resources that should be added to the application.</summary>
        /// <returns>Returns application resources.</returns>
        [SuppressMessage(
            FxCopConstants.MicrosoftPerformance,
            FxCopConstants.MicrosoftPerformanceUnusedComponentSuppression,
            Justification = "Accessed through Static Set Properties framework.")]
        public override ResourceDictionary GetApplicationResources()
        {
            if (_appResources == null)
            {
                 // Loaded once per instance; later calls return the same dictionary.
                 _appResources = ResourceHelpers.LoadDictionary(
                    ResourceHelpers.GetAssembly(typeof(CompareAppFeatureSet)),
                    "Resources/ApplicationResources.xaml");
            }

            return _appResources;
        }

        /// <summary>Gets the ProductServices RoutingServiceClientKey used for contacting product services.</summary>
        public string RoutingServiceClientKey
        {
            get { return "YOUR-ROUTING-SERVICE-CLIENT-KEY"; }
        }
        #region IUsageDataLoggingClient Members
        /// <summary>
        /// Gets a value that determines how this client logs usage data.
        /// </summary>
        public UsageDataLoggingMechanism UsageDataLoggingMechanism
        {
            get { return UsageDataLoggingMechanism.AggregateUsage; }
        }
        #endregion
        /// <summary>Gets a value indicating whether the application supports license compliance.  If true, the Project
        /// must specify a client name in the
        /// <see cref="ApplicationNameIdentifier" />property.  This name should match the name
        /// used to query the license compliance database.</summary>
        /// 
        /// <value>True.</value>
        /// 
        /// <remarks>
        /// You may place the name of a client in the license compliance database within your
        /// FeatureSet by attributing it with the LicenseComplianceClientNameAttribute.  A given
        /// client name can then be associated with a given provider and level.
        /// </remarks>
        public bool SupportsLicenseCompliance
        {
            get
            {
                return true;
            }
        }

        /// <summary> 
        /// Gets a value indicating whether the application supports user feedback.</summary>
        /// 
        /// <value>True.</value>
        public bool SupportsUserFeedback
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the licence complaince client name.
        /// </summary>
        [SuppressMessage(
            "Microsoft.MSInternal",
            "CA908:AvoidTypesThatRequireJitCompilationInPrecompiledAssemblies",
            Justification = "This is not loaded in an NGen'd assembly.")]
        public string LicenseComplianceClientName
        {
            get { return ApplicationNameIdentifier; }
        }

        internal void InitializeComparisonDocumentManager(Project project)
        {
            // Only the first call creates the manager; later projects reuse it.
            if (ComparisonDocumentManager == null)
            {
                ComparisonDocumentManager = new ComparisonDocumentManager(project, Host);
            }
        }

        internal static IEnumerable<ComponentLocation> AdditionalComponentLocations
        {
            get
            {
                // A single location, built from this class's assembly and the "Addons" name.
                return ComponentLocation.BuildLocation(typeof(CompareAppFeatureSet).Assembly, "Addons", true, true).ToEnumerable();
            }
        }

        /// <summary>
        /// Gets the Compare application icon
        /// </summary>
        public override PlatformImage ApplicationIcon
        {
            get
            {
                // Loaded again on every get; the result is not cached.
                return ResourceHelpers.LoadBitmapImage(typeof(CompareAppFeatureSet), "Resources/LVCompare.ico");
            }
        }
    }
}
