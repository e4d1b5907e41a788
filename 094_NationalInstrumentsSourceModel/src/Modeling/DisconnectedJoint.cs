using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Struct for a WireJoint and a WireableTerminal.
    /// </summary>
    public struct DisconnectedJoint
    {
        private WireJoint _joint;
        private WireableTerminal _terminal;

        /// <summary>
        /// Initializes a new instance of the <see cref="DisconnectedJoint"/> struct.
        /// </summary>
        /// <param name="joint">The joint.</param>
        /// <param name="terminal">The terminal.</param>
        public DisconnectedJoint(WireJoint joint, WireableTerminal terminal)
        {
            _joint = joint;
            _terminal = terminal;
        }

        /// <summary>
        /// Gets the joint.
        /// </summary>
        public WireJoint Joint
        {
            get { return _joint; }
        }

        /// <summary>
        /// Gets the terminal.
        /// </summary>
        public WireableTerminal Terminal
        {
            get { return _terminal; }
        }

        /// <summary>
        /// Determines whether two objects are equal.
        /// </summary>
        /// <param name="obj">Object to compare this to.</param>
        /// <returns>True if they are equal; false if not.</returns>
        public override bool Equals(object obj)
        {
            if (obj is DisconnectedJoint)
            {
                DisconnectedJoint dis = (DisconnectedJoint)obj;
                // The pair is equal only when both the joint and the terminal compare equal with
                // ==.
                return _joint == dis._joint
                    && _terminal == dis._terminal;
            }

            // Any other type compares unequal through ValueType.Equals.
            return base.Equals(obj);
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        /// <returns>What the object's GetHashCode() would return</returns>
        public override int GetHashCode()
        {
            // The low 16 bits of each hash are packed into one int. Example: joint hash 0x12345678
            // and terminal hash 0x0000ABCD give 0x5678ABCD. Shifts never raise overflow.
            return ((_joint.GetHashCode() & 0xFFFF) << 16)
                | (_terminal.GetHashCode() & 0xFFFF);
        }

        /// <summary>
        /// Compares two instances of DisconnectedWires.
        /// </summary>
        /// <param name="lhs">The left hand side of the comparison.</param>
        /// <param name="rhs">The right hand side of the comparison.</param>
        /// <returns>Results of comparison.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator ==(DisconnectedJoint lhs, DisconnectedJoint rhs)
        {
            // The operators call Equals(object), boxing the right-hand value.
            return lhs.Equals((object)rhs);
        }

        /// <summary>
        /// Compares two instances of DisconnectedWires.
        /// </summary>
        /// <param name="lhs">The left hand side of the comparison.</param>
        /// <param name="rhs">The right hand side of the comparison.</param>
        /// <returns>Results of comparison.</returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "rhs", Justification = "TODO")]
        public static bool operator !=(DisconnectedJoint lhs, DisconnectedJoint rhs)
        {
            return !lhs.Equals((object)rhs);
        }
    }
}
