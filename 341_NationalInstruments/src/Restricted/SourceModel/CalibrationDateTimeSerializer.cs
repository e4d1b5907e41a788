/*
 * Turns calibration DateTime values into text and back through one shared property serializer. The
 * text uses the general "G" pattern and the invariant culture, so it does not depend on the
 * machine's locale.
 */
using System;
using System.Globalization;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Provides generation and parsing services for data set calibration date time fields.
    /// </summary>
    internal static class CalibrationDateTimeSerializer
    {
        #region Delegate data members

        /// <summary>
        /// Invariant "G" writes MM/dd/yyyy HH:mm:ss, so fractional seconds and DateTime.Kind are
        /// not stored.
        /// </summary>
        private static readonly SerializeFunction<DateTime> _dateTimeSerializeFunc
            = value => value.ToString(@"G", CultureInfo.InvariantCulture);

        /// <summary>
        /// Returns false instead of throwing when the text does not parse.
        /// </summary>
        private static readonly TryDeserializeFunction<DateTime> _dateTimeDeserializeFunc
            = (string representation, out DateTime value)
                  => DateTime.TryParse(representation, CultureInfo.InvariantCulture, DateTimeStyles.None, out value);

        #endregion

        #region PropertySerializer Formatting

        /// <summary>
        /// Static initializers run in textual order, so this must stay below both delegate fields
        /// or it would receive nulls.
        /// </summary>
        private static readonly IElementPropertySerializer _dateTimeSerializer
            = PropertySerializerHelpers.CreateSerializerForImmutableType(_dateTimeSerializeFunc, _dateTimeDeserializeFunc);

        /// <summary>
        /// Provides formatting for DateTime fields.
        /// </summary>
        public static IElementPropertySerializer DateTimeSerializer
        {
            get { return _dateTimeSerializer; }
        }

        #endregion
    }
}
