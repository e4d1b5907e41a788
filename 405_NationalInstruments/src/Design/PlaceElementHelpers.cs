using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (declared in no part): the placement of a palette item at a position of a designer, which part 318's
    // panel edit control (a free label where the user double-clicked) and part 309's comment view model call, and the
    // merge of a merge script at a position, which the placement tool's drop also uses.

    /// <summary>Places palette items in a designer.</summary>
    public static class PlaceElementHelpers
    {
        /// <summary>
        /// Places the item of a palette at a position of a designer, in one user transaction: the item's merge script
        /// (its palette element's target) is merged into the element under the position that takes merges (else the
        /// designer's root), and each element added is moved to the position, in its owner's coordinates.
        /// </summary>
        /// <param name="host">The composition host that parses the merge script.</param>
        /// <param name="paletteElementIdentifier">The unique id (or element id) of the palette item.</param>
        /// <param name="paletteIdentifier">The identifier of the palette.</param>
        /// <param name="position">Where to place it.</param>
        /// <param name="designer">The designer.</param>
        /// <param name="document">The document edited.</param>
        /// <returns>The elements added; none when the palette has no such item or nothing took it.</returns>
        public static IEnumerable<Element> PlaceElementAtPosition(this ICompositionHost host, string paletteElementIdentifier, string paletteIdentifier,
            UIPosition position, DesignerEditControlViewModel designer, Document document)
        {
            var item = designer?.GetPalettes(paletteIdentifier, null)
                .Select(entry => entry.Value)
                .Where(palette => palette != null)
                .SelectMany(palette => palette.PaletteElements)
                .FirstOrDefault(element => element.UniqueId == paletteElementIdentifier || element.ElementId == paletteElementIdentifier);
            return item == null || string.IsNullOrEmpty(item.Target)
                ? Enumerable.Empty<Element>()
                : MergeAtPoint(host, item.Target, GetDesignerPoint(designer, position), designer, "Place " + paletteElementIdentifier, true);
        }

        /// <summary>Gets a position of a designer as a point of its definition's view (its panel's coordinates).</summary>
        /// <param name="designer">The designer.</param>
        /// <param name="position">The position.</param>
        /// <returns>The point.</returns>
        internal static SMPoint GetDesignerPoint(DesignerEditControlViewModel designer, UIPosition position)
        {
            return designer == null || designer.EditPanel.IsEmpty ? position.GetPosition(position.Reference) : position.GetPosition(designer.EditPanel);
        }

        /// <summary>
        /// Merges a merge script at a point of a designer's view, in one user transaction: into the element under the
        /// point that takes merges (else the designer's root), the elements added moved together so that their top left
        /// corner is at the point, in their owner's coordinates.
        /// </summary>
        /// <param name="host">The composition host that parses the merge script.</param>
        /// <param name="mergeScript">The merge script.</param>
        /// <param name="point">Where to place it.</param>
        /// <param name="designer">The designer.</param>
        /// <param name="description">The description of the transaction.</param>
        /// <param name="paletteDrop">Whether a palette's item is placed (the transaction is tagged <see cref="PaletteDropTag"/>).</param>
        /// <returns>The elements added; none when nothing took them.</returns>
        internal static IReadOnlyList<Element> MergeAtPoint(ICompositionHost host, string mergeScript, SMPoint point, DesignerEditControlViewModel designer, string description, bool paletteDrop = false)
        {
            var transactionManager = designer?.TransactionManager;
            if (transactionManager == null)
            {
                return new List<Element>();
            }
            Element target = designer.GetHitTest(point)?.ClosestSelectable?.Element;
            while (target != null && !(target is IMergeTarget))
            {
                target = target.Owner;
            }
            target = target ?? designer.RootModel;
            var offset = GetOffsetInDefinition(target);
            var added = new List<Element>();
            transactionManager.TransactUser(description, () =>
            {
                if (paletteDrop)
                {
                    transactionManager.ActiveCompositeTransaction?.AddTag(new PaletteDropTag());
                }
                var result = new MergeScriptResolver(MergeScript.FromString(mergeScript, host), host).Merge(target);
                added.AddRange(result?.ElementsAdded ?? Enumerable.Empty<Element>());
                // The elements move together (a pasted selection keeps its layout), their top left corner to the point.
                var views = added.OfType<IViewElement>().ToList();
                var left = views.Count == 0 ? 0 : views.Min(view => view.Left);
                var top = views.Count == 0 ? 0 : views.Min(view => view.Top);
                foreach (var view in views)
                {
                    view.Left = (float)(point.X - offset.X) + view.Left - left;
                    view.Top = (float)(point.Y - offset.Y) + view.Top - top;
                }
            });
            return added;
        }

        /// <summary>
        /// Moves elements of the model to a point of a designer's view, in one user transaction: into the diagram or
        /// panel under the point (else the designer's root), the first one's top left corner at the point, in its new
        /// owner's coordinates, and each other one at the same offset from the first as before.
        /// </summary>
        /// <param name="elements">The elements (view elements; others are left where they are).</param>
        /// <param name="point">Where to place the first.</param>
        /// <param name="designer">The designer.</param>
        /// <returns>The elements moved; null when nothing took them.</returns>
        internal static IReadOnlyList<Element> ReparentAtPoint(IReadOnlyList<Element> elements, SMPoint point, DesignerEditControlViewModel designer)
        {
            var views = (elements ?? new Element[0]).OfType<IViewElement>().ToList();
            var transactionManager = designer?.TransactionManager;
            if (views.Count == 0 || transactionManager == null)
            {
                return null;
            }
            Element target = designer.GetHitTest(point)?.ClosestSelectable?.Element;
            while (target != null && (elements.Contains(target) || !(target is Diagram || target is IViewElementParent)))
            {
                target = target.Owner;
            }
            target = target ?? designer.RootModel;
            if (!(target is Diagram || target is IViewElementParent))
            {
                return null;
            }
            var offset = GetOffsetInDefinition(target);
            var first = views[0];
            var places = views.Select(view => new SMPoint(point.X - offset.X + (view.Left - first.Left), point.Y - offset.Y + (view.Top - first.Top))).ToList();
            transactionManager.TransactUser("Place", () =>
            {
                for (int i = 0; i < views.Count; i++)
                {
                    var view = views[i];
                    if (target is Diagram diagram)
                    {
                        diagram.AddChild(view);
                    }
                    else
                    {
                        var parent = (IViewElementParent)target;
                        parent.InsertChild(parent.Children.Count(), view);
                    }
                    view.Left = (float)places[i].X;
                    view.Top = (float)places[i].Y;
                }
            });
            return views.Cast<Element>().ToList();
        }

        private static SMPoint GetOffsetInDefinition(Element element)
        {
            double x = 0, y = 0;
            for (var current = element; current != null; current = current.Owner)
            {
                if (current is IViewElement view && current.Owner != null)
                {
                    x += view.Bounds.Left;
                    y += view.Bounds.Top;
                }
            }
            return new SMPoint(x, y);
        }
    }
}
