using System;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Stores a user event reference id entry (stored in the order they appear in the VCTP id)
    /// </summary>
    public class EventRegistrationReferenceIdEntry : IEquatable<EventRegistrationReferenceIdEntry>
    {
        /// <summary>
        /// The flags defining the type of event (notify, filter, etc. from 0xC)
        /// </summary>
        public short Flags { get; set; }
        /// <summary>
        /// The LabVIEW event code
        /// </summary>
        public uint Code { get; set; }
        /// <summary>
        /// The sub type if the code carries a data parameter (data change events)
        /// </summary>
        public BaseType SubType { get; set; }
       
        /// <summary>
        /// Check if two reference id entries are equal
        /// </summary>
        /// <param name="other">Other reference id entry to compare to</param>
        /// <returns>Whether both id entries are equal</returns>
        public bool Equals(EventRegistrationReferenceIdEntry other)
        {
            // The Code of the notifier also where the data transferred need to be the same
            // In this way a user cannot connect a notifier with data of I32 and read it with
            // a tag of SGL
            return ((other != null) && 
                (Code == other.Code) &&
                (Flags == other.Flags) &&
                (SubType.GetType() == other.SubType.GetType()) &&
                (SubType.Name == other.SubType.Name));
        }

        /// <summary>
        /// Fallback equality semantics to IEquatable equals
        /// </summary>
        /// <param name="obj">Other reference id entry to compare to</param>
        /// <returns>Whether both id entries are equal</returns>
        public override bool Equals(object obj)
        {
            // A non-entry object becomes null here, and the typed Equals then returns false for
            // it.
            EventRegistrationReferenceIdEntry other = obj as EventRegistrationReferenceIdEntry;
            return Equals(other);
        }

        /// <summary>
        /// Reference id entry hash code
        /// </summary>
        /// <returns>Hash code of the reference entry type</returns>
        public override int GetHashCode()
        {
            // Code, Flags and SubType are combined with XOR, so swapping equal values between
            // fields does not change the hash. SubType must not be null.
            return Code.GetHashCode() ^ Flags.GetHashCode() ^ SubType.GetHashCode();
        }
    }
}
