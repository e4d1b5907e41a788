using System;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The identifier shared by the envoys of a project that stand for the same item. The default value is invalid: the
    /// envoy is not in a project.
    /// </summary>
    public struct LinkId : IEquatable<LinkId>
    {
        private readonly string _value;

        /// <summary>
        /// Initializes a new identifier.
        /// </summary>
        /// <param name="value">Its text.</param>
        public LinkId(string value)
        {
            _value = value;
        }

        /// <summary>Gets the invalid identifier.</summary>
        public static LinkId Invalid => default(LinkId);

        /// <summary>Gets whether the identifier is invalid.</summary>
        public bool IsInvalid => string.IsNullOrEmpty(_value);

        /// <summary>Creates a new unique identifier.</summary>
        /// <returns>The identifier.</returns>
        public static LinkId CreateUnique() => new LinkId(Guid.NewGuid().ToString("N"));

        /// <summary>Compares two identifiers.</summary>
        public static bool operator ==(LinkId left, LinkId right) => left.Equals(right);

        /// <summary>Compares two identifiers.</summary>
        public static bool operator !=(LinkId left, LinkId right) => !left.Equals(right);

        /// <inheritdoc />
        public bool Equals(LinkId other) => string.Equals(_value ?? string.Empty, other._value ?? string.Empty, StringComparison.Ordinal);

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is LinkId other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => (_value ?? string.Empty).GetHashCode();

        /// <inheritdoc />
        public override string ToString() => _value ?? string.Empty;
    }
}
