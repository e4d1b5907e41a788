/*
 * Builds the browser commands that show power supply details for the selected PXI chassis: one
 * fixed redundancy row plus group, state, maximum power and intake temperature rows created per
 * power supply index. Each indexed command comes from an IndexedCommandBuilder, which numbers the
 * label from one, appends the zero-based index to the help ID and computes a weight that keeps
 * each supply's rows together. When a builder has an UpdateBuilder, a TypedUpdateFunctionBuilder
 * turns it into the canExecute handler. That handler reads a list-valued discovery property of the
 * first selected item, takes the element at the index and writes its display text into the command
 * parameter. Every failure path writes the shared "unknown" text and returns false.
 */
namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using Composition;
    using Controls.Shell;
    using Core;
    using NationalInstruments.SystemDiagram.Design;
    using Pxi.Platform.Resources;
    using Restricted.Pxi.Platform.SystemManagement;
    using Shell;
    using NationalInstruments.SourceModel;
    using SystemManagement;
    using NationalInstruments.SystemManagement;
    using static Pxi.Platform.SystemModel.PxiSymbols;
    using static System.FormattableString;
    using CommonStrings = NationalInstruments.Core.Resources.LocalizedStrings;

    /// <summary>
    /// This class provides commands for browser categories under Chassis PXI.<br/>
    /// </summary>
    public static class PxiChassisPowerSupplyCommands
    {
        /// <summary>
        /// Indexed weights are summed in IndexedCommandBuilder.Build as IndexedBaseWeight +
        /// IndexWeight * index + the builder's BaseWeight. For example, the state row of index 1
        /// gets 0.2 + 0.01 + 0.001 = 0.211. Because every per-row offset here stays below
        /// IndexWeight, each supply's rows fall in their own band of width 0.01, starting with its
        /// group row. RedundantWeight is used directly and sits below all indexed rows.
        /// </summary>
        private const double RedundantWeight = 0.1;
        private const double IndexedBaseWeight = 0.2;
        private const double IndexWeight = 0.01;
        private const double GroupWeight = 0d;
        private const double StateWeight = 0.001;
        private const double MaximumPowerWeight = 0.002;
        private const double IntakeTemperatureWeight = 0.003;

        /// <summary>
        /// The command is for the subgroup of power supplies.<br/>
        /// </summary>
        public static readonly ICommandEx PowerSupplySubgroup = new ShellSelectionRelayCommand(null)
        {
            LabelTitle = LocalizedStrings.PxiChassisCommand_PowerSupplySubgroup,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", nameof(PowerSupplySubgroup)),
            MultipleSelectionBehavior = MultipleSelectionSupport.NoSelection,
            Weight = 0.06,
        };

        /// <summary>
        /// The command is to indicate whether both power supplies are redundant.<br/>
        /// </summary>
        public static readonly ICommandEx Redundant = new ShellSelectionRelayCommand(
            null,
            canExecute: UpdateRedundant)
        {
            LabelTitle = LocalizedStrings.PxiChassisCommand_PowerSupplyRedundant,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", nameof(Redundant)),
            MultipleSelectionBehavior = MultipleSelectionSupport.NoSelection,
            Weight = RedundantWeight,
        };

        /// <summary>
        /// This builder sets no UpdateBuilder, so UpdateBuilder?.Build yields a null canExecute and
        /// the group command only carries a numbered label. LabelTitle is used as a composite
        /// format string that receives index + 1.
        /// </summary>
        private static readonly IndexedCommandBuilder _indexedGroupBuilder = new IndexedCommandBuilder
        {
            LabelTitle = LocalizedStrings.PxiChassisCommand_PowerSupplyIndexedSubgroup,
            UniqueId = "Group",
            BaseWeight = GroupWeight,
        };

        /// <summary>
        /// The state row accepts every uint, because IsValueInvalid is not set. The raw value is
        /// shown through SetStateText and the PowerSupplyState switch.
        /// </summary>
        private static readonly IndexedCommandBuilder _stateBuilder = new IndexedCommandBuilder
        {
            UpdateBuilder = new TypedUpdateFunctionBuilder<uint>
            {
                Symbol = PxiChassisPowerSupplyStates,
                SetText = SetStateText,
            },
            LabelTitle = LocalizedStrings.PxiChassisCommand_PowerSupplyState,
            UniqueId = "State",
            BaseWeight = StateWeight,
        };

        /// <summary>
        /// A maximum power of 0 counts as not reported, so the row shows the unknown text instead
        /// of a formatted zero.
        /// </summary>
        private static readonly IndexedCommandBuilder _maximumPowerBuilder = new IndexedCommandBuilder
        {
            UpdateBuilder = new TypedUpdateFunctionBuilder<uint>
            {
                Symbol = PxiChassisPowerSupplyMaximumPowers,
                IsValueInvalid = v => v == 0,
                SetText = SetTextWithFormat<uint>(LocalizedStrings.PxiChassisCommand_PowerSupplyMaximumPower_Format),
            },
            LabelTitle = LocalizedStrings.PxiChassisCommand_PowerSupplyMaximumPower,
            UniqueId = "MaximumPower",
            BaseWeight = MaximumPowerWeight,
        };

        /// <summary>
        /// An intake temperature of NaN counts as not reported and is shown as unknown. Any other
        /// double is formatted with the culture-aware format string.
        /// </summary>
        private static readonly IndexedCommandBuilder _intakeTemperatureBuilder = new IndexedCommandBuilder
        {
            UpdateBuilder = new TypedUpdateFunctionBuilder<double>
            {
                Symbol = PxiChassisPowerSupplyIntakeTemperatures,
                IsValueInvalid = double.IsNaN,
                SetText = SetTextWithFormat<double>(LocalizedStrings.PxiChassisCommand_PowerSupplyIntakeTemperature_Format),
            },
            LabelTitle = LocalizedStrings.PxiChassisCommand_PowerSupplyIntakeTemperature,
            UniqueId = "IntakeTemperature",
            BaseWeight = IntakeTemperatureWeight,
        };

        /// <summary>
        /// Builds <see cref="ShellSelectionRelayCommand"/> for a particular power supply index.<br/>
        /// This can be used to create dynamic <see cref="ShellSelectionRelayCommand"/> instances as long as you ensure their unique ID is unique.<br/>
        /// </summary>
        /// <param name="index">A zero based index of the power supply.</param>
        /// <returns>A <see cref="ShellSelectionRelayCommand"/> for a particular power supply index.</returns>
        public static ICommandEx BuildIndexedGroup(int index) => _indexedGroupBuilder.Build(index);

        /// <summary>
        /// Builds <see cref="ShellSelectionRelayCommand"/> for a particular power supply index.<br/>
        /// This can be used to create dynamic <see cref="ShellSelectionRelayCommand"/> instances as long as you ensure their unique ID is unique.<br/>
        /// </summary>
        /// <param name="index">A zero based index of the power supply.</param>
        /// <returns>A <see cref="ShellSelectionRelayCommand"/> for a particular power supply index.</returns>
        public static ICommandEx BuildState(int index) => _stateBuilder.Build(index);

        /// <summary>
        /// Builds <see cref="ShellSelectionRelayCommand"/> for a particular power supply index.<br/>
        /// This can be used to create dynamic <see cref="ShellSelectionRelayCommand"/> instances as long as you ensure their unique ID is unique.<br/>
        /// </summary>
        /// <param name="index">A zero based index of the power supply.</param>
        /// <returns>A <see cref="ShellSelectionRelayCommand"/> for a particular power supply index.</returns>
        public static ICommandEx BuildMaximumPower(int index) => _maximumPowerBuilder.Build(index);

        /// <summary>
        /// Builds <see cref="ShellSelectionRelayCommand"/> for a particular power supply index.<br/>
        /// This can be used to create dynamic <see cref="ShellSelectionRelayCommand"/> instances as long as you ensure their unique ID is unique.<br/>
        /// </summary>
        /// <param name="index">A zero based index of the power supply.</param>
        /// <returns>A <see cref="ShellSelectionRelayCommand"/> for a particular power supply index.</returns>
        public static ICommandEx BuildIntakeTemperature(int index) => _intakeTemperatureBuilder.Build(index);

        /// <summary>
        /// Reads the boolean redundancy property from the discovery content matched to the first
        /// selected system model item. If there is no discovery content, or it has no such
        /// property, the row shows unknown and the handler returns false. Otherwise it shows Yes or
        /// No and returns true. The host and site arguments are not used.
        /// </summary>
        private static bool UpdateRedundant(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var discovery = selection.GetSelectedSystemModelContents().FirstOrDefault().FindMatchingDiscoveryContent();
            if (discovery == null || !discovery.TryGetValue(PxiChassisPowerSupplyRedundant, out var value))
            {
                TextCommandParameter.SetText(parameter, LocalizedStrings.PxiCommand_Unknown);
                return false;
            }

            // The Yes and No strings come from the common resource set, not the PXI-specific one.
            TextCommandParameter.SetText(parameter, value ? CommonStrings.CommonStrings_Yes : CommonStrings.CommonStrings_No);
            return true;
        }

        /// <summary>
        /// Casts the raw uint to PowerSupplyState without a range check. Any number that matches no
        /// case below is shown through the default branch as unknown.
        /// </summary>
        private static void SetStateText(ICommandParameter parameter, uint value) =>
            TextCommandParameter.SetText(parameter, GetStateText((PowerSupplyState)value));

        private static string GetStateText(PowerSupplyState value)
        {
            // Each named state maps one-to-one to its own localized string. A new PowerSupplyState
            // member needs a case here; without one it is displayed as unknown.
            switch (value)
            {
                case PowerSupplyState.NotPresent:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_NotPresent;
                case PowerSupplyState.On:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_On;
                case PowerSupplyState.Faulted:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Faulted;
                case PowerSupplyState.Fault_OutputVoltageOvervoltage12V:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageOvervoltage12V;
                case PowerSupplyState.Fault_OutputVoltageUndervoltage12V:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageUndervoltage12V;
                case PowerSupplyState.Fault_OutputVoltageOvervoltage5VAux:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageOvervoltage5VAux;
                case PowerSupplyState.Fault_OutputVoltageUndervoltage5VAux:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_OutputVoltageUndervoltage5VAux;
                case PowerSupplyState.Fault_OutputCurrentOvercurrent12V:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_OutputCurrentOvercurrent12V;
                case PowerSupplyState.Fault_OutputCurrentOvercurrent5VAux:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_OutputCurrentOvercurrent5VAux;
                case PowerSupplyState.Fault_InputVoltageOvervoltage:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_InputVoltageOvervoltage;
                case PowerSupplyState.Fault_InputVoltageUndervoltage:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_InputVoltageUndervoltage;
                case PowerSupplyState.Fault_LowerAmbientTemperature:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_LowerAmbientTemperature;
                case PowerSupplyState.Fault_UpperAmbientTemperature:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_UpperAmbientTemperature;
                case PowerSupplyState.Fault_LowerInternalTemperature:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_LowerInternalTemperature;
                case PowerSupplyState.Fault_UpperInternalTemperature:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_UpperInternalTemperature;
                case PowerSupplyState.Fault_Fan:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Fault_Fan;
                case PowerSupplyState.Alert_OutputVoltageOvervoltage12V:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageOvervoltage12V;
                case PowerSupplyState.Alert_OutputVoltageUndervoltage12V:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageUndervoltage12V;
                case PowerSupplyState.Alert_OutputVoltageOvervoltage5VAux:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageOvervoltage5VAux;
                case PowerSupplyState.Alert_OutputVoltageUndervoltage5VAux:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_OutputVoltageUndervoltage5VAux;
                case PowerSupplyState.Alert_OutputCurrentOvercurrent12V:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_OutputCurrentOvercurrent12V;
                case PowerSupplyState.Alert_OutputCurrentOvercurrent5VAux:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_OutputCurrentOvercurrent5VAux;
                case PowerSupplyState.Alert_OutputCurrentSharing12VAlert:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_OutputCurrentSharing12VAlert;
                case PowerSupplyState.Alert_InputVoltageOvervoltage:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_InputVoltageOvervoltage;
                case PowerSupplyState.Alert_InputVoltageUndervoltage:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_InputVoltageUndervoltage;
                case PowerSupplyState.Alert_LowerAmbientTemperature:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_LowerAmbientTemperature;
                case PowerSupplyState.Alert_UpperAmbientTemperature:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_UpperAmbientTemperature;
                case PowerSupplyState.Alert_LowerInternalTemperature:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_LowerInternalTemperature;
                case PowerSupplyState.Alert_UpperInternalTemperature:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_UpperInternalTemperature;
                case PowerSupplyState.Alert_Fan:
                    return LocalizedStrings.PxiChassisCommand_PowerSupplyState_Alert_Fan;
                // Also reached for any numeric value outside the enum's named members, which the
                // cast in SetStateText can produce.
                default:
                    return LocalizedStrings.PxiCommand_Unknown;
            }
        }

        /// <summary>
        /// Returns a closure that captures the format string. It is used as the SetText of the
        /// maximum power and intake temperature builders, where the row's value becomes argument
        /// {0}.
        /// </summary>
        private static Action<ICommandParameter, T> SetTextWithFormat<T>(string format) => (p, v) => TextCommandParameter.SetText(p, Format(format, v));

        /// <summary>
        /// Uses the current culture, so numbers such as the intake temperature follow the user's
        /// locale, for example its decimal separator.
        /// </summary>
        private static string Format(string format, params object[] args) =>
            string.Format(CultureInfo.CurrentCulture, format, args);

        /// <summary>
        /// Joins the ID prefix and the zero-based index with invariant formatting before making the
        /// help ID. For example, "State" with index 2 becomes "State2" under the "PXI.SD" scope.
        /// Two commands of the same kind therefore get the same unique ID only if they share an
        /// index.
        /// </summary>
        internal static string GetUniqueId(string id, int index) => ContextHelpHelper.CreateCommandHelpId("PXI.SD", Invariant($"{id}{index}"));

        /// <summary>
        /// Holds the per-kind settings from which indexed commands are made. A builder is shared by
        /// every index, so Build must not change its properties.
        /// </summary>
        private class IndexedCommandBuilder
        {
            public IUpdateFunctionBuilder UpdateBuilder { get; set; }

            public string LabelTitle { get; set; }

            public string UniqueId { get; set; }

            public double BaseWeight { get; set; }

            /// <summary>
            /// For example, Build(0) on the intake temperature builder gives the label formatted
            /// with 1, the ID from "IntakeTemperature0", and weight 0.2 + 0 + 0.003 = 0.203. Each
            /// call creates a new command instance.
            /// </summary>
            public ICommandEx Build(int index) => new ShellSelectionRelayCommand(
                null,
                canExecute: UpdateBuilder?.Build(index))
            {
                LabelTitle = Format(LabelTitle, index + 1),
                UniqueId = GetUniqueId(UniqueId, index),
                MultipleSelectionBehavior = MultipleSelectionSupport.NoSelection,
                Weight = IndexedBaseWeight + (IndexWeight * index) + BaseWeight,
            };
        }

        /// <summary>
        /// Separates the builder from the element type, so IndexedCommandBuilder can hold
        /// uint-based and double-based update builders behind one property.
        /// </summary>
        private interface IUpdateFunctionBuilder
        {
            ShellSelectionRelayCommand.CanExecuteHandler Build(int index);
        }

        /// <summary>
        /// Builds a canExecute handler for one element of a list-valued discovery property.
        /// IsValueInvalid is optional, and SetText turns a valid element into the parameter's text.
        /// </summary>
        private class TypedUpdateFunctionBuilder<T> : IUpdateFunctionBuilder
        {
            public DynamicPropertySymbol<IReadOnlyList<T>> Symbol { get; set; }

            public Func<T, bool> IsValueInvalid { get; set; }

            public Action<ICommandParameter, T> SetText { get; set; }

            /// <summary>
            /// The index is captured in the closure. Every time the handler runs, it reads the
            /// discovery content again for the current selection.
            /// </summary>
            public ShellSelectionRelayCommand.CanExecuteHandler Build(int index) =>
                (parameter, selection, host, site) =>
                {
                    var discovery = selection
                        .GetSelectedSystemModelContents()
                        .FirstOrDefault()
                        .FindMatchingDiscoveryContent();
                    // The conditions short-circuit in order, so the list is indexed only after the
                    // count check passes. When IsValueInvalid is null, the null-conditional result
                    // null is not equal to true, so the element is accepted.
                    if (discovery == null
                        || !discovery.TryGetValue(Symbol, out var value)
                        || index >= value.Count
                        || IsValueInvalid?.Invoke(value[index]) == true)
                    {
                        TextCommandParameter.SetText(parameter, LocalizedStrings.PxiCommand_Unknown);
                        return false;
                    }

                    // Reached only with a present, in-range and valid element. The handler returns
                    // true, unlike every unknown path above.
                    SetText(parameter, value[index]);

                    return true;
                };
        }
    }
}
