/*
 * Maps a set of view elements into the coordinate space of their common ancestor, hands the
 * resulting rectangles to a caller-supplied action to rearrange, then converts each rectangle back
 * into its element's parent space and assigns it as the element's bounds. A separate check reports
 * whether a selection shares one logical owner.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Item2 is settable, so an action can replace an element's rectangle inside the list it
    /// receives.
    /// </summary>
    internal class Pair<T1, T2>
    {
        public T1 Item1 { get; set; }

        public T2 Item2 { get; set; }

        public Pair(T1 first, T2 second)
        {
            Item1 = first;
            Item2 = second;
        }
    }

    internal static class AlignDistributeHelper
    {
        internal static void TransformToCommonAncestorAndExecuteAction(IEnumerable<IViewElement> viewElementsExcludingWires, Action<List<Pair<IViewElement, SMRect>>> alignAction)
        {
            IViewElement commonAncestor = viewElementsExcludingWires.GetCommonAncestor();

            // Each element's own extent, from (0,0) to (Width,Height), is expressed in ancestor
            // coordinates so every rectangle shares one frame.
            List<Pair<IViewElement, SMRect>> list = viewElementsExcludingWires.Select(x => new Pair<IViewElement, SMRect>(x, x.TransformRect(new SMRect(0, 0, x.Width, x.Height), commonAncestor))).ToList();

            alignAction(list);

            // Only rectangles still in the list after the action are written back.
            list.ForEach(x => x.Item1.Bounds = commonAncestor.TransformRect(x.Item2, x.Item1.GetParent()));
        }

        internal static bool SelectionHasSameParent(IEnumerable<IViewElement> selection)
        {
            Element parent = null;

            if (selection.Any())
            {
                parent = selection.First().LogicalModel.Owner;
                return selection.All(x => x.LogicalModel.Owner == parent);
            }

            // An empty selection yields false, not true.
            return false;
        }
    }
}
