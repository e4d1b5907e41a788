using System.ComponentModel.Composition;
using NationalInstruments.Lumberjack.Core.EnvoyManagement;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;

#nullable enable

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    /// <summary>
    /// Exports the <see cref="StatisticsSourceRenameBatchRule"/>.
    /// </summary>
    [ExportBatchRuleFactory(typeof(NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition))]
    public sealed class StatisticsSourceRenameBatchRuleFactory : BatchRuleFactory<StatisticsSourceRenameBatchRule>
    {
    }

    /// <summary>
    /// A batch rule responsible for executing a transacted rename on the Source channel.
    /// </summary>
    public class StatisticsSourceRenameBatchRule : BatchRule
    {
        /// <summary>
        /// Only property changes are handled; adds and removes belong to StatisticsSourceBatchRule.
        /// </summary>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.PropertyChanged;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            var transaction = item as TypedPropertyTransactionItem<string>;
            var channel = item.TargetElement as IStatisticsChannelDescription;
            var statisticsModel = channel?.AssociatedProducer.Owner as StatisticsModel;
            if (statisticsModel == null || transaction?.PropertyName != nameof(IStatisticsChannelDescription.Source))
            {
                return;
            }

            string newValue = transaction.NewValueAsType;
            string oldValue = transaction.OldValueAsType;

            // Runs only during a propagated transacted rename; other Source changes are left to
            // StatisticsSourceBatchRule.
            if (item.ParentTransaction.HasTag(TransactedRenameSubscriberOwnerRenameService<NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition>.TransactedRenamePropagationTag))
            {
                // Do and redo do nothing here; only undo re-keys the manager back to the old
                // alias.
                statisticsModel.TransactionRecruiter.EnlistNonPersistedEditorChange(
                    "SCM_SourceRenamed",
                    oldValue,
                    newValue,
                    (value, reason) =>
                    {
                        // At Execute-time, the SCM has already had its alias names updated and will cause exceptions in the
                        // Configured channels property, which could possibly undo the transacted rename operation through
                        // either contexts being rejected or locks preventing two actions to occur simultaneously.
                        // An undo will be careful to restore the SCM properly.
                        if (reason == TransactionItemCallbackReason.Undo)
                        {
                            statisticsModel.SourceChannelManager.NotifySourceRenamed(newValue, oldValue);
                        }
                    },
                    TransactionHints.Semantic);

                // Stops further items in this transaction from being processed by this rule, so
                // the rename is handled once.
                ProcessTransactionItems = false;

                // CAR 1073039: Avoid having two copies of source channel manager track the source rename; each copy of renaming the source will track and take action on reference counts. This
                //              copy should not update them at all.
            }
        }
    }
}
