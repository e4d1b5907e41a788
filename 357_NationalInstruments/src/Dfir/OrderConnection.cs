#pragma warning disable SA1201

using System;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A per order node <see cref="Connection"/>. Represents a directed partial order relationship between a pair
    /// of nodes.
    /// </summary>
    public sealed class OrderConnection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderConnection"/> class.
        /// </summary>
        /// <param name="upstreamNode">The start node.</param>
        /// <param name="downstreamNode">The end node.</param>
        public OrderConnection(Node upstreamNode, Node downstreamNode)
        {
            Verifier.VerifyArgumentIsNotNull(upstreamNode, "upstreamNode");
            Verifier.VerifyArgumentIsNotNull(downstreamNode, "downstreamNode");
            
            UpstreamNode = upstreamNode;
            DownstreamNode = downstreamNode;
        }

        /// <summary>
        /// Gets the upstream node.
        /// </summary>
        public Node UpstreamNode { get; private set; }

        /// <summary>
        /// Gets the downstream node.
        /// </summary>
        public Node DownstreamNode { get; private set; }

        /// <summary>
        /// Implements the == operator.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>The result of the == operator.</returns>
        public static bool operator ==(OrderConnection left, OrderConnection right)
        {
            // ReferenceEquals is needed here because using == on the operands would call this
            // operator again.
            if (ReferenceEquals(left, null))
            {
                if (ReferenceEquals(right, null))
                {
                    return true;
                }

                return false;
            }

            // Equals(OrderConnection) handles a null right operand by returning false.
            return left.Equals(right);
        }

        /// <summary>
        /// Implements the != operator.
        /// </summary>
        /// <param name="left">The left operand.</param>
        /// <param name="right">The right operand.</param>
        /// <returns>The result of the != operator.</returns>
        public static bool operator !=(OrderConnection left, OrderConnection right)
        {
            return !(left == right);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var orderConnection = obj as OrderConnection;
            if (ReferenceEquals(orderConnection, null))
            {
                return false;
            }

            return Equals(orderConnection);
        }

        /// <summary>
        /// Returns a value indicating whether the other OrderConnection is equal to this one.
        /// </summary>
        /// <param name="other">The other OrderConnection.</param>
        /// <returns>A value indicating whether the other OrderConnection is equal to this one.</returns>
        public bool Equals(OrderConnection other)
        {
            // Both operands have the static type OrderConnection, so this calls the overloaded
            // operator, which stops at the ReferenceEquals checks.
            if (other == null)
            {
                return false;
            }

            // Equality depends on direction: A to B and B to A are different connections.
            return UpstreamNode == other.UpstreamNode && DownstreamNode == other.DownstreamNode;
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // XOR does not depend on order, so A to B and B to A hash the same; they still compare
            // unequal, and only their buckets collide.
            return UpstreamNode.GetHashCode() ^ DownstreamNode.GetHashCode();
        }
    }
}
