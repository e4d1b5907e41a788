/*
 * Builds two shared IElementPropertySerializer instances, one for DateTime and one for
 * PrecisionDateTime. Each pairs a serialize function that writes the round-trip "O" format with
 * the invariant culture and a try-parse function that reads that text back. Both are created once,
 * on first use of the class, through PropertySerializerHelpers.CreateSerializerForImmutableType.
 */
using System;
using System.Globalization;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.CBSCommon.Persistence
{
    /// <summary>
    /// Static Factory class for getting common <see cref="IElementPropertySerializer"></see>s.
    /// </summary>
    public static class PropertySerializers
    {
        #region Members
        /// <summary>
        /// These fields must stay declared above the properties, because static initializers run in
        /// text order and the properties read them.
        /// </summary>
        private static readonly SerializeFunction<DateTime> _dateTimeSerializeFunc = 
            value => value.ToString("O", CultureInfo.InvariantCulture);
        private static readonly TryDeserializeFunction<DateTime> _dateTimeDeserializeFunc =
            (string representation, out DateTime value) =>
            {
                // RoundtripKind keeps the Kind encoded in the "O" text, so a value written with a
                // trailing Z parses back as UTC and one with an offset parses as Local.
                return DateTime.TryParse(representation, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value);
            };

        private static readonly SerializeFunction<PrecisionDateTime> _precisionDateTimeSerializeFunc =
            t => t.ToString("O", CultureInfo.InvariantCulture);
        /// <summary>
        /// Parsing here passes DateTimeStyles.None rather than RoundtripKind, and the result is
        /// whatever PrecisionDateTime.TryParse reports.
        /// </summary>
        private static readonly TryDeserializeFunction<PrecisionDateTime> _precisionDateTimeDeserializeFunc =
            (string s, out PrecisionDateTime t) => PrecisionDateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out t);
        #endregion

        /// <summary>
        /// Gets element property serializer for importing / exporting <see cref="DateTime"/> objects.
        /// </summary>
        public static IElementPropertySerializer DateTimeSerializer { get; } =
            PropertySerializerHelpers.CreateSerializerForImmutableType(_dateTimeSerializeFunc, _dateTimeDeserializeFunc);

        /// <summary>
        /// Gets element property serializer for importing / exporting <see cref="PrecisionDateTime"/> objects.
        /// </summary>
        public static IElementPropertySerializer PrecisionDateTimeSerializer { get; } =
            PropertySerializerHelpers.CreateSerializerForImmutableType(_precisionDateTimeSerializeFunc, _precisionDateTimeDeserializeFunc);
    }
}
