/*
 * Snaps a differential transformer excitation frequency down to a multiple of the model's
 * frequency interval whenever the frequency changes. When the value has to be adjusted, the
 * original value is logged as invalid usage.
 */
using System;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class DifferentialTransformerVoltageExcitationFrequencyIntervalBatchRuleFactory : BatchRuleFactory<DifferentialTransformerVoltageExcitationFrequencyIntervalBatchRule>
    {
    }

    internal class DifferentialTransformerVoltageExcitationFrequencyIntervalBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.Inner | ModelBatchRuleExecuteLevels.Outer;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            DifferentialTransformerVoltageExcitationModel differentialTransformerVoltageExcitationModel;
            if ((differentialTransformerVoltageExcitationModel = item.TargetElement as DifferentialTransformerVoltageExcitationModel) == null)
            {
                return;
            }
            if (item.PropertyName != "ExcitationFrequency")
            {
                return;
            }
            double excitationFrequencyInterval = differentialTransformerVoltageExcitationModel.ExcitationFrequencyInterval;
            double excitationFrequency = differentialTransformerVoltageExcitationModel.ExcitationFrequency;
            // Example: with an interval of 100 and a frequency of 2550, 2550 / 100 = 25.5 floors
            // to 25, giving 2500; Math.Floor always rounds down, never to the nearest multiple.
            double roundedExcitationFrequency = Math.Floor(excitationFrequency / excitationFrequencyInterval) * excitationFrequencyInterval;
            // double.Epsilon is the smallest positive double, so this returns only when the
            // frequency is already exactly on a multiple; in that case nothing is written or
            // logged.
            if (Math.Abs(excitationFrequency - roundedExcitationFrequency) < double.Epsilon)
            {
                return;
            }
            differentialTransformerVoltageExcitationModel.ExcitationFrequency = roundedExcitationFrequency;
            // The log records the value before rounding, with a Hz suffix, such as 2550 Hz.
            FlexLoggerDAQmxLog.LogInvalidUsageToCeip("DifferentialTransformerVoltageExcitationModel.ExcitationFrequency", string.Format("{0} Hz", excitationFrequency));
        }
    }
}
