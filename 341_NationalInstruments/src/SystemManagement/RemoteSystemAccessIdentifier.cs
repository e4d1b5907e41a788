using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Represents a unique identifier associated with the access information for a remote system.
    /// </summary>
    public abstract class RemoteSystemAccessIdentifier : IEquatable<RemoteSystemAccessIdentifier>
    {
        /// <summary>
        /// Gets an identifier that signifies no remote system.
        /// </summary>
        public static readonly RemoteSystemAccessIdentifier NoSystem = new NoSystemIdentifier();

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Type-checked overload so subclasses only implement the typed Equals.
            return obj is RemoteSystemAccessIdentifier identifier && Equals(identifier);
        }

        /// <inheritdoc />
        public abstract bool Equals(RemoteSystemAccessIdentifier other);

        /// <summary>
        /// Gets the hash code of this instance.
        /// </summary>
        /// <returns>The hash code of this instance</returns>
        public abstract override int GetHashCode();

        /// <summary>
        /// Represents a <see cref="RemoteSystemAccessIdentifier"/> that signifies no remote system.
        /// </summary>
        private sealed class NoSystemIdentifier : RemoteSystemAccessIdentifier
        {
            /// <inheritdoc/>
            public override bool Equals(RemoteSystemAccessIdentifier other)
            {
                // Any NoSystemIdentifier equals the shared NoSystem instance, regardless of
                // reference.
                return other is NoSystemIdentifier;
            }

            /// <inheritdoc/>
            public override int GetHashCode()
            {
                // A constant hash is consistent with type-only equality, since all instances are
                // equal.
                return 1;
            }
        }
    }
}
