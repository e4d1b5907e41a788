using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UsageDataLogging;
using IO = NationalInstruments.Core.IO;
using static System.Environment;

namespace NationalInstruments.LabVIEW.Application
{
    /// <summary>
    /// The LabVIEWFamilyApplicationFeatureSet class hosts the LabVIEW family of Apps.
    /// </summary>
    public abstract class LabVIEWFamilyApplicationFeatureSet : ApplicationFeatureSet, IUsageDataLoggingClient
    {
        /// <summary>
        /// The default identifier of the LabVIEW application.
        /// This equals to ApplicationNameIdentifier defined in LocalizedStrings.resx
        /// </summary>
        public const string DefaultIdentifier = "LabVIEW";

        /// <summary>
        /// This stays false until ForceSingleProjectOnly is called; nothing in this class sets it
        /// back.
        /// </summary>
        private bool _singleProjectOnly;

        /// <doclink path='feature[@name="constructor"]/*'/>
        protected LabVIEWFamilyApplicationFeatureSet(StartupInfo startupInfo)
            : base(startupInfo)
        {
        }

        /// <doclink path='feature[@name="constructor"]/*'/>
        protected LabVIEWFamilyApplicationFeatureSet(Guid resourcesId, StartupInfo startupInfo)
            : base(resourcesId, startupInfo)
        {
        }

        /// <inheritdoc />
        public override PlatformVisual CreateLauncherControl()
        {
            // The intermediate DependencyObject cast lets this conversion compile. The created
            // control must still derive from PlatformVisual, or the cast throws at run time.
            return (PlatformVisual)(DependencyObject)NationalInstruments.Shell.Launcher.LauncherControl.Create(Host);
        }

        /// <inheritdoc />
        public override bool AllowToolWindow(IToolWindowTypeInfo toolWindowInfo)
        {
            //Filter out the file options dialog as that management is done by the settings menu item
            if (toolWindowInfo.UniqueID == _fileOptionsDialogGuid)
            {
                return false;
            }

            return base.AllowToolWindow(toolWindowInfo);
        }

        /// <doclink path='feature[@name="SingleProjectOnly"]/*'/>
        public override bool SingleProjectOnly
        {
            get { return _singleProjectOnly; }
        }

        /// <summary>
        /// Get the list of globalization markets supported by this application
        /// The dependency on this method is that LabVIEW, LVdistributed, LVEmbedded, LVRT needs to be
        /// at the same level under productLine so that we can get a list of culture information
        /// that is not filtered in.
        /// e.g. productLine/Application/LabVIEW or productLine/Application/LVSupportingCS i.e.LVRT
        ///                 /LabVIEW                          i.e.LVSupportingCS
        /// </summary>
        public override IEnumerable<string> AvailableLanguages
        {
            get
            {
                // A culture is kept when its closest match in the six-culture list has an index of
                // 0 or more; a negative result drops it.
                var cultures = LocalizationHelpers.GetAvailableCultures();
                var languagesFilter = new[]{ new CultureInfo("de"), new CultureInfo("en"), new CultureInfo("fr"),
                                            new CultureInfo("ja"), new CultureInfo("ko"), new CultureInfo("zh-CN") };

                return from c in cultures
                       where LocalizationHelpers.FindClosestMatchingCulture(languagesFilter, c) >= 0
                       select c.Name;
            }
        }

        /// <summary>
        /// Restricts the application to a single project.
        /// </summary>
        public void ForceSingleProjectOnly()
        {
            _singleProjectOnly = true;
        }

        /// <inheritdoc />
        public override void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
        {
            base.InitializeNewProject(project, projectCreateInfo);
            // Runs after base initialization, so the base project setup is already in place.
            project.CreateAutomaticErrorHandlingUserSetting();
        }

        /// <inheritdoc />
        public override bool AllowStorageManager(IStorageTypeInfo storageTypeInfo)
        {
            // Only the two listed storage types are allowed; every other one is refused. UniqueId
            // must parse as a Guid, or the constructor throws.
            return _storageTypeIdsToFilter.Contains(new Guid(storageTypeInfo.UniqueId));
        }

        /// <inheritdoc />
        public override ProjectSaveFormat GetProjectSaveFormats(IStorageTypeInfo storageTypeInfo)
        {
            // Every storage type gets the flattened single-file format, whatever the argument.
            return ProjectSaveFormat.FlattenedFile;
        }

        /// <summary>The initial default directory value that should be used for a project file.</summary>
        /// <value>The initial directory.</value>
        protected override string InitialDefaultProjectSaveDirectory
        {
            // For example, this gives "LabVIEW Projects" under the user's Personal folder.
            // LongPath is used so long profile paths still combine.
            get { return IO.LongPath.Combine(GetFolderPath(SpecialFolder.Personal), LabVIEWDefaultProjectDir); }
        }

        private const string LabVIEWDefaultProjectDir = "LabVIEW Projects";

        private const string _fileOptionsDialogGuid = "{9AF82915-EBBC-4DAA-BBB5-C83432FFABA4}";
        private const string _createStandAloneApplicationGuid = "{72562866-AA95-49b2-BE38-4C78FE7C2B1A}";
        private const string _createSourceDistributionGuid = "{F5DB0FA5-6425-4B68-BFC5-E7DADC0FB2B8}";
        private const string _initializationPerformanceGuid = "{BE479F13-8723-40ED-BECC-DFC585A245B3}";

        private static readonly Guid[] _storageTypeIdsToFilter =
        {
            new Guid("{E5888B3E-341F-48F5-B979-051ABE86182D}"),     //Pharlap_Compiler_Target_Locator
            new Guid("{D0DB184B-DE37-4616-8C10-8FCB5D0F5665}"),      //SubVI_IPE
        };

        /// <inheritdoc />
        public override string GetApplicationString(string identifier)
        {
            return LocalizedStrings.ResourceManager.GetString(identifier, CultureInfo.CurrentUICulture);
        }

        /// <inheritdoc />
        public override FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier)
        {
            // Only the initialization-performance export is dropped; all other exports go to the
            // base filter.
            return exportIdentifier == _initializationPerformanceGuid ?
                FilterResult.Exclude : base.FilterExport(part, exportIdentifier);
        }

        /// <summary>
        /// A helper method that selects the scope for target when the user tries to add a new item with possible conflicts.
        /// </summary>
        /// <inheritdoc cref="TargetHelpers.SelectScopeForItems"/>
        protected static ITargetScopeService SelectScopeForItemsWithPromptHelper(ICompositionHost host, Project project,
            IEnumerable<ModelDefinitionTypePair> modelDefinitionTypes, out bool isSupported)
        {
            return TargetHelpers.SelectScopeForItems(host, project, modelDefinitionTypes, out isSupported);
        }

        /// <summary>
        /// A helper method to select envoys for setting a targets panel to edit.
        /// </summary>
        /// <inheritdoc cref="TargetHelpers.SelectEnvoysForEdit"/>
        protected static IEnumerable<Envoy> SelectEnvoysForEditHelper(Envoy envoy)
        {
            return TargetHelpers.SelectEnvoysForEdit(envoy);
        }

        /// <ToBeDocumented>
        /// Called on DocumentServicesReady
        /// Creates Shell specific content that can be applied/removed depending on the application
        /// state.
        /// </ToBeDocumented>
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);
            // Only the separator is placed under the Help menu here. Weights 0.69 < 0.7 < 0.71
            // order it ahead of the examples and lessons commands.
            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.69, MenuParent = MenuPathCommands.HelpMenu });
            context.Add(new ShellCommandInstance(ShellCommands.ShowExamplesCommand) { Weight = 0.7 });
            context.Add(new ShellCommandInstance(ShellCommands.ShowLessonsCommand) { Weight = 0.71 });

            // The three separators have to be added while this scope is open; leaving the using
            // block disposes it.
            using (ToolLauncherContentHelpers.AddToolLauncherContent(context))
            {
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.25 });
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.35 });
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.5 });
            }
        }

        // Intercept the CreateStandAloneApplicationCommand and Create Source Distribution Command
        // to use an icon that matches the LabVIEW icons, but doesn't match the command exactly.
        /// <inheritdoc />
        public override ICommandEx PrePresentCommand(ICommandEx command)
        {
            // The object cast forces a plain reference check against null, bypassing any ==
            // overload on the image type. Commands without a small image pass through unchanged.
            if (command.UniqueId == _createStandAloneApplicationGuid && (object)command.SmallImageSource != null)
            {
                // Weight 0.2 places this before the source distribution command at 0.21.
                return new ShellCommandInstance(command) { Weight = 0.2 };
            }
            else if (command.UniqueId == _createSourceDistributionGuid && (object)command.SmallImageSource != null)
            {
                return new ShellCommandInstance(command) { Weight = 0.21 };
            }
            return base.PrePresentCommand(command);
        }

        /// <summary>
        /// The mechanism this client will use for logging usage data
        /// </summary>
        public virtual UsageDataLoggingMechanism UsageDataLoggingMechanism
        {
            // Telemetry is the default; derived applications may override it.
            get { return UsageDataLoggingMechanism.Telemetry; }
        }

        /// <summary>
        /// True when the license manager's
        /// UI-related fields are enabled.
        /// </summary>
        public virtual bool SupportsLicenseCompliance
        {
            get { return true; }
        }

        /// <summary>
        /// True when the feedback functionality is enabled
        /// </summary>
        public virtual bool SupportsUserFeedback
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the name of the application that the license manager
        /// reports in logging feedback.
        /// </summary>
        public virtual string LicenseComplianceClientName
        {
            // The license manager reports the same ApplicationNameIdentifier the application uses
            // elsewhere.
            get { return ApplicationNameIdentifier; }
        }
    }
}
