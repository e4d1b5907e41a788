using System.Collections.Generic;
using System.Linq;

// Written new: the tag the context palette windows put on the transaction of a drop, and the handling of border nodes
// whose bounds a transaction changed, which each structure type's rule runs for its own border nodes (351's loop,
// sequence, stacked, event and in-place element structure rules; the older generation's 094 CoreBatchRule is its form).
namespace NationalInstruments.SourceModel
{
    public partial class CoreBatchRule
    {
        /// <summary>The name of the tag that keeps the border nodes of a transaction's elements from being deleted
        /// automatically while the elements are placed.</summary>
        public const string DoNotAutoDeleteBorderNodesTag = "NI.PF.DoNotAutoDeleteBorderNodes";

        /// <summary>
        /// Gets whether the view rules leave a view element's bounds alone: it is built into a structure (or stands on
        /// one) that says its bounds aren't handled (<see cref="IStructureBuiltIn.DoHandleViewElement"/>).
        /// </summary>
        /// <param name="element">The view element (or model element).</param>
        /// <returns>Whether its bounds are left alone.</returns>
        public static bool SkipHandleViewElement(object element)
        {
            var builtIn = element as IStructureBuiltIn;
            if (builtIn == null)
            {
                var modelElement = element as Element ?? (element as IViewElement)?.LogicalModel;
                builtIn = modelElement?.Owner as IStructureBuiltIn;
            }
            return builtIn != null && !builtIn.DoHandleViewElement;
        }

        /// <summary>
        /// Places again each border node on a structure of type <typeparamref name="T"/> whose bounds changed: its
        /// structure's guide keeps it on an allowed side of the border and its terminals are laid out again
        /// (<see cref="BorderNode.EnsureView"/>).
        /// </summary>
        /// <typeparam name="T">The structure type.</typeparam>
        /// <param name="boundsChanges">The bounds changes of the transaction's border nodes.</param>
        public static void HandleBorderNodeChanges<T>(IEnumerable<BoundsChange<BorderNode>> boundsChanges)
            where T : Structure
        {
            foreach (var change in boundsChanges.Where(c => c.TargetElement.Structure is T).ToList())
            {
                change.TargetElement.EnsureView(EnsureViewHints.Bounds);
            }
        }

        /// <summary>Places again each border node on a structure of type <typeparamref name="T"/> whose bounds the rule's transaction changed.</summary>
        /// <typeparam name="T">The structure type.</typeparam>
        /// <param name="context">The context of the rule.</param>
        public static void HandleBorderNodeChanges<T>(IRuleExecuteContext context)
            where T : Structure
        {
            HandleBorderNodeChanges<T>(context.MergeItems<BoundsChangeMerger<BorderNode>>());
        }
    }
}
