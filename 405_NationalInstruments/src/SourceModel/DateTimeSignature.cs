using System;
using System.Globalization;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A cache signature made of a modification time (UTC); an empty signature stands for no time.
    /// </summary>
    public sealed class DateTimeSignature : IEquatable<DateTimeSignature>
    {
        /// <summary>The signature of no time.</summary>
        public static readonly DateTimeSignature Empty = new DateTimeSignature(DateTime.MinValue);

        /// <summary>Writes a signature as the ticks of its time, and reads it back.</summary>
        public static readonly IElementPropertySerializer DateTimeSignatureSerializer = new Serializer();

        /// <summary>
        /// Creates the signature of a time.
        /// </summary>
        /// <param name="dateTime">The time.</param>
        public DateTimeSignature(DateTime dateTime)
        {
            DateTime = dateTime.Kind == DateTimeKind.Local ? dateTime.ToUniversalTime() : dateTime;
        }

        /// <summary>Gets the time.</summary>
        public DateTime DateTime { get; }

        /// <summary>Gets whether the signature stands for no time.</summary>
        public bool IsEmpty => DateTime == DateTime.MinValue;

        /// <inheritdoc />
        public bool Equals(DateTimeSignature other) => other != null && DateTime.Ticks == other.DateTime.Ticks;

        /// <inheritdoc />
        public override bool Equals(object obj) => Equals(obj as DateTimeSignature);

        /// <inheritdoc />
        public override int GetHashCode() => DateTime.Ticks.GetHashCode();

        /// <inheritdoc />
        public override string ToString() => DateTime.Ticks.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Writes the time as a Windows file time (UTC), in hexadecimal.
        /// </summary>
        /// <returns>The text.</returns>
        public string ToFileTimeUtcHex() => DateTime.ToFileTimeUtc().ToString("X", CultureInfo.InvariantCulture);

        /// <summary>Compares two signatures by their times.</summary>
        public static bool operator ==(DateTimeSignature left, DateTimeSignature right) => Equals(left, right);

        /// <summary>Compares two signatures by their times.</summary>
        public static bool operator !=(DateTimeSignature left, DateTimeSignature right) => !Equals(left, right);

        private sealed class Serializer : BasePropertySerializer
        {
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                long ticks;
                var parsed = long.TryParse(parser.PropertyValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out ticks);
                value = parsed ? new DateTimeSignature(new DateTime(ticks, DateTimeKind.Utc)) : Empty;
                return parsed;
            }
        }
    }
}
