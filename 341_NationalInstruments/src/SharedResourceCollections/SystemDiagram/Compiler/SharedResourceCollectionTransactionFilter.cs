/*
 * Decides which transaction items reach the compiler. An item on any element that is not a shared
 * resource passes. An item on a shared resource passes only when it changes the alias name, so
 * renames still trigger a rebuild.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.SharedResourceCollections.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System;
using NationalInstruments.MetaDiagram.Compiler;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    internal class SharedResourceCollectionTransactionFilter : IRelevanceFilter<TransactionItem>
    {
        public bool IsRelevant(TransactionItem value)
        {
            // Example: a property change on an ordinary element passes, an AliasName change on a
            // shared resource passes, and any other property change on a shared resource is
            // filtered out.
            return !AppliesToSharedResource(value) || IsResourceRenameItem(value);
        }


        private static bool IsResourceRenameItem(TransactionItem transactionItem)
        {
            return transactionItem.PropertyName.Equals(NationalInstruments.SystemModel.Symbols.AliasName.Name);
        }

        private static bool AppliesToSharedResource(TransactionItem transactionItem)
        {
            // Targets that are not ISystemModelContent count as non-shared-resources and therefore
            // stay relevant.
            var transactionItemSourceModel = transactionItem.TargetElement as ISystemModelContent;

            if (transactionItemSourceModel == null)
            {
                return false;
            }

            return transactionItemSourceModel.IsKind<SharedResourceKind>();
        }
    }
}
