using System;
using NationalInstruments.Core;
using System.Diagnostics;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// An object that stores a pending text node position and range
    /// </summary>
    [DebuggerDisplay("{IsInvalid ? \"(Invalid)\" : ToString()}")]
    public struct PendingNodePosition : IEquatable<PendingNodePosition>
    {
        /// <summary>
        /// Gets an invalid pending node position.
        /// </summary>
        public static readonly PendingNodePosition Invalid =
            new PendingNodePosition(ContentId.EmptyId,PositionRange.Invalid);

        /// <summary>
        /// Constructor for the PendingNodePosition class 
        /// </summary>
        /// <param name="nodeId">Id of the node</param>
        /// <param name="range"> individual PositionRange</param>
        public PendingNodePosition(ContentId nodeId, PositionRange range) : this()
        {
            // Invalid pairs ContentId.EmptyId with PositionRange.Invalid. Both parts must match
            // for IsInvalid to be true.
            NodeId = nodeId;
            TextRange = range;
        }

        /// <summary>
        /// Id of the node the position belongs to
        /// </summary>
        public ContentId NodeId
        {
            get;
        }

        /// <summary>
        /// Text range that defines the individual segment
        /// </summary>
        public PositionRange TextRange
        {
            get;
        }

        /// <summary>
        /// Determines if instance is invalid
        /// </summary>
        public bool IsInvalid
        {
            // A position with a real node id and an invalid range is not reported as invalid.
            get { return this == Invalid; }
        }

        /// <summary>
        /// Checks if two object values are the same
        /// </summary>
        /// <param name="left">The first object</param>
        /// <param name="right">The second object</param> 
        /// <returns>True if both objects represent the same position, Node id and Line range</returns>
        public static bool operator ==(PendingNodePosition left, PendingNodePosition right)
        {
            // Equality compares only the node id and the text range. Equals and GetHashCode both
            // build on this operator.
            return left.NodeId == right.NodeId &&
                left.TextRange == right.TextRange;
        }

        /// <summary>
        /// Checks if two object values are different
        /// </summary>
        /// <param name="left">The first object</param>
        /// <param name="right">The second object</param> 
        /// <returns>True if both objects do not represent the same position, Node id and Line range</returns>
        public static bool operator !=(PendingNodePosition left, PendingNodePosition right)
        {
            return !(left == right);
        }

        /// <summary>
        /// The object equals another object given the same parameters
        /// </summary>
        /// <param name="other">The other node position</param>
        /// <returns>True if the objects are the same</returns>
        public bool Equals(PendingNodePosition other)
        {
            return this == other;
        }

        /// <summary>
        /// The object equals another object given the same parameters
        /// </summary>
        /// <param name="obj">The other node position </param>
        /// <returns>True if the objects are the same</returns>
        public override bool Equals(object obj)
        {
            // An object of any other type, or null, compares as not equal.
            return obj is PendingNodePosition && this == (PendingNodePosition)obj;
        }

        /// <summary>
        /// A hash function for the pending node
        /// </summary>
        /// <returns>Hash of all the object values</returns>
        public override int GetHashCode()
        {
            //  hash code based on the approach from http://stackoverflow.com/questions/263400/what-is-the-best-algorithm-for-overriding-gethashcode"
            return (17 * 37 + TextRange.GetHashCode()) * 37 + NodeId.GetHashCode();
        }

        /// <summary>
        /// Gets the string to represent the position.
        /// </summary>
        /// <returns>The string representation</returns>
        public override string ToString()
        {
            // The format is the node id's parsable string, then "#", then the range. FromString
            // splits on the same separator.
            return string.Concat(NodeId.ToParsableString(), "#", TextRange);
        }

        /// <summary>
        /// Converts the string to a <see cref="PendingNodePosition"/>
        /// </summary>
        /// <param name="position">The position string to parse</param>
        /// <returns>The parsed position</returns>
        public static PendingNodePosition FromString(string position)
        {
            const char separator = '#';

            // Position must not be null, because Split is called on it directly.
            string[] tokens = position.Split(separator);
            // Anything other than exactly two parts gives Invalid, so a "#" inside either part
            // cannot be parsed back.
            if (tokens.Length != 2)
            {
                return Invalid;
            }

            // The range part must be enclosed in '[' and ']'. Parse failures return Invalid
            // instead of throwing, and the range is checked before the node id.
            if (!PositionRange.TryParse(tokens[1], '[', ']', out var range))
            {
                return Invalid;
            }

            if (!ContentId.TryParse(tokens[0], out var nodeId))
            {
                return Invalid;
            }

            return new PendingNodePosition(nodeId, range);
        }
    }
}
