using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Helper methods for property nodes.
    /// </summary>
    public static class PropertyNodeInterfaceHelpers
    {
        /// <summary>
        /// Given a PropertyNode, computes the action based on the property items FieldAccessPolicy.
        /// </summary>
        /// <param name="node">Node being operated on.</param>
        /// <returns>
        /// <b>FieldAccessPolicy.Read</b>
        /// if all of the IPropertyItems are of this FieldAccessPolicy or of FieldAccessPolicy.Read.
        /// </returns>
        /// <returns>
        /// <b>FieldAccessPolicy.Write</b>
        /// if any of the IPropertyItems are of this FieldAccessPolicy.
        /// </returns>
        /// <returns>
        /// <b>FieldAccessPolicy.ReadWrite</b>
        /// is any of the IPropertyItems are FieldAccessPolicy.ReadWrite, or if the mix of
        /// FieldAccessPolicy.Read and FieldAccessPolicy.Write are found in the property items.
        /// </returns>
        public static NIFieldAccessPolicies ComputeAction(this IPropertyNode node)
        {
            // Throws on a null node before the property items are read.
            Verifier.VerifyArgumentIsNotNull(node, "node");

            // With no property items every access flag is set, so an empty node is treated as
            // supporting read, write and read-write.
            NIFieldAccessPolicies action = NIFieldAccessPolicies.Read | NIFieldAccessPolicies.Write | NIFieldAccessPolicies.ReadWrite;

            if (node.PropertyItems.Any())
            {
                // Starts from None and ORs each item's flags, so a Read item plus a Write item
                // gives Read|Write.
                action = NIFieldAccessPolicies.None;

                foreach (var item in node.PropertyItems)
                {
                    action |= item.Action;
                }
            }

            return action;
        }

        /// <summary>
        /// Helper function for determining Property item Direction from FieldAccessPolicy.
        /// </summary>
        /// <param name="action">The FieldAccessPolicy to convert to Dfir.Direction</param>
        /// <returns>The Dfir.Direction associated with the action.</returns>
        public static Direction GetPropertyItemDirectionFromAction(this NIFieldAccessPolicies action)
        {
            // Only the three single values map; a combined value such as Read|Write from
            // ComputeAction, or None, throws.
            switch (action)
            {
                case NIFieldAccessPolicies.Write:
                    // A written property takes data in, so its terminal is an input; read and
                    // read-write terminals are outputs.
                    return Direction.Input;

                case NIFieldAccessPolicies.Read:
                case NIFieldAccessPolicies.ReadWrite:
                    return Direction.Output;
                    
                default:
                    throw new InvalidOperationException("Invalid FieldAccessPolicy");
            }
        }

        /// <summary>
        /// Checks whether all the fields of the property node returned by the IPropertyNode interface
        /// are functionally equivalent.
        /// </summary>
        /// <remarks>
        /// Citing what's said in the doc of <see cref="Node.FunctionallyEquals"/>, functionally equivalent nodes
        /// sometimes reference distinct objects, but these objects must behave the same as far as the block diagram
        /// is concerned. Functionally equivalence is more constraining than non-functional equivalence (i.e.,
        /// "plain" structurally equivalence).
        /// </remarks>
        public static bool PropertyNodeInterfaceFieldsFunctionallyEquivalent(this IPropertyNode left, IPropertyNode right)
        {
            if (left == right)
            {
                return true;
            }

            if (left == null || right == null)
            {
                return false;
            }

            // Instance is compared with Equals, so a null Instance on the left throws.
            if (!left.Instance.Equals(right.Instance))
            {
                return false;
            }

            if (left.IsPlaceholder != right.IsPlaceholder)
            {
                return false;
            }

            // Counts must match before zipping, since Zip pairs items only up to the shorter list.
            if (left.PropertyItems.Count != right.PropertyItems.Count)
            {
                return false;
            }

            if (left.PullInstanceTypeFromConnectedTerminal != right.PullInstanceTypeFromConnectedTerminal)
            {
                return false;
            }

            if (left.HasErrorTerminals != right.HasErrorTerminals)
            {
                return false;
            }

            if (left.HasSubItemTerminal != right.HasSubItemTerminal)
            {
                return false;
            }

            // Items are compared pairwise by position, so the same items in a different order are
            // not equivalent.
            return EnumerableHelper.Zip(left.PropertyItems, right.PropertyItems)
                                   .All(pair => pair.Key.IsFunctionallyEquivalentTo(pair.Value));
        }

        /// <summary>
        /// Gets the offset in the terminal list at which the property item terminals
        /// begin.
        /// </summary>
        /// <param name="node">The IPropertyNode instance.</param>
        /// <returns>The offset</returns>
        public static int PropertyItemsTerminalOffset(this IPropertyNode node)
        {
            // Throws on a null node.
            Verifier.VerifyArgumentIsNotNull(node, nameof(node));

            // Order here mirrors terminal layout: instance in, instance out, sub-item, then error
            // in and out; e.g. instance in plus errors gives an offset of 3.
            int offset = 0;

            if (node.HasInstanceInTerminal)
            {
                offset++;
            }

            if (node.HasInstanceOutTerminal)
            {
                offset++;
            }

            if (node.HasSubItemTerminal)
            {
                offset++;
            }

            if (node.HasErrorTerminals)
            {
                // Error terminals come in an in and out pair.
                offset += 2;
            }

            return offset;
        }
    }
}
