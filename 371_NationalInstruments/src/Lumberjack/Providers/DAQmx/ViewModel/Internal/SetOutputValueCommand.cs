/*
 * Provides the shared numeric command for an output's value, bound to OutputModel.ValueSymbol. Its
 * numeric range behavior gets its limits from GetRanges, which reads the minimum and maximum of
 * each selected analog output, and a second behavior enables it only when the selection is
 * setpoint controlled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetOutputValueCommand : PropertySymbolCommandWithErrors
    {
        public static PropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetOutputValueCommand());
        private SetOutputValueCommand()
            : base(OutputModel.ValueSymbol, new PhysicalUnitBehavior(), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetOutputValue";
            LabelTitle = LocalizedStrings.Value;
            // Passes the method itself rather than its result, so the ranges come from whatever
            // selection the behavior supplies when it calls it.
            AddBehavior(new SelectionBasedNumericRangeCommandBehavior(GetRanges));
            AddBehavior(new EnableWhenAllSetpointControlledBehavior());
        }

        /// <summary>
        /// Yields one range per selected AnalogOutputModel, from its Minimum to its Maximum; for
        /// example, outputs set to 0..5 and -10..10 give two ranges. Other selected model types add
        /// none, and the Select is deferred until the result is enumerated.
        /// </summary>
        internal static IEnumerable<Range<double>> GetRanges(IEnumerable<IViewModel> selection)
        {
            return ShellCommandHelpers.GetSelectedModels<AnalogOutputModel>(selection).Select(c => new Range<double>(c.Minimum, c.Maximum));
        }
    }
}
