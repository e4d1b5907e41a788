/*
 * Batch model rule that runs at local and root-document level and hands all label-change work to a
 * new LabelChangesHandler.
 */
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
   /// <summary>
   /// This rule handles label changes.
   /// </summary>
   internal sealed class LabelBatchRule : ModelBatchRule
   {
      public override void ExecuteRule(IEnumerable<TransactionItem> transactions, IRuleExecuteContext context)
      {
         // The transaction items are ignored; the handler works only from the context.
         new LabelChangesHandler().HandleLabelChanges(context);
      }

      public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context) => ModelBatchRuleExecuteLevels.Local | ModelBatchRuleExecuteLevels.RootDocument;
   }
}
