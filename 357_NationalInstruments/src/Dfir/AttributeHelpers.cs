/*
 * Takes every named attribute value that the node's current DFIR root holds for the node and for
 * each terminal it owns, clearing each one from the old root's tokens. The result is a
 * DisposeAction wrapping a callback that writes those saved values into tokens with the same
 * descriptor on whatever root the node has by then.
 */
using System;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    internal static class AttributeHelpers
    {
        internal static IDisposable PerformNodeAndTerminalAttributeReparentingForDfirRootChange(Node node)
        {
            // A node with no root has no attribute dictionary to read, so nothing is captured.
            if (node.DfirRoot == null)
            {
                return DisposeAction.DisabledInstance;
            }

            // Each token returns null when it has no storage for the item, and those nulls are
            // filtered out, so the array holds only values that really move.
            var attributes = node.DfirRoot.AttributeDictionary.AllNamedAttributes();
            var reparentAttributeCallbacks =
                attributes.Select(a => a.RemoveAttributeAndGetCallbackToReparentOnNewDfirRoot(node))
                    .Concat(
                        node.OwnedTerminals.SelectMany(
                            terminal => attributes.Select(
                                a => a.RemoveAttributeAndGetCallbackToReparentOnNewDfirRoot(terminal))))
                    .Where(callback => callback != null)
                    .ToArray();

            // The first argument is false when nothing was captured.
            return new DisposeAction(
                reparentAttributeCallbacks.Any(),
                () =>
                {
                    // If the node ends with no root, the saved values are dropped.
                    if (node.DfirRoot != null)
                    {
                        foreach (var callback in reparentAttributeCallbacks)
                        {
                            callback();
                        }
                    }
                });
        }
    }
}
