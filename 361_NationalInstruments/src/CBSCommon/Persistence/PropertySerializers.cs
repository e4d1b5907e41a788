using System;
using System.Globalization;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.CBSCommon.Persistence
{
    /// <summary>
    /// Static class holding the PropertySerializer instances.
    /// </summary>
    public static class PropertySerializers
    {
        /// <summary>
        /// Dates are written in round-trip form. Parsing with DateTimeStyles.RoundtripKind preserves
        /// the Kind of the value on load.
        /// </summary>
        private static readonly SerializeFunction<DateTime> _dateTimeSerializeFunction = value => value.ToString("O", CultureInfo.InvariantCulture);
        private static readonly TryDeserializeFunction<DateTime> _dateTimeDeserializeFunction =
            (string representation, out DateTime value) => DateTime.TryParse(representation, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value);

        /// <summary>
        /// Gets a standard property serializer that handles DateTime values.
        /// </summary>
        public static IElementPropertySerializer DateTimeSerializer { get; }
            = PropertySerializerHelpers.CreateSerializerForImmutableType(_dateTimeSerializeFunction, _dateTimeDeserializeFunction);

        /// <summary>
        /// Same pair for PrecisionDateTime. A parse failure is reported through the bool result,
        /// not an exception.
        /// </summary>
        private static readonly SerializeFunction<PrecisionDateTime> _precisionDateTimeSerializeFunction = t => t.ToString("O", CultureInfo.InvariantCulture);
        private static readonly TryDeserializeFunction<PrecisionDateTime> _precisionDateTimeDeserializeFunction = (string s, out PrecisionDateTime t)
            => PrecisionDateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out t);

        /// <summary>
        /// Property serializer for <see cref="PrecisionDateTime"/>.
        /// </summary>
        public static IElementPropertySerializer PrecisionDateTimeSerializer { get; } =
            PropertySerializerHelpers.CreateSerializerForImmutableType(_precisionDateTimeSerializeFunction, _precisionDateTimeDeserializeFunction);
    }
}
