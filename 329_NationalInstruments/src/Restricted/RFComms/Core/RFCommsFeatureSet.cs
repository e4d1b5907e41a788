/*
 * Configures the shell application for LabVIEW Communications. It picks the product name and
 * version at startup from whether pro content is installed. It merges resources from an optional
 * IRFCommsFeatureSet export with the base resources. It also intercepts commands, exports, storage
 * managers and export metadata to hide or disable items. Several decisions hinge on IsProVersion,
 * which needs both the pro assembly on disk and a pro license feature that is not NotLicensed.
 * InitializeApplication must run before GetApplicationResources, because the merged dictionary is
 * only built there. Resources and new-project setup defer to the first shared IRFCommsFeatureSet
 * export, if any.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Conversion.ConversionReport;
using NationalInstruments.Conversion.Launcher.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Licensing;
using NationalInstruments.LabVIEW.Application;
using NationalInstruments.LabVIEW.Comms;
using NationalInstruments.LabVIEW.Comms.Resources;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Launcher;
using NationalInstruments.Shell.Launcher.Model;
using NationalInstruments.Composition;
using NationalInstruments.Shell.Launcher.View;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UserAccount.ClientAdapter;
using NationalInstruments.SystemManagement;
using NationalInstruments.ContextualHelp;
using NationalInstruments.PlatformFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Design;

namespace NationalInstruments.Restricted.RFComms.Core
{
    /// <summary>
    /// FeatureSet for LabVIEW Communications System Design Suite
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class RFCommsFeatureSet
        : LabVIEWProductApplicationFeatureSetBase
        , ITargetDialogSupport
        , IPelnoNixProductServicesClient
        , IUserAccountClient
        , IRemoteDiscoverySupport
        , IProjectExplorerCustomization
        , IPaletteFilter
    {
        /// <summary>
        /// Parsed into the Guid that the protected single-argument constructor passes to the base
        /// class; derived classes can supply a different id through the two-argument constructor.
        /// </summary>
        private const string ResourcesGuid = "{2816B087-A597-4EE9-8B46-181CB7217D68}";
        /// <summary>
        /// Stays null until InitializeApplication runs, and GetApplicationResources returns it
        /// unchanged, so a call made before initialization yields null.
        /// </summary>
        private ResourceDictionary _appResources = null;
        /// <summary>
        /// Identifier for the LabVIEW Communications System Design Software application
        /// </summary>
        public const string SoftwareIdentifier = "LabVIEW Communications System Design Software";

        /// <summary>
        /// Identifier for the LabVIEW Communications System Design Software Suite application
        /// </summary>
        public const string SuiteIdentifier = "LabVIEW Communications System Design Suite";
        /// <summary>
        /// Minor version of help columns. In the format of X.Y, X would be the major build version, and Y would be the minor version
        /// </summary>
        public const string HelpVersion = "3.1";
        /// <summary>
        /// Version (including full patch version) of CSDS in the format of X.Y.Z, X would be the major build version, Y would be the minor version number, and Z would be the patch number.
        /// </summary>
        public const string PatchVersion = "3.1.1";

        /// <summary>
        /// RFCommsFeatureSet is the Main Feature Set for LabVIEW Communications System Design Suite
        /// </summary>
        public RFCommsFeatureSet()
            : this(new ApplicationStartupInfo<RFCommsFeatureSet>((RFCommsLicenseHelper.IsProMode ? SuiteIdentifier : SoftwareIdentifier),
                                                                 Version.Parse(PatchVersion)))
        {
            // Add Mnemonic for new file to enable opening wizards
            InputBindings.Add(new KeyBinding(ShellCommands.AddNewFileGroupCommand,
                new KeyGesture(Key.N, ModifierKeys.Control)));
        }

        /// <summary>
        /// RFCommsFeatureSet is a helper constructor for derived classes.
        /// </summary>
        /// <param name="startupInfo">The startup info.</param>
        protected RFCommsFeatureSet(StartupInfo startupInfo)
            : this(new Guid(ResourcesGuid), startupInfo)
        {}
        /// <summary>
        /// RFCommsFeatureSet is a helper constructor for derived classes
        /// that allows state restriction by resource guid.
        /// </summary>
        /// <param name="resourcesId">Guid the unique id for this feature set</param>
        /// <param name="startupInfo">The startup info.</param>
        protected RFCommsFeatureSet(Guid resourcesId, StartupInfo startupInfo)
            : base(resourcesId, startupInfo)
        {}

        /// <summary>
        /// Initializes the application.
        /// </summary>
        /// <param name="app">The application.</param>
        public override void InitializeApplication(PlatformApplication app)
        {
            // Base initialization runs before the merged dictionary is built, and
            // base.GetApplicationResources is only read after it.
            base.InitializeApplication(app);
            _appResources = new ResourceDictionary();
            // Only the first shared export is used; when none is registered, the partner step is
            // skipped and the dictionary holds just the base resources.
            var commsFeatureSet = Host.GetSharedExportedValues<IRFCommsFeatureSet>().FirstOrDefault();
            if (commsFeatureSet != null)
            {
                var res = commsFeatureSet.InitializeApplication(app);
                // The partner dictionary is merged before the base resources, and WPF searches
                // later merged dictionaries first, so on a duplicate key the base entry wins.
                _appResources.MergedDictionaries.Add(res);
            }
            _appResources.MergedDictionaries.Add(base.GetApplicationResources());
            // Registers the conversion command content as a service each time the application is
            // initialized.
            AttachService(new DisplayConversionCommandContent());
        }

        /// <summary>
        /// Application name, used for page titles
        /// </summary>
        public override string ApplicationDisplayName
        {
            get
            {
                // Chooses the pro name only from whether the pro assembly was found at startup;
                // unlike IsProVersion, the license is not consulted here.
                if (RFCommsLicenseHelper.IsProMode)
                {
                    return LocalizedStrings.ApplicationProName;
                }

                return LocalizedStrings.ApplicationLiteName;
            }
        }

        /// <summary>
        /// Application name, used for shortened page titles
        /// </summary>
        public override string ApplicationShortName
        {
            // Fixed text, marked as not localized, unlike ApplicationDisplayName.
            get { return "LabVIEW Comms".NotLocalized(); }
        }

        /// <summary>
        /// Version, used for display
        /// </summary>
        public override string VersionString => LocalizedStrings.Version;

        /// <summary>
        /// List of commands not supported by the CSDS.
        /// </summary>
        public override IEnumerable<ICommandEx> CommandsToRemove
        {
            get
            {
                // Both commands are removed from the shell; NewDocument is additionally hidden in
                // CanExecuteCommand.
                yield return ShellCommands.NewDocument;
                yield return ShellCommands.OpenRecent;
            }
        }

        /// <inheritdoc/>
        public override bool CanExecuteCommand(ICommandEx command,
            object sender,
            object commandParameter,
            DocumentEditSite editSite,
            ref bool handled)
        {
            // The deployment warnings command is shown and enabled only for the licensed pro
            // version. Visibility is written back only when the parameter is a
            // BaseCommandParameter, but the result is returned either way.
            if (command == DocumentCommands.ShowDeploymentWarnings)
            {
                var visible = IsProVersion;
                if (commandParameter is BaseCommandParameter baseCmdParam)
                {
                    baseCmdParam.Visible = visible;
                }
                return visible;
            }

            // NewDocument is always hidden, yet it reports executable whenever the active project
            // is not the default project.
            if (CommandHelpers.AreEqual(command, ShellCommands.NewDocument))
            {
                ((BaseCommandParameter)commandParameter).Visible = false;
                return !Host.GetSharedExportedValue<IDocumentManager>().ActiveProject.IsDefault;
            }

            // hide unsupported commands in LabVIEW CSD
            if (command == NodeCommands.SelectOverloadInstanceCommand || command == NodeCommands.SelectOverloadInstanceGroupCommand)
            {
                ((ICommandParameter)commandParameter).Visible = false;
                // Overload selection commands are hidden and disabled here without touching
                // handled or consulting the base class.
                return false;
            }

            if (command == TypeDefinitionDocument.EnableClassCommand)
            {
                ((ICommandParameter)commandParameter).Visible = false;
                // The class-enabling command is treated the same way: hidden and reported not
                // executable.
                return false;
            }

            // Every other command falls through to the base feature set's rules.
            return base.CanExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }

        /// <inheritdoc/>
        public override void ExecuteCommand(ICommandEx command,
            object sender,
            object commandParameter,
            DocumentEditSite editSite,
            ref bool handled)
        {
            // Community opens the localized community address through the product web request
            // helper and marks the command handled, so the base class never sees it.
            if (command == ShellCommands.Community)
            {
                LaunchProductWebRequestHelpers.LaunchProductWebRequest(Host, new Uri(LocalizedStrings.CommunityURL));
                handled = true;
                return;
            }

            if (command == AvatarCommands.SupportClick)
            {
                // The parameter reaches OpenLink as null when it is not an ICommandParameter,
                // because of the as cast.
                AvatarCommands.OpenLink(Host, LocalizedStrings.SupportURL, commandParameter as ICommandParameter);
                handled = true;
                return;
            }
            // Commands not handled above go to the base implementation, which can still set
            // handled.
            base.ExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }

        /// <summary>
        /// Create the license status provider
        /// </summary>
        protected override IFeatureStatusProvider CreateLicenseStatusProvider()
        {
            // The provider gets the license activation storage, a single identifier and an empty
            // second list. That same identifier is the ExportIdentifier metadata on
            // RFCommsPushRibbonContent.
            return new FeatureStatusProvider(
                Host,
                LicenseActivationStorage,
                EnumerableHelper.ToEnumerable("{FC84DC87-AE4D-4E77-B5A1-04E9F8FFD520}"),
                Enumerable.Empty<string>());
        }

        /// <inheritdoc/>
        public override void InitializeNewProjectFromCommandLine(Project project, CommandLineArguments arguments)
        {
            // Base setup runs first; then the first shared IRFCommsFeatureSet export, if one
            // exists, extends the new project, and with none only the base setup happens.
            base.InitializeNewProjectFromCommandLine(project, arguments);
            var commsFeatureSet = Host.GetSharedExportedValues<IRFCommsFeatureSet>().FirstOrDefault();
            commsFeatureSet?.InitializeNewProjectFromCommandLine(project, arguments);
        }

        /// <inheritdoc/>
        public override void InitializeProjectFromCommandLine(Project project, CommandLineArguments arguments)
        {
            base.InitializeProjectFromCommandLine(project, arguments);
            // The conversion report window opens only when the command line carries a
            // ShowConversionReport argument.
            if (arguments.ContainsArgument("ShowConversionReport"))
            {
                ConversionReportToolWindowHelper.ShowConversionReportWindow(project.Host);
            }
        }

        /// <inheritdoc />
        public override bool AllowStorageManager(IStorageTypeInfo storageTypeInfo)
        {
            // The UniqueId must be a Guid string, since new Guid throws on a malformed value.
            var storageManagerUniqueId = new Guid(storageTypeInfo.UniqueId);
            var allowedManagers = new[]
            {
                    new Guid("{D0DB184B-DE37-4616-8C10-8FCB5D0F5665}"),
            };
            // The allow list has a single entry, so every storage manager with any other id is
            // rejected.
            return allowedManagers.Contains(storageManagerUniqueId);
        }

        /// <inheritdoc/>
        public override ITargetScopeService SelectScopeForItems
        (Project project,
            IEnumerable<ModelDefinitionTypePair> modelDefinitionTypes,
            out bool isSupported)
        {
            // Scope selection, including any prompt, is delegated to the shared LabVIEW family
            // helper, which also reports through isSupported whether the items are supported.
            return LabVIEWFamilyApplicationFeatureSet.SelectScopeForItemsWithPromptHelper(
                Host,
                project,
                modelDefinitionTypes,
                out isSupported);
        }

        /// <inheritdoc/>
        public override IEnumerable<Envoy> SelectEnvoysForEdit(Envoy envoy)
        {
            // Edit envoy selection uses the same shared LabVIEW family helper.
            return LabVIEWFamilyApplicationFeatureSet.SelectEnvoysForEditHelper(envoy);
        }

        /// <inheritdoc/>
        public override ResourceDictionary GetApplicationResources()
        {
            // No new dictionary is built here; every call after initialization returns the same
            // instance.
            return _appResources;
        }

        /// <inheritdoc/>
        public override PlatformVisual CreateLauncherControl()
        {
            // The launcher control is created fresh from the host on each call.
            return LauncherControl.Create(Host);
        }

        /// <inheritdoc/>
        public override FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier)
        {
            // Each listed export identifier is reported NotSupported, which removes that export
            // from this product. One entry is excluded only while IsProVersion is false, so a
            // licensed pro setup keeps it. Any identifier not listed is decided by the base
            // filter.
            if (exportIdentifier == "{7388F61D-A7AF-4116-AAA3-5B1E394AE23C}" ||
                exportIdentifier == "{B9636140-1776-42FD-8D41-0A14B619073E}" ||
                exportIdentifier == "{41A104A3-D429-4D63-BDBB-DA0C32060024}" ||
                exportIdentifier == "ProductLevel:{3F1CD796-40E4-4402-902B-6FC2967B15AF}" ||
                exportIdentifier == "ProductLevel:{D1E40237-2651-4D35-BD14-202CE956E519}" ||
                exportIdentifier == "{6C99C9B3-D84E-48AA-A3E6-44E5AFD96D94}" ||
                exportIdentifier == "{9C5A2F8B-F973-434C-BA81-D994D6AFD5F1}" ||
                exportIdentifier == "{8F54AEA0-1E03-422F-91BF-4B9A4A4F7DDA}" ||
                exportIdentifier == "{FA1CC24A-F2E4-4A30-8D94-06FD8F11EC83}" ||
                exportIdentifier == "{3E2022E7-1BDA-46A0-BFD6-828568F6B5BF}" ||
                exportIdentifier == "{333BFD57-012D-4C42-8BFF-58B4F6ABD0E3}" ||
                exportIdentifier == "{7C2C827F-4A93-404A-9C31-55E993F29671}" ||
                (exportIdentifier == "{0A7D75B8-6132-4F4A-AD29-D4A81E5191BA}" && !IsProVersion) ||
                exportIdentifier == "{F4C7562E-0067-430E-9D76-17F3D722FFFB}")
            {
                return FilterResult.NotSupported;
            }
            return base.FilterExport(part, exportIdentifier);
        }

        /// <inheritdoc/>
        public override void FilterExportMetadata(string exportIdentifier, IDictionary<string, object> metadata)
        {
            // Base metadata filtering runs first, so the overrides below have the final say for
            // this export.
            base.FilterExportMetadata(exportIdentifier, metadata);
            // When the shared library document type preference is off, or unset (it defaults to
            // false), this export can neither be created by the user nor edited in the project.
            if(exportIdentifier == "{7D71B6C4-5E87-47C4-99DE-8A0AEA6B0D73}"
                && !PreferencesHelper.GetPreference<bool>(typeof(SharedLibraryDocumentType), SharedLibraryDocumentType.EnabledPreferenceKey, false))
            {
                // Disable custom code node lib document type
                metadata["UserCreatable"] = false;
                metadata["CanEditInProject"] = false;
            }
        }

        /// <inheritdoc/>
        public virtual bool FilterPaletteElement(string paletteBase, PaletteElement element)
        {
            // Filters no palette element; the method is virtual so derived feature sets can change
            // that.
            return false;
        }

        #region ITargetDialogSupport
        /// <inheritdoc/>
        public bool SupportsMultipleTargets => IsProVersion;

        /// <inheritdoc/>
        public bool SupportsImport => false;

        /// <inheritdoc/>
        public bool SupportsLinks => true;

        #endregion

        #region IPelnoNixProductServicesClient
        /// <inheritdoc/>
        public virtual string RoutingServiceClientKey => "<routing-service-client-key>";

        /// <inheritdoc/>
        public virtual string ClientName => ApplicationNameIdentifier;

        /// <inheritdoc/>
        public virtual string ClientCode => "<client-code>";

        /// <inheritdoc/>
        public virtual string ClientKeyOfRoutingService => RoutingServiceClientKey;

        /// <inheritdoc/>
        public virtual string ClientRequiredScopes => string.Empty;
        #endregion

        /// <inheritdoc/>
        public bool SupportsRemoteDiscovery => true;

        /// <summary>
        /// Flag to determine if the feature set is PRO.
        /// </summary>
        public virtual bool IsProVersion
        {
            // Both conditions must hold. When the pro assembly is absent, short-circuit evaluation
            // skips the license check entirely; otherwise any pro feature status other than
            // NotLicensed counts as pro.
            get { return RFCommsLicenseHelper.IsProMode && RFCommsLicenseHelper.IsProVersion(LicenseActivationStorage); }
        }

        /// <inheritdoc/>
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            // Base content is created before the new-file separators are added.
            base.CreateApplicationContent(context);

            // Separators are added only when the context is a CommandContentBuilder whose site and
            // command content manager exist; otherwise only the base content is produced.
            if (context is CommandContentBuilder builder
                && builder.Site != null && builder.Site.CommandContentManager != null)
            {
                // Items added inside this block are scoped to the document views content key; the
                // nested using blocks dispose the group first and then the pushed content.
                using (builder.Site.CommandContentManager.PushContent(PushedViewHelpers.DocumentViewsCommandContentKeyTile))
                {
                    // Items added here join the new-file drop-down group, the same command that
                    // the default constructor binds to Ctrl+N.
                    using (context.AddGroup(ShellCommands.AddNewFileGroupCommand, DropDownButtonLayoutFactory.ForToolBar))
                    {
#region Weight
                        // Five separators share the File New menu parent and differ only in Weight
                        // (0.19, 0.30, 0.70, 0.89, 0.98), which sets where each appears among the
                        // menu's items.
                        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                        {
                            Weight = 0.19,
                            MenuParent = MenuPathCommands.FileNewMenu // LabVIEW
                        });
                        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                        {
                            Weight = 0.30,
                            MenuParent = MenuPathCommands.FileNewMenu // LabVIEW
                        });
                        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                        {
                            Weight = 0.70,
                            MenuParent = MenuPathCommands.FileNewMenu // LabVIEW FPGA
                        });
                        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                        {
                            Weight = 0.89,
                            MenuParent = MenuPathCommands.FileNewMenu // CSD
                        });
                        context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                        {
                            Weight = 0.98,
                            MenuParent = MenuPathCommands.FileNewMenu // CST
                        });
#endregion Weight
                    }
                }
            }
        }

        /// <summary>
        /// IProjectExplorerCustomization implementation
        /// </summary>
        public bool EnableFilterForUnsavedProjects
        {
            // Always true, so the project explorer filter also applies to projects that have not
            // been saved yet.
            get { return true; }
        }
    }
}
