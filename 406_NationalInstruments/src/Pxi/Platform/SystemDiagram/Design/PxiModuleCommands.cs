/*
 * Shows a read-only module cooling group in a module's configuration pane, but only when the
 * module's discovery data carries a cooling state. PxiModuleCommandContentService decides whether
 * the group appears and adds it along with its three text rows. PxiModuleCoolingCommands defines
 * the group and rows as static commands. Each row reads one symbol and turns the stored enum value
 * into a localized string through one of two lookup tables.
 */
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Shell;
using CoolingProfile = NationalInstruments.Restricted.Pxi.Platform.SystemModel.CoolingProfile;
using ModuleCoolingState = NationalInstruments.Restricted.Pxi.Platform.SystemModel.ModuleCoolingState;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Adds the cooling group to a configuration pane while building that pane's command content.
    /// </summary>
    internal sealed class PxiModuleCommandContentService : CommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The pane-content scope stays open for the whole block, so the group added below
            // belongs to this pane.
            using (context.AddConfigurationPaneContent())
            {
                // The test runs on the matching discovery content, or on the item itself when
                // there is no match. Only the cooling-state symbol is checked. The two
                // cooling-profile rows are still added along with it, whether or not their own
                // symbols are set.
                if (content.GetMatchingDiscoveryContentOrSelf().IsValueSet(PxiSymbols.PxiModuleCoolingState))
                {
                    AddModuleCoolingCommands(context);
                }
            }
        }

        /// <summary>
        /// Builds the group through the given context; it is only reached once the caller's
        /// cooling-state check has passed.
        /// </summary>
        private static void AddModuleCoolingCommands(ICommandPresentationContext context)
        {
            // The three rows added inside this scope become children of the group, which uses
            // weight 4.1 and the configuration-pane category layout.
            using (context.AddGroup(PxiModuleCoolingCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                // The rows are added in the same order as their weights (0.1, 0.2, 0.3), so order
                // and weight agree.
                context.Add(PxiModuleCoolingCommands.RequestedModuleMinimumCooling, StaticTextFactory.ForConfigurationPane);
                context.Add(PxiModuleCoolingCommands.NegotiatedModuleMinimumCooling, StaticTextFactory.ForConfigurationPane);
                context.Add(PxiModuleCoolingCommands.PeripheralModuleCoolingState, StaticTextFactory.ForConfigurationPane);
            }
        }
    }

    /// <summary>
    /// Contains commands for obtaining module cooling information
    /// </summary>
    public static class PxiModuleCoolingCommands
    {
        /// <summary>
        /// Weight of module cooling commands
        /// </summary>
        public const double ModuleCoolingGroupWeight = 4.1;

        /// <summary>
        /// Weight of module RequestedModuleMinimumCooling state
        /// </summary>
        public const double RequestedModuleMinimumCoolingWeight = 0.1;

        /// <summary>
        /// Weight of module NegotiatedModuleMinimumCooling state
        /// </summary>
        public const double NegotiatedModuleMinimumCoolingWeight = 0.2;

        /// <summary>
        /// Weight of module PeripheralModuleCoolingState
        /// </summary>
        public const double PeripheralModuleCoolingStateWeight = 0.3;

        /// <summary>
        /// Turns the cooling-state symbol's value into display text. Each of the six
        /// ModuleCoolingState members (1 to 6) has exactly one entry.
        /// </summary>
        private static readonly IReadOnlyDictionary<ModuleCoolingState, string> _moduleCoolingStateMapping = new Dictionary<ModuleCoolingState, string>
        {
            { ModuleCoolingState.NormalOperation, LocalizedStrings.PxiModuleCommand_NormalOperation },
            { ModuleCoolingState.ReducedFunctionalityWithChassis, LocalizedStrings.PxiModuleCommand_ReducedFunctionalityWithChassis },
            { ModuleCoolingState.ReducedFunctionalityUserOverride, LocalizedStrings.PxiModuleCommand_ReducedFunctionalityUserOverride },
            { ModuleCoolingState.NonFunctionalWithChassis, LocalizedStrings.PxiModuleCommand_NonFunctionalWithChassis },
            { ModuleCoolingState.NonFunctionalUserOverride, LocalizedStrings.PxiModuleCommand_NonFunctionalUserOverride },
            { ModuleCoolingState.UnsupportedChassis, LocalizedStrings.PxiModuleCommand_UnsupportedChassis },
        };

        /// <summary>
        /// Shared by both the requested and negotiated minimum-cooling rows. CoolingProfile is a
        /// flags enum, but only its four single values have entries. A combined value such as
        /// Profile38W | Profile58W (3) has no key here.
        /// </summary>
        private static readonly IReadOnlyDictionary<CoolingProfile, string> _moduleCoolingMapping = new Dictionary<CoolingProfile, string>
        {
            { CoolingProfile.Profile38W, LocalizedStrings.PxiModuleCommand_Profile38W },
            { CoolingProfile.Profile58W, LocalizedStrings.PxiModuleCommand_Profile58W },
            { CoolingProfile.Profile82W, LocalizedStrings.PxiModuleCommand_Profile82W },
            { CoolingProfile.ProfileCustom, LocalizedStrings.PxiModuleCommand_ProfileCustom },
        };

        /// <summary>
        /// The PXI module cooling command group.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.PxiModuleCommand_ModuleCooling,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("ModuleCoolingCommands", nameof(Group)),
            Weight = ModuleCoolingGroupWeight,
        };

        /// <summary>
        /// The PXI chassis RequestedModuleMinimumCooling command.
        /// </summary>
        public static readonly ICommandEx RequestedModuleMinimumCooling = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.PxiModuleCommand_RequestedModuleCooling)
            .WithUniqueId("PXI.SD", nameof(RequestedModuleMinimumCooling))
            .WithWeight(RequestedModuleMinimumCoolingWeight)
            .WithReadOnlySymbol(PxiSymbols.PxiRequestedModuleMinimumCooling, _moduleCoolingMapping)
            .WithDiscoveryContentRequired()
            .ToCommand();

        /// <summary>
        /// The PXI chassis NegotiatedModuleMinimumCooling command.
        /// </summary>
        public static readonly ICommandEx NegotiatedModuleMinimumCooling = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.PxiModuleCommand_NegotiatedModuleCooling)
            .WithUniqueId("PXI.SD", nameof(NegotiatedModuleMinimumCooling))
            .WithReadOnlySymbol(PxiSymbols.PxiNegotiatedModuleMinimumCooling, _moduleCoolingMapping)
            .WithWeight(NegotiatedModuleMinimumCoolingWeight)
            .WithDiscoveryContentRequired()
            .ToCommand();

        /// <summary>
        /// The PXI chassis PeripheralModuleCoolingState command.
        /// </summary>
        public static readonly ICommandEx PeripheralModuleCoolingState = new TextCommandBuilder()
            .WithLabelTitle(LocalizedStrings.PxiModuleCommand_ModuleCoolingState)
            .WithUniqueId("PXI.SD", nameof(PeripheralModuleCoolingState))
            .WithWeight(PeripheralModuleCoolingStateWeight)
            .WithReadOnlySymbol(PxiSymbols.PxiModuleCoolingState, _moduleCoolingStateMapping)
            .WithDiscoveryContentRequired()
            .ToCommand();
    }
}
