using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Helpers for placing arrows anchored to hardware that may sit inside nested diagrams and
    /// parts views.
    /// </summary>
    internal static class SystemHardwareArrowHelper
    {
        /// <summary>
        /// Compute the absolute coordinates for an anchored hardware on current layout
        /// </summary>
        internal static SMPoint ComputeAnchoredNodeAbsoluteCoordinates(this Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));

            var point = new SMPoint(0, 0);
            Element element = node;

            // Walks from the node up to the root diagram; the root itself contributes no offset.
            while (element is not SystemDiagramRootDiagram)
            {
                // A nested diagram's position is relative to its owner, so its offset is added to
                // the running total.
                if (element is NestedDiagram diag)
                {
                    // Stacked tree children are nested diagrams
                    // Add the left/top for correct position
                    point.X += diag.Left;
                    point.Y += diag.Top;
                }
                else if (IsNodeInPartsView((Node)element))
                {
                    // Add the left / top for correct position
                    point.X += ((Node)element).Left;
                    point.Y += ((Node)element).Top;
                }
                else
                {
                    // Replace to the left / top
                    point.X = ((Node)element).Left;
                    point.Y = ((Node)element).Top;
                }

                // Any owner that is neither a nested diagram nor a Node reaches the Node cast
                // above and throws.
                element = element.Owner;
            }

            return point;
        }

        /// <summary>
        /// Determine if the node is in parts view
        /// </summary>
        /// <param name="node"> The node is determined if is in PartsView</param>
        /// <returns> True if is in PartsView, else false </returns>
        internal static bool IsNodeInPartsView(this Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));

            // Only hardware can be in parts view; any other node returns false at once.
            if (node is not SystemHardware)
            {
                return false;
            }

            var nodes = GetSelfAndNodeAncestors(node);

            // Every hardware from the node up to the root must have InPartsView set; one ancestor
            // with it false makes the whole chain false.
            foreach (var parentNode in nodes)
            {
                if (parentNode is SystemHardware systemHardware && systemHardware.InPartsView == false)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determine whether the arrow movement will be inhibited by node.
        /// </summary>
        /// <param name="arrow"> Determines if the arrow is anchored.</param>
        /// <param name="nodes"> The node collection </param>
        /// <returns> Determines if the arrow is anchored and nested</returns>
        internal static bool IsArrowMovementInhibitedByAnyOf(SystemHardwareArrow arrow, IEnumerable<Node> nodes)
        {
            // Materialized so the Any and All checks below enumerate the anchored nodes only once.
            var anchoredNodes = nodes.Where(arrow.IsAnchoredTo).ToList();
            // With no anchored nodes this returns false, because All on an empty list would be
            // true.
            return anchoredNodes.Any() && anchoredNodes.All(IsNodeNested);
        }

        /// <summary>
        /// Determines whether the source node is nested underneath the node.
        /// </summary>
        /// <param name="node"> The node is determined whether is nested.</param>
        /// <returns> If the node is nested, returns true, else returns false.</returns>
        private static bool IsNodeNested(Node node)
        {
            // Nested means at least one other hardware is among the node's ancestors; top-level
            // hardware is not nested.
            return node is SystemHardware && GetSelfAndNodeAncestors(node).OfType<SystemHardware>().Any(n => n != node);
        }

        /// <summary>
        /// Determines whether the source document content is in same tree.
        /// </summary>
        /// <param name="content"> The document content.</param>
        /// <param name="relative"> Determines if the document content is in same tree.</param>
        /// <returns> If the content is in same tree, returns true, else returns false.</returns>
        internal static bool IsDocumentContentRelated(this ISystemDocumentContent content, ISystemDocumentContent relative)
        {
            // A null content is not verified and simply makes the result false through the failed
            // cast below.
            Verifier.VerifyArgumentIsNotNull(relative, nameof(relative));

            var element1 = content as Element;
            var element2 = relative as Element;

            // Two contents are related when their topmost Node ancestors match. Contents that are
            // not Elements are never related.
            return element1 is not null && element2 is not null && GetSelfAndNodeAncestors(element1).LastOrDefault() == GetSelfAndNodeAncestors(element2).LastOrDefault();
        }

        /// <summary>
        /// Retrieves all the ancestor nodes of this node, including this node.  This includes root nodes.
        /// </summary>
        /// <param name="element"> The instance of the source model element.</param>
        /// <returns> An IEnumerable is returned with source model elements.</returns>
        internal static IEnumerable<Node> GetSelfAndNodeAncestors(this Element element)
        {
            Verifier.VerifyArgumentIsNotNull(element, nameof(element));

            // The walk stops before the root diagram, so the root is never yielded even when the
            // node sits directly on it.
            while (!(element is SystemDiagramRootDiagram))
            {
                if (element is Node)
                {
                    yield return element as Node;
                }

                // A detached element still yields itself but stops the walk, because its owner
                // chain can no longer be followed.
                if (element.IsDetachedOrDetaching())
                {
                    break;
                }

                element = element.Owner;
            }
        }

        /// <summary>
        /// Calculate the deltaPercent when the node changes the size
        /// </summary>
        /// <param name="size"> The size of node</param>
        /// <param name="delta"> The delta of node</param>
        /// <returns> DeltaPercent of node </returns>
        internal static SMPoint GetDeltaPercent(this SMSize size, SMPoint delta)
        {
            // A zero width or height gives infinity or NaN here rather than throwing. For example,
            // a delta of (30, 10) on a 300 x 50 size gives (0.1, 0.2).
            var deltaPercentWidth = delta.X / size.Width;
            var deltaPercentHeight = delta.Y / size.Height;
            return new SMPoint(deltaPercentWidth, deltaPercentHeight);
        }
    }
}
