/*
 * Defines the shell commands for the system diagram's menus and right rail: toggling a component
 * as the startup application, switching a component's active configuration, showing read-only
 * type, subtype and target text, and offering a per-resource mapping combo box for shared
 * resources. Each selection command pairs an execute delegate with a can-execute delegate. The
 * can-execute side also writes the current state into the command parameter (checked value, text
 * or choices), taken from the first selected system model content. Model changes are made inside
 * Persistent transactions opened on the affected element's transaction manager. Changing a
 * resource mapping stores an immutable dictionary under the ResourceMappings symbol and re-runs
 * semantic analysis for shared resource processes, including the linked process under a mirrored
 * target scope.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.Builders.SystemDiagram.Design
{
    /// <summary>
    /// This static class contains all commands available in AppBuilder plugin.
    /// </summary>
    public static class Commands
    {
        #region Public Commands
        /// <summary>
        /// This command represents the AppBuilder menu item.
        /// </summary>
        public static readonly ICommandEx BuildGroupCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.BuildGroupName,

            UniqueId = LocalizationHelpers.NotLocalized("NI.AppBuilder:BuildGroupCommand")
        };

        /// <summary>
        /// This command represents the AppBuilder conditional disable symbols menu item.
        /// </summary>
        public static readonly ICommandEx ConditionalDisableSymbolsGroupCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.ConditionalDisableSymbolsGroupName,

            UniqueId = LocalizationHelpers.NotLocalized("NI.AppBuilder:ConditionalDisableSymbolsGroup")
        };

        /// <summary>
        /// This command represents the AppBuilder target defined symbols menu item.
        /// </summary>
        public static readonly ICommandEx TargetDefinedSymbolsGroupCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.TargetDefinedSymbolsGroupName,

            UniqueId = LocalizationHelpers.NotLocalized("NI.AppBuilder:TargetDefinedSymbolsGroup")
        };

        /// <summary>
        /// This command represents the AppBuilder Users defined symbols menu item.
        /// </summary>
        public static readonly ICommandEx UserDefinedSymbolsGroupCommand = new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.UserDefinedSymbolsGroupName,

            UniqueId = LocalizationHelpers.NotLocalized("NI.AppBuilder:UserDefinedSymbolsGroupCommand")
        };

        /// <summary>
        /// This command represents the AppBuilder SetApplicationAsStartup menu item.
        /// </summary>
        public static readonly ICommandEx SetApplicationAsStartupCommand
            = new ShellSelectionRelayCommand(SetApplicationAsStartup, CanSetApplicationAsStartupCommand)
        {
            LabelTitle = LocalizedStrings.SetAsStartupCommand,

            UniqueId = "SetApplicationAsStartup",
            UIType = "checkBox"
        };

        /// <summary>
        /// Command to set the configuration on a switchable component.
        /// </summary>
        public static readonly ICommandEx SwitchConfigurationCommand = new ShellSelectionRelayCommand(SwitchConfiguration, CanSwitchConfiguration)
        {
            LabelTitle = LocalizedStrings.ConfigurationSwitcherLabel,
            UniqueId = LocalizationHelpers.NotLocalized("NI.AppBuilder:SwitchConfigurationCommand")
        };

        /// <summary>
        /// This command represents the Component System Designer ComponentType right rail property.
        /// </summary>
        public static readonly ICommandEx ComponentTypeCommand = new ShellSelectionRelayCommand(null, CanSetComponentType)
        {
            LabelTitle = SystemDiagramConstants.TypeLabel,
            UniqueId = LocalizationHelpers.NotLocalized("NI.AppBuilder:ComponentType"),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// This command represents the Component System Designer ComponentSubType right rail property.
        /// </summary>
        public static readonly ICommandEx ComponentSubtypeCommand = new ShellSelectionRelayCommand(null, CanSetComponentSubtype)
        {
            LabelTitle  = LocalizedStrings.ComponentSystemDesignerRightRailSubTypeLabel,
            UniqueId  = LocalizationHelpers.NotLocalized("NI.AppBuilder:ComponentSubType"),
            SupportsMultipleSelection = false
        };

        /// <summary>
        /// This command represents the Component System Designer ComponentTarget right rail property.
        /// </summary>
        public static readonly ICommandEx ComponentTargetCommand = new ShellSelectionRelayCommand(null, CanSetComponentTarget)
        {
            LabelTitle = LocalizedStrings.ComponentSystemDesignerRightRailTargetLabel,
            UniqueId = LocalizationHelpers.NotLocalized("NI.AppBuilder:ComponentTarget"),
            SupportsMultipleSelection = false
        };
        #endregion Public Commands

        #region GridLayoutFactory
        /// <summary>
        /// Five columns (auto, 10-pixel gap, auto, 10-pixel gap, star) and five rows (24, 5-pixel
        /// gap, 24, 10-pixel gap, auto) give two 24-pixel header lines followed by an auto-sized
        /// area. Lazy defers building the WPF definitions until the property is first read, and
        /// then hands out the same factory instance every time.
        /// </summary>
        private static readonly Lazy<GridLayoutFactory> _forComponentHeaderInstance
            = new Lazy<GridLayoutFactory>(() => new GridLayoutFactory
        {
            ColumnDefinitions = new[]
            {
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto)},
                new ColumnDefinition {Width = new GridLength(10)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto)},
                new ColumnDefinition {Width = new GridLength(10)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
            },
            RowDefinitions = new[]
            {
                new RowDefinition {Height = new GridLength(24)},
                new RowDefinition {Height = new GridLength(5)},
                new RowDefinition {Height = new GridLength(24)},
                new RowDefinition {Height = new GridLength(10)},
                new RowDefinition {Height = new GridLength(1, GridUnitType.Auto)},
            },
            ChildrenDefinition = new[]
            {
                new GridLayoutFactoryChild(0, 0, 3, 1),
                new GridLayoutFactoryChild(0, 2),
                new GridLayoutFactoryChild(0, 4),
                new GridLayoutFactoryChild(2, 2),
                new GridLayoutFactoryChild(2, 4),
                new GridLayoutFactoryChild(3, 0, 1, 5),
                new GridLayoutFactoryChild(4, 0, 1, 5)
            }
        });

        /// <summary>
        /// Four columns: the first is a fixed pixel indent taken from the left edge of
        /// HeaderChildrenStandardMargin, then auto, a 10-pixel gap and star, over the same two
        /// 24-pixel rows separated by 5 pixels. The children sit on rows 0 and 2 in columns 1 and
        /// 3, so the indent column and the gap tracks stay empty.
        /// </summary>
        private static readonly Lazy<GridLayoutFactory> _forComponentNestedGridHeaderInstance
            = new Lazy<GridLayoutFactory>(() => new GridLayoutFactory
        {
            ColumnDefinitions = new[]
            {
                new ColumnDefinition {Width = new GridLength(NationalInstruments.MetaDiagram.Design.SystemDocumentCommands.HeaderChildrenStandardMargin.Left, GridUnitType.Pixel)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Auto)},
                new ColumnDefinition {Width = new GridLength(10)},
                new ColumnDefinition {Width = new GridLength(1, GridUnitType.Star)},
            },
            RowDefinitions = new[]
            {
                new RowDefinition {Height = new GridLength(24)},
                new RowDefinition {Height = new GridLength(5)},
                new RowDefinition {Height = new GridLength(24)}
            },
            ChildrenDefinition = new[]
            {
                new GridLayoutFactoryChild(0, 1),
                new GridLayoutFactoryChild(0, 3),
                new GridLayoutFactoryChild(2, 1),
                new GridLayoutFactoryChild(2, 3),
            }
        });

        /// <summary>
        /// Gets the layout factory specifically for Component Headers.
        /// </summary>
        /// <remarks>
        /// For use with Component Editor and <see cref="ConfigurationPane"/>.
        /// </remarks>
        public static ICommandVisualLayoutFactory GridLayoutFactoryForComponentHeader => _forComponentHeaderInstance.Value;

        /// <summary>
        /// Gets the layout factory specifically for Nested Grid Component Headers.
        /// </summary>
        /// <remarks>
        /// For use with Component Editor and <see cref="ConfigurationPane"/>.
        /// </remarks>
        public static ICommandVisualLayoutFactory GridLayoutFactoryForComponentNestedGridHeader => _forComponentNestedGridHeaderInstance.Value;
        #endregion GridLayoutFactory

        #region Command Actions
        /// <summary>
        /// Makes the command invisible rather than only disabled. Callers return false right after
        /// calling it.
        /// </summary>
        private static void HideCommand(ICommandParameter parameter)
        {
            parameter.Visible = false;
        }

        /// <summary>
        /// Can-execute for the startup checkbox. It hides the command when ShouldHideCommand
        /// reports so for a predicate that is true for non-startup envoys. Otherwise it pushes the
        /// selection's current tri-state value into the parameter, so the checkbox reflects the
        /// model.
        /// </summary>
        private static bool CanSetApplicationAsStartupCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            Verifier.VerifyArgumentIsNotNull(parameter, nameof(parameter));
            Verifier.VerifyArgumentIsNotNullOrContainsNull(selection, nameof(selection));

            var envoysForSelectedItems = selection.GetSystemModelContentEnvoys();
            if (selection.ShouldHideCommand(envoy => !IsStartUpItem(envoy)))
            {
                HideCommand(parameter);
                return false;
            }

            // The checked state is set before enablement is decided. A disabled checkbox therefore
            // still shows true, false, or indeterminate (null) for a mixed selection.
            var currentStartupItemStatus = DetermineStartupValueFromSelection(selection);
            CheckableCommandParameter.SetChecked(parameter, currentStartupItemStatus);

            // Enabled only if every selected envoy's manager reports that running as startup is
            // available. All over an empty sequence returns true.
            return envoysForSelectedItems.All(envoy => GetStartupApplicationManager(envoy).IsRunAsStartupAvailable());
        }

        /// <summary>
        /// Determines the current startup status.
        /// </summary>
        /// <returns>The current startup value or <see langword="null"/> if mixed selection.</returns>
        private static bool? DetermineStartupValueFromSelection(IEnumerable<IViewModel> selection)
        {
            var componentEnvoys = selection.GetSystemModelContentEnvoys();

            // When no startup-capable content is selected, the checkbox reads as unchecked rather
            // than indeterminate.
            if (componentEnvoys.IsEmpty())
            {
                return false;
            }

            // Select is deferred, so the managers are looked up again each time this sequence is
            // enumerated, including inside the matching check below.
            var startupApplicationManagers = componentEnvoys.Select(envoy => GetStartupApplicationManager(envoy));

            if (!ComponentStartupAvailabilitiesAndValuesMatch(componentEnvoys, startupApplicationManagers))
            {
                // Mixed selection, so no well-defined value.
                return null;
            }

            // Every item agrees at this point, so the first manager and envoy stand for the whole
            // selection. Example: three components all marked as startup give true, while two
            // marked and one unmarked returned null above.
            return startupApplicationManagers.First()
                .IsStartupApplication(componentEnvoys.First());
        }

        /// <summary>
        /// Returns true for zero or one envoys. Otherwise it returns true only when every envoy
        /// after the first has the same availability and the same startup value as the first. The
        /// two sequences are paired by position, so ElementAt with the envoy's index picks the
        /// manager produced for that envoy.
        /// </summary>
        private static bool ComponentStartupAvailabilitiesAndValuesMatch(
            IEnumerable<Envoy> componentEnvoys,
            IEnumerable<IStartupApplicationManager> startupApplicationManagers)
        {
            if (componentEnvoys.Count() > 1)
            {
                var firstStartupAvailable = startupApplicationManagers.First().IsRunAsStartupAvailable();
                var firstStartupValue = startupApplicationManagers.First()
                    .IsStartupApplication(componentEnvoys.First());

                foreach (var envoy in componentEnvoys.Skip(1))
                {
                    var managerForEnvoy = startupApplicationManagers
                        .ElementAt(componentEnvoys.IndexOf(envoy));

                    if (managerForEnvoy.IsRunAsStartupAvailable() != firstStartupAvailable
                        || managerForEnvoy.IsStartupApplication(envoy) != firstStartupValue)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Execute side of the startup checkbox. It reads the requested bool from the parameter and
        /// applies it to each selected envoy through that envoy's own manager. All changes go into
        /// one Persistent transaction taken from the first envoy's system model facade, so they
        /// commit together.
        /// </summary>
        private static void SetApplicationAsStartup(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            Verifier.VerifyArgumentIsNotNull(parameter, nameof(parameter));
            Verifier.VerifyArgumentIsNotNullOrContainsNull(selection, nameof(selection));

            var componentEnvoys = selection.GetSystemModelContentEnvoys();
            // Nothing is changed if the selection has no envoys or if any one of them is not a
            // startup item. The checks run before the loop, so items are not updated one by one up
            // to the first failure.
            if (componentEnvoys.Count() == 0 || !AllSelectionItemsAreStartupAvailable(componentEnvoys))
            {
                return;
            }

            // The new state is the parameter's value, unboxed to bool.
            var setAsStartup = (bool)ValueCommandParameter.GetValue(parameter);

            using (var transaction = componentEnvoys.First().FindSystemModelFacade().TransactionManager
                .BeginTransaction(LocalizationHelpers.NotLocalized("Set startup symbol for the components "), TransactionPurpose.Persistent))
            {
                foreach (var componentEnvoy in componentEnvoys)
                {
                    GetStartupApplicationManager(componentEnvoy)
                        .SetAsStartup(componentEnvoy, setAsStartup);
                }

                // Commit comes after every envoy is updated. If SetAsStartup throws, the using
                // block disposes the transaction without reaching Commit.
                transaction.Commit();
            }
        }

        /// <summary>
        /// Resolves the startup manager for an envoy from its inherited services. Exactly one is
        /// expected. Any other count is logged as an internal error, and the first one found is
        /// still returned.
        /// </summary>
        private static IStartupApplicationManager GetStartupApplicationManager(Envoy envoy)
        {
            var startupApplicationManagers = envoy.QueryInheritedService<IStartupApplicationManager>();
            if (!startupApplicationManagers.HasExactly(1))
            {
                Log.ReportErrorInternal(3117539569, "Find {0} startup application managers, expecting to have only one.", startupApplicationManagers.Count());
            }

            return startupApplicationManagers.First();
        }

        private static bool AllSelectionItemsAreStartupAvailable(IEnumerable<Envoy> envoysForSelectedItems)
        {
            return envoysForSelectedItems.All(IsStartUpItem);
        }

        /// <summary>
        /// A startup item must pass RunApplicationCommand.CanRun and must also expose at least one
        /// inherited IStartupApplicationManager. The second test is what lets
        /// GetStartupApplicationManager find a manager for it.
        /// </summary>
        private static bool IsStartUpItem(Envoy envoy)
        {
            if (!RunApplicationCommand.CanRun(envoy))
            {
                return false;
            }

            return envoy.QueryInheritedService<IStartupApplicationManager>()
                .Any();
        }

        /// <summary>
        /// Adds the configuration switcher command to the given context.
        /// </summary>
        /// <param name="context">The context to add the command to.</param>
        /// <param name="content">The content to use for configuration switching.</param>
        internal static void AddComponentConfigurationSwitcher(ICommandPresentationContext context, ISystemModelContent content)
        {
            var command = new ShellCommandInstance(SwitchConfigurationCommand);
            var componentEnvoy = content.GetAssociatedEnvoy();

            // When the component definition is not yet available, a load is started without
            // awaiting it, so the combo box can still be added now. CanSwitchConfiguration keeps
            // the command disabled until the configuration's ComponentDefinition can be read.
            if (componentEnvoy.GetAssociatedComponentDefinition() == null)
            {
                AsyncHelpers.IgnoreAwait(LoadComponentEnvoy(componentEnvoy));
            }

            // The configuration pane combo box renders the choices that CanSwitchConfiguration
            // fills in.
            context.Add(command, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        /// <summary>
        /// Switches the configuration according to the passed in command parameter.
        /// </summary>
        /// <param name="parameter">The selected configuration</param>
        /// <param name="selection">The selection on which the command will be executed (expected to be only 1 selected configuration target)</param>
        /// <param name="host">The compsition host</param>
        /// <param name="site">The document edit site.</param>
        public static void SwitchConfiguration(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The parameter is a ChoiceCommandParameter whose chosen item is a
            // ComponentConfiguration, as set up by CanSwitchConfiguration.
            var configuration = (ComponentConfiguration)((ChoiceCommandParameter)parameter).Chosen;
            var componentConfigurationReference = GetFirstContentFromSelection(selection).GetComponentConfigurationReferenceForContent();
            // The transaction is opened on the reference's BuildSpecification, the element whose
            // data changes here.
            using (var transaction = componentConfigurationReference.BuildSpecification.TransactionManager.BeginTransaction(
                                    "Switch the active configuration on the target",
                                    TransactionPurpose.Persistent))
            {
                componentConfigurationReference.Configuration = configuration;
                transaction.Commit();
            }
        }

        /// <summary>
        /// Checks the criteria for enabling the configuration switching command.
        /// </summary>
        /// <param name="parameter">The selected configuration</param>
        /// <param name="selection">The selection on which the command will be executed (expected to be only 1 selected configuration target)</param>
        /// <param name="host">The compsition host</param>
        /// <param name="site">The document edit site.</param>
        /// <returns>False if the parameter is not a valid <see cref="ChoiceCommandParameter"/></returns>
        public static bool CanSwitchConfiguration(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Materializing once lets the count and the first-item lookup share one pass over the
            // selection.
            var viewModels = selection as IViewModel[] ?? selection.ToArray();
            // Multiple selection disables switching. An empty selection passes this check and is
            // rejected by the null content test below.
            if (viewModels.Count() > 1)
            {
                return false;
            }

            var content = GetFirstContentFromSelection(viewModels);
            if (content == null)
            {
                return false;
            }

            var componentConfigurationReference = content.GetComponentConfigurationReferenceForContent();
            // A missing reference, configuration or definition all disable the command. This
            // covers the time while the background load started by
            // AddComponentConfigurationSwitcher has not finished.
            var component = componentConfigurationReference?.Configuration?.ComponentDefinition;
            if (component == null)
            {
                return false;
            }

            var configurationSwitcherParameter = (ChoiceCommandParameter) parameter;
            // Choices are rebuilt from the component definition each time enablement is evaluated.
            // The active configuration is then marked chosen, so the combo box shows it.
            BuildableSoftwareHelpers.PopulateComponentConfigurationChoices(ref configurationSwitcherParameter, component);
            configurationSwitcherParameter.Chosen = componentConfigurationReference.Configuration;

            return true;
        }

        private static async System.Threading.Tasks.Task LoadComponentEnvoy(Envoy componentEnvoy)
        {
            try
            {
                // The load result is disposed at once, because the load is done only for its
                // effect on the envoy.
                using (await componentEnvoy.LoadAsync())
                {
                    return;
                }
            }
            catch (EnvoyLoadException)
            {
                /* Do Nothing, swallowing this is the appropriate thing to do here as we are
                 * only using the envoy load as a best-effort attempt to get the component definition.
                 */
            }
        }

        /// <summary>
        /// Only the first item is considered. The result is null when the selection is empty or the
        /// first view model does not provide system document content.
        /// </summary>
        private static ISystemModelContent GetFirstContentFromSelection(IEnumerable<IViewModel> selection)
        {
            return (selection.FirstOrDefault() as IProvideSystemDocumentContent)?.SystemModelContent;
        }

        /// <summary>
        /// Read-only text command with no execute delegate. Enablement doubles as the point where
        /// the type label is written into the parameter, and an empty type string disables the
        /// command.
        /// </summary>
        private static bool CanSetComponentType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var systemModelContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            if (systemModelContent == null)
            {
                return false;
            }

            var typeString = GetComponentTypeStringFromContent(systemModelContent);
            if (string.IsNullOrEmpty(typeString))
            {
                return false;
            }

            TextCommandParameter.SetText(parameter, typeString);
            return true;
        }
        
        /// <summary>
        /// Returns an empty string, never null, when there is no associated envoy or the component
        /// type cannot be obtained. CanSetComponentType treats that as nothing to show.
        /// </summary>
        internal static string GetComponentTypeStringFromContent(ISystemModelContent content)
        {
            var envoy = content.GetAssociatedEnvoy();
            if (envoy == null)
            {
                return string.Empty;
            }

            if (envoy.TryGetComponentTypeUnsafe(out var componentType))
            {
                return componentType.GetComponentDisplayName();
            }

            return string.Empty;
        }

        /// <summary>
        /// Shows the subtype of the active configuration of the first selected content. Any null
        /// link in that chain disables the command and leaves the text unset.
        /// </summary>
        private static bool CanSetComponentSubtype(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var envoy = selection.GetSelectedSystemModelContents().FirstOrDefault()?.GetAssociatedEnvoy();
            var subType = envoy?.GetActiveComponentConfiguration()?.ComponentSubtype;
            if (subType != null)
            {
                TextCommandParameter.SetText(parameter, subType.DisplayName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the target process that owns the first selected content and shows its name. The
        /// command is disabled when no owning target process or envoy is found.
        /// </summary>
        private static bool CanSetComponentTarget(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var targetEnvoy = selection.GetSelectedSystemModelContents()
                .FirstOrDefault()?.FindOwningTargetProcess()?.GetAssociatedEnvoy();

            if (targetEnvoy != null)
            {
                var targetDisplayName = GetTargetDisplayName(targetEnvoy);
                // Falls back to the last segment of the envoy's name when the name-scoping service
                // gives a null or empty display name.
                TextCommandParameter.SetText(
                    parameter,
                    string.IsNullOrEmpty(targetDisplayName) ? targetEnvoy.Name.Last : targetDisplayName);

                return true;
            }

            return false;
        }

        private static string GetTargetDisplayName(Envoy targetEnvoy)
        {
            // Uses the first IProvideNameScopingInfo service and returns null when the envoy
            // offers none.
            return targetEnvoy.QueryService<IProvideNameScopingInfo>().FirstOrDefault()?.TargetScopeDisplayName;
        }

        /// <summary>
        /// Trigger Semantic Analysis for the given process and all of its descendent's Shared Resource Processes.
        /// </summary>
        /// <param name="parentProcess">The parent process of which descendent will be included in the list of processes for which we should
        /// trigger semantic analysis.</param>
        public static void TriggerSemanticAnalysisForSelfAndDescendantSharedResourceProcesses(IProcess parentProcess)
        {
            // OfKind keeps only shared resource processes from the process and all its
            // descendants, so the parent itself is included when it is one.
            var descendentSharedProcesses = parentProcess.SelfAndDescendantProcesses.OfKind<SharedResourceKind>();
            foreach (var sharedProcess in descendentSharedProcesses)
            {
                var envoy = sharedProcess.GetAssociatedEnvoy();
                // Each process gets its own transaction. The transaction makes no model change; it
                // exists so that committing it runs the enlisted semantic analysis for that
                // element.
                using (var transaction = envoy.TransactionManager.BeginTransaction("Dummy transaction to trigger SemanticAnalysis"))
                {
                    // Explicitly trigger the semantic analysis for the shared resource process.
                    envoy.TransactionRecruiter.EnlistToTriggerSemanticAnalysis((Element)sharedProcess, string.Empty);
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Builds a resource mapping command, used for selecting what RIO resource a shared resource
        /// is mapped to.
        /// </summary>
        /// <param name="resource">The shared resource model content.</param>
        /// <param name="parameter">The choice of mapping from available options to <paramref name="resource"/>.</param>
        private static ICommandEx MakeResourceMappingCommand(ISystemModelContent resource, ChoiceCommandParameter parameter)
        {
            // Every resource gets its own combo box command with the same UpdateMapping and
            // CanChangeMapping delegates. UpdateMapping learns which resource changed from the
            // chosen MappingChoice, not from the command.
            var command = new ShellSelectionRelayCommand(UpdateMapping, CanChangeMapping)
            {
                LabelTitle = resource.AliasName,
                UIType = "comboBox",
                UniqueId = GetResourceMappingCommandUniqueId(resource)
            };

            return command.SetParameter(parameter);
        }

        /// <summary>
        /// The id is a fixed prefix plus the resource's absolute qualified name, so it differs per
        /// resource and is the same each time it is rebuilt. MakeInvalidResourceCommand builds the
        /// same id, so the combo box and read-only forms for one resource share it.
        /// </summary>
        internal static string GetResourceMappingCommandUniqueId(ISystemModelContent resource)
        {
            return LocalizationHelpers.NotLocalized("ShellSelectionRelayCommand:UpdateMapping")
                   + resource.MakeAbsoluteQualifiedName();
        }

        /// <summary>
        /// Writes the chosen mapping into the first selected content's ResourceMappings value. That
        /// value is an immutable dictionary from shared resource name to mapped resource name, both
        /// relative to the target process as built in CreateMappingChoice.
        /// </summary>
        private static void UpdateMapping(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var targetProcess = selection.GetSelectedSystemModelContents().FirstOrDefault();
            if (targetProcess == null)
            {
                return;
            }

            var symbol = ComponentSymbols.ResourceMappings;
            // A process with no stored mappings starts from an empty dictionary.
            if (!targetProcess.TryGetValue(symbol, out var mappings))
            {
                mappings = ImmutableDictionary<QualifiedName, QualifiedName>.Empty;
            }

            var chosenMapping = ((ChoiceCommandParameter) parameter).SelectedChoice as MappingChoice;
            // SetItem returns a new dictionary that replaces any existing entry for the same
            // shared resource or adds one. Nothing is stored on the process until SetValue inside
            // the transaction.
            mappings = mappings.SetItem(chosenMapping.SharedResource, chosenMapping.MappingOption);

            var targetEnvoy = targetProcess.GetAssociatedEnvoy();
            // The shared resource name is resolved in the owning target scope to reach the actual
            // resource. If that resource's parent is a shared resource process, the collection
            // must be analyzed again for the new mapping to resolve.
            var rioResourceForCommand =
                ((IQualifiedScope)targetEnvoy.GetOwningTargetScope().TargetScope).Resolve(chosenMapping.SharedResource)
                    .FirstOrDefault();
            var resourceContent = rioResourceForCommand?.GetAssociatedContent();
            var shouldRequeueSemanticAnalysis = resourceContent?.Parent != null && resourceContent.Parent.IsKind<SharedResourceKind>();
            
            // Not undoable: the mapping change is recorded as a Persistent transaction, so
            // undo will not revert it.
            using (var transaction = ((Element)targetProcess).TransactionManager.BeginTransaction("Update resource mapping.", TransactionPurpose.Persistent))
            {
                targetProcess.SetValue(symbol, mappings);

                if (shouldRequeueSemanticAnalysis)
                {
                    // We post-transaction trigger the semantic analysis (which re-queues the root shared resource collection in semantic analysis
                    // so that we can properly resolve the mapping.
                    ((Element)targetProcess).TransactionManager.AttachAnonymousPostTransactionSideEffect(resourceContent.Parent, () =>
                    {
                        TriggerSemanticAnalysisForSelfAndDescendantSharedResourceProcessesOnSelfAndMirroredTargets(resourceContent.Parent);
                    });
                }
                
                transaction.Commit();
            }
            
            // Semantic analysis is also triggered directly once the transaction has committed, in
            // addition to the side effect attached inside it.
            if (shouldRequeueSemanticAnalysis)
            {
                TriggerSemanticAnalysisForSelfAndDescendantSharedResourceProcessesOnSelfAndMirroredTargets(resourceContent.Parent);
            }
        }

        /// <summary>
        /// Runs the shared resource analysis trigger on the process, and then on its linked
        /// counterpart under the mirrored target scope if one exists.
        /// </summary>
        private static void TriggerSemanticAnalysisForSelfAndDescendantSharedResourceProcessesOnSelfAndMirroredTargets(IProcess process)
        {
            TriggerSemanticAnalysisForSelfAndDescendantSharedResourceProcesses(process);
            
            // If this shared resource collection is meant to be imported by a target, then we also need to kick off
            // the semantic analysis pass for the process on that target as well for the shared resource collection to be properly dirtied.
            if (GetContentUnderMirroredScope(process) is IProcess targetProcess)
            {
                TriggerSemanticAnalysisForSelfAndDescendantSharedResourceProcesses(targetProcess);
            }
        }

        /// <summary>
        /// Finds the linked envoy whose true target scope mirrors this content's own true target
        /// scope and returns that envoy's content. It returns null for non-process content, when
        /// there are no linked envoys, or when none match. Only the first match is used.
        /// </summary>
        private static ISystemModelContent GetContentUnderMirroredScope(ISystemModelContent content)
        {
            if (!(content is IProcess))
            {
                return null;
            }

            var target = content.GetAssociatedEnvoy().GetOwningTrueTargetScope();
            var targetEnvoy = content.GetAssociatedEnvoy().LinkedEnvoys?.FirstOrDefault(envoy => envoy.GetOwningTrueTargetScope().MirroredScope == target);
            if (targetEnvoy == null)
            {
                return null;
            }

            return targetEnvoy.GetAssociatedContent();
        }

        /// <summary>
        /// Enabled whenever at least one choice exists. AddResourceMappingCommand builds this
        /// command only when choices are non-empty.
        /// </summary>
        private static bool CanChangeMapping(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return ((ChoiceCommandParameter)parameter).Choices.Any();
        }

        /// <summary>
        /// Adds resource mapping commands ensemble to target process, based on the available shared resource
        /// content under the given shared resource collection.
        /// </summary>
        /// <param name="commandContext">The command context for the right rail editor. Used for adding the resource mapping commands.</param>
        /// <param name="owningTargetProcess">The target process used for enumerating mapping candidates.</param>
        /// <param name="resourceCollection">RootFolder of resource SharedResourceCollection whose children will be enumerated for shared resources.</param>
        /// <remarks>
        /// These commands should be shown in the Component Editor's right rail when a target process is selected.
        /// </remarks>
        internal static void AddResourceMappingCommands(ICommandPresentationContext commandContext, IProcess owningTargetProcess, Envoy resourceCollection)
        {
            // The group is added only when the collection has resources, so an empty collection
            // produces no group. Commands added inside the using block belong to that group.
            var resources = SharedResourceCollectionUtilities.GetAllResources(resourceCollection);

            if (resources.Any())
            {
                using (commandContext.AddGroup(ResourceMappingGroupCommand))
                {
                    foreach (var resource in resources)
                    {
                        AddResourceMappingCommand(commandContext, owningTargetProcess, resource);
                    }
                }
            }
        }

        /// <summary>
        /// Each resource decides through its ResourceMappingFilter service whether it appears at
        /// all, and a resource without a filter is skipped. With no candidate choices, a read-only
        /// text box shows a fixed message instead of a combo box.
        /// </summary>
        private static void AddResourceMappingCommand(ICommandPresentationContext commandContext, IProcess targetProcess, ISystemModelContent resource)
        {
            var filter = resource.QueryService<ResourceMappingFilter>().FirstOrDefault();
            if (filter == null || !filter.ShouldShowCommand(targetProcess, resource))
            {
                return;
            }

            var choices = filter.FilterMappingChoices(targetProcess, resource);

            ICommandEx command;
            // 'None' mappings
            if (!choices.Any())
            {
                var uiFactory = new TextBoxFactory { IsReadOnly = true };
                commandContext.Add(MakeInvalidResourceCommand(resource), uiFactory);
            }
            // 'Candidate' mappings
            else
            {
                command = MakeResourceMappingCommandAndParameter(targetProcess, resource, choices);
                commandContext.Add(command);
            }
        }

        /// <summary>
        /// Names are made relative to the target process, so the choices, the current selection and
        /// the stored mapping all compare in the same form.
        /// </summary>
        private static ICommandEx MakeResourceMappingCommandAndParameter(IProcess targetProcess, ISystemModelContent resource,
            IEnumerable<ISystemModelContent> mappingChoices)
        {
            var targetQualifiedName = targetProcess.MakeAbsoluteQualifiedName();
            var resourceQualifiedName = QualifiedName.MakeRelativeQualifiedName(targetQualifiedName, resource.MakeAbsoluteQualifiedName());

            // Choices is a deferred Select, so new MappingChoice objects are created each time the
            // parameter enumerates them.
            var parameter = new ChoiceCommandParameter
            {
                Choices = mappingChoices.Select(x =>
                        CreateMappingChoice(x, targetQualifiedName, resourceQualifiedName)
                    )
            };

            // Chosen holds the relative name of the content currently mapped. That matches the
            // value each MappingChoice passes to its base class, which lets the current mapping
            // appear selected.
            var mapping = SharedResourceCollectionUtilities.FindMappedContent(targetProcess, resource).MakeAbsoluteQualifiedName();
            parameter.Chosen = QualifiedName.MakeRelativeQualifiedName(targetQualifiedName, mapping);

            return MakeResourceMappingCommand(resource, parameter);
        }

        private static MappingChoice CreateMappingChoice(ISystemModelContent choice, QualifiedName targetQualifiedName, QualifiedName resourceQualifiedName)
        {
            return new MappingChoice(
                resourceQualifiedName,
                QualifiedName.MakeRelativeQualifiedName(targetQualifiedName, choice.MakeAbsoluteQualifiedName()),
                choice.AliasName);
        }

        /// <summary>
        /// Carries both halves of a mapping. SharedResource becomes the key in ResourceMappings,
        /// and MappingOption becomes the value and is also the choice's base value. No image is
        /// supplied.
        /// </summary>
        private class MappingChoice : ChoiceCommandParameterChoice
        {
            public MappingChoice(QualifiedName sharedResource,
                QualifiedName mappingOption,
                string label)
                : base(mappingOption, (ImageSource)null, label)
            {
                SharedResource = sharedResource;
                MappingOption = mappingOption;
            }

            public QualifiedName SharedResource { get; }
            public QualifiedName MappingOption { get; }
        }

        /// <summary>
        /// Used when a resource has no mapping candidates. It has no execute delegate, and its
        /// can-execute only sets a fixed explanatory text.
        /// </summary>
        private static ICommandEx MakeInvalidResourceCommand(ISystemModelContent resource)
        {
            var command = new ShellSelectionRelayCommand(null, UpdateInvalidResourceCommandText)
            {
                LabelTitle = resource.AliasName,
                UniqueId = LocalizationHelpers.NotLocalized("ShellSelectionRelayCommand:UpdateMapping") +
                           resource.MakeAbsoluteQualifiedName()
            };

            return command;
        }

        private static bool UpdateInvalidResourceCommandText(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Always enabled, so the read-only text box shows this message rather than appearing
            // disabled.
            TextCommandParameter.SetText(parameter, LocalizedStrings.SharedResourceCollection_CommandContentInvalidBaseClock);
            return true;
        }

        /// <summary>
        /// This command represents the SharedResource mapping category in the right rail of the Configuration Pane.
        /// </summary>
        public static readonly ICommandEx ResourceMappingGroupCommand = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.SharedResourceCollection_CommandContentResourceAssociation,
            Weight = 0.5, // This determines the order of this group on various commands
            UIType = "group",
            UniqueId = "ShellRelayCommand:SharedResourceCollectionResourceMappingGroup"
        };
        #endregion Command Actions
    }
}
