using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents a mathematical Arc with starting location and sweep length information.
    /// </summary>
    [TypeConverter(typeof(ArcSweepConverter))]
    public sealed class ArcSweep : Freezable, IFormattable
    {
        /// <summary>Identifies the <see cref="StartAngle" /> dependency property.</summary>
        public static readonly DependencyProperty StartAngleProperty = DependencyProperty.Register(
            nameof(StartAngle), typeof(double), typeof(ArcSweep),
            new UIPropertyMetadata(DefaultStartAngle, null, (d, val) => ((double) val).ModAngleToBetween0And360()),
            DependencyPropertyCallbacks.IsNotSpecialValue<double>);

        /// <summary>Identifies the <see cref="SweepAngle" /> dependency property.</summary>
        public static readonly DependencyProperty SweepAngleProperty = DependencyProperty.Register(
            nameof(SweepAngle), typeof(double), typeof(ArcSweep),
            new UIPropertyMetadata(DefaultSweepAngle, null, (d, val) => ((double) val).ModAngleToBetweenNegAndPos360(true)),
            DependencyPropertyCallbacks.IsNotSpecialValue<double>);

        /// <summary>
        /// The defaults start at 225 degrees and sweep 270 degrees clockwise, ending at -45, which
        /// is 315 degrees.
        /// </summary>
        private const double DefaultStartAngle = 225;
        private const double DefaultSweepAngle = -270;

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns>A copy of this instance.</returns>
        protected override Freezable CreateInstanceCore()
        {
            // Freezable cloning needs a blank instance; its property values are copied afterwards
            // by the Freezable machinery.
            return new ArcSweep();
        }

        /// <summary>
        /// Creates an ArcSweep instance with the default start angle and sweep angle.
        /// </summary>
        public ArcSweep()
        {
        }

        /// <summary>
        /// Creates an ArcSweep instance with the specified start angle and sweep angle.
        /// </summary>
        /// <param name="startAngle">
        /// The angle in degrees in the range [0, 360] from the control's horizontal (according to math
        /// semantics) where the ArcSweep begins.
        /// </param>
        /// <param name="sweepAngle">
        /// The degree amount relative to the start angle from which the ArcSweep is drawn. For
        /// counterclockwise, specify a positive angle, and for clockwise, a negative angle. Legal values are
        /// (-360, 360].
        /// </param>
        /// <exception cref="ArgumentOutOfRangeException">
        /// Thrown when startAngle or sweepAngle are not finite, or are not within their acceptable ranges.
        /// </exception>
        public ArcSweep(double startAngle, double sweepAngle)
        {
            // Special values are rejected up front because coercion could not turn NaN or infinity
            // into a legal angle.
            DalneLix.NotSpecialValue(DalneLix.GuardParam(startAngle, nameof(startAngle)));
            DalneLix.NotSpecialValue(DalneLix.GuardParam(sweepAngle, nameof(sweepAngle)));

            StartAngle = startAngle;

            // The sweepAngle is unbounded, so modding down does not destroy information.
            SweepAngle = sweepAngle;
        }

        /// <summary>
        /// The angle in degrees in the range [0, 360] from the control's horizontal (according to math
        /// semantics) where the range begins.
        /// </summary>
        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        /// <summary>
        /// The degree amount relative to the start angle from which the Arc sweeps. For counterclockwise,
        /// specify a positive angle, and for clockwise, a negative angle. Legal values are (-360, 360].
        /// </summary>
        public double SweepAngle
        {
            get { return (double)GetValue(SweepAngleProperty); }
            set { SetValue(SweepAngleProperty, value); }
        }

        /// <summary>
        /// Returns the string representation of this instance using the current user interface
        /// (UI) culture to determine the list separator.
        /// </summary>
        /// <returns>The string representation of the value of this instance.</returns>
        public override string ToString()
        {
            // An empty format and a null provider select the general format with the current UI
            // culture's list separator.
            return ToString(string.Empty, null);
        }

        /// <summary>
        /// Returns the string representation of this instance using the specified
        /// <paramref name="formatProvider"/> to determine the appropriate culture and list
        /// separator.
        /// </summary>
        /// <param name="formatProvider">
        /// A mechanism for retrieving an object to control formatting. If
        /// <paramref name="formatProvider"/> is null, the <see cref="CultureInfo"/> object
        /// representing the current user interface (UI) culture (<see
        /// cref="CultureInfo.CurrentUICulture"/>) is used.
        /// </param>
        /// <returns>The string representation of the value of this instance.</returns>
        public string ToString(IFormatProvider formatProvider)
        {
            return ToString(string.Empty, formatProvider);
        }

        /// <summary> Returns the string representation of this instance using
        /// the specified <paramref name="format" /> and <paramref name="formatProvider" />
        /// to determine the appropriate production rule and culture.</summary>
        /// <param name="format">The format specification that defines the output string representation
        /// of the value. If the <paramref name="format"/> is null, empty string, or "G"
        /// (case insensitive), the returned string representation uses the general
        /// ('G') format specifier.</param>
        /// <param name="formatProvider">Specifies the culture, providing information about the
        /// language and regional setting to use to format the value. If <paramref name="formatProvider"/>
        /// is null, the <see cref="CultureInfo"/> object representing the current user
        /// interface (UI) culture (<see cref="CultureInfo.CurrentUICulture"/>) is used.</param>
        /// <returns>The string representation of the value of this instance.</returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // The separator comes from the culture, so in a culture whose list separator is ";"
            // the output reads "225;-270" and must be parsed with that same culture.
            var listSeparator = formatProvider.GetListSeparator();
            var useGeneralFormat = string.IsNullOrEmpty(format) || format.Equals("G", StringComparison.OrdinalIgnoreCase);
            // Every G in the template is replaced by the custom format, so format "F1" gives
            // "{0:F1}{2}{1:F1}". The separator slot {2} holds a string and is unaffected by the
            // format.
            var formatString = useGeneralFormat ? "{0:G}{2}{1:G}" : "{0:G}{2}{1:G}".Replace("G", format);
            return string.Format(formatProvider, formatString, StartAngle, SweepAngle, listSeparator);
        }

        /// <summary> Converts the string representation of a
        /// number to its <see cref="ArcSweep"/> equivalent.</summary>
        /// <param name="value">A string containing a number to convert.</param>
        /// <returns> An ArcSweep instance equivalent to the numeric value or string contained in value.</returns>
        public static ArcSweep Parse(string value)
        {
            return Parse(value, null);
        }

        /// <summary> Converts the string representation of a
        /// number to its <see cref="ArcSweep"/> equivalent.</summary>
        /// <param name="value">A string containing a number to convert.</param>
        /// <param name="formatProvider">A mechanism for retrieving an object to
        /// control formatting. If <paramref name="formatProvider"/> is null, the
        /// <see cref="CultureInfo"/> object representing the current user interface
        /// (UI) culture (<see cref="CultureInfo.CurrentUICulture"/>) is used.</param>
        /// <returns> An ArcSweep instance equivalent to the numeric value or string contained in value.</returns>
        public static ArcSweep Parse(string value, IFormatProvider formatProvider)
        {
            // Null is rejected with an argument exception here, so the generic format exception
            // below signals only malformed text.
            DalneLix.NotNull(DalneLix.GuardParam(value, nameof(value)));
            ArcSweep arcSweep;

            if (TryParse(value, formatProvider, out arcSweep))
            {
                return arcSweep;
            }

            // Thrown for any text TryParse rejects: the wrong number of parts, a non-numeric part,
            // or NaN or infinity.
            throw ExceptionBuilderBase.Format();
        }

        /// <summary>Converts the string representation of a number to its 
        /// <see cref="ArcSweep"/> equivalent. A return value indicates whether
        /// the conversion succeeded.</summary>
        /// <param name="value">A string containing a number to convert.</param>
        /// <param name="arcSweep">When it returns, contains the ArcSweep equivalent of
        /// the number contained in <paramref name="value" />, if the conversion
        /// succeeded.</param>
        /// <returns><b>true </b> if the conversion succeeded; otherwise, <b>false</b>.</returns>
        public static bool TryParse(string value, out ArcSweep arcSweep)
        {
            return TryParse(value, null, out arcSweep);
        }

        /// <summary>Converts the string representation of a number to its 
        /// <see cref="ArcSweep"/> equivalent. A return value indicates whether
        /// the conversion succeeded.</summary>
        /// <param name="value">A string containing a number to convert.</param>
        /// <param name="formatProvider">A mechanism for retrieving an object to
        /// control formatting. If <paramref name="formatProvider"/> is null, the
        /// <see cref="CultureInfo"/> object representing the current user interface
        /// (UI) culture (<see cref="CultureInfo.CurrentUICulture"/>) is used.</param>
        /// <param name="arcSweep">When it returns, contains the ArcSweep equivalent of
        /// the number contained in <paramref name="value" />, if the conversion
        /// succeeded.</param>
        /// <returns><b>true </b> if the conversion succeeded; otherwise, <b>false</b>.</returns>
        public static bool TryParse(string value, IFormatProvider formatProvider, out ArcSweep arcSweep)
        {
            // Even the Try variant throws on null input; only malformed text returns false.
            DalneLix.NotNull(DalneLix.GuardParam(value, nameof(value)));
            var retVal = false;
            arcSweep = null;

            var listSeparator = formatProvider.GetListSeparator();

            // There must be exactly one separator. "1,2,3" gives three parts and fails, and so
            // does a string with no separator.
            var sweepValues = value.Split(new[] {listSeparator}, StringSplitOptions.None);

            if (sweepValues.Length == 2)
            {
                double startAngle;
                // Pre-assigned because the short-circuit && may skip the second TryParse, and the
                // compiler needs the variable definitely assigned.
                double sweepAngle = 0.0;
                // AllowThousands can collide with a list separator that equals the group
                // separator, but an extra separator already fails the two-part check.
                var numberStyles = NumberStyles.Float | NumberStyles.AllowThousands;
                retVal = double.TryParse(sweepValues[0], numberStyles, formatProvider, out startAngle) && !startAngle.IsSpecialValue()
                    && double.TryParse(sweepValues[1], numberStyles, formatProvider, out sweepAngle) && !sweepAngle.IsSpecialValue();

                if (retVal)
                {
                    // Out-of-range values are still accepted, since the dependency property
                    // coercion wraps them into range.
                    arcSweep = new ArcSweep(startAngle, sweepAngle);
                }
            }

            return retVal;
        }
    }
}
