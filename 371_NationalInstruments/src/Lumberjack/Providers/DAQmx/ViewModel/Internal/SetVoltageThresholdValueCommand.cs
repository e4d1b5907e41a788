/*
 * Provides one shared command that edits a counter input's voltage threshold value in volts. The
 * private constructor passes the threshold value symbol, a fixed volt unit and a dialog data model
 * creator to the base class. It then attaches three behaviors. Two depend on the custom threshold
 * setting and on the RSE terminal configuration, and the third is a range behavior fed by
 * GetRanges.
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
    internal sealed class SetVoltageThresholdValueCommand : PropertySymbolCommandWithErrors
    {
        private SetVoltageThresholdValueCommand() :
            base(CounterInputModel.VoltageThresholdValueSymbol,
                 new StaticUnitBehavior(Unit.Volts),
                 DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = @"NI.FlexLogger.DAQmxCommands:SetVoltageThresholdValue";
            LabelTitle = Resources.LocalizedStrings.VoltageThresholdValue;
            AddBehavior(new EnableWhenUseCustomVoltageThresholdBehavior());
            AddBehavior(new EnableWhenTerminalConfigurationIsRseBehavior());
            AddBehavior(new SelectionBasedNumericRangeCommandBehavior(GetRanges));
        }

        /// <summary>
        /// Returns the VoltageThresholdRange of each selected CounterInputModel. The query is
        /// deferred, so the range behavior sees the values that are current when it enumerates
        /// them.
        /// </summary>
        internal static IEnumerable<Range<double>> GetRanges(IEnumerable<IViewModel> selection)
        {
            return selection.GetSelectedModels<CounterInputModel>()
                            .Select(c => c.VoltageThresholdRange);
        }
        
        public static PropertySymbolCommand Instance => _instance.Value;

        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetVoltageThresholdValueCommand());
    }
}
