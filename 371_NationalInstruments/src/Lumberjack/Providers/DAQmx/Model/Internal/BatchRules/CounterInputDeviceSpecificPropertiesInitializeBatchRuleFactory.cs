using System.Linq;

using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class CounterInputDeviceSpecificPropertiesInitializeBatchRuleFactory : BatchRuleFactory<CounterInputDeviceSpecificPropertiesInitializeBatchRule>
    {
    }

    /// <summary>
    /// When a counter channel becomes configured, copies the voltage threshold from another
    /// configured counter channel on the same module, so counter channels on one module share one
    /// threshold.
    /// </summary>
    internal class CounterInputDeviceSpecificPropertiesInitializeBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // If we're doing a user paste operation, the user's values are kept as they are.
            if (item.ParentTransaction.IsUserPasteTransaction())
            {
                // Values pasted by the user win over the module's shared threshold.
                return;
            }

            var inputChannelModel = item.TargetElement as InputChannelModel;
            // If the input channel being changed is not yet configured, the voltage threshold for counter channels should not be changed.
            if (inputChannelModel == null || item.PropertyName != nameof(InputChannelModel.Configured) || !inputChannelModel.Configured)
            {
                return;
            }

            var counterInputModel = inputChannelModel.InputModel as CounterInputModel;
            // Channels that cannot take a custom threshold are left alone.
            if (counterInputModel == null || !counterInputModel.SupportsCustomVoltageThreshold)
            {
                return;
            }

            DAQmxModuleModel daqmxModule = counterInputModel.GetFirstAncestorOfType<DAQmxModuleModel>();
            if (daqmxModule == null)
            {
                return;
            }
                        
            // Find any other configured counter channel...
            var otherConfiguredCounterChannel =
                daqmxModule.InputChannelAdapters.Where(adapter => adapter.Configured && adapter.InputChannelModel.InputModel is CounterInputModel)
                            .Select(adapter => adapter.InputChannelModel.InputModel as CounterInputModel)
                            .FirstOrDefault(channel => channel != counterInputModel);

            if (otherConfiguredCounterChannel == null)
            {
                return;
            }

            // Set the current channel's values to the voltage threshold values of the other counter channel.
            counterInputModel.VoltageThresholdType = otherConfiguredCounterChannel.VoltageThresholdType;
            counterInputModel.VoltageThresholdValue = otherConfiguredCounterChannel.VoltageThresholdValue;
        }
    }
}
