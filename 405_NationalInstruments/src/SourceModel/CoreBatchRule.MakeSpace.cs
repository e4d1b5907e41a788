using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;

// Written new (declared in no part): make-space for an element that grew, from a transaction item of its resize (267's
// text-code node makes room for itself and its variables when it is resized), over the first commit's MakeSpaceHelperTag.
namespace NationalInstruments.SourceModel
{
    /// <summary>Make-space for a resized element.</summary>
    public partial class CoreBatchRule
    {
        /// <summary>
        /// Moves the siblings a resized element now overlaps out of its way (and those beyond them), as a user resize
        /// does: through the make-space tag of the transaction the resize is part of.
        /// </summary>
        /// <param name="target">The resized element.</param>
        /// <param name="oldBounds">Its bounds before.</param>
        /// <param name="newBounds">Its bounds now.</param>
        /// <param name="parentTransaction">The transaction of the resize.</param>
        public static void MakeSpaceIfOverlapping(IViewElement target, SMRect oldBounds, SMRect newBounds, ITaggedTransactionInfo parentTransaction)
        {
            if (target == null || parentTransaction == null)
            {
                return;
            }
            var level = ((target as Element)?.TransactionManager as ITransactionReporter)?.CommitLevel ?? CommitLevel.Complete;
            MakeSpaceHelperTag.GetTag(parentTransaction).MakeSpaceOnResize(target, oldBounds, newBounds, parentTransaction, level);
        }
    }

    /// <summary>The resizes among transaction items.</summary>
    public static class ResizeTransactionItemExtensions
    {
        /// <summary>
        /// Gets the bounds change of a view element whose size the item changed (a resize, not a move) in a user
        /// transaction, when the element's transaction manager commits at the level given
        /// (<see cref="CommitLevel.Immediate"/>: at any level); one that is not valid otherwise.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="commitLevel">The commit level.</param>
        /// <returns>The change.</returns>
        public static BoundsChange<IViewElement> GetAsResizeThatMakesSpace(this TransactionItem item, CommitLevel commitLevel = CommitLevel.Complete)
        {
            var change = item.AsBoundsChange<IViewElement>();
            var element = item?.TargetElement;
            var level = (element?.TransactionManager as ITransactionReporter)?.CommitLevel ?? CommitLevel.Complete;
            if (change.IsValid && change.IsResize && item.ParentTransaction?.Purpose == TransactionPurpose.User && (commitLevel == CommitLevel.Immediate || commitLevel == level))
            {
                return change;
            }
            return new BoundsChange<IViewElement>(null, default(SMRect), default(SMRect));
        }
    }
}
