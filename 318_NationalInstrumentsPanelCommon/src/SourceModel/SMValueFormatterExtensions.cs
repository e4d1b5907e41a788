using System;




using NationalInstruments.Controls.Converters;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Extensions to extend uilabel formatter functionality
    /// </summary>
    public static class SMValueFormatterExtensions
    {
        /// <summary>
        /// Indicates whether the target formatter is null or represents a default SMValueFormatter
        /// </summary>
        /// <param name="formatter"></param>
        /// <returns></returns>
        public static bool IsNullOrDefault(this SMValueFormatter formatter)
        {
            // Null and an all-empty formatter count the same.
            return formatter == null || formatter.IsDefault;
        }

        /// <summary>
        /// Indicates whether the Kind of the formatter uses the timestamp
        /// </summary>
        /// <param name="formatter"></param>
        /// <returns></returns>
        public static bool UsesTimestamp(this SMValueFormatter formatter)
        {
            // A null formatter or a null kind throws here; unlike IsNullOrDefault, this does no
            // null check.
            return formatter.Kind.Contains(ValueFormatterConverter.TimeStampFormatterPrefixModifier);
        }
    }
}
