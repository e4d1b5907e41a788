using System.Linq;

using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.HardwareTopology;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class FieldDAQSampleRateBatchRuleFactory : BatchRuleFactory<FieldDAQSampleRateBatchRule>
    {
    }

    /// <summary>
    /// This rule enforces the rule that all modules in the Field DAQ devices must use the same resolution characteristics.
    /// When configuring SampleRateLevel, all other modules in the Field DAQ device will have their SampleRateLevel changed to match.
    /// </summary>
    internal class FieldDAQSampleRateBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Try to get the channel being edited, and the chassis it is part of.
            ChannelSubsystemModel targetChannelSubsystem = item.TargetElement as ChannelSubsystemModel;
            if (targetChannelSubsystem == null)
            {
                return;
            }
            if ((targetChannelSubsystem.ModuleModel.DeviceFamily != DeviceFamily.FieldDAQ) || (item.PropertyName != nameof(ChannelSubsystemModel.SampleRateLevel)))
            {
                return;
            }
            // Without a chassis proxy the other modules cannot be found, and only the edited
            // subsystem changes.
            DAQmxChassisModelProxy daqmxChassisModelProxy = targetChannelSubsystem.DAQmxChassisModelProxy;
            if (daqmxChassisModelProxy == null)
            {
                return;
            }

            // Find all channels whose DeviceFamily is Field DAQ that are part of the same Field DAQ device.
            // Update those channels so that they have the same resolution as the targetChannelSubsystem.
            var matchingChannels = daqmxChassisModelProxy.DAQmxModules.SelectMany(m => m.ChannelSubsystems).Where(m => m.ModuleModel.DeviceFamily == DeviceFamily.FieldDAQ &&
                                                                                                                    m.ModuleModel.Chassis == targetChannelSubsystem.ModuleModel.Chassis &&
                                                                                                                    m.SampleRateLevel != targetChannelSubsystem.SampleRateLevel);
            foreach (var channel in matchingChannels)
            {
                // Each update is itself a SampleRateLevel change that triggers this rule again,
                // but those runs find no subsystem left to change.
                channel.UpdateSampleRateLevel(targetChannelSubsystem.SampleRateLevel);
            }
        }
    }
}
