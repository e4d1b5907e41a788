using System;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An entry of the project's envoy index: the kind of the index (e.g. an overload group, a keyword) and the key
    /// within that kind. Envoys are found by both (<see cref="EnvoyIndexExtensions.GetEnvoysWithKindAndKeyAsync"/>).
    /// </summary>
    public struct KindAndKey : IEquatable<KindAndKey>
    {
        /// <summary>
        /// Creates an index entry.
        /// </summary>
        /// <param name="kind">The kind of the index.</param>
        /// <param name="key">The key within the kind.</param>
        public KindAndKey(string kind, string key)
        {
            Kind = kind;
            Key = key;
        }

        /// <summary>Gets the kind of the index.</summary>
        public string Kind { get; }

        /// <summary>Gets the key within the kind.</summary>
        public string Key { get; }

        /// <inheritdoc />
        public bool Equals(KindAndKey other) => string.Equals(Kind, other.Kind, StringComparison.Ordinal) && string.Equals(Key, other.Key, StringComparison.Ordinal);

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is KindAndKey other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => ((Kind?.GetHashCode() ?? 0) * 397) ^ (Key?.GetHashCode() ?? 0);

        /// <inheritdoc />
        public override string ToString() => Kind + ":" + Key;
    }
}
