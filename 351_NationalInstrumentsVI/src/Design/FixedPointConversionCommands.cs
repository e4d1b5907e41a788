/*
 * Supplies the command content and handlers for switching numeric profiling on or off, either for
 * a whole dataflow document or for the single subVI node selected on a diagram, plus a toggle for
 * showing numeric types. The two content builders wrap a new FixedPointProfileViewModel in a
 * BaseCommandParameter, and every profiling handler and enable check later retrieves it through
 * QueryService. The enable checks copy the view model's profiling state into the checkbox, and the
 * handlers map the checkbox state to a ProfileCommandType and call ProfileOnOff. ProfileOnOff
 * stores that type in a static property before loading the envoy's hierarchy, because
 * LoadHierarchyCallback reads it to decide whether to add or remove float-to-fixed VIs, which sets
 * each subVI's profiling flags, and whether to open the tool window. LoadHierarchyCallback
 * disposes every loaded source file when it finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.Licensing;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.FloatToFixed;
using Resources = NationalInstruments.VI.Designer.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Commands for the Float to Fixed Point Tool.
    /// </summary>
    [ExportPushCommandContent]
    [PartMetadata("LicenseIdentifier", "{66056242-BDBA-4250-AF16-C9FC2EA0CA54}")]
    [BindsToKeyword("VIDocument", "http://www.ni.com/LabVIEW.VI")]
    [BindsToKeyword("NationalInstruments.MocCommon.Design.DiagramDocumentEditControl")]
    public class FixedPointConversionCommands : PushCommandContent
    {
        /// <summary>
        /// Gets a command for profiling group operations.
        /// </summary>
        public static readonly ICommandEx ProfilingGroupCommand = new ShellRelayCommand
        {
            UniqueId = "NI.FixedPointConversionCommands:ProfilingGroupCommand",
            LabelTitle = Designer.Resources.VIMethodCallViewModelStrings.FixedPointConversionCommands_ProfilingGroupCommandLabel,
            Weight = .7
        };

        /// <summary>
        /// Gets a command for profiling group operation on a node.
        /// </summary>
        public static readonly ICommandEx ProfilingOnNodeGroupCommand = new ShellSelectionRelayCommand
        {
            UniqueId = "NI.FixedPointConversionCommands:ProfilingOnNodeGroupCommand",
            LabelTitle = Designer.Resources.VIMethodCallViewModelStrings.FixedPointConversionCommands_ProfilingGroupCommandLabel,
            Weight = .94
        };

        /// <summary>
        /// Gets a command for the ShowNumericTypes menu item.
        /// </summary>
        public static readonly ICommandEx ShowNumericTypeCommand = new ShellRelayCommand(HandleShowNumericType, CanShowNumericType)
        {
            UniqueId = "NI.FixedPointConversionCommands:ShowNumericTypes",
            UIType = "checkBox",
            LabelTitle = Designer.Resources.VIMethodCallViewModelStrings.FixedPointConversionCommands_ShowNumericTypeCommandName
        };

        /// <summary>
        /// Gets a command for the supported VI Editor profile choice.
        /// </summary>
        public static readonly ICommandEx ProfileMenuPath = new ShellRelayCommand(HandleProfile, CanProfile)
        {
            UniqueId = "NI.FixedPointConversionCommands:Profile",
            LabelTitle = Designer.Resources.VIMethodCallViewModelStrings.FixedPointConversionCommands_ProfileMenuPathName,
            UIType = "choice"
        };

        /// <summary>
        /// Gets a command for the supported node profile choice.
        /// </summary>
        public static readonly ICommandEx ProfileMenuPathOnNode = new ShellSelectionRelayCommand(HandleProfileOnNode, CanProfileOnNode)
        {
            UniqueId = "NI.FixedPointConversionCommands:ProfileOnNode",
            LabelTitle = Designer.Resources.VIMethodCallViewModelStrings.FixedPointConversionCommands_ProfileMenuPathOnNodeMenuItemName,
            UIType = "choice",
            LargeImageSource = ResourceHelpers.LoadBitmapImage(typeof(FixedPointConversionCommands), "Designer/Resources/Profile_32x32.png"),
            SmallImageSource = ResourceHelpers.LoadBitmapImage(typeof(FixedPointConversionCommands), "Designer/Resources/Profile_16x16.png")
        };

        /// <summary>
        /// Gets the licensing feature for float-to-fixed point conversion.
        /// </summary>
        public const string FeatureName = "FPGA_BASE";

        /// <summary>
        /// The license identifier.
        /// </summary>
        public const string LicenseIdentifier = "{66056242-BDBA-4250-AF16-C9FC2EA0CA54}";

        /// <summary>
        /// Filled in by composition through the Import attribute.
        /// </summary>
        [Import]
        private ICompositionHost Host { get; set; }

        /// <summary>
        /// Returns a value indicating whether the FixedPointConversion license is activated.
        /// </summary>
        /// <param name="host">The service provider that can be used to retrieve services.</param>
        /// <returns>True or false indicating whether the feature is activated.</returns>
        public static bool IsFloatToFixedActivated(ICompositionHost host)
        {
            // The host must not be null, because the shared IApplicationFeatureSet export is
            // fetched from it and asked about FeatureName.
            return host.GetSharedExportedValue<IApplicationFeatureSet>().IsFeatureActivated(new FeatureInfo(FeatureName));
        }

        /// <inheritdoc/>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // The base content is added first, so non-dataflow documents still get it even though
            // the method returns early below.
            base.CreateCommandContentForDocument(context, document);

            // Only dataflow documents get the profiling pane; any other document type stops here
            // after the base content.
            DataflowDocument dataflowDocument = document as DataflowDocument;
            if (dataflowDocument == null)
            {
                return;
            }

            // The view model is registered as a service on the parameter. IsProfilingEnabled and
            // ProfileVIOrNode find it through QueryService, so without SetService the choice would
            // stay disabled and clicking it would do nothing.
            FixedPointProfileViewModel fixedPointProfileViewModel = new FixedPointProfileViewModel(dataflowDocument.DataflowFunctionDefinition);
            BaseCommandParameter commandParameter = new BaseCommandParameter();
            commandParameter.SetService(fixedPointProfileViewModel);
            // The profile choice is placed inside the profiling group in the configuration pane
            // and is drawn as a checkbox by CheckBoxFactory.ForConfigurationPane.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ProfilingGroupCommand))
                {
                    context.Add(new ShellCommandInstance(ProfileMenuPath, commandParameter), CheckBoxFactory.ForConfigurationPane);
                }
            }
        }

        /// <inheritdoc/>
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            base.CreateCommandContentForElement(context);

            // Only method-call nodes count, and HasExactly(1) means that selecting no nodes or
            // several nodes adds no node profiling content.
            System.Collections.Generic.IEnumerable<MethodCallViewModel> selection = context.Selection.OfType<MethodCallViewModel>();
            if (!selection.HasExactly(1))
            {
                return;
            }

            // The null-conditional chain yields null for a node with no target, or for a target
            // whose definition is not a DataflowFunctionDefinition, and such a node gets no
            // content.
            var target = selection.First().Target?.QualifiedTarget;
            var dataflowFunctionDefinition = target?.ReferenceDefinition as DataflowFunctionDefinition;
            if (dataflowFunctionDefinition != null)
            {
                FixedPointProfileViewModel fixedPointProfileViewModel = new FixedPointProfileViewModel(dataflowFunctionDefinition);
                BaseCommandParameter commandParameter = new BaseCommandParameter();
                commandParameter.SetService(fixedPointProfileViewModel);
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(ProfilingOnNodeGroupCommand))
                    {
                        context.Add(new ShellCommandInstance(ProfileMenuPathOnNode, commandParameter), CheckBoxFactory.ForConfigurationPane);
                    }
                }

                // The node's view model starts its profile status here, after its content is
                // added. Both paths also refresh the status each time IsProfilingEnabled runs.
                fixedPointProfileViewModel.InitializeProfileStatus();
            }
        }

        /// <summary>
        /// Acts only when there is a dataflow document, a checkable parameter with a known state
        /// and a fixed-point conversion tool for the site. It then flips ShowTypes instead of
        /// copying IsChecked.
        /// </summary>
        private static void HandleShowNumericType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataflowDocument diagram = FloatToFixedCommandHelpers.GetDataflowDocument(site);
            if (diagram == null)
            {
                return;
            }

            ICheckableCommandParameter checkableCommandParameter = parameter as ICheckableCommandParameter;

            if (checkableCommandParameter == null)
            {
                return;
            }

            // A null IsChecked, an indeterminate checkbox, is ignored.
            if (!checkableCommandParameter.IsChecked.HasValue)
            {
                return;
            }

            var floatToFixedVI = FloatToFixedCommandHelpers.GetFixedPointConversionTool(site);

            if (floatToFixedVI == null)
            {
                return;
            }

            // Flipping the flag matches the user's click only because CanShowNumericType has
            // already set IsChecked from ShowTypes.
            diagram.ShowTypes = !diagram.ShowTypes;
        }

        /// <summary>
        /// Besides deciding whether the command is enabled, this keeps the checkbox in step with
        /// the document's ShowTypes flag.
        /// </summary>
        private static bool CanShowNumericType(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            DataflowDocument diagram = FloatToFixedCommandHelpers.GetDataflowDocument(site);
            if (diagram == null)
            {
                return false;
            }

            ICheckableCommandParameter checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter != null)
            {
                // The check state is synced before any of the disabling tests, so a disabled
                // checkbox still shows the current setting.
                checkableCommandParameter.IsChecked = diagram.ShowTypes;
            }

            // Toggling is disabled while the function or any dependency is running or reserved for
            // execution.
            if (IsDataflowFunctionAndDependencyRunning(diagram.Envoy))
            {
                return false;
            }

            // For a split editor the active pane decides. If that pane is the front panel or the
            // icon and connector pane, the command is disabled, so it is enabled only for other
            // panes such as the diagram.
            var editControl = site.EditControl;
            if (editControl is SplitEditControl)
            {
                editControl = (editControl as SplitEditControl).ActiveEditControl;
            }

            return !(editControl is VIPanelControl || editControl is IconAndConnectorPaneDocumentEditControl);
        }

        /// <summary>
        /// HandleProfile and HandleProfileOnNode differ only in the isProfileOnNode flag they pass,
        /// and both enable checks share IsProfilingEnabled.
        /// </summary>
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

        /// <summary>
        /// Shared handler: it needs a dataflow document and a checkable parameter with a known
        /// state. For a node it also needs the conversion tool. It then needs a view model with an
        /// envoy, and then it starts profiling on or off.
        /// </summary>
        private static void ProfileVIOrNode(ICommandParameter parameter, DocumentEditSite site, bool isProfileOnNode)
        {
            DataflowDocument dataflowDocument = FloatToFixedCommandHelpers.GetDataflowDocument(site);
            if (dataflowDocument == null)
            {
                return;
            }

            ICheckableCommandParameter checkableCommandParameter = parameter as ICheckableCommandParameter;

            if (checkableCommandParameter == null || !checkableCommandParameter.IsChecked.HasValue)
            {
                return;
            }

            // Only the node path requires a fixed-point conversion tool for the site; the document
            // path goes on without one.
            if (isProfileOnNode)
            {
                var floatToFixedVI = FloatToFixedCommandHelpers.GetFixedPointConversionTool(site);

                if (floatToFixedVI == null)
                {
                    return;
                }
            }

            // The view model is the one that CreateCommandContentForDocument or
            // CreateCommandContentForElement registered on this parameter.
            FixedPointProfileViewModel fixedPointProfileViewModel = parameter.QueryService<FixedPointProfileViewModel>().FirstOrDefault();
            if (fixedPointProfileViewModel == null || fixedPointProfileViewModel.Envoy == null)
            {
                return;
            }

            bool isChecked = checkableCommandParameter.IsChecked.Value;
            // The requested state is stored on the view model before profiling starts.
            // IsProfilingEnabled overwrites the checkbox from the view model on its next query.
            fixedPointProfileViewModel.IsProfilingOn = isChecked;

            if (!isProfileOnNode)
            {
                // The flags map to four command types. For example, the document path with the box
                // unchecked sends VIProfileOff, and the node path with the box checked sends
                // SelectionProfileOn.
                ProfileOnOff(fixedPointProfileViewModel.Envoy, isChecked ? ProfileCommandType.VIProfileOn : ProfileCommandType.VIProfileOff);
            }
            else
            {
                ProfileOnOff(fixedPointProfileViewModel.Envoy, isChecked ? ProfileCommandType.SelectionProfileOn : ProfileCommandType.SelectionProfileOff);
            }
        }

        /// <summary>
        /// Returns false when there is no view model or the parameter is not checkable. Otherwise
        /// it refreshes the status, shows IsProfilingOn in the checkbox and enables the command
        /// only if the view model allows profiling and its envoy is modifiable.
        /// </summary>
        private static bool IsProfilingEnabled(ICommandParameter parameter)
        {
            var fixedPointProfileViewModel = parameter.QueryService<FixedPointProfileViewModel>().FirstOrDefault();
            if (fixedPointProfileViewModel == null)
            {
                return false;
            }

            ICheckableCommandParameter checkableCommandParameter = parameter as ICheckableCommandParameter;
            if (checkableCommandParameter == null)
            {
                return false;
            }

            fixedPointProfileViewModel.UpdateProfileStatus();
            checkableCommandParameter.IsChecked = fixedPointProfileViewModel.IsProfilingOn;

            return fixedPointProfileViewModel.IsProfilingEnabled && IsVIModifiable(fixedPointProfileViewModel.Envoy);
        }

        /// <summary>
        /// Determine whether the dataflow document is running.
        /// </summary>
        /// <param name="dataflowDocument">The dataflow document to check for running.</param>
        /// <returns>Whether the dataflow document is running.</returns>
        public static bool IsDataflowDocumentRunning(DataflowDocument dataflowDocument)
        {
            if (dataflowDocument == null)
            {
                return false;
            }

            // A closed document counts as idle without querying its run image. Both Running and
            // RunTopLevel count as running.
            RunImageState runImageState = dataflowDocument.Closed ? RunImageState.Idle : dataflowDocument.QueryActiveRunImageState();
            return runImageState == RunImageState.Running || runImageState == RunImageState.RunTopLevel;
        }

        /// <summary>
        /// Determine whether the dataflow function or any of its dependency is running.
        /// </summary>
        /// <param name="envoy">The dataflow function envoy to check for running.</param>
        /// <returns>Whether the dataflow function or any of its dependency is running.</returns>
        public static bool IsDataflowFunctionAndDependencyRunning(Envoy envoy)
        {
            if (envoy == null)
            {
                return false;
            }

            // An execution service that is reserved counts as running. If the envoy has no
            // execution service, the ?? false moves on to the message check.
            if (envoy.QueryService<IExecutionService>().FirstOrDefault()?.IsReserved ?? false)
            {
                return true;
            }

            // Otherwise the function counts as running if any message reported for this envoy in
            // its message scope is a running linking message.
            return envoy.MessageScope.AllMessages.GetMessages(envoy).Any(RunningTopLevelLinkingMessageHandler.IsRunningLinkingMessage);
        }

        /// <summary>
        /// Profiling is not supported on RT and FPGA, but may eventually be supported.
        /// </summary>
        /// <param name="envoy">Any target or child of a target.</param>
        /// <returns>Whether the target is a desktop target.</returns>
        public static bool IsSupportedTarget(Envoy envoy)
        {
            // Walks up the Target chain to the outermost target. A node inside a VI inside a
            // target is therefore judged by the top target's binding keywords.
            Envoy target = envoy;
            while (target.Target != null)
            {
                target = target.TargetEnvoy;
            }

            return target.FullBindingKeywords.Contains((BindingKeyword)"InProcessNativeDesktopTarget");
        }

        /// <summary>
        /// Gets or sets the profile command type.
        /// </summary>
        public static ProfileCommandType ProfileCommandType { get; set; }

        /// <summary>
        /// Shows the tool window through the currently active designer, not necessarily the
        /// document that was profiled. BeginInvoke defers it, and nothing happens when no designer
        /// is active.
        /// </summary>
        private static void ActivateWindow(ICompositionHost host, Guid windowGuid)
        {
            var designerViewModel = DesignerEditControl.GetActiveDesigner(host);
            if (designerViewModel != null)
            {
                var editSite = DocumentEditSite.GetEditSite(designerViewModel.EditControl);
                host.BeginInvoke(() => { editSite.ShowToolWindow(windowGuid, true); }, "ActivateWindow");
            }
        }

        /// <summary>
        /// Do the profiling of the numeric functions in the VI.
        /// </summary>
        /// <param name="envoy">The envoy which will be fixed-point converted and profiled.</param>
        /// <param name="commandType">The profile command type.</param>
        public static void ProfileOnOff(Envoy envoy, ProfileCommandType commandType)
        {
            if (envoy == null)
            {
                return;
            }

            // This must be set before FindDiagramInstancesToProfile, because LoadHierarchyCallback
            // reads the shared static value instead of receiving it. A later call replaces the
            // value for all documents.
            ProfileCommandType = commandType;

            FindDiagramInstancesToProfile(envoy);
        }

        private static void FindDiagramInstancesToProfile(Envoy envoy)
        {
            // Envoys that are not referenced files never load a hierarchy, so the callback does
            // not run and nothing changes.
            if (!envoy.IsReferencedFileEnvoy())
            {
                return;
            }

            // LoadHierarchyCallback receives the loaded source files and carries out the rest of
            // the profiling change.
            envoy.LoadHierarchy(false, LoadHierarchyCallback);
        }

        private static void LoadHierarchyCallback(IEnumerable<SourceFileLoadInfo> hierarchy)
        {
            // The hierarchy is materialized once so that the finally block disposes exactly the
            // files that were loaded, including those filtered out next.
            List<SourceFileLoadInfo> loadedHierarchy = hierarchy.ToList();
            // Keeps only entries whose definition is a dataflow function and that are not tied to
            // a by-reference root.
            List<SourceFileLoadInfo> filteredHierarchy = loadedHierarchy.Where(e => e.LockedSourceFile.Envoy.ReferenceDefinition is DataflowFunctionDefinition)
                                                                  .Where(src => IsVIModifiable(src.LockedSourceFile.Envoy))
                                                                  .ToList();
            try
            {
                // The view model builds its DiagramInstances from the filtered locked source
                // files.
                FixedPointSelectDiagramsToProfileViewModel fixedPointDiagramsToProfileViewModel = SetLockedSourceFileReference(filteredHierarchy);

                var diagramInstances = fixedPointDiagramsToProfileViewModel.DiagramInstances;
                if (diagramInstances == null)
                {
                    return;
                }

                // Only VIProfileOn and SelectionProfileOn turn profiling on; both Off types turn
                // it off.
                bool isProfileOn = ProfileCommandType == ProfileCommandType.SelectionProfileOn || ProfileCommandType == ProfileCommandType.VIProfileOn;
                // The first filtered entry supplies the host and the bound document that the rest
                // of the change goes through.
                var selectedLockedSourceFiles = filteredHierarchy.FirstOrDefault().LockedSourceFile;
                var targetHost = selectedLockedSourceFiles.Envoy.ReferenceDefinition.Host;
                Document document = targetHost.GetSharedExportedValue<IDocumentManager>().BindDocument(selectedLockedSourceFiles.Envoy);

                // The selection is updated before SetNumericProfilingOnSelected reads each
                // instance's IsSelected.
                fixedPointDiagramsToProfileViewModel.UpdateDiagramInstanceSelection(isProfileOn);
                SetNumericProfilingOnSelected(document, diagramInstances, isProfileOn);

                if (isProfileOn)
                {
                    // Turning profiling on adds the diagram instances to the float-to-fixed
                    // manager, and turning it off removes them.
                    FloatToFixedManager.AddFloatToFixedVIs(document, diagramInstances);
                }
                else
                {
                    FloatToFixedManager.RemoveFloatToFixedVIs(document, diagramInstances);
                }

                // Same condition as isProfileOn, so the tool window opens only when profiling is
                // switched on.
                if (ProfileCommandType == ProfileCommandType.VIProfileOn || ProfileCommandType == ProfileCommandType.SelectionProfileOn)
                {
                    ActivateWindow(targetHost, new Guid("{EFCD08BE-3286-4F00-B10B-C64BBBCD7EDB}"));
                }
            }
            finally
            {
                // Every locked source file in the loaded hierarchy is disposed here, even when the
                // view model has no diagram instances and the method returns early. Files that the
                // filter dropped are disposed as well.
                loadedHierarchy.ForEach(sfinfo => { sfinfo.LockedSourceFile.Dispose(); });
            }
        }

        /// <summary>
        /// Passes the locked source files to the view model without disposing them;
        /// LoadHierarchyCallback disposes them in its finally block.
        /// </summary>
        private static FixedPointSelectDiagramsToProfileViewModel SetLockedSourceFileReference(IEnumerable<SourceFileLoadInfo> hierarchy)
        {
            var fixedPointDiagramsToProfileViewModel = new FixedPointSelectDiagramsToProfileViewModel();
            IList<ILockedSourceFile> lockedSourceFiles = hierarchy.Select(sfinfo => sfinfo.LockedSourceFile).ToList();
            fixedPointDiagramsToProfileViewModel.UpdateLockedSourceFiles(lockedSourceFiles);
            return fixedPointDiagramsToProfileViewModel;
        }

        /// <summary>
        /// For each diagram instance this binds the subVI document, includes or excludes its
        /// function in numeric profiling according to the instance's IsSelected, and sets its hints
        /// and types display to isProfileOn. A null document, list or manager does nothing.
        /// </summary>
        internal static void SetNumericProfilingOnSelected(Document document, IEnumerable<DiagramInstance> diagrams, bool isProfileOn)
        {
            if (document == null || diagrams == null)
            {
                return;
            }

            var manager = document.DocumentManager;
            if (manager == null)
            {
                return;
            }

            foreach (var diagram in diagrams)
            {
                var envoy = diagram.QualifiedTarget;
                // Because && binds tighter than ||, this skips instances with no target, and skips
                // unsupported targets only while turning profiling on. Turning it off still
                // reaches non-desktop targets.
                if (envoy == null || !IsSupportedTarget(envoy) && isProfileOn)
                {
                    continue;
                }

                DataflowDocument subVIDocument = manager.BindDocument(envoy) as DataflowDocument;
                if (subVIDocument != null)
                {
                    DataflowFunctionDefinition dataflowFunction = subVIDocument.DataflowFunctionDefinition;
                    // The inclusion flag is changed on the function definition inside an
                    // implicit-modification transaction, and the transaction is committed once the
                    // change is made.
                    using (IActiveTransaction transaction = dataflowFunction.TransactionManager.BeginTransaction("Set Numeric Profiling", TransactionPurpose.ImplicitModification))
                    {
                        // Inclusion follows each instance's own selection, while the display flags
                        // below follow isProfileOn.
                        dataflowFunction.IncludeInNumericProfiling(diagram.IsSelected);
                        transaction.Commit();
                    }

                    // Both hints and numeric types are shown while profiling is on and hidden when
                    // it is turned off.
                    subVIDocument.ShowHints = isProfileOn;
                    subVIDocument.ShowTypes = isProfileOn;
                }
            }
        }

        /// <summary>
        /// A VI counts as modifiable when its envoy is not associated with a by-reference root.
        /// </summary>
        private static bool IsVIModifiable(Envoy envoy)
        {
            return !envoy.IsAssociatedWithByReferenceRoot();
        }
    }
}
