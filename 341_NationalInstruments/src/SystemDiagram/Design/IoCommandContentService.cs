/*
 * Builds the configuration-pane commands for an IO port in a system diagram and decides when each
 * sync-register command is enabled. CreateConfigurationPaneCommandContentCore adds header and
 * documentation content, then a collapsed system diagram group with the show-in-palette property.
 * Unless a port configuration service on a hardware ancestor refuses sync registers, it then adds
 * a code-generation group of a label plus three or four commands. Those commands are created
 * lazily and shared by every instance. Each command's static predicate both enables it for
 * suitable port kinds and preselects the value that the whole selection shares.
 */
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Service for providing the command menu items for IO ports in a system diagram
    /// </summary>
    public sealed class IoCommandContentService : CommandContentService
    {
        /// <summary>
        /// Set once in the constructor; it only controls whether the output enable register command
        /// joins the code-generation group.
        /// </summary>
        private readonly bool _showOutputEnable;

        /// <summary>
        /// Configuration Pane Group -> Codegeneration -> Label
        /// </summary>
        public static readonly ICommandEx SyncRegistersLabelCommand = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.IoSyncRegistersCommand_LabelTitle,
            UniqueId = $"{nameof(IoCommandContentService)}.{nameof(SyncRegistersLabelCommand)}"
        };
        
        /// <summary>
        /// Configuration Pane Group -> Codegeneration
        /// </summary>
        public static readonly ICommandEx CodeGenerationGroupCommand = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.IoCodeGenerationGroup_Label,
            UniqueId = $"{nameof(IoCommandContentService)}.{nameof(CodeGenerationGroupCommand)}"
        };

        /// <summary>
        /// Configuration Pane Group -> Codegeneration -> Output Data Registers
        /// </summary>
        public static readonly Lazy<ICommandEx> SetOutputDataSyncRegistersCommand = new Lazy<ICommandEx>(
            () => ResourceCommands.CreateSetOutputDataSyncRegistersCommand("ResourceCommands:SetOutputDataSyncRegisters", CanSetOutputDataSyncRegisters));

        /// <summary>
        /// Configuration Pane Group -> Codegeneration -> Output Enable Registers
        /// </summary>
        public static readonly Lazy<ICommandEx> SetOutputEnableSyncRegistersCommand = new Lazy<ICommandEx>(
            () => ResourceCommands.CreateSetOutputEnableSyncRegistersCommand("ResourceCommands:SetOutputEnableSyncRegisters", CanSetOutputEnableSyncRegisters));

        /// <summary>
        /// Configuration Pane Group -> Codegeneration -> Input Data Registers
        /// </summary>
        public static readonly Lazy<ICommandEx> SetInputDataSyncRegistersCommand = new Lazy<ICommandEx>(
            () => ResourceCommands.CreateSetInputDataSyncRegistersCommand("ResourceCommands:SetInputDataSyncRegisters", CanSetInputDataSyncRegisters));

        /// <summary>
        /// Constructor for IoCommandContentService
        /// </summary>
        /// <param name="showOutputEnable">Flag to include "Ouput Enable" register type</param>
        public IoCommandContentService(bool showOutputEnable)
        {
            _showOutputEnable = showOutputEnable;
        }

        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Added before and outside the configuration pane block, so it still appears when the
            // early return below skips the code-generation group.
            SystemDocumentCommands.CreateHeaderAndDocumentationContent(context, content);
            
            // The context.Add calls inside each using scope fill the section that the scope
            // opened.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ResourceCommands.SystemDiagramGroup, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(ResourceCommands.SetShowInPaletteProperty);
                }

                // There are certain configurable port types where synchronization register configuration is not applicable
                var portConfiguration = content.SelfAndAncestorContent.OfKind<HardwareKind>()
                    .SelectMany(c => c.QueryService<IOPortConfigurationService>())
                    .FirstOrDefault();

                // The first service found across the hardware-kind self and ancestor content is
                // used. A null result counts as allowing sync registers, so only an explicit
                // refusal skips the group.
                if (portConfiguration != null && !portConfiguration.PortAllowsSyncRegisterConfiguration(content))
                {
                    // The system diagram group has already been added, so this return only drops
                    // the code-generation group.
                    return;
                }

                // Codegeneration group section
                using (context.AddGroup(CodeGenerationGroupCommand, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    // The label is rendered as static text rather than as an interactive command.
                    context.Add(SyncRegistersLabelCommand, StaticTextFactory.ForConfigurationPane);
                    // Reading Value creates the shared command on first use; later reads reuse it
                    // across every service instance.
                    context.Add(SetOutputDataSyncRegistersCommand.Value);
                    if (_showOutputEnable)
                    {
                        // Shown only when the constructor flag is true, and its predicate further
                        // limits it to the tristate digital port kind.
                        context.Add(SetOutputEnableSyncRegistersCommand.Value);
                    }
                    context.Add(SetInputDataSyncRegistersCommand.Value);
                }
            }
        }

        /// <summary>
        /// Enables the output data register choice and preselects the common value when the
        /// selection agrees. Only the first system-document view model supplies the reference value
        /// and state. The command stays disabled when there is no such view model, its content is
        /// null, or its state is not Normal.
        /// </summary>
        private static bool CanSetOutputDataSyncRegisters(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var systemDiagramViewModels = selection.OfType<IProvideSystemDocumentContent>();
            if (systemDiagramViewModels.Any())
            {
                var content = systemDiagramViewModels.First().SystemModelContent;
                if (content != null && content.State == ElementState.Normal)
                {
                    var symbol = ResourceSymbols.OutputDataSynchronizationRegisters;
                    var currentItem = content.GetValue(symbol);
                    // Skip(1) relies on the helper listing the first selected content first,
                    // matching the reference taken above. Any later item with no explicitly set
                    // value, or with a value that differs under ==, counts as a mismatch. For
                    // example, three ports with the same set value give false here, but if the
                    // second has no value set the result is true.
                    var anyOfDifferentType = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).Skip(1).Any(ct => !ct.IsValueSet(symbol) || !(ct.GetValue(symbol) == currentItem));
                    if (!anyOfDifferentType)
                    {
                            // With a mixed selection the parameter is not set, so no single choice
                            // is shown as chosen.
                            ChoiceCommandParameter.SetChosen(parameter, currentItem);
                    }
                    // Output-capable kinds; the tristate and read-back kinds also appear in the
                    // input list.
                    var validKinds = new[] { AnalogOutputPortKind.Name, DigitalOutputPortKind.Name, TriggerOutputKind.Name, DigitalInputAndOutputIntTristatePortKind.Name, DigitalOutputWithReadBackPortKind.Name };
                    // Every selected view model, not just the first, must match one of these
                    // kinds. For example, an analog output port selected together with a digital
                    // input port disables the command. The preselection above happens even when
                    // this returns false.
                    return systemDiagramViewModels.All(viewModel => validKinds.Any(kind => viewModel.SystemModelContent.IsKind(kind)));
                }
            }
            // Reached when the selection holds no system-document view model or the first one is
            // unusable.
            return false;
        }

        /// <summary>
        /// Follows the same steps as the output data predicate, but checks the output enable
        /// register value.
        /// </summary>
        private static bool CanSetOutputEnableSyncRegisters(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var systemDiagramViewModels = selection.OfType<IProvideSystemDocumentContent>();
            if (systemDiagramViewModels.Any())
            {
                var content = systemDiagramViewModels.First().SystemModelContent;
                if (content != null && content.State == ElementState.Normal)
                {
                    var symbol = ResourceSymbols.OutputEnableSynchronizationRegisters;
                    var currentItem = content.GetValue(symbol);
                    var anyOfDifferentType = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).Skip(1).Any(ct => !ct.IsValueSet(symbol) || !(ct.GetValue(symbol) == currentItem));
                    if (!anyOfDifferentType)
                    {
                        ChoiceCommandParameter.SetChosen(parameter, currentItem);
                    }
                    // Only the tristate digital kind enables output enable register configuration.
                    var validKinds = new[] { DigitalInputAndOutputIntTristatePortKind.Name };
                    return systemDiagramViewModels.All(viewModel => validKinds.Any(kind => viewModel.SystemModelContent.IsKind(kind)));
                }
            }
            return false;
        }

        /// <summary>
        /// Follows the same steps for input data registers, keyed on the read synchronization
        /// register value.
        /// </summary>
        private static bool CanSetInputDataSyncRegisters(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var systemDiagramViewModels = selection.OfType<IProvideSystemDocumentContent>();
            if (systemDiagramViewModels.Any())
            {
                var content = systemDiagramViewModels.First().SystemModelContent;
                if (content != null && content.State == ElementState.Normal)
                {
                    var symbol = ResourceSymbols.ReadSynchronizationRegisters;
                    var currentItem = content.GetValue(symbol);
                    var anyOfDifferentType = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).Skip(1).Any(ct => !ct.IsValueSet(symbol) || !(ct.GetValue(symbol) == currentItem));
                    if (!anyOfDifferentType)
                    {
                        ChoiceCommandParameter.SetChosen(parameter, currentItem);
                    }
                    // Input-capable kinds; the tristate and read-back kinds are shared with the
                    // output data list.
                    var validKinds = new[] {DigitalInputPortKind.Name, TriggerInputKind.Name, DigitalInputAndOutputIntTristatePortKind.Name, DigitalOutputWithReadBackPortKind.Name };
                    return systemDiagramViewModels.All(viewModel => validKinds.Any(kind => viewModel.SystemModelContent.IsKind(kind)));
                }
            }
            return false;
        }
    }
}
