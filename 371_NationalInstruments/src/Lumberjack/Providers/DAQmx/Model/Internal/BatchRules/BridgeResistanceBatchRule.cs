/*
 * When a bridge sensor's BridgeConfiguration changes, the rule resets BridgeResistance to the
 * DefaultBridgeResistance of the enclosing channel's BridgeInputModel. It skips transactions
 * tagged CompleteScanForTeds and sensors whose channel has no bridge input model; the factory,
 * declared after the rule, exports it for Definition.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    internal sealed class BridgeResistanceBatchRule : BatchRule
    {
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.DuringDo;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // A tagged TEDS scan transaction is skipped before any other check, so the rule leaves
            // BridgeResistance as that transaction set it.
            if (IsTedsScanTransaction(item))
            {
                return;
            }

            BridgeSensorModel sensor = item.TargetElement as BridgeSensorModel;
            if (sensor == null)
            {
                return;
            }

            if (item.PropertyName != nameof(sensor.BridgeConfiguration))
            {
                return;
            }

            // A missing channel ancestor and a non-bridge input model both give null here.
            var bridgeInputModel = item.TargetElement.GetFirstAncestorOfType<InputChannelModel>()?.InputModel as BridgeInputModel;
            if (bridgeInputModel == null)
            {
                return;
            }
            sensor.BridgeResistance = bridgeInputModel.DefaultBridgeResistance;
        }

        /// <summary>
        /// The parent transaction must implement ITagCollectionOwner, because the direct cast
        /// throws otherwise.
        /// </summary>
        private bool IsTedsScanTransaction(TransactionItem transactionItem)
        {
            return ((ITagCollectionOwner)transactionItem.ParentTransaction).HasTag("CompleteScanForTeds");
        }
    }

    [ExportBatchRuleFactory(typeof(Definition))]
    internal sealed class BridgeResistanceBatchRuleFactory : BatchRuleFactory<BridgeResistanceBatchRule>
    {
    }
}
