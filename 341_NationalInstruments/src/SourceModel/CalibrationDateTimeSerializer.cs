/*
 * Provides one shared serializer that writes DateTime values with the invariant culture's general
 * "G" pattern and parses them back with invariant-culture rules.
 */
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Globalization;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Element property serializer for <see cref="CalibrationDateTime"/> system content properties.
    /// </summary>
    internal static class CalibrationDateTimeSerializer
    {
        public static IElementPropertySerializer DateTimeSerializer
        {
            get
            {
                return s_dateTimeSerializer;
            }
        }

        /// <summary>
        /// The "G" pattern has no fractional seconds or time zone kind, so a round trip keeps only
        /// whole seconds.
        /// </summary>
        private static readonly SerializeFunction<DateTime> s_dateTimeSerializeFunction = value => value.ToString("G", CultureInfo.InvariantCulture);

        private static readonly TryDeserializeFunction<DateTime> s_dateTimeDeserializeFunction =
            (string representation, out DateTime value) => DateTime.TryParse(representation, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);

        /// <summary>
        /// This field must stay below the two function fields: static initializers run in textual
        /// order, and moving it above them would pass nulls.
        /// </summary>
        private static readonly IElementPropertySerializer s_dateTimeSerializer =
            PropertySerializerHelpers.CreateSerializerForImmutableType(s_dateTimeSerializeFunction, s_dateTimeDeserializeFunction);
    }
}
