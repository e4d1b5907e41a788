/*
 * Keeps a counter input's hysteresis at or below the maximum of its allowed range after a
 * terminal's voltage threshold or active edge changes, on models that support per-terminal
 * hysteresis.
 */
using System;
using System.Linq;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class HysteresisBatchRuleFactory : BatchRuleFactory<CounterInputHysteresisRangeBatchRule>
    {
    }

    internal class CounterInputHysteresisRangeBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.Inner | ModelBatchRuleExecuteLevels.Outer;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            CounterInputModel counterInputModel;
            if ((counterInputModel = item.TargetElement as CounterInputModel) == null || !this._executeCommands.Contains(item.PropertyName) || !counterInputModel.SupportsPerTerminalHysteresis)
            {
                return;
            }
            double hysteresis = 0.0;
            // A threshold or edge change on the input terminal clamps the input terminal
            // hysteresis; a reset threshold change clamps the reset terminal hysteresis instead.
            if (item.PropertyName == "InputTerminalVoltageThreshold" || item.PropertyName == "ActiveEdge")
            {
                hysteresis = counterInputModel.InputTerminalHysteresis;
                // Math.Min only lowers the value: with hysteresis 0.5 and a range maximum of 0.2
                // it becomes 0.2, while 0.1 stays 0.1; only the maximum is applied.
                counterInputModel.InputTerminalHysteresis = Math.Min(hysteresis, counterInputModel.InputTerminalHysteresisRange.Maximum);
                return;
            }
            if (item.PropertyName == "ResetTerminalVoltageThreshold")
            {
                // The reset terminal hysteresis and its range are read through
                // EdgeCounterInputModel, so the target is cast to that type.
                EdgeCounterInputModel edgeCounterInputModel = (EdgeCounterInputModel)counterInputModel;
                hysteresis = edgeCounterInputModel.ResetTerminalHysteresis;
                edgeCounterInputModel.ResetTerminalHysteresis = Math.Min(hysteresis, edgeCounterInputModel.ResetTerminalHysteresisRange.Maximum);
            }
        }

        private readonly string[] _executeCommands = new string[] { "InputTerminalVoltageThreshold", "ActiveEdge", "ResetTerminalVoltageThreshold" };
    }
}
