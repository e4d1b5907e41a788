using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The context in which transaction rules run.
    /// </summary>
    public interface IRuleExecuteContext
    {
        /// <summary>Gets the transaction manager running the rules.</summary>
        ITransactionManager TransactionManager { get; }

        /// <summary>Gets the transaction whose rules run; the rules' changes and tags join it.</summary>
        IActiveTransaction ParentTransaction { get; }

        /// <summary>Gets the tags of the transaction the rule runs in.</summary>
        TagCollection Tags { get; }

        /// <summary>Gets whether the rules run in the intermediate pass.</summary>
        bool ShouldRunIntermediateRules { get; }

        /// <summary>Gets whether the rules run in the final pass.</summary>
        bool ShouldRunFinalRules { get; }

        /// <summary>
        /// Gets the element the transaction's edit is rooted at (as <see cref="IRuleInitializeContext.RootEditElement"/>),
        /// or null when no root is set.
        /// </summary>
        Element RootEditElement { get; }
    }

    /// <summary>
    /// The tags and the merged items of the transaction a rule runs in.
    /// </summary>
    public static class RuleExecuteContextExtensions
    {
        /// <summary>Gets the transaction's tags of a type.</summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="context">The rule's context.</param>
        /// <returns>The tags.</returns>
        public static IEnumerable<T> GetTag<T>(this IRuleExecuteContext context)
        {
            return context.ParentTransaction.Tags.OfType<T>();
        }

        /// <summary>Gets the transaction's tags of a name.</summary>
        /// <param name="context">The rule's context.</param>
        /// <param name="tagName">The name.</param>
        /// <returns>The tags.</returns>
        public static IEnumerable<ITag> GetTag(this IRuleExecuteContext context, string tagName)
        {
            return context.ParentTransaction.Tags.Where(tag => tag.TagName == tagName);
        }

        /// <summary>Gets whether a tag of a name is attached to the transaction the rule runs in.</summary>
        /// <param name="context">The rule's context.</param>
        /// <param name="tagName">The name.</param>
        /// <returns>Whether it is.</returns>
        public static bool HasTag(this IRuleExecuteContext context, string tagName)
        {
            return context.GetTag(tagName).Any();
        }

        /// <summary>Gets whether a tag of a type is attached to the transaction the rule runs in.</summary>
        /// <param name="context">The rule's context.</param>
        /// <param name="tagType">The type of the tag.</param>
        /// <returns>Whether it is.</returns>
        public static bool HasTag(this IRuleExecuteContext context, System.Type tagType)
        {
            return context.ParentTransaction.Tags.Any(tagType.IsInstanceOfType);
        }

        /// <summary>Gets the transaction's first tag of a type, or null.</summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="context">The rule's context.</param>
        /// <returns>The tag.</returns>
        public static T GetFirstTag<T>(this IRuleExecuteContext context)
        {
            return context.GetTag<T>().FirstOrDefault();
        }

        /// <summary>Gets the transaction's first tag of a name, or null.</summary>
        /// <param name="context">The rule's context.</param>
        /// <param name="tagName">The name.</param>
        /// <returns>The tag.</returns>
        public static ITag GetFirstTag(this IRuleExecuteContext context, string tagName)
        {
            return context.GetTag(tagName).FirstOrDefault();
        }

        /// <summary>Gets whether the transaction the rules run for is an interactive operation of the kind given
        /// (<see cref="TransactionInfoExtensions.IsInteractiveOperation"/>).</summary>
        /// <param name="context">The context.</param>
        /// <param name="kind">The kind (any of its flags).</param>
        /// <returns>Whether it is.</returns>
        public static bool IsInteractiveOperation(this IRuleExecuteContext context, InteractiveOperationKind kind)
        {
            return context.ParentTransaction.IsInteractiveOperation(kind);
        }

        /// <summary>Gets the element the interactive operation of the transaction the rules run for started on, or null
        /// (<see cref="TransactionInfoExtensions.GetInteractiveStartElement"/>).</summary>
        /// <param name="context">The context.</param>
        /// <returns>The element, or null.</returns>
        public static Element GetInteractiveStartElement(this IRuleExecuteContext context)
        {
            return context.ParentTransaction.GetInteractiveStartElement();
        }

        /// <summary>Gets whether the transaction the rules run for is a place-resize (tagged <see cref="CoreBatchRule.PlaceResizeTagName"/>).</summary>
        /// <param name="context">The context.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsPlaceResize(this IRuleExecuteContext context)
        {
            return context.HasTag(CoreBatchRule.PlaceResizeTagName);
        }

        /// <summary>
        /// Merges the transaction's items, those of its rules included, into a merger.
        /// </summary>
        /// <typeparam name="T">The merger.</typeparam>
        /// <param name="context">The rule's context.</param>
        /// <returns>The merger, holding the merged items.</returns>
        public static T MergeItems<T>(this IRuleExecuteContext context)
            where T : ITransactionItemMerger, new()
        {
            var merger = new T();
            foreach (var item in context.TransactionManager.GetFlattenedListOfTransactionItems(context.ParentTransaction))
            {
                merger.Merge(item);
            }
            return merger;
        }
    }
}
