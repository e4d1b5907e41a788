using System;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Event registration refnum entry
    /// </summary>
    public class EventRegistrationRefnumIDEntry : IEquatable<EventRegistrationRefnumIDEntry>
    {
        /// <summary>
        /// Flags for this entry
        /// </summary>
        public short Flags { get; set; }

        /// <summary>
        /// Code representing this entry
        /// </summary>
        public uint Code { get; set; }

        /// <summary>
        /// Sub-type of this entry
        /// </summary>
        public BaseType SubType { get; set; }

        /// <summary>
        /// <see cref="IEquatable{T}"/>
        /// </summary>
        public bool Equals(EventRegistrationRefnumIDEntry other)
        {
            // SubType is dereferenced below without a check, so entries are expected to always
            // have a SubType set.
            if (other == null)
            {
                return false;
            }
            // Two entries are equal only when the sub-types have the same runtime class and the
            // same name, not when they are the same object.
            return Code == other.Code
                && Flags == other.Flags
                && SubType.GetType() == other.SubType.GetType()
                && SubType.Name == other.SubType.Name;
        }

        /// <inheritdoc cref="object"/>
        public override bool Equals(object obj)
        {
            var other = obj as EventRegistrationRefnumIDEntry;
            return Equals(other);
        }

        /// <inheritdoc cref="object"/>
        public override int GetHashCode()
        {
            // The hash uses SubType's own hash while Equals compares only its class and name, so
            // equal entries with different SubType objects can hash differently unless BaseType
            // hashes by those fields.
            return Code.GetHashCode() ^ Flags.GetHashCode() ^ SubType.GetHashCode();
        }
    }

    /// <summary>
    /// Event registration refnum ID
    /// </summary>
    public class EventRegistrationRefnumID : RefnumID
    {
        /// <summary>
        /// The list is created once and exposed by reference, so callers fill it in place rather
        /// than replacing it.
        /// </summary>
        private List<EventRegistrationRefnumIDEntry> entries = new List<EventRegistrationRefnumIDEntry>();

        /// <summary>
        /// Entries for this ID
        /// </summary>
        public List<EventRegistrationRefnumIDEntry> Entries => entries;
    }

    /// <summary>
    /// Represents the event registration refnum data type.
    /// </summary>
    public class EventRegistrationRefnumType : RefnumType
    {
        /// <summary>
        /// The list of entries present in this type
        /// </summary>
        public List<EventRegistrationRefnumIDEntry> Entries => (Identifier as EventRegistrationRefnumID).Entries;

        /// <summary>
        /// Accepts a visitor
        /// </summary>
        public override void AcceptVisitor(Restricted.LabVIEW.Conversion.Classic.Types.IBaseTypeVisitor visitor)
        {
            visitor.VisitEventRegistrationRefnumType(this);
        }

        /// <summary>
        /// Accepts a visitor
        /// </summary>
        public override T AcceptVisitor<T>(Restricted.LabVIEW.Conversion.Classic.Types.IBaseTypeVisitor<T> visitor)
        {
            return visitor.VisitEventRegistrationRefnumType(this);
        }
    }
}
