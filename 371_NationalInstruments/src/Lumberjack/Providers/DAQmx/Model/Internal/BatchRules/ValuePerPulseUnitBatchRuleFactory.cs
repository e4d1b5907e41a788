using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// Factory that does the registration via the MEF export attribute.
    /// </summary>
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class ValuePerPulseUnitBatchRuleFactory : BatchRuleFactory<ValuePerPulseUnitBatchRule>
    {
    }
}
