using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Licensing;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.FloatToFixed;
using NationalInstruments.VI.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using Res = NationalInstruments.LabVIEW.VI.Designer.Resources.VIMethodCallViewModelStrings;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// An extension to allow users to add commands to the panel context menu
    /// </summary>
    [PartMetadata("LicenseIdentifier", LicenseIdentifier)]
    [BindsToKeyword("VIDocument", "http://www.ni.com/LabVIEW.VI")]
    [BindsToKeyword("NationalInstruments.MocCommon.Design.DiagramDocumentEditControl")]
    [ExportPushCommandContent]
    public class FixedPointConversionCommands : PushCommandContent
    {
        /// <summary>
        /// Feature name.
        /// </summary>
        public const string FeatureName = "FPGA_BASE";

        /// <summary>
        /// Fixed Point Profile Feature license guid
        /// </summary>
        public const string LicenseIdentifier = "{66056242-BDBA-4250-AF16-C9FC2EA0CA54}";

        // System Command General Group
        /// <summary>
        /// Command group for FHF commmands
        /// </summary>
        public static readonly ICommandEx ProfilingGroupCommand = new ShellRelayCommand
        {
            UniqueId = "NI.FixedPointConversionCommands:ProfilingGroupCommand",
            LabelTitle = Res.FixedPointConversionCommands_ProfilingGroupCommandLabel,
            Weight = 0.70, // Mimic FHF group placement for now
        };

        /// <summary>
        /// Fixed Point Converison Group
        /// </summary>
        public static readonly ICommandEx ProfilingOnNodeGroupCommand = new ShellSelectionRelayCommand(null, null)
            {
                UniqueId = "NI.FixedPointConversionCommands:ProfilingOnNodeGroupCommand",
                LabelTitle = Res.FixedPointConversionCommands_ProfilingGroupCommandLabel,
                Weight = 0.94, // Mimic FHF group placement for now
            };

        /// <summary>
        /// Show Numeric Type Conversion Command
        /// </summary>
        public static readonly ICommandEx ShowNumericTypeCommand = new ShellRelayCommand(HandleShowNumericType, CanShowNumericType)
        {
            UniqueId = "NI.FixedPointConversionCommands:ShowNumericTypes",
            LabelTitle = Res.FixedPointConversionCommands_ShowNumericTypeCommandName,
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(FixedPointConversionCommands), "Designer/Resources/ShowTypes_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(FixedPointConversionCommands), "Designer/Resources/ShowTypes_16x16.png"),
        };

        /// <summary>
        /// Profile Command
        /// </summary>
        public static readonly ICommandEx ProfileMenuPath = new ShellRelayCommand(HandleProfile, CanProfile)
        {
            UniqueId = "NI.FixedPointConversionCommands:Profile",
            LabelTitle = Res.FixedPointConversionCommands_ProfileMenuPathName,
            UIType = "choice",
        };

        /// <summary>
        /// Profile On Node Command
        /// </summary>
        public static readonly ICommandEx ProfileMenuPathOnNode = new ShellSelectionRelayCommand(HandleProfileOnNode, CanProfileOnNode)
        {
            UniqueId = "NI.FixedPointConversionCommands:ProfileOnNode",
            LabelTitle = Res.FixedPointConversionCommands_ProfileMenuPathOnNodeMenuItemName,
            UIType = "choice",
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(FixedPointConversionCommands), "Designer/Resources/Profile_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(FixedPointConversionCommands), "Designer/Resources/Profile_16x16.png"),
        };

        [Import]
        private ICompositionHost Host { get; set; }

        /// <summary>
        /// Returns whether the float to fixed feature is activated.
        /// </summary>
        public static bool IsFloatToFixedActivated(ICompositionHost host)
        {
            IApplicationFeatureSet featureSet = host.GetSharedExportedValue<IApplicationFeatureSet>();
            // Activation is checked against the FPGA_BASE feature, not the license GUID in the
            // part metadata.
            return featureSet.IsFeatureActivated(new FeatureInfo(FeatureName));
        }
        /// <summary>
        /// Called by the system to allow an export to add commands to the specified
        /// command-context. The 'document' argument will be 'null' if no documents are open.
        /// </summary>
        /// <param name="context">Command-Context in which to add commands.</param>
        /// <param name="document">Document assoicated with the control we are asking for these commands.</param>
        /// <remarks>
        /// Call group.SetPlacement(PlacementContantsi.BeginningOfGoup) to move items to the top
        /// of the push-commands page. If the item is in a group that gets placed inside a tab then
        /// the items will appear at the top (left) of the inset group.
        /// </remarks>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, NationalInstruments.Shell.Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            // Only add these commands to dataflow-diagrams.
            if(!(document is DataflowDocument dataflowDocument))
            {
                // Documents that are not dataflow documents get no profiling commands.
                return;
            }
            var viewModel = new FixedPointProfileViewModel(dataflowDocument, true);

            // Since this command is on Node Colors which have a check box and can be toggled on/off
            // it is necessary to also create a command par and fill the viewmodel service with
            // the appropriate viewmodel
            BaseCommandParameter profilingEnabledParam = new BaseCommandParameter();
            // The command parameter carries the view model, so the static handlers can reach the
            // document and profiling state.
            profilingEnabledParam.SetService<FixedPointProfileViewModel>(viewModel);


            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ProfilingGroupCommand))
                {
                    // Although we are adding the command to the configuration pane, this ensures that this
                    // command will also appear on the context menu on any diagram
                    context.Add(new ShellCommandInstance(ProfileMenuPath, profilingEnabledParam), CheckBoxFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Adds commands.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);

            // Only display commands if the selection contains a NodeViewModel
            if (!context.Selection.Any(nodeViewModel => nodeViewModel is MethodCallViewModel))
            {
                return;
            }

            // Any step in GetDocumentFromSelections may yield null, and the view model is then
            // built with a null document; ProfileVIOrNode returns early in that case.
            FixedPointProfileViewModel viewModel = new FixedPointProfileViewModel(GetDocumentFromSelections(context.Selection, Host) as DataflowDocument, true);

            // Since this command is on Node Colors which have a check box and can be toggled on/off
            // it is necessary to also create a command par and fill the viewmodel service with
            // the appropriate viewmodel
            BaseCommandParameter profilingEnabledParam = new BaseCommandParameter();
            profilingEnabledParam.SetService<FixedPointProfileViewModel>(viewModel);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ProfilingOnNodeGroupCommand))
                {
                    context.Add(new ShellCommandInstance(ProfileMenuPathOnNode, profilingEnabledParam), CheckBoxFactory.ForConfigurationPane);
                }
            }
            // The view model is initialized after the command is added, so the first check shows
            // the current profiling state.
            viewModel.InitializeProfileStatus();
        }

        private static void HandleShowNumericType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataflowDocument dataflowDocument = FloatToFixedCommandHelpers.GetDataflowDocument(site);
            if (dataflowDocument == null)
            {
                return;
            }

            ICheckableCommandParameter checkable = parameter as ICheckableCommandParameter;
            if (checkable == null)
            {
                return;
            }

            if (!checkable.IsChecked.HasValue)
            {
                return;
            }

            if (FloatToFixedCommandHelpers.GetFixedPointConversionTool(site) == null)
            {
                return;
            }

            dataflowDocument.ShowTypes = checkable.IsChecked.Value;
        }

        private static bool CanShowNumericType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataflowDocument dataflowDocument = FloatToFixedCommandHelpers.GetDataflowDocument(site);

            if (dataflowDocument == null)
            {
                return false;
            }

            if (parameter is ICheckableCommandParameter checkable)
            {
                checkable.IsChecked = dataflowDocument.ShowTypes;
            }

            // The checkbox state is synced before this check, so a disabled command still shows
            // the current ShowTypes value.
            if (IsDataflowDocumentAndDependencyRunning(dataflowDocument))
            {
                return false;
            }

            DocumentEditControl documentEditControl = site.EditControl;
            // A split editor is resolved to its active pane, so the panel and icon checks below
            // test the pane in use.
            if (documentEditControl is SplitEditControl)
            {
                documentEditControl = (documentEditControl as SplitEditControl).ActiveEditControl;
            }

            // Numeric types can be shown only from the diagram editor, not from the panel or icon
            // editors.
            if ((documentEditControl is VIPanelControl) || (documentEditControl is IconDocumentEditControl))
            {
                return false;
            }

            return true;
        }

        private static void HandleProfile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            ProfileVIOrNode(parameter, site, false);
        }

        private static bool CanProfile(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return IsProfilingEnabled(parameter);
        }

        private static void HandleProfileOnNode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ProfileVIOrNode(parameter, site, true);
        }

        private static bool CanProfileOnNode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return IsProfilingEnabled(parameter);
        }

        private static void ProfileVIOrNode(ICommandParameter parameter, DocumentEditSite site, bool isProfileOnNode)
        {
            if ((FloatToFixedCommandHelpers.GetDataflowDocument(site) == null))
            {
                return;
            }

            ICheckableCommandParameter checkable = parameter as ICheckableCommandParameter;
            if ((checkable == null) || !checkable.IsChecked.HasValue)
            {
                return;
            }

            if (isProfileOnNode)
            {
                // Profiling on a node also needs the conversion tool; profiling the whole VI does
                // not.
                if (FloatToFixedCommandHelpers.GetFixedPointConversionTool(site) == null)
                {
                    return;
                }
            }

            // The view model was attached as a service when the menu content was built, and it
            // supplies the target document.
            var profileViewModel = parameter.QueryService<FixedPointProfileViewModel>().FirstOrDefault();
            if (profileViewModel == null || profileViewModel.Document == null)
            {
                return;
            }

            bool isChecked = checkable.IsChecked.Value;
            profileViewModel.IsProfilingOn = isChecked;

            if(!isProfileOnNode)
            {
                ProfileOnOff(profileViewModel.Document, isChecked ? ProfileCommandType.VIProfileOn : ProfileCommandType.VIProfileOff);
            }
            else
            {
                ProfileOnOff(profileViewModel.Document, isChecked ? ProfileCommandType.SelectionProfileOn : ProfileCommandType.SelectionProfileOff);
            }
        }

        private static bool IsProfilingEnabled(ICommandParameter parameter)
        {
            // In the event that a deployment occurs the QueryService returns null
            FixedPointProfileViewModel fptProfileViewModel = parameter.QueryService<FixedPointProfileViewModel>().FirstOrDefault();
            if (fptProfileViewModel == null)
            {
                return false;
            }

            ICheckableCommandParameter checkable = parameter as ICheckableCommandParameter;
            if (checkable == null)
            {
                return false;
            }

            // The status is refreshed on every can-execute query, which keeps the checkbox in sync
            // with the document's profiling state.
            fptProfileViewModel.UpdateProfileStatus();

            checkable.IsChecked = fptProfileViewModel.IsProfilingOn;

            return fptProfileViewModel.IsProfilingEnabled;
        }

        /// <summary>
        /// Determines whether the passed in dataflow document is actively running
        /// </summary>
        /// <param name="dataflowDocument">The VI we want to check whether or not it is running</param>
        public static bool IsDataflowDocumentRunning(DataflowDocument dataflowDocument)
        {
            // If the document is open, determine its run state
            if (dataflowDocument != null)
            {
                // A closed document is treated as not running, and its run image is not queried.
                RunImageState state = dataflowDocument.Closed ? RunImageState.NotRunning : dataflowDocument.QueryActiveRunImageState();
                if (state == RunImageState.AbortingExecution || state == RunImageState.Running)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether the passed in dataflow document is actively running
        /// or if a dependency is still running
        /// </summary>
        /// <param name="dataflowDocument">The VI we want to check whether or not it is running</param>
        public static bool IsDataflowDocumentAndDependencyRunning(DataflowDocument dataflowDocument)
        {
            // If the document is open, determine its run state
            if (dataflowDocument != null)
            {
                Envoy envoy = dataflowDocument.DataflowFunctionDefinition.Envoy;
                RunImageState state = dataflowDocument.Closed ? RunImageState.NotRunning : dataflowDocument.QueryActiveRunImageState();
                // A document that is not running itself still counts as busy while its envoy
                // carries a running top-level linking message, which is how a running caller is
                // detected.
                bool running = state == RunImageState.NotRunning && envoy.MessageScope.AllMessages.GetMessages(envoy).Any(msg => RunningTopLevelLinkingMessageHandler.IsRunningLinkingMessage(msg));
                if (state == RunImageState.AbortingExecution || state == RunImageState.Running || running)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines if the root target of the given envoy is the in-process native desktop target.
        /// </summary>
        /// <param name="envoy">The envoy to check</param>
        /// <returns>If the envoy's root target is the in-process native desktop target.</returns>
        public static bool IsSupportedTarget(Envoy envoy)
        {
            // This walks up the target chain until the envoy has no Target; the answer depends
            // only on the root envoy's keywords.
            while (envoy.Target != null)
            {
                envoy = envoy.TargetEnvoy;
            }
            return envoy.BindingKeywords.Contains("InProcessNativeDesktopTarget");
        }

        private static Document GetDocumentFromSelections(IEnumerable<IViewModel> selection, ICompositionHost host)
        {
            IViewModel selected = selection.FirstOrDefault();
            if (selected == null)
            {
                return null;
            }

            if (!(selected.Model is IQualifiedSource qualifiedSource))
            {
                return null;
            }

            // Only the first dependency of the selected node is followed; a dependency without a
            // target name gives no document.
            IQualifiedDependency qualifiedDependency = qualifiedSource.Dependencies.FirstOrDefault(qualifiedSource);
            if (qualifiedDependency == null)
            {
                return null;
            }

            IDocumentManager documentManager = host.GetSharedExportedValue<IDocumentManager>();
            ITargetScopeService targetScopeService = documentManager.ActiveProject.ActiveTarget;
            if (qualifiedDependency.TargetName.IsEmpty)
            {
                return null;
            }

            // Only the first resolved envoy that refers to a file is used, and it gives no
            // document if it is detached or its file is not loaded.
            var envoys = (targetScopeService.TargetScope.ResolveUnderDefaultBuildSpec(qualifiedDependency.TargetName)).Where(e => ReferencedFileServiceHelpers.IsReferencedFileEnvoy(e)).ToList();
            if (!envoys.Any())
            {
                return null;
            }
            Envoy envoy = envoys.First();

            if (envoy.IsDetached())
            {
                return null;
            }

            IReferencedFileService referencedFileService = envoy.QueryService<IReferencedFileService>().FirstOrDefault();
            if (referencedFileService != null && !referencedFileService.ReferencedFileLoaded)
            {
                return null;
            }
            return documentManager.BindDocument(envoy);
        }

        /// <summary>
        /// Defines the type of Profile command.
        /// </summary>
        public static ProfileCommandType ProfileCommandType { get; set; }

        /// <summary>
        /// Activates window if it is not visible.
        /// </summary>
        /// <param name="host"></param>
        /// <param name="windowGuid"></param>
        private static void ActivateWindow(ICompositionHost host, System.Guid windowGuid)
        {
            DesignerEditControlViewModel designerEditControlViewModel = DesignerEditControl.GetActiveDesigner(host);
            if (designerEditControlViewModel != null)
            {
                DocumentEditSite activeProjectDocumentEditSite = DocumentEditSite.GetEditSite(designerEditControlViewModel.EditControl);
                // Showing the tool window is deferred through BeginInvoke rather than done inside
                // the current call.
                host.BeginInvoke(() => activeProjectDocumentEditSite.ShowToolWindow(windowGuid, true), "ActivateWindow");
            }
        }

        /// <summary>
        /// Profile command
        /// </summary>
        /// <param name="document">
        /// The VI document this command is based of off
        /// </param>
        /// <param name="commandType">
        /// Select VI on/off, select Diagram on/off
        /// </param>
        public static void ProfileOnOff(NationalInstruments.Shell.Document document, ProfileCommandType commandType)
        {
            if (document == null)
            {
                return;
            }

            // This static value is read later by LoadHierarchyCallback, so it must be set before
            // the hierarchy load starts.
            ProfileCommandType = commandType;

            FindDiagramInstancesToProfile(document);
        }

        private static void FindDiagramInstancesToProfile(NationalInstruments.Shell.Document document)
        {
            // Profiling applies only to documents backed by a referenced file; any other document
            // is left unchanged.
            if (!document.Envoy.IsReferencedFileEnvoy())
            {
                return;
            }

            // LoadHierarchyCallback receives the loaded files and must dispose their locks.
            document.Envoy.LoadHierarchy(false, LoadHierarchyCallback);
        }

        private static void LoadHierarchyCallback(IEnumerable<SourceFileLoadInfo> hierarchy)
        {
            // Only files whose referenced definition is a dataflow function take part; every entry
            // kept here holds a locked source file that the finally block disposes, so this list
            // must be built before the try.
            var messageCountFlippedFourOneOrMoreTimes = hierarchy.Where(e => e.LockedSourceFile.Envoy.ReferenceDefinition is NationalInstruments.MocCommon.SourceModel.DataflowFunctionDefinition).ToList();
            try
            {
                FixedPointSelectDiagramsToProfileViewModel diagramsToProfile = SetLockedSourceFileReference(messageCountFlippedFourOneOrMoreTimes);
                ObservableCollection<DiagramInstance> diagrams = diagramsToProfile.DiagramInstances;
                if (diagrams == null)
                {
                    return;
                }

                // The on/off state comes from the static ProfileCommandType set by ProfileOnOff,
                // because LoadHierarchy hands this callback only the hierarchy; a second
                // ProfileOnOff call before this callback runs would change the value read here.
                bool isProfileOn = (ProfileCommandType == ProfileCommandType.SelectionProfileOn || ProfileCommandType == ProfileCommandType.VIProfileOn);

                // FirstOrDefault gives null on an empty list, so this line needs at least one
                // dataflow file in the hierarchy; the finally block still disposes whatever was
                // locked.
                ILockedSourceFile sourceFile = messageCountFlippedFourOneOrMoreTimes.FirstOrDefault().LockedSourceFile;
                ICompositionHost host = sourceFile.Envoy.ReferenceDefinition.Host;
                IDocumentManager documentManager = host.GetSharedExportedValue<IDocumentManager>();
                Document sourceDocument = documentManager.BindDocument(sourceFile.Envoy);

                // The diagram selection is updated to match the requested state before the flag is
                // written, because SetNumericProfilingOnSelected includes each diagram according
                // to its IsSelected value.
                diagramsToProfile.UpdateDiagramInstanceSelection(isProfileOn);

                // The profiling flag is written per diagram before the float-to-fixed list is
                // changed, so the manager sees documents that already have the new setting.
                SetNumericProfilingOnSelected(sourceDocument, diagrams, isProfileOn);

                if (isProfileOn)
                {
                    FloatToFixedManager.AddFloatToFixedVIs(sourceDocument, diagrams);
                }
                else
                {
                    FloatToFixedManager.RemoveFloatToFixedVIs(sourceDocument, diagrams);
                }

                // If the user has selected to profile the VI, automatically activate the analysis window
                if (ProfileCommandType == ProfileCommandType.VIProfileOn || ProfileCommandType == ProfileCommandType.SelectionProfileOn)
                {
                    // This GUID identifies the analysis graph tool window opened when profiling is
                    // turned on.
                    ActivateWindow(host, new Guid("{EFCD08BE-3286-4F00-B10B-C64BBBCD7EDB}"));
                }
            }
            finally
            {
                // Dispose of the source-files that were locked in order to update the VI
                messageCountFlippedFourOneOrMoreTimes.ForEach(sfinfo => sfinfo.LockedSourceFile.Dispose());
            }
        }

        private static FixedPointSelectDiagramsToProfileViewModel SetLockedSourceFileReference(IEnumerable<SourceFileLoadInfo> hierarchy)
        {
            FixedPointSelectDiagramsToProfileViewModel viewModel = new FixedPointSelectDiagramsToProfileViewModel();
            IList<ILockedSourceFile> lockedFiles = hierarchy.Select(sfinfo => sfinfo.LockedSourceFile).ToList();    //So that we don't iterate over hierarchy for every reference
            viewModel.UpdateLockedSourceFiles(lockedFiles);
            return viewModel;
        }

        internal static void SetNumericProfilingOnSelected(NationalInstruments.Shell.Document document, IEnumerable<DiagramInstance> diagrams, bool isProfileOn)
        {
            if ((document == null) || (diagrams == null))
            {
                return;
            }
            IDocumentManager documentManager = document.DocumentManager;
            if (documentManager == null)
            {
                return;
            }
            foreach (DiagramInstance target in diagrams)
            {
                Envoy qualifiedTarget = target.QualifiedTarget;
                // An unsupported target is skipped only when turning profiling on, so turning it
                // off still clears the flag on every diagram, whatever its target.
                if ((qualifiedTarget == null) || (!IsSupportedTarget(qualifiedTarget) && isProfileOn))
                {
                    continue;
                }

                DataflowDocument dataflowDocument = documentManager.BindDocument(qualifiedTarget) as DataflowDocument;
                if (dataflowDocument != null)
                {
                    // The flag change is wrapped in a committed command transaction so that it is
                    // recorded as one model edit.
                    using (IActiveTransaction transaction = dataflowDocument.DataflowFunctionDefinition.TransactionManager.BeginTransaction("Set Numeric Profiling", TransactionPurpose.Command))
                    {
                        dataflowDocument.DataflowFunctionDefinition.IncludeInNumericProfiling(target.IsSelected);
                        transaction.Commit();
                    }
                    // Always set ShowHints and ShowTypes in case a user has deleted them, in which case
                    // the Inspect Hints will say show no true hints even if numeric profiling is on. This ensures that
                    // we guard against that. The bug was that if the user deleted the Hint element ( <Hint Position="Help" Visible="false"> )
                    // in the XML of a VI that had profiling on, then turn profiling off, this workaround will make sure ShowHints and ShowTypes
                    // are set correctly in the Inspect Hints dialog.

                    // Set ShowHints which will cause a "Browse relation changed" message if a hint element is added
                    dataflowDocument.ShowHints = isProfileOn;
                    // Show numeric type conversion
                    dataflowDocument.ShowTypes = isProfileOn;
                }
            }
        }
    }
}
