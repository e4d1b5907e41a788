using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Structure to hold a NationalInstruments.Core.QualifiedName and a DirtyFileStatus
    /// </summary>
    public struct NameAndDirtyFileStatus
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NameAndDirtyFileStatus" /> struct.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="status">The status.</param>
        public NameAndDirtyFileStatus(QualifiedName name, DirtyFileStatus status) : this()
        {
            Name = name;
            Status = status;
        }

        /// <summary>
        /// Gets the name.
        /// </summary>
        public QualifiedName Name { get; }

        /// <summary>
        /// Gets the status.
        /// </summary>
        public DirtyFileStatus Status { get; }

        /// <summary>
        /// determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
        /// <returns>
        ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object obj)
        {
            if (obj is NameAndDirtyFileStatus)
            {
                NameAndDirtyFileStatus other = (NameAndDirtyFileStatus)obj;
                // This defers to operator ==, so Equals and == always agree.
                return this == other;
            }
            return false;
        }

        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // XOR of the two hashes keeps equal values hashing alike, since equality compares
            // exactly Name and Status.
            return Name.GetHashCode() ^ Status.GetHashCode();
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="status1">The status1.</param>
        /// <param name="status2">The status2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(NameAndDirtyFileStatus status1, NameAndDirtyFileStatus status2)
        {
            // Name is compared with QualifiedName's own == operator, and Status by value.
            return status1.Name == status2.Name && status1.Status == status2.Status;
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="status1">The status1.</param>
        /// <param name="status2">The status2.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(NameAndDirtyFileStatus status1, NameAndDirtyFileStatus status2)
        {
            return !(status1 == status2);
        }
    }
}
