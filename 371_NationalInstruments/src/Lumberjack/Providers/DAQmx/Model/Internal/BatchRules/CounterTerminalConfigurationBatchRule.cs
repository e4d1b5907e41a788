/*
 * Resets a counter input's pull-up resistor behavior and voltage threshold type when its terminal
 * configuration changes to anything other than Rse.
 */
using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class CounterTerminalConfigurationBatchRuleFactory : BatchRuleFactory<CounterTerminalConfigurationBatchRule>
    {
    }

    internal class CounterTerminalConfigurationBatchRule : BatchRule
    {
        /// <summary>
        /// Requests both the inner and outer transaction levels.
        /// </summary>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.Inner | ModelBatchRuleExecuteLevels.Outer;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            CounterInputModel counterInputModel;
            if ((counterInputModel = item.TargetElement as CounterInputModel) == null)
            {
                return;
            }
            // An Rse configuration leaves both settings as they are.
            if (item.PropertyName != "TerminalConfiguration" || counterInputModel.TerminalConfiguration == TerminalConfiguration.Rse)
            {
                return;
            }
            // Each setting prefers a fixed value when the model supports it, None for the pull-up
            // behavior and TTL for the threshold type; otherwise it falls back to the first
            // supported value in the model's own order.
            counterInputModel.PullUpResistorBehavior = (counterInputModel.SupportedLogicLevelBehaviors.Contains(LogicLevelBehavior.None) ? LogicLevelBehavior.None : counterInputModel.SupportedLogicLevelBehaviors.First<LogicLevelBehavior>());
            counterInputModel.VoltageThresholdType = (counterInputModel.SupportedVoltageThresholdTypes.Contains(VoltageThresholdType.TTL) ? VoltageThresholdType.TTL : counterInputModel.SupportedVoltageThresholdTypes.First<VoltageThresholdType>());
        }
    }
}
