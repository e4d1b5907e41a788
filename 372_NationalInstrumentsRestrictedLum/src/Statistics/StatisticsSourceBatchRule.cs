using System;
using NationalInstruments.Lumberjack.Core.EnvoyManagement;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.SourceModel;

#nullable enable

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Statistics
{
    // CAR 745711: A batch rule needed to handle the different logic required from the compound rules in the
    // SourceModelSubsystemOwnerService during a transacted rename. This rule is meant to track the renames of
    // source aliases, using transactions, and ensure the SourceChannelManager is updated accordingly.
    //
    // This rule needs to be a batch rule so it occurs after the full names of the channel are updated
    // (as well as the full name manager tables.)
    //
    // Also, when the source channel is changed such that the associated producer gets removed+added, this rule must
    // occur after the producer is added so we have the source channel model to track the ref count of.
    //
    // Finally, this rule needs to operate across transactions because the SourceChannelManager also handles renames
    // happening outside of a transaction. During a transacted rename, the Source channel becomes citizen of transacted
    // rename container. The mechanism for transacted renames will change this property outside of a transaction. If this rule
    // was not able to handle change across transactions, it would miss that change and get out-of-sync for how the SourceChannelManager
    // expected the source channels to change.
    public class StatisticsSourceBatchRule : BatchRule
    {
        /// <summary>
        /// Both levels are requested so the rule also runs on items from add/remove transactions,
        /// where a replaced producer is only available after it has been added.
        /// </summary>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.PropertyChanged | ModelBatchRuleExecuteLevels.AddRemove;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Only string property changes to Source on a channel owned by a StatisticsModel are
            // handled; every other item returns early.
            var transaction = item as TypedPropertyTransactionItem<string>;
            var channel = item.TargetElement as IStatisticsChannelDescription;
            var statisticsModel = channel?.AssociatedProducer.Owner as StatisticsModel;
            if (statisticsModel == null || transaction?.PropertyName != nameof(IStatisticsChannelDescription.Source))
            {
                return;
            }

            string newValue = transaction.NewValueAsType;
            string oldValue = transaction.OldValueAsType;

            // A set that leaves Source unchanged must not touch reference counts, otherwise it
            // would remove and re-add the same reference.
            if (oldValue == newValue)
            {
                return;
            }

            // If we are in a transacted rename, the compound rules will handle syncronizing the source list map, source model,
            // the full names of the channels, and the producer source channel references.
            bool shouldDoRename = !item.ParentTransaction.HasTag(TransactedRenameSubscriberOwnerRenameService<NationalInstruments.Lumberjack.Core.ChannelSpecification.ChannelSpecificationDefinition>.TransactedRenamePropagationTag);
            if (shouldDoRename)
            {
                // Callbacks run here, so dropping the last reference removes the consumer and the
                // first reference adds one.
                statisticsModel.SourceChannelManager.TrackSourceReplace(channel, oldValue, newValue, true);

                // The undo/redo action swaps old and new and passes false, so replaying only
                // adjusts the counts; the source model changes are restored by the transaction
                // itself.
                statisticsModel.TransactionRecruiter.EnlistNonPersistedEditorChange(
                    "SCM_SourceReplace",
                    Tuple.Create(oldValue, newValue),
                    Tuple.Create(newValue, oldValue),
                    (value, reason) =>
                        statisticsModel.SourceChannelManager.TrackSourceReplace(channel, value.Item2, value.Item1, false),
                    TransactionHints.Semantic);
            }

            // This rule cannot combine the IsAutomaticUserAlias handling into the single seen above, because automatic user alias
            // names are handled differently. The index increment happens immediately, and the automatic full name update is
            // handled in a different batch rule which handles renaming channels across statistics modules in the same document
            if (channel.AutomaticUserAlias)
            {
                // Prevent the the updated user alias from getting rejected
                // if there is sufficient transaction churn to trigger correction rules
                item.ParentTransaction.AddTag(new BasicTag(SourceModelSubsystemOwnerService.AutomaticFullNameUpdateTransactionTag));

                // Example: a source whose public name is "Temp" with a Mean calculation gives
                // "Temp_" followed by the localized Mean name, before uniqueness is enforced.
                string updatedAlias = newValue.GetPublicName() + '_' + StatisticsModelType.LocalizedNames[channel.CalculationType];

                // Enforce uniqueness for the new alias
                channel.FullName = statisticsModel.Host.ActivePefSystemManager().GetValidAndUniqueFullName(
                    updatedAlias,
                    channel.FullName,
                    appendZeroSuffixIfUnique: false);
            }

            // An empty or null source leaves the producer unconfigured.
            channel.AssociatedProducer.Configured = !string.IsNullOrEmpty(newValue);
        }
    }
}
