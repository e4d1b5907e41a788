/*
 * Reports whether an element's active composite transaction carries the merge-script tag, used to
 * tell merge-added elements apart.
 */
namespace NationalInstruments.SourceModel
{
    internal static class RuleHelper
    {
        public static bool HasMerge(this Element newOwner)
        {
            // Each check short-circuits, so a null owner, transaction manager or active composite
            // transaction yields false.
            return newOwner != null
                && newOwner.TransactionManager != null
                && newOwner.TransactionManager.ActiveCompositeTransaction != null
                && newOwner.TransactionManager.ActiveCompositeTransaction.HasTag(typeof(ElementsAddedViaMergeScriptTag));
        }
    }
}
