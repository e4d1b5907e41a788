using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// This class provides methods for creating an <see cref="OrderConnection"/>. An <see cref="OrderConnection"/> exists between two <see cref="Node"/>s to 
    /// insure that one completes before another.
    /// </summary>
    public class OrderConnection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrderConnection"/> class.
        /// </summary>
        /// <param name="upstreamNode">The upstream node.</param>
        /// <param name="downstreamNode">The downstream node.</param>
        /// <exception cref="ArgumentNullException">Thrown if either parameter is <see langword="null"/>.</exception>
        public OrderConnection(Node upstreamNode, Node downstreamNode)
        {
            // The argument names passed for errors are "source" and "sink", not the parameter
            // names.
            Verifier.VerifyArgumentIsNotNull(upstreamNode, "source");
            Verifier.VerifyArgumentIsNotNull(downstreamNode, "sink");
            UpstreamNode = upstreamNode;
            DownstreamNode = downstreamNode;
        }
    
        /// <summary>
        /// Gets the upstream node.
        /// </summary>
        /// <value>
        /// The upstream node.
        /// </value>
        public Node UpstreamNode
        {
            // The setters are private and used only in the constructor, so the value is fixed
            // after construction, which keeps the hash code stable while the object is in a
            // HashSet.
            get;
            private set;
        }

        /// <summary>
        /// Gets the downstream node.
        /// </summary>
        /// <value>
        /// The downstream node.
        /// </value>
        public Node DownstreamNode
        {
            get;
            private set;
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>
        /// Result of the operator.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(OrderConnection lhs, OrderConnection rhs)
        {
            // Handles null on the left without calling Equals; two nulls are equal, and one null
            // against a non-null is not.
            if (object.ReferenceEquals(lhs, null))
            {
                if (object.ReferenceEquals(rhs, null))
                {
                    return true;
                }
                return false;
            }
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>
        /// Result of the operator.
        /// </returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(OrderConnection lhs, OrderConnection rhs)
        {
            // Defined through == so the two operators cannot disagree.
            return !(lhs == rhs);
        }

        /// <summary>
        /// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Values of other types give false through the cast rather than throwing.
            OrderConnection rhs = obj as OrderConnection;
            if (object.ReferenceEquals(rhs, null))
            {
                return false;
            }
            return Equals(rhs);
        
        }

        /// <summary>
        /// Determines whether the specified <see cref="OrderConnection" /> is equal to the current <see cref="OrderConnection" />.
        /// </summary>
        /// <param name="other">The <see cref="OrderConnection" /> to compare with the current <see cref="OrderConnection" />.</param>
        /// <returns>
        /// true if the specified <see cref="OrderConnection" /> is equal to the current <see cref="OrderConnection" />; otherwise, false.
        /// </returns>
        public bool Equals(OrderConnection other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            // Equality is by node identity and direction: (A, B) differs from (B, A) even though
            // both pair the same nodes.
            return (object.ReferenceEquals(UpstreamNode, other.UpstreamNode) && object.ReferenceEquals(DownstreamNode, other.DownstreamNode));
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table. 
        /// </returns>
        public override int GetHashCode()
        {
            // XOR is symmetric, so (A, B) and (B, A) hash alike and share a bucket; that is
            // allowed because Equals still tells them apart. A self link (A, A) always hashes to
            // 0.
            return UpstreamNode.GetHashCode() ^ DownstreamNode.GetHashCode();
        }
    
    }
}
