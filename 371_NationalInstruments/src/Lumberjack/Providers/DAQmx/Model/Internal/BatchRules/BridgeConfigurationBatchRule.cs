/*
 * When a strain sensor's BridgeConfiguration changes on a channel whose input model is a
 * StrainInputModel, the rule checks that the scale's gage type is still one the sensor supports.
 * If it is not, the gage type falls back to the first supported type; the factory exports the rule
 * for Definition.
 */
using System;
using System.Linq;

using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class BridgeConfigurationBatchRuleFactory : BatchRuleFactory<BridgeConfigurationBatchRule>
    {
    }

    internal class BridgeConfigurationBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            StrainSensorModel sensor = item.TargetElement as StrainSensorModel;
            if (sensor == null || item.PropertyName != nameof(sensor.BridgeConfiguration))
            {
                return;
            }

            var inputChannelModel = sensor.GetFirstAncestorOfType<InputChannelModel>();
            // The null-conditional also ends the rule when the sensor has no InputChannelModel
            // ancestor.
            if (!(inputChannelModel?.InputModel is StrainInputModel))
            {
                return;
            }

            if (!sensor.SupportedGageTypes.Contains(sensor.ScaleModel.GageType))
            {
                // SupportedGageTypes must hold at least one entry here, since First throws on an
                // empty sequence.
                sensor.ScaleModel.GageType = sensor.SupportedGageTypes.First();
            }
        }
    }
}
