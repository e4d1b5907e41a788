using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    ///  Associates a <see cref="DfirElement"/> with none or more <see cref="DfirMessage"/>s
    /// </summary>
    public struct DfirElementAndMessages : IEquatable<DfirElementAndMessages>
    {
        private readonly DfirElement _dfirElement;
        /// <summary>
        /// The sequence is kept as given, not copied, so Equals and GetHashCode enumerate it each
        /// time and see later changes to the source.
        /// </summary>
        private readonly IEnumerable<DfirMessage> _dfirMessages;

        /// <summary>
        ///  Constructs an instance of <see cref="DfirElementAndMessages"/>
        /// </summary> 
        /// <param name="element">The <see cref="DfirElement"/> in question.</param>
        /// <param name="messages">The collection of <see cref="DfirMessage"/>s.</param>
        /// <exception cref="ArgumentNullException">If the given argument is null.</exception>
        public DfirElementAndMessages(DfirElement element, IEnumerable<DfirMessage> messages)
        {
            Verifier.VerifyArgumentIsNotNull(element, "element");
            Verifier.VerifyArgumentIsNotNull(messages, "messages");

            _dfirElement = element;
            _dfirMessages = messages;
        }

        /// <summary>
        /// Gets the <see cref="DfirElement"/> in question.
        /// </summary>
        public DfirElement DfirElement { get { return _dfirElement; } }
        
        /// <summary>
        /// Gets the collection of the <see cref="DfirMessage"/>. This collection will be empty
        /// if the <see cref="DfirElement"/> had no errors or warnings. 
        /// </summary>
        public IEnumerable<DfirMessage> DfirMessages { get { return _dfirMessages; } }

        /// <summary>
        /// Checks the given <see cref="DfirElementAndMessages"/> for equality.
        /// </summary>
        public bool Equals(DfirElementAndMessages other)
        {
            // A default struct has a null element, and this call then throws.
            if (!_dfirElement.Equals(other._dfirElement))
            {
                return false;
            }

            // The empty check comes first, so two elements with no messages compare equal without
            // building sets.
            var thisIsEmpty = !_dfirMessages.Any();
            var otherIsEmpty = !other._dfirMessages.Any();
            if (thisIsEmpty != otherIsEmpty)
            {
                return false;
            }
            else if (thisIsEmpty)
            {
                return true;
            }

            // Set comparison ignores order and duplicates: messages [a, a, b] equal [b, a].
            var thisSet = _dfirMessages.ToHashSet();
            var otherSet = other._dfirMessages.ToHashSet();
            return thisSet.SetEquals(otherSet);
        }

        /// <summary>
        /// Indicates whether this instance is equal to the given instance.
        /// </summary>
        /// <param name="obj">Object to compare against.</param>
        /// <returns>true if the instances are the same, false otherwise. </returns> 
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is DfirElementAndMessages && Equals((DfirElementAndMessages)obj);
        }

        /// <summary>
        /// Generates a hash code for this instance.
        /// </summary>
        /// <returns>An integer hash code for this instance.</returns> 
        public override int GetHashCode()
        {
            var hashCode = 0;
            // XOR over distinct messages ignores order and duplicates, matching the set-based
            // Equals, so [a, a] hashes like [a].
            _dfirMessages.Distinct().ForEach(m => hashCode ^= m.GetHashCode());
            // Messages are mixed with the element hash, e.g. messages hash 5 and element 7 give
            // (5*397)^7.
            hashCode = (hashCode * 397) ^ _dfirElement.GetHashCode();
            return hashCode;
        }

        /// <summary>
        /// Checks the given instances for equality.
        /// </summary>
        /// <param name="left">x value</param>
        /// <param name="right">y value</param> 
        /// <returns>True if values are equivalent, false otherwise.</returns> 
        public static bool operator ==(DfirElementAndMessages left, DfirElementAndMessages right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Checks to see if the instances are not the same.
        /// </summary>
        /// <param name="left">x value</param>
        /// <param name="right">y value</param> 
        /// <returns>True values are not equivalent, false otherwise.</returns> 
        public static bool operator !=(DfirElementAndMessages left, DfirElementAndMessages right)
        {
            return !left.Equals(right);
        }
    }
}
