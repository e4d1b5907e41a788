using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;

namespace NationalInstruments.Conversion.ConversionBatchRules
{
    /// <summary>
    /// There are instances where we may want to clear the conversion messages associated with deleted Next Gen objects.
    /// This rule provides support for this scenario.
    /// </summary>
    [ExportBatchRuleFactory(typeof(VirtualInstrument))]
    internal sealed class ConversionMessagesBatchRuleFactory : BatchRuleFactory<ConversionMessagesBatchRule>
    {
    }

    /// <summary>
    /// There are instances where we may want to clear the conversion messages associated with deleted Next Gen objects.
    /// This rule provides support for this scenario.
    /// </summary>
    internal class ConversionMessagesBatchRule : BatchRule
    {
        /// <summary>
        /// Must be set whenever the clearing flag is true, since ExecuteCore dereferences its error
        /// log without a null check.
        /// </summary>
        internal BasicObjectConversionContext ConversionContext { get; set; }

        /// <summary>
        /// We can call the batch rule for Clearing Conversion Message. This is not needed for all the cases, but will
        /// be useful for few of the features.
        /// </summary>
        internal bool ShouldExecuteBatchRuleForClearingConversionMessage { get; set; }

        /// <summary>
        /// Applies to sub-set of usages that are setting ShouldExecuteBatchRuleForClearingConversionMessage to true.
        /// In most cases we want to remove conversion messages associated with self and descendant Next Gen 
        /// objects when a corresponding LabVIEW object i.e. an object that can be migrated to Next Gen. 
        /// Example: a LabVIEW node is deleted and we want to remove conversion messages associated with it and its 
        /// corresponding diagram (Next Gen object).
        ///
        /// Some of our immediate use case requires us is that we want to remove conversion messages associated 
        /// with only the deleted C# node (Next Gen object) after updating Next Gen diagram as that will help in avoiding 
        /// false positives while creating snippet for comparing LabVIEW and FGV file.
        /// Example:
        /// If an undo of a package comment insertion added the comment to the block diagram then the undo would remove 
        /// the comment but it would leave the conversion messages for the diagram.
        /// When the conversion of the existing block diagram is completed and we compare the BD to the cfgraphical,
        /// we see a difference in the element count (because the Undo didn’t reconvert the BD). 
        /// </summary>
        internal ConversionMessageContentScope ScopeToClearConversionMessage { get; set; }

        /// <inheritdoc/>
        protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
        {
            // Off by default; only callers that set the flag get messages cleared.
            if (this.ShouldExecuteBatchRuleForClearingConversionMessage)
            {
                // Only content removed from diagrams is considered; other removals leave messages
                // untouched.
                var removedContents = transactions.ComponentRemoveChanges<Content, Diagram>().ToList();
                if(removedContents.Any())
                {
                    foreach (var removedContent in removedContents)
                    {
                        // SelfAndDescendant also clears messages of children of each removed
                        // content; SelfNode clears only that object's own messages; any other
                        // scope value clears nothing.
                        if (this.ScopeToClearConversionMessage == ConversionMessageContentScope.SelfAndDescendantNodes)
                        {
                            this.ConversionContext.ErrorLog.RemoveConversionMessagesForSelfAndDescendantDeletedNextGenObjects(removedContent);
                        }
                        else if (this.ScopeToClearConversionMessage == ConversionMessageContentScope.SelfNode)
                        {
                            this.ConversionContext.ErrorLog.RemoveConversionMessagesForDeletedNextGenObject(removedContent);
                        }
                    }
                }
            }
        }
    }
}
