using NationalInstruments.Core;
using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Definition of the type used to describe programming environments
    /// </summary>
    public struct ProgrammingEnvironmentMetadata : IEquatable<ProgrammingEnvironmentMetadata>
    {
        /// <summary>
        /// The type of programming environment
        /// </summary>
        public ProgrammingEnvironmentType Type { get; set; }

        /// <summary>
        /// The version of the programming environment
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Determines whether the specified object is considered to be equal to this
        /// one.
        /// </summary>
        public bool Equals(ProgrammingEnvironmentMetadata other)
        {
            // Version compares by ordinal string equality, so "1.0" and "1.00" differ and two
            // nulls are equal.
            return Type == other.Type &&
                   Version == other.Version;
        }

        /// <summary>
        /// Determines whether the specified object is considered to be equal to this
        /// one.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A boxed struct of this type matches here; null or any other type gives false.
            if (obj is ProgrammingEnvironmentMetadata)
            {
                ProgrammingEnvironmentMetadata other = (ProgrammingEnvironmentMetadata) obj;
                return Equals(other);
            }
            return false;
        }

        /// <summary>
        /// Gets the hash code for the object.
        /// </summary>
        public override int GetHashCode()
        {
            // A null Version hashes as 0, keeping hashing consistent with Equals treating two
            // nulls as equal.
            return HashCodeHelper.CombineHashCodes(Type.GetHashCode(), Version?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Determines if the left and right operands are equal.
        /// </summary>
        public static bool operator ==(ProgrammingEnvironmentMetadata left, ProgrammingEnvironmentMetadata right)
        {
            // Value equality, since this is a struct; a default instance equals another default
            // instance.
            return left.Equals(right);
        }

        /// <summary>
        /// Determines if the left and right operands are not equal.
        /// </summary>
        public static bool operator !=(ProgrammingEnvironmentMetadata left, ProgrammingEnvironmentMetadata right)
        {
            return !(left == right);
        }
    }
}
