using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Structure which holds values used to define an axis range.
    /// </summary>
    public class AxisRange
    {
        /// <summary>
        /// Constructs AxisRange with the specified minimum and maximum
        /// </summary>
        /// <param name="scalingMode">AxisScalingMode defined in UDR</param>
        /// <param name="minimum">Mininum range of the axis</param>
        /// <param name="maximum">Maximum range of the axis</param>
        public AxisRange(AxisScalingMode scalingMode, double minimum, double maximum)
        {
            ScalingMode = scalingMode;
            Minimum = minimum;
            Maximum = maximum;
        }

        // This constructor is private because it sets properties to invalid defaults.  It
        // is used by FromString to create a blank structure if the string is invalid.
        private AxisRange()
        {
        }

        /// <summary>
        /// Default minimum value of an axis range.
        /// </summary>
        public const double DefaultMinimum = 0.0;

        /// <summary>
        /// Default maximum value of an axis range.
        /// </summary>
        public const double DefaultMaximum = 10.0;

        /// <summary>
        /// Scaling mode of the axis. This is required when the InputRange is sent to the RC
        /// so that the RC knows how to modify the axis bounds.
        /// For example: The user sets range (-2 to 6) and they are stored as minimum (-2) and maximum (6). This resulted 
        /// in their range being stored as Manual, (because they edited the min/max)
        /// When the users input range is restored, then the axis should be set to Manual.
        /// </summary>
        /// <remarks>Default value is Auto</remarks>
        public AxisScalingMode ScalingMode { get; set; }

        /// <summary>
        /// Minimum range value.
        /// </summary>
        public double Minimum { get; set; }

        /// <summary>
        /// Maximum range value.
        /// </summary>
        public double Maximum { get; set; }

        /// <summary>
        /// Parses a Min|Max range from a textual format
        /// </summary>
        /// <param name="textToParse">min|max valued Text</param>
        /// <returns>Non throwing, an invalid AxisRange structure is returned if the string is not valid.</returns>
        public static AxisRange FromString(string textToParse)
        {
            if(!string.IsNullOrEmpty(textToParse))
            {
                // Empty tokens are dropped, so a doubled or leading delimiter still yields two
                // tokens.
                var range = textToParse.Split(new[] {SharedConstants.DataDelimiter}, StringSplitOptions.RemoveEmptyEntries).ToArray();

                // Should be MIN|MAX, so just two tokens.
                double minimum, maximum;
                // Exactly two tokens are required. Parsing uses the current culture and accepts
                // thousands separators, so text round-trips only under the same culture.
                if (range.Length == 2
                    && double.TryParse(range[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out minimum)
                    && double.TryParse(range[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out maximum))
                {
                    // A parsed range is always Manual, because only manual ranges are ever written
                    // with values.
                    return new AxisRange(AxisScalingMode.Manual, minimum, maximum);
                }
            }
            // Returned for null, empty or malformed text instead of throwing. No property is set
            // on it.
            return new AxisRange();
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // Auto ranges write no values, so reading the empty string back yields the blank
            // structure.
            if (ScalingMode == AxisScalingMode.Auto)
                return String.Empty;

            // Example: a minimum of -2 and a maximum of 6 become "-2", the delimiter, then "6",
            // formatted in the current culture.
            return Minimum + SharedConstants.DataDelimiter + Maximum;
        }
    }
}
