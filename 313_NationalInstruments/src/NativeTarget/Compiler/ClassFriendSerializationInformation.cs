using System;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Serializable structure for information on a friended user
    /// defined class or library
    /// </summary>
    public struct ClassFriendSerializationInformation : IEquatable<ClassFriendSerializationInformation>
    {
        /// <summary>
        /// Gets the file extension for the friended item
        /// </summary>
        public string FileExtension { get; }

        /// <summary>
        /// Gets the encoded runtime name for the friend in URL format
        /// </summary>
        public string EncodedRuntimeName { get; }

        /// <summary>
        /// Constructor of ClassFriendSerializationInformation
        /// </summary>
        /// <param name="fileExtension">file extension of the friended item</param>
        /// <param name="encodedRuntimeName">encoded runtime name of the friended item</param>
        public ClassFriendSerializationInformation(string fileExtension, string encodedRuntimeName)
        {
            // Neither value is checked for null, but GetHashCode dereferences both, so null values
            // make hashing throw.
            FileExtension = fileExtension;
            EncodedRuntimeName = encodedRuntimeName;
        }

        /// <summary>
        /// Checks equality between two ClassFriendSerializationInformation
        /// </summary>
        /// <param name="other">other ClassFriendSerializationInformation to check equality against</param>
        /// <returns>true if equal, false otherwise</returns>
        public bool Equals(ClassFriendSerializationInformation other)
        {
            // Both fields are compared with ordinal string equality, so different casing of the
            // extension or name counts as unequal.
            return FileExtension == other.FileExtension &&
                   EncodedRuntimeName == other.EncodedRuntimeName;
        }

        /// <summary>
        /// Checks object equality
        /// </summary>
        /// <param name="obj">other ClassFriendSerializationInformation to check equality against</param>
        /// <returns>true if equal, false otherwise</returns>
        public override bool Equals(object obj)
        {
            // A boxed instance of another type, or null, always compares unequal.
            return obj is ClassFriendSerializationInformation &&
                   Equals((ClassFriendSerializationInformation)obj);
        }

        /// <summary>
        /// Gets hash code
        /// </summary>
        /// <returns>hash code</returns>
        public override int GetHashCode()
        {
            // Throws NullReferenceException if either field is null, including on a
            // default-constructed struct.
            return HashCodeHelper.CombineHashCodes(
                FileExtension.GetHashCode(),
                EncodedRuntimeName.GetHashCode());
        }

        /// <summary>
        /// Checks equality
        /// </summary>
        /// <param name="x">first ClassFriendSerializationInformation</param>
        /// <param name="y">second ClassFriendSerializationInformation</param>
        /// <returns>true if equal</returns>
        public static bool operator == (ClassFriendSerializationInformation x, ClassFriendSerializationInformation y)
        {
            // Structs cannot be null, so this simply forwards to the field-wise comparison.
            return x.Equals(y);
        }

        /// <summary>
        /// Checks inequality
        /// </summary>
        /// <param name="x">first ClassFriendSerializationInformation</param>
        /// <param name="y">second ClassFriendSerializationInformation</param>
        /// <returns>true if not equal</returns>
        public static bool operator != (ClassFriendSerializationInformation x, ClassFriendSerializationInformation y)
        {
            return !x.Equals(y);
        }
    }
}
