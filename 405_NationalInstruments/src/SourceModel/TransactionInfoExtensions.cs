using System;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Reads the tags of a transaction.
    /// </summary>
    public static class TransactionInfoExtensions
    {
        /// <summary>Gets whether a tag of the given name is attached to the transaction.</summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="tagName">The tag's name.</param>
        /// <returns>Whether it is.</returns>
        public static bool HasTag(this ITransactionInfo transaction, string tagName)
        {
            return transaction?.Tags?[tagName] != null;
        }

        /// <summary>Gets whether a tag of the given type is attached to the transaction.</summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="tagType">The type.</param>
        /// <returns>Whether it is.</returns>
        public static bool HasTag(this ITransactionInfo transaction, Type tagType)
        {
            return transaction?.Tags?.Any(tagType.IsInstanceOfType) == true;
        }

        /// <summary>Gets whether every hint of <paramref name="flags"/> is set in <paramref name="hints"/>.</summary>
        /// <param name="hints">The hints of a transaction item.</param>
        /// <param name="flags">The hints looked for.</param>
        /// <returns>Whether they are.</returns>
        public static bool Has(this TransactionHints hints, TransactionHints flags)
        {
            return (hints & flags) == flags;
        }
    }

    /// <summary>
    /// The transactions that bring an element up to date with a dependency whose exports changed.
    /// </summary>
    public static class DependencyTargetExportChangedHelpers
    {
        /// <summary>The name of the tag of such a transaction.</summary>
        public const string UpdateFromDependencyTagName = "UpdateFromDependency";
    }

    /// <summary>
    /// A transaction item that only attaches a tag to an element (it changes nothing, so undoing and redoing it do
    /// nothing); rules find the tags of a transaction through it.
    /// </summary>
    public class TagTransactionItem : TransactionItem
    {
        /// <summary>Initializes the item.</summary>
        /// <param name="targetElement">The element tagged.</param>
        /// <param name="tag">The tag.</param>
        public TagTransactionItem(Element targetElement, ITag tag)
            : base(targetElement, TransactionHints.None)
        {
            Tag = tag;
        }

        /// <summary>Gets the tag.</summary>
        public ITag Tag { get; }

        /// <inheritdoc />
        public override bool IsNotificationOnly => true;

        /// <inheritdoc />
        protected internal override void Rollback(TransactionItemCallbackReason reason)
        {
        }

        /// <inheritdoc />
        protected internal override void Recommit()
        {
        }
    }
}
