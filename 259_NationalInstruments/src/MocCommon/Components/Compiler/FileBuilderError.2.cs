using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// An instance of a class containing information about errors encountered while building files.
    /// </summary>
    [Serializable]
    public struct FileBuilderError
    {
        /// <summary>
        /// Gets a helper containing the message type and error message for an error found while building files.
        /// </summary>
        public MessageDescriptor Descriptor { get; }

        /// <summary>
        /// Gets the resolved file that failed to build due to a <see cref="FileBuilderError"/>.
        /// </summary>
        public string ImpactedFilePath { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileBuilderError"/> struct.
        /// </summary>
        /// <param name="descriptor">The error message and message type.</param>
        public FileBuilderError(MessageDescriptor descriptor)
            : this(descriptor, string.Empty)
        {
        }

        /// <summary>
        /// Initializes an instance of the <see cref="FileBuilderError"/> struct.
        /// </summary>
        /// <param name="descriptor">The error message and message type.</param>
        /// <param name="impactedFilePath">The resolved file that failed to build.</param>
        public FileBuilderError(MessageDescriptor descriptor, string impactedFilePath)
        {
            Descriptor = descriptor;
            ImpactedFilePath = impactedFilePath;
        }

        #region public methods

        /// <summary>Determines whether the specified object is equal to the current object.</summary>
        /// <returns>true if <paramref name="obj" /> is equal to the current object, false otherwise.</returns>
        /// <param name="obj">The object to compare with the current object.</param>
        /// <filterpriority>2</filterpriority>
        public override bool Equals(object obj)
        {
            // Equality compares the descriptor and the file path; the path uses ordinal string
            // Equals, so paths that differ only in case are unequal.
            return obj is FileBuilderError
                && Descriptor.Equals(((FileBuilderError)obj).Descriptor)
                && this.ImpactedFilePath.Equals(((FileBuilderError)obj).ImpactedFilePath);
        }

        /// <summary>Serves as a hash function for a particular type. <see cref="M:System.Object.GetHashCode"></see>
        /// is suitable for use in hashing algorithms and data structures like a hash table.</summary>
        /// <returns>A hash code for the current <see cref="T:System.Object"></see>.</returns>
        /// <filterpriority>2</filterpriority>
        public override int GetHashCode()
        {
            // The hash uses the same two fields as Equals, keeping equal errors hashed alike; a
            // null path throws here, while the single-argument constructor stores an empty path.
            return HashCodeHelper.CombineHashCodes(Descriptor.GetHashCode(), this.ImpactedFilePath.GetHashCode());
        }

        /// <summary>Implements the == (equality) operator.</summary>
        /// <returns>True if <paramref name="left"/> and <paramref name="right"/> are equal; otherwise, false.</returns>
        /// <param name="left">The FileBuilderError is on the left side of the equality operator.</param>
        /// <param name="right">The FileBuilderError is on the right side of the equality operator.</param>
        public static bool operator ==(FileBuilderError left, FileBuilderError right)
        {
            // Operators delegate to Equals, so both sides follow the same field comparison.
            return left.Equals(right);
        }

        /// <summary>Implements the != (inequality) operator.</summary>
        /// <returns>True if <paramref name="left"/> and <paramref name="right"/> are not equal; otherwise, false.</returns>
        /// <param name="left">The FileBuilderError is on the left side of the inequality operator.</param>
        /// <param name="right">The FileBuilderError is on the right side of the inequality operator.</param>
        public static bool operator !=(FileBuilderError left, FileBuilderError right)
        {
            return !(left == right);
        }

        #endregion
    }
}
