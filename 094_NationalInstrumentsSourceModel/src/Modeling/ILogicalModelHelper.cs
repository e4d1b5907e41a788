using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Static class that provides extensions to the ILogicalModel interface.
    /// </summary>
    public static class ILogicalModelHelper
    {
        /// <summary>
        /// Gets the ancestors of the model element.
        /// </summary>
        /// <returns>The ancestors.</returns>
        public static IEnumerable<ILogicalModel> GetAncestors(this ILogicalModel modelItem)
        {
            // The item itself is not included; the sequence is lazy and runs up to the top parent.
            ILogicalModel currentModel = modelItem.LogicalParent;
            while (currentModel != null)
            {
                yield return currentModel;
                currentModel = currentModel.LogicalParent;
            }
        }

        /// <summary>
        /// Intended to return the common ancestor of two model items;
        /// currently always returns null.
        /// </summary>
        /// <param name="thisItem">the first model item</param>
        /// <param name="thatItem">the second model item</param>
        /// <returns>Always null.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "thisItem", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "thatItem", Justification = "TODO")]
        public static ILogicalModel GetCommonAncestor(this ILogicalModel thisItem, ILogicalModel thatItem)
        {
            // This always returns null, whatever the arguments.
            return null;
        }

        /// <summary>
        /// Intended to return all of the descendant items of the model item;
        /// currently always returns null.
        /// </summary>
        /// <param name="modelItem">the model item to expand.</param>
        /// <param name="descend">The function to determine whether to recurse to this item's children.</param>
        /// <returns>Always null.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "descend", Justification = "TODO")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "modelItem", Justification = "TODO")]
        public static IEnumerable<ILogicalModel> GetDescendents(this ILogicalModel modelItem, System.Predicate<ILogicalModel> descend)
        {
            // This returns null, not an empty sequence, so callers cannot enumerate the result.
            return null;
        }

    }
}
