/*
 * Provides one shared command that edits the voltage threshold of a counter input's terminal, in
 * volts. The private constructor passes the threshold symbol, a fixed volt unit and a dialog data
 * model creator to the base class. It then adds a range behavior whose limits come from GetRanges.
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
    internal sealed class SetInputTerminalVoltageThresholdCommand : PropertySymbolCommandWithErrors
    {
        private SetInputTerminalVoltageThresholdCommand() :
            base(CounterInputModel.InputTerminalVoltageThresholdSymbol,
                 new StaticUnitBehavior(Unit.Volts),
                 DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = @"NI.FlexLogger.DAQmxCommands:SetInputTerminalVoltageThresholdValue";
            LabelTitle = Resources.LocalizedStrings.InputTerminalVoltageThreshold;
            AddBehavior(new SelectionBasedNumericRangeCommandBehavior(GetRanges));
        }

        /// <summary>
        /// Returns the VoltageThresholdRange of each selected CounterInputModel.
        /// SetVoltageThresholdValueCommand reads the same property, so changing that range affects
        /// both commands.
        /// </summary>
        internal static IEnumerable<Range<double>> GetRanges(IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedModels<CounterInputModel>()
                            .Select(c => c.VoltageThresholdRange);
        }

        public static PropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Lazy defers construction until Instance is first read, and every later read returns the
        /// same object.
        /// </summary>
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetInputTerminalVoltageThresholdCommand());
    }
}
