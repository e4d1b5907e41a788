/*
 * Provides one shared command that edits the hysteresis, in volts, of an edge counter's reset
 * terminal. The private constructor passes the reset hysteresis symbol, a fixed volt unit and a
 * dialog data model creator. It then adds a range behavior fed by GetRanges and a reset terminal
 * behavior. Instance builds the command through Lazy on its first read.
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
    internal sealed class SetResetTerminalHysteresisCommand : PropertySymbolCommandWithErrors
    {
        private SetResetTerminalHysteresisCommand() :
            base(EdgeCounterInputModel.ResetTerminalHysteresisSymbol,
                 new StaticUnitBehavior(Unit.Volts),
                 DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = @"NI.FlexLogger.DAQmxCommands:SetResetTerminalHysteresis";
            LabelTitle = Resources.LocalizedStrings.ResetTerminalHysteresis;
            AddBehavior(new SelectionBasedNumericRangeCommandBehavior(GetRanges));
            AddBehavior(new ResetTerminalEnabledBehavior());
        }

        /// <summary>
        /// Reads ResetTerminalHysteresisRange lazily from each EdgeCounterInputModel found in the
        /// selection, giving one range per model.
        /// </summary>
        internal static IEnumerable<Range<double>> GetRanges(IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedModels<EdgeCounterInputModel>().Select(c => c.ResetTerminalHysteresisRange);
        }
        
        public static PropertySymbolCommand Instance => _instance.Value;

        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetResetTerminalHysteresisCommand());
    }
}
