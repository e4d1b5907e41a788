namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Extension methods for adding lower-level friendlier APIs to the ITransactionRecruiter interface.
    /// </summary>
    public static class ParentChildCollectionTransactionRecruiterExtensions
    {
        /// <summary>
        /// Automagical wrapper for the recruiter's RecordTransaction method
        /// that enlists a ParentChildTransactionItem in the current transaction.
        /// </summary>
        public static void EnlistParentChildItem(this ITransactionRecruiter recruiter, Element targetElement, Element oldParent,
            int oldParentIndex, Element newParent, int newParentIndex, InsertChild oldInserter, InsertChild newInserter,
            RemoveChild oldRemover, RemoveChild newRemover, TransactionHints hints)
        {
            // Captures both ends of the move (old parent and index, new parent and index) with the
            // matching insert and remove delegates, so the item can put the element back on undo
            // and repeat the move on redo.
            var pcItem = new ParentChildTransactionItem(targetElement, oldParent, oldParentIndex, newParent, newParentIndex, oldInserter,
                newInserter, oldRemover, newRemover);
            // Hints are set before recording, so the recruiter sees them when the item is
            // enlisted.
            pcItem.Hints = hints;

            recruiter.RecordTransaction(pcItem);
        }

        /// <summary>
        /// Automagical wrapper for the recruiter's RecordTransaction method
        /// that enlists a ParentChildAliasTransactionItem in the current transaction.
        /// </summary>
        public static void EnlistParentChildAliasItem<T>(this ITransactionRecruiter recruiter, T aliasedChild,
            int aliasIndex, ITransactedCollection<T> collection, InsertChildAlias<T> insertAlias, 
            RemoveChildAlias<T> removeAlias, AliasTransactionType action, TransactionHints hints) 
            where T : Element
        {
            // The action tells the item whether this step added or removed the alias at aliasIndex
            // in the collection.
            var pcItem = new ParentChildAliasTransactionItem<T>(aliasedChild, 
                aliasIndex, collection, insertAlias, removeAlias, action);
            pcItem.Hints = hints;

            recruiter.RecordTransaction(pcItem);
        }
    }
}
