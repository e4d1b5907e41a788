using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.DocumentModel.Rules
{
   /// <summary>
   /// This rule is responsible for updating debug proxies whenever a node is added to or
   /// removed from the diagram or a disable structure.
   /// </summary>
   public class DebugProxyUpdateRule : BatchRule
   {
      /// <inheritdoc />
      protected override void ExecuteCore(TransactionItemCollection transactions, IRuleExecuteContext context)
      {
         // Check all batch operations.
         if (!IntrospectTransactions<DspDiagram>(transactions))
         {
            // DisableStructure owners are checked only when no node was inserted into or removed
            // from a DspDiagram in this batch. This gives at most one proxy update per batch.
            IntrospectTransactions<DisableStructure>(transactions);
         }
      }

      /// <inheritdoc />
      public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
      {
         // The rule stays inactive unless the transaction root is unset or is a Diagram.
         if (!context.IsRootElementUnsetOrMatches<Diagram>())
         {
            return ModelBatchRuleExecuteLevels.None;
         }
         return ModelBatchRuleExecuteLevels.Local;
      }

      /// <summary>
      /// Updates the debug proxies if a node was inserted into or removed from an owner of the given type.
      /// </summary>
      /// <param name="transactions">The transactions to inspect.</param>
      /// <typeparam name="TOwner">The owner type of the inserted or removed nodes</typeparam>
      /// <returns>True if a node insert or remove was found.</returns>
      private static bool IntrospectTransactions<TOwner>(TransactionItemCollection transactions) where TOwner : Element
      {
         // Materialized once so that Any and First do not enumerate the changes twice.
         var addedNodes = transactions.ComponentInsertChanges<Node, TOwner>().ToArray();
         // Inserts are checked before removals, and only the first node's Definition is used. A
         // batch touching several nodes still triggers a single update.
         if (addedNodes.Any())
         {
             // Call the update function from the model.
             UpdateDebugProxies(addedNodes.First().Definition);
             return true;
         }
         
         var removedNodes = transactions.ComponentRemoveChanges<Node, TOwner>().ToArray();
         if (removedNodes.Any())
         {
            // Call the update function from the model.
            UpdateDebugProxies(removedNodes.First().Definition);
            return true;
         }
         return false;
      }
      
      /// <summary>
      /// Update the debug proxies
      /// </summary>
      /// <param name="definition">The definition whose debug proxies are updated.</param>
      private static void UpdateDebugProxies(Definition definition)
      {
         // Definitions that are not a DspDiagramModel are ignored, so no proxies are updated for
         // them.
         var diagramModel = definition as DspDiagramModel;
         if (diagramModel != null)
         {
            diagramModel.UpdateDebugProxies();
         }
      }
   }
}
