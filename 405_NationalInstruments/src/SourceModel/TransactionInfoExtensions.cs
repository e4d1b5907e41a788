using System;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Reads the tags of a transaction.
    /// </summary>
    public static class TransactionInfoExtensions
    {
        /// <summary>Gets the first tag of a type attached to the transaction (an open one too), or null.</summary>
        /// <typeparam name="T">The type of the tag.</typeparam>
        /// <param name="transaction">The transaction.</param>
        /// <returns>The tag, or null.</returns>
        public static T GetFirstTag<T>(this ITransactionInfo transaction)
            where T : class
        {
            return transaction?.Tags?.OfType<T>().FirstOrDefault();
        }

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
        /// <summary>Takes the tags of a name off a transaction (351's sequence structure rule takes off the bounds-change tag it
        /// added in an earlier pass).</summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="tagName">The name.</param>
        public static void RemoveTag(this ITransactionInfo transaction, string tagName)
        {
            if (transaction?.Tags != null)
            {
                foreach (var tag in transaction.Tags.Where(tag => tag.TagName == tagName).ToList())
                {
                    transaction.Tags.Remove(tag);
                }
            }
        }

        /// <summary>
        /// Gets the element an interactive operation of the transaction, or of a transaction it is nested in, started on
        /// (<see cref="InteractiveOperationTag.StartElement"/>), or null when none names one.
        /// </summary>
        /// <param name="transaction">The transaction, or null.</param>
        /// <returns>The element, or null.</returns>
        public static Element GetInteractiveStartElement(this ITransactionInfo transaction)
        {
            for (var current = transaction; current != null; current = current.ParentTransaction)
            {
                var tag = current.Tags?.OfType<InteractiveOperationTag>().FirstOrDefault(t => t.StartElement != null);
                if (tag != null)
                {
                    return tag.StartElement;
                }
            }
            return null;
        }

        /// <summary>Tags a transaction (once for each tag name).</summary>
        /// <param name="transaction">The transaction.</param>
        /// <param name="tag">The tag.</param>
        public static void AddTag(this ITransactionInfo transaction, ITag tag)
        {
            if (transaction?.Tags != null && transaction.Tags[tag.TagName] == null)
            {
                transaction.Tags.Add(tag);
            }
        }

        /// <summary>
        /// Gets whether a transaction, or a transaction it is nested in, is an interactive operation of the kind given
        /// (tagged with an <see cref="InteractiveOperationTag"/> of that kind).
        /// </summary>
        /// <param name="transaction">The transaction, or null.</param>
        /// <param name="kind">The kind (any of its flags).</param>
        /// <returns>Whether it is.</returns>
        public static bool IsInteractiveOperation(this ITransactionInfo transaction, InteractiveOperationKind kind)
        {
            for (var current = transaction; current != null; current = current.ParentTransaction)
            {
                if (current.Tags != null && current.Tags.OfType<InteractiveOperationTag>().Any(tag => (tag.Kind & kind) != 0))
                {
                    return true;
                }
            }
            return false;
        }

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

        /// <summary>
        /// Gets whether an element should react to a change of the exports of one of its dependencies' envoys: while it
        /// stands in a model (it is rooted) and the change names an envoy.
        /// </summary>
        /// <param name="target">The element.</param>
        /// <param name="envoy">The envoy whose exports changed.</param>
        /// <param name="data">What changed.</param>
        /// <returns>Whether to react.</returns>
        public static bool ShouldProcessExportChange(this Element target, NationalInstruments.SourceModel.Envoys.Envoy envoy, ExportsChangedData data)
        {
            return target != null && envoy != null && data != null && target.Rooted;
        }

        /// <summary>
        /// Brings an element up to date with a dependency in the element's model: in the transaction already open, or
        /// in a transaction of its own (a semantic update, tagged <see cref="UpdateFromDependencyTagName"/>).
        /// </summary>
        /// <param name="target">The element.</param>
        /// <param name="envoy">The envoy whose exports changed.</param>
        /// <param name="data">What changed.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="operation">The update.</param>
        public static void TransactUpdateFromDependency(this Element target, NationalInstruments.SourceModel.Envoys.Envoy envoy, ExportsChangedData data, string description, Action operation)
        {
            TransactUpdateFromDependency(target, envoy, data, target?.TransactionManager, description, false, operation);
        }

        /// <inheritdoc cref="TransactUpdateFromDependency(Element, NationalInstruments.SourceModel.Envoys.Envoy, ExportsChangedData, ITransactionManager, string, bool, Action)"/>
        public static void TransactUpdateFromDependency(this Element target, NationalInstruments.SourceModel.Envoys.Envoy envoy, ExportsChangedData data, ITransactionManager transactionManager, string description, Action operation)
        {
            TransactUpdateFromDependency(target, envoy, data, transactionManager, description, false, operation);
        }

        /// <inheritdoc cref="TransactUpdateFromDependency(Element, NationalInstruments.SourceModel.Envoys.Envoy, ExportsChangedData, ITransactionManager, string, bool, Action)"/>
        public static void TransactUpdateFromDependency(this Element target, NationalInstruments.SourceModel.Envoys.Envoy envoy, ExportsChangedData data, string description, bool beLax, Action operation)
        {
            TransactUpdateFromDependency(target, envoy, data, target?.TransactionManager, description, beLax, operation);
        }

        /// <summary>
        /// Brings an element up to date with a dependency in a model's transaction manager: in the transaction already
        /// open, or in a transaction of its own (a semantic update, tagged <see cref="UpdateFromDependencyTagName"/>).
        /// </summary>
        /// <param name="target">The element.</param>
        /// <param name="envoy">The envoy whose exports changed.</param>
        /// <param name="data">What changed.</param>
        /// <param name="transactionManager">The transaction manager of the model, or null for the element's.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="beLax">Whether the update runs also for an element no longer in its model (else it is skipped).</param>
        /// <param name="operation">The update.</param>
        public static void TransactUpdateFromDependency(this Element target, NationalInstruments.SourceModel.Envoys.Envoy envoy, ExportsChangedData data, ITransactionManager transactionManager, string description, bool beLax, Action operation)
        {
            if (target == null || operation == null || (!beLax && !target.Rooted))
            {
                return;
            }
            transactionManager = transactionManager ?? target.TransactionManager;
            if (transactionManager == null)
            {
                operation();
                return;
            }
            if (transactionManager.IsTransacting)
            {
                var active = transactionManager.ActiveCompositeTransaction;
                if (active != null)
                {
                    TagCollectionHelpers.AddTag(active, new BasicTag(UpdateFromDependencyTagName));
                }
                operation();
                return;
            }
            using (var transaction = transactionManager.BeginTransaction(description, TransactionPurpose.Semantic))
            {
                TagCollectionHelpers.AddTag(transaction, new BasicTag(UpdateFromDependencyTagName));
                operation();
                transaction.Commit();
            }
        }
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
