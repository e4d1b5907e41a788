using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.SourceModel;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class TedsScanRequestForUnconfiguredChannelBatchRuleFactory : BatchRuleFactory<TedsScanRequestForUnconfiguredChannelBatchRule>
    {
    }

    internal class TedsScanRequestForUnconfiguredChannelBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.Delegated | ModelBatchRuleExecuteLevels.Deferred;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var channelModel = item.TargetElement as AnalogInputChannelModel;

            // The property is matched by a string literal, so renaming TedsScanRequested would
            // quietly stop this rule from firing.
            if (channelModel == null || item.PropertyName != "TedsScanRequested" || !channelModel.TedsScanRequested || channelModel.Configured)
            {
                return;
            }
            // First needs at least one entry other than NotApplicable and throws if there is none;
            // the sensor class list needs the same.
            channelModel.UpdatePhysicalMeasurement(channelModel.SupportedPhysicalMeasurements.First(p => p != PhysicalMeasurement.NotApplicable), false);
            channelModel.UpdateSensorClass(channelModel.SupportedSensorClasses.First(s => s != SensorClass.NotApplicable), true);
            channelModel.DummyConfigurationAppliedForTedsScan = true;
        }
    }
}
