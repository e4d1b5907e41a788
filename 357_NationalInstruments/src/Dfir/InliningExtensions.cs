/*
 * Marks frames with a sparse boolean attribute and lets a node ask whether any frame enclosing it
 * carries that mark. Both methods use the same descriptor, so the attribute token is found on the
 * node's DfirRoot, and the check walks outward through ParentNode until it runs out of parents.
 */
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    internal static class InliningExtensions
    {
        private static readonly AttributeDescriptor _descriptor =
            new AttributeDescriptor("NI.Dfir.InlinedUserDefinedClassMethod", true);

        public static void MarkAsInlinedUserDefinedClassMethodFrame(this Frame frame)
        {
            frame.DfirRoot
                .GetOrCreateNamedSparseAttributeToken<bool>(_descriptor)
                .SetAttribute(frame, true);
        }

        public static bool GetWasInlinedFromUserDefinedClassMethod(this Node node)
        {
            // If no token with this descriptor exists on the root, no frame can have been marked,
            // so the method returns false without creating one.
            if (!node.DfirRoot.HasNamedBaseAttributeToken(_descriptor))
                return false;
            var dfirToken = node.DfirRoot.GetNamedSparseAttributeToken<bool>(_descriptor);
            for (var current = node.ParentNode; current != null; current = current.ParentNode)
            {
                if (current is Frame frame && dfirToken.GetAttribute(frame))
                    return true;
            }
            return false;
        }
    }
}
