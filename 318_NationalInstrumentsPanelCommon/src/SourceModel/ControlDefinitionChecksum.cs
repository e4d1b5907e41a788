using System;
using System.Globalization;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The checksum of a control definition that a control was made from, with the version of the checksum's
    /// computation; a control whose checksum differs from its definition's is out of date.
    /// </summary>
    public struct ControlDefinitionChecksum : IEquatable<ControlDefinitionChecksum>
    {
        private const char VersionSeparator = '|';

        /// <summary>
        /// Writes a checksum as its text, after its version and a separator when the version is not 0 (the checksum
        /// text is Base64, which holds no separator).
        /// </summary>
        public static readonly IElementPropertySerializer Serializer = new ChecksumSerializer();

        /// <summary>
        /// Creates a checksum.
        /// </summary>
        /// <param name="checksum">The checksum text.</param>
        /// <param name="version">The version of the computation.</param>
        public ControlDefinitionChecksum(string checksum, int version)
        {
            Checksum = checksum;
            Version = version;
        }

        /// <summary>Gets the checksum text, or null.</summary>
        public string Checksum { get; }

        /// <summary>Gets the version of the computation.</summary>
        public int Version { get; }

        /// <inheritdoc />
        public bool Equals(ControlDefinitionChecksum other)
        {
            return Version == other.Version && string.Equals(Checksum, other.Checksum, StringComparison.Ordinal);
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is ControlDefinitionChecksum other && Equals(other);

        /// <inheritdoc />
        public override int GetHashCode() => (Checksum?.GetHashCode() ?? 0) ^ Version;

        /// <summary>Compares two checksums.</summary>
        public static bool operator ==(ControlDefinitionChecksum left, ControlDefinitionChecksum right) => left.Equals(right);

        /// <summary>Compares two checksums.</summary>
        public static bool operator !=(ControlDefinitionChecksum left, ControlDefinitionChecksum right) => !left.Equals(right);

        /// <inheritdoc />
        public override string ToString()
        {
            return Version == 0
                ? Checksum ?? string.Empty
                : Version.ToString(CultureInfo.InvariantCulture) + VersionSeparator + Checksum;
        }

        /// <summary>
        /// Reads a checksum written by <see cref="ToString"/>.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <returns>The checksum.</returns>
        public static ControlDefinitionChecksum Parse(string text)
        {
            var separator = text?.IndexOf(VersionSeparator) ?? -1;
            if (separator > 0 && int.TryParse(text.Substring(0, separator), NumberStyles.Integer, CultureInfo.InvariantCulture, out var version))
            {
                return new ControlDefinitionChecksum(text.Substring(separator + 1), version);
            }
            return new ControlDefinitionChecksum(text, 0);
        }

        private sealed class ChecksumSerializer : BasePropertySerializer
        {
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                generator.WriteValue(value is ControlDefinitionChecksum checksum ? checksum.ToString() : string.Empty);
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                var text = parser.PropertyValue as string;
                value = Parse(text);
                return text != null;
            }
        }
    }
}
