/*
 * Provides one shared command that edits the voltage threshold, in volts, of an edge counter's
 * reset terminal. Its constructor passes the reset threshold symbol, a fixed volt unit and a
 * dialog data model creator. It then adds a selection range behavior fed by GetRanges and a reset
 * terminal behavior.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetResetTerminalVoltageThresholdCommand : PropertySymbolCommandWithErrors
    {
        private SetResetTerminalVoltageThresholdCommand() :
            base(EdgeCounterInputModel.ResetTerminalVoltageThresholdSymbol,
                 new StaticUnitBehavior(Unit.Volts),
                 DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = @"NI.FlexLogger.DAQmxCommands:SetResetTerminalVoltageThresholdValue";
            LabelTitle = Resources.LocalizedStrings.ResetTerminalVoltageThreshold;
            AddBehavior(new SelectionBasedNumericRangeCommandBehavior(GetRanges));
            AddBehavior(new ResetTerminalEnabledBehavior());
        }

        /// <summary>
        /// Yields one range for each EdgeCounterInputModel in the selection. It reads
        /// VoltageThresholdRange, the same property the input terminal threshold commands use, so a
        /// change to that property affects all of them.
        /// </summary>
        internal static IEnumerable<Range<double>> GetRanges(IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedModels<EdgeCounterInputModel>()
                            .Select(c => c.VoltageThresholdRange);
        }

        public static PropertySymbolCommand Instance => _instance.Value;

        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetResetTerminalVoltageThresholdCommand());
    }
}
