using System;
using NationalInstruments.Core;

namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// A value type representing a pending location that a node is awaiting.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{IsInvalid ? \"(Invalid)\" : ToString()}")]
    public struct PendingNodePosition : IEquatable<PendingNodePosition>
    {
        /// <summary>
        /// Represents an invalid pending node position.
        /// </summary>
        public static readonly PendingNodePosition Invalid = new PendingNodePosition(ContentId.EmptyId, PositionRange.Invalid);

        /// <summary>
        /// Initializes a new instance of the <see cref="PendingNodePosition"/> value type.
        /// </summary>
        /// <param name="nodeId">The desired <see cref="NodeId"/>.</param>
        /// <param name="range">The desired <see cref="TextRange"/>.</param>
        public PendingNodePosition(ContentId nodeId, PositionRange range) : this()
        {
            // Chaining to this() zero-initializes the struct first, which older C# compilers
            // require before assigning auto-properties in a struct constructor.
            NodeId = nodeId;
            TextRange = range;
        }

        /// <summary>
        /// The node for which this pending node position corresponds.
        /// </summary>
        public ContentId NodeId { get; }

        /// <summary>
        /// The text range of the pending node position.
        /// </summary>
        public PositionRange TextRange { get; }

        /// <summary>
        /// Gets a value indicating whether or not this pending node position is invalid.
        /// </summary>
        public bool IsInvalid => this == Invalid;

        #region Operators

        /// <summary>
        /// Tests equality between this pending node position and the specified value.
        /// </summary>
        /// <param name="left">The <see cref="PendingNodePosition"/> constant on the left of the operation.</param>
        /// <param name="right">The <see cref="PendingNodePosition"/> constant on the right of the operation.</param>
        /// <returns>A boolean result.</returns>
        public static bool operator ==(PendingNodePosition left, PendingNodePosition right)
        {
            // Both parts must match. A position is invalid only when it equals Invalid in both, so
            // EmptyId with a valid range is not invalid.
            return left.NodeId == right.NodeId && left.TextRange == right.TextRange;
        }

        /// <summary>
        /// Tests inequality between this pending node position and the specified value.
        /// </summary>
        /// <param name="left">The <see cref="PendingNodePosition"/> constant on the left of the operation.</param>
        /// <param name="right">The <see cref="PendingNodePosition"/> constant on the right of the operation.</param>
        /// <returns>A boolean result.</returns>
        public static bool operator !=(PendingNodePosition left, PendingNodePosition right)
        {
            return !(left == right);
        }

        #endregion

        #region Equality

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <param name="other">
        /// An object to compare with this object.
        /// </param>
        /// <returns>
        /// true if the current object is equal to the other parameter; otherwise, false.
        /// </returns>
        public bool Equals(PendingNodePosition other)
        {
            // Equals defers to ==, so Equals, == and GetHashCode all agree on the same two parts.
            return this == other;
        }

        /// <summary>
        /// Overrides <see cref="ValueType.Equals(Object)"/>.
        /// </summary>
        /// <param name="obj">The object to compare to this instance.</param>
        /// <returns><see langword="true"/> if obj has the same value as this instance; otherwise, <see langword="false"/>.</returns>
        public override bool Equals(object obj)
        {
            // A null, or a boxed value of any other type, returns false.
            return obj is PendingNodePosition && this == (PendingNodePosition)obj;
        }

        /// <summary>
        /// Overrides <see cref="ValueType.GetHashCode"/>.
        /// </summary>
        /// <returns>The hash code for this instance.</returns>
        public override int GetHashCode()
        {
            // Computes (629 + hash(TextRange)) * 37 + hash(NodeId), where 629 is 17 * 37. It wraps
            // on overflow in the default unchecked context. Equal positions hash equally because
            // both parts feed ==.
            return ((17 * 37) + TextRange.GetHashCode()) * 37 + NodeId.GetHashCode();
        }

        #endregion

        #region ToString / FromString

        /// <summary>
        /// Returns the string representation of the current PendingNodePosition in
        /// NodeId#range format. 
        /// </summary>
        /// <returns>The string representation of the current PendingNodePosition.</returns>
        public override string ToString()
        {
            // Produces NodeId.ToParsableString(), then '#', then TextRange's text. FromString
            // splits on '#', so a round trip works only while neither part contains '#' and
            // TextRange's text is what TryParse accepts with '[' and ']'.
            return NodeId.ToParsableString() + "#" + TextRange;
        }

        /// <summary>
        /// Returns the PendingNodePosition that corresponds to the input string.
        /// The string must be in the same format as that produced by ToString(),
        /// otherwise <see cref="Invalid"/> is returned.
        /// </summary>
        /// <param name="position">The string conversion to convert.</param>
        /// <returns>The PendingNodePosition that corresponds to the input string.</returns>
        public static PendingNodePosition FromString(string position)
        {
            // A null position throws from Split. A string with no '#' or with more than one '#'
            // yields Invalid.
            var values = position.Split('#');
            PositionRange range;
            ContentId id;
            // The length check runs first, so values[1] is read only when there are exactly two
            // parts. For example, "a#b#c" gives three parts and returns Invalid. The range is
            // parsed before the id, and either failure returns Invalid.
            if (values.Length != 2 ||
                !PositionRange.TryParse(values[1], '[', ']', out range) ||
                !ContentId.TryParse(values[0], out id))
            {
                return Invalid;
            }
            return new PendingNodePosition(id, range);
        }
        #endregion
    }
}
