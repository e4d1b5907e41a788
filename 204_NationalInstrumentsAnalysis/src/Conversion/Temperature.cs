using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
 
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.Internal;

namespace NationalInstruments.Analysis.Conversion
{
    /// <summary>
    /// Represents a temperature value with units.
    /// </summary>
    /// <example>
    /// <para>
    ///     The following example shows how to use the <see cref="Temperature"/> type to convert a temperature between any of the supported units.
    /// </para>
    /// <code language="cs">
    ///     // Create a temperature of 40 degrees Celsius.
    ///     Temperature temp1 = Temperature.FromCelsius(40);
    ///     // Convert the temperature to Fahrenheit.
    ///     double temp2 = temp1.Fahrenheit;
    /// </code></example>
    [Serializable]
    [DebuggerDisplay("\\{Celsius={Celsius} Fahrenheit={Fahrenheit} Kelvin={Kelvin} Rankine={Rankine}}")]
    public struct Temperature : IComparable, IFormattable, ISerializable
    {
        /// <summary>
        /// The key strings name the serialized fields; the deserialization constructor reads the
        /// same keys, so renaming one breaks reading previously serialized data.
        /// </summary>
        private const String TemperaturKey = "Temperature";
        private const String UnitsKey = "Units";

        /// <summary>
        /// Each conversion takes a value in the source unit and returns it in the target unit.
        /// Worked example: 40 °C gives 40 * 9/5 + 32 = 104 °F, 313.15 K and 563.67 °R.
        /// </summary>
        private static readonly TemperatureConversion NoConvert_ = (v) => { return v; };
        /// <summary>
        /// 0 K gives -273.15 °C, the value AbsoluteZero reports through Celsius.
        /// </summary>
        private static readonly TemperatureConversion KelvinToCelsius_ = (v) => { return v - 273.15; };
        private static readonly TemperatureConversion KelvinToFahrenheit_ = (v) => { return (v - 273.15) * (9.0 / 5.0) + 32.0; };
        private static readonly TemperatureConversion KelvinToRankine_ = (v) => { return v * (9.0 / 5.0); };
        private static readonly TemperatureConversion CelsiusToKelvin_ = (v) => { return v + 273.15; };
        private static readonly TemperatureConversion CelsiusToFahrenheit_ = (v) => { return v * (9.0 / 5.0) + 32.0; };
        private static readonly TemperatureConversion CelsiusToRankine_ = (v) => { return (v + 273.15) * (9.0 / 5.0); };
        /// <summary>
        /// 459.67 °F above Fahrenheit zero is absolute zero, so -459.67 °F gives 0 K; dividing by
        /// 1.8 turns Rankine-sized degrees into Kelvin-sized ones.
        /// </summary>
        private static readonly TemperatureConversion FahrenheitToKelvin_ = (v) => { return (v + 459.67) / 1.8; };
        private static readonly TemperatureConversion FahrenheitToCelsius_ = (v) => { return (v - 32.0) / 1.8; };
        private static readonly TemperatureConversion FahrenheitToRankine_ = (v) => { return v + 459.67; };
        private static readonly TemperatureConversion RankineToKelvin_ = (v) => { return v / 1.8; };
        /// <summary>
        /// 491.67 °R is 0 °C, so 491.67 °R gives (491.67 - 491.67) / 1.8 = 0 °C.
        /// </summary>
        private static readonly TemperatureConversion RankineToCelsius_ = (v) => { return (v - 491.67) / 1.8; };
        private static readonly TemperatureConversion RankineToFahrenheit_ = (v) => { return v - 459.67; };

        /// <summary>
        /// The table is indexed [from, to] by the TemperatureUnit ordinal, so rows and columns must
        /// keep the enum order Kelvin, Celsius, Fahrenheit, Rankine. The diagonal leaves the value
        /// unchanged.
        /// </summary>
        private static readonly TemperatureConversion[,] Conversions = new[,] { { NoConvert_, KelvinToCelsius_, KelvinToFahrenheit_, KelvinToRankine_ },
                                                                     { CelsiusToKelvin_, NoConvert_, CelsiusToFahrenheit_, CelsiusToRankine_ },
                                                                     { FahrenheitToKelvin_, FahrenheitToCelsius_, NoConvert_, FahrenheitToRankine_ },
                                                                     { RankineToKelvin_, RankineToCelsius_, RankineToFahrenheit_, NoConvert_ } };
        /// <summary>
        /// Row order must match TemperatureUnit, because Parse casts the matched row index straight
        /// to the enum. The first label in each row is the one ToString writes.
        /// </summary>
        private static readonly String[][] UnitsLabels = new[] { new[] { "K", "Kelvins" },
                                                                             new[] { "°C", "C", "Celsius" },
                                                                             new[] { "°F", "F", "Fahrenheit" },
                                                                             new[] { "°R", "R", "Rankine" } };
        private delegate Double TemperatureConversion(Double value);

        /// <summary>
        /// The ordinals index Conversions and UnitsLabels and are stored by serialization, so
        /// members must not be reordered or renumbered.
        /// </summary>
        private enum TemperatureUnit
        {
            Kelvin2,
            Celsius2,
            Fahrenheit2,
            Rankine2
        }

        /// <summary>
        /// The licence check runs once when the type is first used, and again in each factory and
        /// in Parse.
        /// </summary>
        static Temperature()
        {
            new AnalysisLicenser();
        }

        /// <summary>
        /// The value is kept in the unit it was created with and converted only when read, so
        /// reading back in the creation unit returns the input exactly.
        /// </summary>
        private Temperature(Double temperature, TemperatureUnit units)
        {
            _temperature = temperature;
            _units = units;
        }

        /// <summary>
        /// Deserialization constructor; it must read the same keys and types that GetObjectData
        /// writes.
        /// </summary>
        private Temperature(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw ExceptionBuilderBase.ArgumentNull("info");

            _temperature = info.GetDouble(TemperaturKey);
            // The unit is stored as the enum and cast back here, so the ordinal values must stay
            // stable.
            _units = (TemperatureUnit)info.GetValue(UnitsKey, typeof(TemperatureUnit));
        }
        
        /// <summary>
        /// Creates a <see cref="Temperature"/> object for the given temperature in Kelvins.
        /// </summary>
        /// <param name="kelvin">The temperature in Kelvins.</param>
        /// <returns>
        /// A <see cref="Temperature"/> object representing the given temperature in Kelvins.
        /// </returns>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        public static Temperature FromKelvin(Double kelvin)
        {
            new AnalysisLicenser();
            return new Temperature(kelvin, TemperatureUnit.Kelvin2);
        }

        /// <summary>
        /// Creates a <see cref="Temperature"/> object for the given temperature in Celsius.
        /// </summary>
        /// <param name="degreesCelsius">The temperature in Celsius.</param>
        /// <returns>
        /// A <see cref="Temperature"/> object representing the given temperature in Celsius.
        /// </returns>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        public static Temperature FromCelsius(Double degreesCelsius)
        {
            new AnalysisLicenser();
            return new Temperature(degreesCelsius, TemperatureUnit.Celsius2);
        }

        /// <summary>
        /// Creates a <see cref="Temperature"/> object for the given temperature in Fahrenheit.
        /// </summary>
        /// <param name="degreesFahrenheit">The temperature in Fahrenheit.</param>
        /// <returns>
        /// A <see cref="Temperature"/> object representing the given temperature in Fahrenheit.
        /// </returns>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        public static Temperature FromFahrenheit(Double degreesFahrenheit)
        {
            new AnalysisLicenser();
            return new Temperature(degreesFahrenheit, TemperatureUnit.Fahrenheit2);
        }

        /// <summary>
        /// Creates a <see cref="Temperature"/> object for the given temperature in Rankine.
        /// </summary>
        /// <param name="degreesRankine">The temperature in Rankine.</param>
        /// <returns>
        /// A <see cref="Temperature"/> object representing the given temperature in Rankine.
        /// </returns>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        public static Temperature FromRankine(Double degreesRankine)
        {
            new AnalysisLicenser();
            return new Temperature(degreesRankine, TemperatureUnit.Rankine2);
        }

        /// <summary>
        /// Returns the hash code of this temperature value.
        /// </summary>
        /// <remarks>
        /// If two temperature values compare equal, they will have the same hash
        /// code. The hash code is not guaranteed to stay the same between runs of
        /// the program.
        /// </remarks>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // The value is converted to Rankine so that equal temperatures created in different
            // units hash from a common scale. IEEERemainder by Int32.MaxValue yields a result
            // within about ±Int32.MaxValue/2, so the cast to int cannot overflow for finite
            // values.
            return (int)(System.Math.IEEERemainder(this.ConvertTo(TemperatureUnit.Rankine2), Int32.MaxValue));
        }

        /// <summary>
        /// Compares two temperature values.
        /// </summary>
        /// <remarks>If the given temperatures are in different units, the system of the 
        /// first temperature is used for the comparion.</remarks>
        /// <param name="t1">The first temperature.</param>
        /// <param name="t2">The second temperature.</param>
        /// <returns>
        /// <para>Returns -1 if the first temperature is less than the second.</para>
        /// <para>Returns 0 if the temperatures are equal.</para>
        /// <para>Returns 1 if the first temperature is greater than the second.</para>
        /// <para>This method is used for temperature comparison and sorting.</para></returns>
        /// <example>
        ///     The following example shows how to use the Compare method to compare two temperature values.
        /// <code language="cs">
        ///     Temperature temp1 = Temperature.FromCelsius(35);
        ///     Temperature temp2 = Temperature.FromFahrenheit(40);
        ///     int result = Temperature.Compare(temp1, temp2);
        /// </code></example>
        public static int Compare(Temperature t1, Temperature t2)
        {
            // t2 is converted into t1's unit and compared there, so the result can depend on the
            // argument order through rounding. Example: 0 °C against 32 °F converts 32 °F to (32 -
            // 32) / 1.8 = 0 and returns 0.
            if (t1._temperature < t2.ConvertTo(t1._units))
                return -1;

            // If either value is NaN, both tests are false and the method returns 1.
            if (t1._temperature == t2.ConvertTo(t1._units))
                return 0;
            
            // Reached when t1 is greater, or when the values are unordered because of NaN.
            return 1;
        }

        /// <summary>
        /// Determines whether two specified temperature objects have the same value.
        /// </summary>
        /// <remarks>
		/// If the given temperatures are in different units, the system of the 
        /// first temperature is used for the comparion.
		/// </remarks>
        /// <param name="t1">The first temperature.</param>
        /// <param name="t2">The second temperature.</param>
        /// <returns>True if the first temperature is equivalent to the second temperature.
        /// False if the first temperature is not equivalent to the second temperature.</returns>
        public static Boolean operator ==(Temperature t1, Temperature t2)
        {
            return (Compare(t1, t2) == 0);
        }

        /// <summary>
        /// Determines whether two specified temperature objects do not have the same value.
        /// </summary>
        /// <remarks>
		/// If the given temperatures are in different units, the system of the 
        /// first temperature is used for the comparion.
		/// </remarks>
        /// <param name="t1">The first temperature.</param>
        /// <param name="t2">The second temperature.</param>
        /// <returns>True if the first temperature is not equivalent to the second temperature.
        /// False if the first temperature is equivalent to the second temperature.</returns>
        public static Boolean operator !=(Temperature t1, Temperature t2)
        {
            return (Compare(t1, t2) != 0);
        }

        /// <summary>
        /// Compares this instance to a specified object.
        /// </summary>
        /// <param name="obj">A temperature object to compare.</param>
        /// <returns>
        /// <para>Returns 1 if this instance is greater than <paramref name="obj"/>.</para>
        /// <para>Returns 0 if this instance is equal to <paramref name="obj"/>.</para>
        /// <para>Returns -1 if this instance is less than <paramref name="obj"/>.</para>
        /// </returns>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="obj"/> is not a temperature value.
        /// </exception>
        /// <example>
        ///     The following example shows how to use the CompareTo method to compare this temperature to another temperature.
        /// <code language="cs">
        ///     Temperature temp1 = Temperature.FromCelsius(35);
        ///     Temperature temp2 = Temperature.FromFahrenheit(40);
        ///     int result = temp1.CompareTo(temp2);
        /// </code></example>
        public Int32 CompareTo(Object obj)
        {
            // Null sorts before every temperature, following the IComparable convention.
            if (obj == null)
                return 1;
        
            // A boxed value of any other type, including a number, is rejected rather than read as
            // a temperature.
            if (!(obj is Temperature))
                throw ExceptionBuilder.InvalidCompare(GetType(), obj.GetType());

            return Compare(this, (Temperature)obj);
        }
        
        /// <summary>
        /// Returns a value that indicates whether two or more specified temperature values are equal.
        /// </summary>
        /// <param name="t1">The first temperature.</param>
        /// <param name="t2">The second temperature.</param>
        /// <returns>
        /// True if <paramref name="t1"/> and <paramref name="t2"/> are equal; otherwise, <see langword="false"/>.
        /// </returns>
        /// <example>
        ///     The following example shows how to use the Equals method to check if two temperature values are equal.
        /// <code language="cs">
        ///     Temperature temp1 = Temperature.FromCelsius(35);
        ///     Temperature temp2 = Temperature.FromFahrenheit(40);
        ///     bool result = Temperature.Equals(temp1, temp2);
        /// </code></example>
        public static Boolean Equals(Temperature t1, Temperature t2)
        {
            return t1.Equals(t2);
        }

        /// <summary>
        /// Determines whether this instance and a temperature object have the same value.
        /// </summary>
        /// <param name="t">The temperature to compare.</param>
        /// <returns>
        /// True if <paramref name="t"/> is equal to this instance; otherwise, <see langword="false"/>.
        /// </returns>
        /// <example>
        ///     The following example shows how to use the Equals method to check if this temperature value equals another temperature value.
        /// <code language="cs">
        ///     Temperature temp1 = Temperature.FromCelsius(35);
        ///     Temperature temp2 = Temperature.FromFahrenheit(40);
        ///     bool result = temp1.Equals(temp2);
        /// </code></example>
        public Boolean Equals(Temperature t)
        {
            // This is exact floating-point equality after conversion into this instance's unit, so
            // values that agree only after rounding compare unequal. NaN is never equal to
            // anything.
            return (_temperature == t.ConvertTo(_units));
        }

        /// <summary>
        /// Determines whether this instance and a specified <see cref="T:System.Object"/>, which must also be a <see cref="Temperature"/> object, have the same value.
        /// </summary>
        /// <param name="obj">An <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// True if <paramref name="obj"/> is a temperature object equal to this instance; otherwise, <see langword="false"/>.
        /// </returns>
        /// <example>
        ///     The following example shows how to use the Equals method to check if this temperature value equals another object.
        /// <code language="cs">
        ///     Temperature temp1 = Temperature.FromCelsius(35);
        ///     int intValue = 25;
        ///     bool result = temp1.Equals(intValue);
        /// </code></example>
        public override Boolean Equals(Object obj)
        {
            // Non-temperature objects and null are unequal rather than an error, unlike CompareTo.
            if (!(obj is Temperature))
                return false;

            return Equals((Temperature)obj);
        }
    
        /// <summary>
        /// Determines whether the first specified temperature is less than the second specified temperature.
        /// </summary>
        /// <param name="t1">The first temperature.</param>
        /// <param name="t2">The second temperature.</param>
        /// <returns>True if <paramref name="t1"/> is less than <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
        public static Boolean operator <(Temperature t1, Temperature t2)
        {
            return (Compare(t1, t2) < 0);
        }
        
        /// <summary>
        /// Determines whether the first specified temperature is greater than the second specified temperature.
        /// </summary>
        /// <param name="t1">The first temperature.</param>
        /// <param name="t2">The second temperature.</param>
        /// <returns>True if <paramref name="t1"/> is greater than <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
        public static Boolean operator >(Temperature t1, Temperature t2)
        {
            return (Compare(t1, t2) > 0);
        }

        /// <summary>
        /// Determines whether the first specified temperature is less than or equal to the 
        /// second specified temperature.
        /// </summary>
        /// <param name="t1">The first temperature.</param>
        /// <param name="t2">The second temperature.</param>
        /// <returns>True if <paramref name="t1"/> is less than or equal to <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
        public static Boolean operator <=(Temperature t1, Temperature t2)
        {
            return (Compare(t1, t2) <= 0);
        }

        /// <summary>
        /// Determines whether the first specified temperature is greater than or equal to the 
        /// second specified temperature.
        /// </summary>
        /// <param name="t1">The first temperature.</param>
        /// <param name="t2">The second temperature.</param>
        /// <returns>True if <paramref name="t1"/> is greater than or equal to <paramref name="t2"/>; otherwise, <see langword="false"/>.</returns>
        public static Boolean operator >=(Temperature t1, Temperature t2)
        {
            return (Compare(t1, t2) >= 0);
        }

        #region Public Properties

        /// <summary>
        /// Gets the temperature value in Kelvins.
        /// </summary>
        public Double Kelvin
        {
            get { return ConvertTo(TemperatureUnit.Kelvin2); }
        }
    
        /// <summary>
        /// Gets the temperature value in Celsius.
        /// </summary>
        public Double Celsius
        {
            get { return ConvertTo(TemperatureUnit.Celsius2); }
        }

        /// <summary>
        /// Gets the temperature value in Fahrenheit.
        /// </summary>
        public Double Fahrenheit
        {
            get { return ConvertTo(TemperatureUnit.Fahrenheit2); }
        }

        /// <summary>
        /// Gets the temperature value in Rankine.
        /// </summary>
        public Double Rankine
        {
            get { return ConvertTo(TemperatureUnit.Rankine2); }
        }

        /// <summary>
        /// Represents absolute zero.
        /// </summary>
        public static Temperature AbsoluteZero
        {
            // Absolute zero is stored in Kelvin, so Kelvin reads back exactly 0.0.
            get { return new Temperature(0.0, TemperatureUnit.Kelvin2); }
        }

        #endregion

        /// <summary>
        /// Returns a temperature value that is equivalent to the temperature value in the specified string representation.
        /// </summary>
        /// <param name="s">A string containing the temperature value to convert.</param>
        /// <returns>A temperature value that is equivalent to the temperature specified in <paramref name="s"/>.</returns>
        public static Temperature Parse(String s)
        {
            // These styles accept surrounding whitespace, a sign, a decimal point, thousands
            // separators and an exponent, but not currency symbols or hexadecimal.
            return Parse(s,
                NumberStyles.AllowLeadingWhite |
                NumberStyles.AllowTrailingWhite |
                NumberStyles.AllowLeadingSign |
                NumberStyles.AllowDecimalPoint |
                NumberStyles.AllowThousands |
                NumberStyles.AllowExponent,
                null);
        }
        
        /// <summary>
        /// Returns a temperature value that is equivalent to the temperature value in the specified string representation.
        /// </summary>
        /// <param name="s">A string containing the temperature value to convert.</param>
        /// <param name="provider">An object that supplies culture specific information.
        /// If <paramref name="provider"/> is null, the current culture is used.</param>
        /// <returns>A temperature value that is equivalent to the temperature value in the specified string representation.</returns>
        public static Temperature Parse(String s, IFormatProvider provider)
        {
            return Parse(s,
                NumberStyles.AllowLeadingWhite |
                NumberStyles.AllowTrailingWhite |
                NumberStyles.AllowLeadingSign |
                NumberStyles.AllowDecimalPoint |
                NumberStyles.AllowThousands |
                NumberStyles.AllowExponent,
                provider);
        }

        /// <summary>
        /// Returns a temperature value that is equivalent to the temperature value in the specified string representation.
        /// </summary>
        /// <param name="s">A string containing the temperature value to convert.</param>
        /// <param name="style">A bitwise combination of enumeration values that indicate the permitted format
        /// of <paramref name="s"/>.</param>
        /// <returns>A temperature value that is equivalent to the temperature value in the specified string representation.</returns>
        public static Temperature Parse(String s, NumberStyles style)
        {
            return Parse(s, style, null);
        }

        /// <summary>
        /// Returns a temperature value that is equivalent to the temperature value in the specified string representation.
        /// </summary>
        /// <param name="s">A string containing the temperature value to convert.</param>
        /// <param name="style">A bitwise combination of enumeration values that indicate the permitted format
        /// of <paramref name="s"/>.</param>
        /// <param name="provider">An object that supplies culture specific information.
        /// If <paramref name="provider"/> is null, the current culture is used.</param>
        /// <returns>A temperature value that is equivalent to the temperature value in the specified string representation.</returns>
        public static Temperature Parse(String s, NumberStyles style, IFormatProvider provider)
        {
            // The licence check comes before argument validation, so an unlicensed call fails even
            // when s is null.
            new AnalysisLicenser();

            if (s == null)
                throw ExceptionBuilderBase.ArgumentNull("s");

            String value;
            // The index of the matched label row is returned, and value receives the text that is
            // left for the numeric parse; a negative index means no unit label was recognised.
            Int32 units = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out value);

            // A string with no recognised unit is a format error even if it holds a valid number.
            if (units < 0)
                throw ExceptionBuilderBase.Format("Input string was not in a correct format.");

            // Double.Parse can still throw a format or overflow exception for the numeric part. A
            // null provider falls back to the current culture.
            return new Temperature(Double.Parse(value, style, provider), (TemperatureUnit)units);
        }

        /// <summary>
        /// Tries to convert the string representation of temperature value to its temperature equivalent.
        /// </summary>
        /// <param name="s">A string containing a temperature value to convert.</param>
        /// <param name="style">A bitwise combination of enumeration values that indicate the permitted format
        /// of <paramref name="s"/>.</param>
        /// <param name="provider">An object that supplies culture specific information.
        /// If <paramref name="provider"/> is null, the current culture is used.</param>
        /// <param name="result">When this method returns, the temperature object that is equivalent to
        /// the temperature specified by <paramref name="s"/>, if the conversion succeeded, or zero if
        /// the conversion failed.</param>
        /// <returns>True if the conversion succeeded or false if the conversion failed.</returns>
        public static Boolean TryParse(String s, NumberStyles style, IFormatProvider provider, out Temperature result)
        {
            // The out parameter is set before any early return, so every failure yields 0 °C
            // instead of an unassigned value.
            result = FromCelsius(0.0);

            // Null input returns false instead of throwing.
            if (s == null)
                return false;

            String value;
            Double doubleValue;
            Int32 units = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out value);

            if (units < 0)
                return false;

            // Errors in the numeric part, including overflow, return false here instead of
            // throwing.
            if (Double.TryParse(value, style, provider, out doubleValue))
                result = new Temperature(doubleValue, (TemperatureUnit)units);
            else
                return false;
            
            return true;
        }

        /// <summary>
        /// Converts the numeric value of the current instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the current value.</returns>
        /// <example>
        ///     The following example shows how to convert a temperature value to its string representation.
        /// <code language="cs">
        ///     Temperature temp1 = Temperature.FromCelsius(35);
        ///     string stringTemp = temp1.ToString();
        /// </code></example>
        public override String ToString()
        {
            return ToString(null, null);
        }

        /// <summary>
        /// Converts the numeric value of the current instance to its equivalent string representation.
        /// </summary>
        /// <param name="format">A standard or custom floating-point format string.</param>
        /// <returns>The string representation of the current value in the specified format.</returns>
        public String ToString(String format)
        {
            return ToString(format, null);
        }
        
        /// <summary>
        /// Converts the numeric value of the current instance to its equivalent string representation.
        /// </summary>
        /// <param name="formatProvider">An object that supplies culture specific information.
        /// If <paramref name="formatProvider"/> is null, the current culture is used.</param>
        /// <returns>The string representation of the current value.</returns>
        public String ToString(IFormatProvider formatProvider)
        {
            return ToString(null, formatProvider);
        }

        /// <summary>
        /// Converts the numeric value of the current instance to its equivalent string representation.
        /// </summary>
        /// <param name="format">A standard or custom floating-point format string.</param>
        /// <param name="formatProvider">An object that supplies culture specific information.
        /// If <paramref name="formatProvider"/> is null, the current culture is used.</param>
        /// <returns>The string representation of the current value in the specified culture and format.</returns>
        public String ToString(String format, IFormatProvider formatProvider)
        {
            // The provider formats both the number and the composite string, and the first label
            // of the unit row is appended. Example: 35 °C with a null format and provider gives
            // "35 °C" in the current culture.
            String result = String.Format(formatProvider, "{0} {1}", _temperature.ToString(format, formatProvider), UnitsLabels[(int)_units][0]);

            return result;
        }

        /// <summary>
        /// This is the only path from the stored unit to any other, and properties, comparison and
        /// hashing all go through it.
        /// </summary>
        private Double ConvertTo(TemperatureUnit to)
        {
            return Conversions[(int)_units, (int)to](_temperature);
        }
        
        #region ISerializable Members

        /// <summary>
        /// LinkDemand restricts direct callers of this method to code that holds the serialization
        /// formatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw ExceptionBuilderBase.ArgumentNull("info");

            // These keys must match those read by the deserialization constructor.
            info.AddValue(TemperaturKey, _temperature);
            info.AddValue(UnitsKey, _units);
        }

        #endregion

        /// <summary>
        /// Stays in the unit of creation; no operation shown normalises it.
        /// </summary>
        Double _temperature;
        /// <summary>
        /// Defaults to Kelvin, ordinal 0, in a default(Temperature), so the default value is 0 K.
        /// </summary>
        TemperatureUnit _units;
    }
}
