using System;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.Launcher;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.LabVIEW.Application;
using NationalInstruments.SourceModel;
using NationalInstruments.UserAccount;
using NationalInstruments.UserAccount.ClientAdapter;

namespace NationalInstruments.LabVIEW.Application
{
    /// <summary>
    /// Defines a LabVIEW product application FeatureSet, hosted by the Shell, that combines features from different feature areas.
    /// </summary>
    public class LabVIEWProductApplicationFeatureSetBase : ThemedLabVIEWApplicationFeatureSet,
        IUserInfoProvider, IRenameSupport
    {

        /// <summary>
        /// Passes the resources id and startup info through unchanged; this class adds no
        /// construction state.
        /// </summary>
        protected LabVIEWProductApplicationFeatureSetBase(Guid resourcesId, StartupInfo startupInfo)
            : base(resourcesId, startupInfo)
        {
        }

        protected LabVIEWProductApplicationFeatureSetBase(StartupInfo startupInfo) : base(startupInfo)
        {
        }

        /// <summary>
        /// Builds startup info named "LabVIEW" with a null second argument, which is only meant for
        /// test runs.
        /// </summary>
        public LabVIEWProductApplicationFeatureSetBase()
            : this(new ApplicationStartupInfo<LabVIEWProductApplicationFeatureSetBase>("LabVIEW", null))
        {
            // Default constructor should not be called outside of test code.
            Log.Assert(320920152, GlobalTestingState.IsInTestCode,
                "Default constructor should not be called outside of test code.");
        }

        /// <summary>
        /// Determines if the command's action can be invoked.
        /// </summary>
        /// <remarks>
        ///  This method is invoked BEFORE the command's CanExecute method is invoked. The command's CanExecute
        /// method receives the command event args as an argument. It can be used to set documentType and isNonUserProject
        /// members of those event args. This method (this instance method, not of the command) relies on that info to determine
        /// whether this featureSet has taken ownership of that command.
        /// </remarks>
        public override bool CanExecuteCommand(ICommandEx command, object sender, object? commandParameter,
            DocumentEditSite? editSite, ref bool handled)
        {
            // Conditions are checked cheapest first, so the document manager is only queried for
            // File > New children. Only NewProject and the VirtualInstrument item (matched by
            // unique id) stay enabled in a non-user project. Returning false here skips the base
            // check and leaves handled untouched.
            if (CommandHelpers.AreEqual(command.MenuParent, MenuPathCommands.FileNewMenu) &&
                !CommandHelpers.AreEqual(command, ShellCommands.NewProject) &&
                command.UniqueId != "NI.ShellCommands:New.NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument" && this.IsNonUserProject)
            {
                // All item commands that are added under the File > New menu (as non-top-level children)
                // should return false when inside non-user projects (other than for creating new projects).
                // This is because the File menu should not be adding items to the non-user project.
                // This code is a blanket restriction to prevent ourselves from making that mistake in the future.
                // an exception is NewVirtualInstrument command (Ticket 728747)
                return false;
            }
            // Every command that is not restricted above gets the base decision.
            return base.CanExecuteCommand(command, sender, commandParameter, editSite, ref handled);
        }

        private bool IsNonUserProject
        {
            get
            {
                // A non-user project is the default project. The document manager is read on every
                // call, so the result follows the currently active project.
                return this.Host.GetSharedExportedValue<IDocumentManager>().ActiveProject.IsDefault;
            }
        }

        /// <summary>
        /// Initializes the application.
        /// </summary>
        /// <param name="app">The application.</param>
        public override void InitializeApplication(PlatformApplication app)
        {
            base.InitializeApplication(app);
            // The launcher services are attached only after base initialization has finished.
            InitializeServices();
        }

#region Service

        private void InitializeServices()
        {
            AttachService(new MarketSegmentContentProvider(Host));
            AttachService(new FeaturedContentFactory(Host));
        }

#endregion

        /// <inheritdoc />
        public override FilterResult FilterExport(
            System.ComponentModel.Composition.Primitives.ComposablePartDefinition part, string exportIdentifier)
        {
            // Only this one export identifier is suppressed; every other export goes to the base
            // filter.
            if (exportIdentifier == "{BE479F13-8723-40ED-BECC-DFC585A245B3}")
            {
                return FilterResult.Exclude;
            }

            return base.FilterExport(part, exportIdentifier);
        }

        /// <inheritdoc />
        public override bool InitializeFromCommandLine(Project project, CommandLineArguments arguments,
            Action onCompleted)
        {
            // Runs before the base processes the command line, so the chooser is already off when
            // that work starts.
            DisableMarketSegmentChooserInProjects();
            return base.InitializeFromCommandLine(project, arguments, onCompleted);
        }

        private void DisableMarketSegmentChooserInProjects()
        {
            // The status manager is optional; when none is exported there is nothing to disable.
            var statusManager = Host.GetSharedExportedValueOrDefault<MarketSegmentChooserStatusManager>();
            if (statusManager != null)
            {
                statusManager.EnableInProjects = false;
            }
        }

        bool IRenameSupport.PromptToConfirmRename
        {
            // Renames through this feature set always ask for confirmation.
            get { return true; }
        }

        /// <summary>
        /// Gets a reference to the UserInfo.
        /// </summary>
        UserInfo? IUserInfoProvider.UserInfo
        {
            get
            {
                // Null when no AccountVerifier instance exists.
                return AccountVerifier.Instance?.UserInfo;
            }
        }
    }
}
