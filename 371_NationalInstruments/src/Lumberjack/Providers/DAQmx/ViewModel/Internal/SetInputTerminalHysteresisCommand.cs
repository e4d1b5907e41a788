/*
 * Provides one shared command that edits a counter input's terminal hysteresis in volts. The
 * private constructor gives the base class the model's hysteresis symbol, a fixed volt unit and a
 * dialog data model creator. It then attaches a range behavior whose limits come from GetRanges.
 * Instance builds the object through Lazy on its first read and returns that same object
 * afterwards.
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
    internal sealed class SetInputTerminalHysteresisCommand : PropertySymbolCommandWithErrors
    {
        private SetInputTerminalHysteresisCommand() :
            base(CounterInputModel.InputTerminalHysteresisSymbol,
                 new StaticUnitBehavior(Unit.Volts),
                 DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = @"NI.FlexLogger.DAQmxCommands:SetInputTerminalHysteresis";
            LabelTitle = Resources.LocalizedStrings.InputTerminalHysteresis;
            AddBehavior(new SelectionBasedNumericRangeCommandBehavior(GetRanges));
        }

        /// <summary>
        /// Maps each CounterInputModel picked out of the selection to its
        /// InputTerminalHysteresisRange. The query is deferred, so the ranges are read only when
        /// the behavior enumerates them.
        /// </summary>
        internal static IEnumerable<Range<double>> GetRanges(IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedModels<CounterInputModel>()
                            .Select(c => c.InputTerminalHysteresisRange);
        }

        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetInputTerminalHysteresisCommand());
    }
}
