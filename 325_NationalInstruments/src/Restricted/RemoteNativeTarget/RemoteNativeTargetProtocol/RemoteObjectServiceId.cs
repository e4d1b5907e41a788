using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Identifies a remote object service on the target.
    /// </summary>
    public struct RemoteObjectServiceId : IEquatable<RemoteObjectServiceId>
    {
        private readonly string _identifier;

        /// <summary>
        /// Constructor of <see cref="RemoteObjectServiceId"/>
        /// </summary>
        /// <param name="identifier">The service identifier.</param>
        public RemoteObjectServiceId(string identifier)
        {
            _identifier = identifier;
        }

        /// <inheritdoc />
        public bool Equals(RemoteObjectServiceId other)
        {
            // Ordinal string comparison is used. A default-constructed id has a null identifier
            // and is equal only to other null ids.
            return _identifier == other._identifier;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return obj is RemoteObjectServiceId && Equals((RemoteObjectServiceId)obj);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // A null identifier hashes to 0, which keeps this consistent with Equals for default
            // values.
            return _identifier != null ? _identifier.GetHashCode() : 0;
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // A default instance returns null here.
            return _identifier;
        }

        /// <summary>
        /// Equality operator.
        /// </summary>
        public static bool operator ==(RemoteObjectServiceId x, RemoteObjectServiceId y)
        {
            return x.Equals(y);
        }

        /// <summary>
        /// Inequality operator.
        /// </summary>
        public static bool operator !=(RemoteObjectServiceId x, RemoteObjectServiceId y)
        {
            return !x.Equals(y);
        }
    }
}
