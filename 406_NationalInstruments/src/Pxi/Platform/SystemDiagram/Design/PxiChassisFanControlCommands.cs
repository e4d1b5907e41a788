/*
 * Defines the fan-control commands for a selected PXI chassis: a subgroup header, a fan-mode
 * dropdown, a manual-RPM text box, a read-only RPM range label and a cooling-profile dropdown.
 * Each handler takes the first selected system-model content, maps it to its matching discovery
 * content, and reads or writes PXI symbols on it. Both dropdowns come from
 * PxiDropdownCommandBuilder using the static option lists. After either dropdown deploys,
 * UpdateAllFanControlCommandsAsync refreshes the fan data and requeries every command, so the RPM
 * box and range label follow the new fan mode.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemManagement;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemApi.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    public static class PxiChassisFanControlCommands
    {
        public static readonly ICommandEx FanControlSubgroup;

        /// <summary>
        /// Each value is a distinct power of two paired with its label; the entry 4 is the one
        /// IsFanModeManual treats as manual mode.
        /// </summary>
        private static readonly List<Tuple<uint, string>> _fanModes = new List<Tuple<uint, string>>
        {
            Tuple.Create(1u, LocalizedStrings.PxiChassisCommand_FanMode_Auto),
            Tuple.Create(2u, LocalizedStrings.PxiChassisCommand_FanMode_High),
            Tuple.Create(4u, LocalizedStrings.PxiChassisCommand_FanMode_Manual),
            Tuple.Create(8u, LocalizedStrings.PxiChassisCommand_FanMode_HighByModuleRequest),
            Tuple.Create(16u, LocalizedStrings.PxiChassisCommand_FanMode_HighDipSwitchOverride),
        };
        public static readonly ICommandEx FanMode;

        public static readonly ICommandEx FanManualRpm;

        public static readonly ICommandEx FanManualRpmRange;

        /// <summary>
        /// Same value scheme as the fan modes, paired with cooling-profile labels and read through
        /// the cooling-profile symbols.
        /// </summary>
        private static readonly List<Tuple<uint, string>> _coolingProfiles = new List<Tuple<uint, string>>
        {
            Tuple.Create(1u, LocalizedStrings.PxiChassisCommand_CoolingProfile_38W),
            Tuple.Create(2u, LocalizedStrings.PxiChassisCommand_CoolingProfile_58W),
            Tuple.Create(4u, LocalizedStrings.PxiChassisCommand_CoolingProfile_58WByModuleRequest),
            Tuple.Create(8u, LocalizedStrings.PxiChassisCommand_CoolingProfile_58Wand82W),
            Tuple.Create(16u, LocalizedStrings.PxiChassisCommand_CoolingProfile_58Wand82WByModuleRequest),
        };
        public static readonly ICommandEx CoolingProfile;

        /// <summary>
        /// Fan data is refreshed before the requery so that the CanExecute handlers below read
        /// fresh values; doing it the other way round would re-evaluate them against stale data.
        /// </summary>
        public static async Task UpdateAllFanControlCommandsAsync(ISystemModelContent discoveryContent)
        {
            await PxiDeploymentOperations.RefreshFanControlDataAsync(discoveryContent);

            CommandExtensions.InvalidateRequerySuggested();
        }

        static PxiChassisFanControlCommands()
        {
            // The subgroup has no execute or canExecute delegate and only carries the label, help
            // id and weight; the weights rise from 0.050 to 0.07 across the commands here.
            FanControlSubgroup = new ShellSelectionRelayCommand
            {
                LabelTitle = LocalizedStrings.PxiChassisCommand_FanControlSubgroup,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", nameof(FanControlSubgroup)),
                MultipleSelectionBehavior = MultipleSelectionSupport.AllEqual,
                Weight = 0.050
            };

            FanMode = new PxiDropdownCommandBuilder()
                .WithLabelTitle(LocalizedStrings.PxiChassisCommand_FanMode)
                .WithCommandId(nameof(FanMode))
                .WithWeight(0.051)
                .WithOptionsList(_fanModes)
                .WithSupportedOptionsSymbol(PxiSymbols.PxiChassisSupportedFanModesUI)
                .WithCurrentOptionsSymbol(PxiSymbols.PxiChassisFanModeUI)
                .WithPostDeploymentAction(async d => await UpdateAllFanControlCommandsAsync(d))
                .ToCommand();

            // The canExecute handler also fills the text box with the device's current RPM, so
            // enabling and displaying happen in one pass.
            FanManualRpm = new ShellSelectionRelayCommand(execute: OnUpdateFanManualRpm, canExecute: CanUpdateFanManualRpm)
            {
                LabelTitle = LocalizedStrings.PxiChassisCommand_FanDesiredSpeed,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", nameof(FanManualRpm)),
                MultipleSelectionBehavior = MultipleSelectionSupport.AllEqual,
                Weight = 0.052,
                UIType = "textBox"
            };

            // It has no execute delegate and an empty label; its canExecute handler only writes
            // the range text and sets enablement.
            FanManualRpmRange = new ShellSelectionRelayCommand(canExecute: CanUpdateFanManualRpmRange)
            {
                LabelTitle = string.Empty,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", nameof(FanManualRpmRange)),
                MultipleSelectionBehavior = MultipleSelectionSupport.AllEqual,
                Weight = 0.053,
                UIType = "textBox"
            };

            CoolingProfile = new PxiDropdownCommandBuilder()
                .WithLabelTitle(LocalizedStrings.PxiChassisCommand_FanCoolingProfile)
                .WithCommandId(nameof(CoolingProfile))
                .WithWeight(0.07)
                .WithOptionsList(_coolingProfiles)
                .WithSupportedOptionsSymbol(PxiSymbols.PxiChassisSupportedCoolingProfilesUI)
                .WithCurrentOptionsSymbol(PxiSymbols.PxiChassisCoolingProfileUI)
                .WithPostDeploymentAction(async d => await UpdateAllFanControlCommandsAsync(d))
                .ToCommand();
        }

        private static void OnUpdateFanManualRpm(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The relay command's execute delegate is synchronous, so the asynchronous write is
            // started and not awaited; the host argument is not used.
            OnUpdateFanManualRpmAsync(parameter, selection, site).IgnoreAwait();
        }

        internal static Task OnUpdateFanManualRpmAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection, DocumentEditSite site)
        {
            ISystemModelContent content = selection.GetSelectedSystemModelContents().FirstOrDefault().FindMatchingDiscoveryContent();

            // With no matching discovery content nothing is written and an already completed task
            // is returned.
            if (content == null)
            {
                return Task.CompletedTask;
            }

            uint rpm = (uint)ValueCommandParameter.GetValue(parameter);
            return content.SetValueOnContentAsync(PxiSymbols.PxiChassisFanManualRpm, rpm, site);
        }

        private static bool CanUpdateFanManualRpm(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ISystemModelContent content = selection.GetSelectedSystemModelContents().FirstOrDefault().FindMatchingDiscoveryContent();

            // The box is disabled when there is no content or when a deployment operation cannot
            // be performed on it.
            if (content == null || !content.CanPerformDeploymentOperationForContent())
            {
                return false;
            }

            uint value;
            // If the current RPM cannot be read, the parameter keeps whatever value it already
            // had.
            if (content.TryGetValue(PxiSymbols.PxiChassisFanManualRpm, out value))
            {
                ValueCommandParameter.SetValue(parameter, value);
            }

            // The box is enabled only in manual fan mode, even when the RPM value was read.
            return IsFanModeManual(content);
        }

        private static bool IsFanModeManual(ISystemModelContent discoveryContent)
        {
            return discoveryContent.CheckValue<uint>(PxiSymbols.PxiChassisFanModeUI, value => value == 4u);
        }

        private static bool CanUpdateFanManualRpmRange(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            ISystemModelContent content = selection.GetSelectedSystemModelContents().FirstOrDefault().FindMatchingDiscoveryContent();

            // The "unknown" text is shown both when there is no content and when either bound is
            // missing.
            string rangeString = LocalizedStrings.PxiChassisCommand_FanSpeedRangeUnknown;
            if (content == null)
            {
                TextCommandParameter.SetText(parameter, rangeString);
                return false;
            }

            uint rpmLowerBound, rpmUpperBound;
            // Both bounds must be present; for example, a lower bound of 1000 and an upper bound
            // of 4000 give "1000 - 4000 RPM".
            if (content.TryGetValue(PxiSymbols.PxiChassisFanManualRpmLowerBound, out rpmLowerBound) &&
                content.TryGetValue(PxiSymbols.PxiChassisFanManualRpmUpperBound, out rpmUpperBound))
            {
                rangeString = $"{rpmLowerBound} - {rpmUpperBound} RPM";
            }

            TextCommandParameter.SetText(parameter, rangeString);
            // This uses the same manual-mode rule as the RPM box, so the range label is enabled
            // and disabled with it.
            return IsFanModeManual(content);
        }
    }
}
