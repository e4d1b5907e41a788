using System;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

using NationalInstruments.Analysis.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Analysis.Conversion
{
    /// <summary>
    /// Represents a volume value with units.
    /// </summary>
    /// <example>
    /// <para>
    ///     The following example shows how to use the <see cref="Volume"/> type to cobine two volumes of liquid,
    ///     then to convert the resulting value to a certain measurement.
    /// </para>
    /// <code language="cs">
    ///     // Create volume of 10 liters.
    ///     Volume vol1 = Volume.FromLiters(10);
    ///     // Create another volume of 16 us gallons.
    ///     Volume vol2 = Volume.FromUSGallons(16);
    ///     // Combine volume 1 with volume 2.
    ///     Volume sum = vol1 + vol2;
    ///     // Print the combined volume information.
    ///     MessageBox.Show(sum.ToString() + " = " + sum.Liters + " liters = " + sum.USGallons + " us gallons");
    /// </code></example>
    [Serializable]
    [DebuggerDisplay("\\{Liters={Liters} USGallons={USGallons}}")]
    public struct Volume : IComparable, IFormattable, ISerializable
    {
        /// <summary>
        /// The key strings name the serialized fields and must match the deserialization
        /// constructor.
        /// </summary>
        private const String VolumeKey = "Volume";
        private const String UnitsKey = "Units";
        /// <summary>
        /// This is the number of liters in one US gallon. Example: 16 gal * 3.785412 = 60.566592 L,
        /// and 10 L / 3.785412 ≈ 2.6417 gal.
        /// </summary>
        private const Double UsGallonToLiters = 3.785412;

        private static readonly VolumeConversion NoConvert_ = (v) => { return v; };
        private static readonly VolumeConversion LitersToUSGallons_ = (v) => { return v / UsGallonToLiters; };
        private static readonly VolumeConversion USGallonsToLiters_ = (v) => { return v * UsGallonToLiters; };

        /// <summary>
        /// The table is indexed [from, to] by the VolumeUnit ordinal, so it must follow the enum
        /// order Liters, USGallons.
        /// </summary>
        private static readonly VolumeConversion[,] Conversions = new[,] { { NoConvert_, LitersToUSGallons_ },
                                                                     { USGallonsToLiters_, NoConvert_ } };
        /// <summary>
        /// Row order must match VolumeUnit, because Parse casts the row index to the enum. The
        /// first label in each row is written by ToString.
        /// </summary>
        private static readonly String[][] UnitsLabels = new[] { new[] { "L", "liters" },
                                                                 new[] { "gal", "gallons" } };

        private delegate Double VolumeConversion(Double value);

        /// <summary>
        /// The ordinals index Conversions and UnitsLabels and are serialized, so members must not
        /// be reordered.
        /// </summary>
        private enum VolumeUnit
        {
            Liters2,
            USGallons2
        }

        /// <summary>
        /// The licence check runs once when the type is first used, and again in the factories and
        /// in Parse.
        /// </summary>
        static Volume()
        {
            new AnalysisLicenser();
        }

        /// <summary>
        /// The value is kept in its creation unit and converted only when read or combined.
        /// </summary>
        private Volume(Double volume, VolumeUnit units)
        {
            _volume = volume;
            _units = units;
        }

        /// <summary>
        /// Deserialization constructor; it must mirror the keys and types written by GetObjectData.
        /// </summary>
        private Volume(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw ExceptionBuilderBase.ArgumentNull("info");

            _volume = info.GetDouble(VolumeKey);
            _units = (VolumeUnit)info.GetValue(UnitsKey, typeof(VolumeUnit));
        }

        /// <summary>
        /// Creates a <see cref="Volume"/> object for a given value in liters.
        /// </summary>
        /// <param name="liters">The volume value in liters.</param>
        /// <returns>
        /// A <see cref="Volume"/> object representing the given volume in liters.
        /// </returns>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        public static Volume FromLiters(Double liters)
        {
            new AnalysisLicenser();
            return new Volume(liters, VolumeUnit.Liters2);
        }

        /// <summary>
        /// Creates a <see cref="Volume"/> object for a given value in US gallons.
        /// </summary>
        /// <param name="usGallons">The volume value in US gallons.</param>
        /// <returns>
        /// A <see cref="Volume"/> object representing the given volume in US gallons.
        /// </returns>
        /// <exception cref="InvalidOperationException">The Analysis Editions are unavailable due to licensing restrictions. Contact National Instruments for more information.</exception>
        public static Volume FromUSGallons(Double usGallons)
        {
            new AnalysisLicenser();
            return new Volume(usGallons, VolumeUnit.USGallons2);
        }

		/// <summary>
        /// Returns the specified volume.
        /// </summary>
        /// <returns>
        /// The same volume as this instance.
        /// </returns>
        /// <example>
        /// The following example shows how to use the Plus method.
        /// <code language="cs">
        ///      Volume vol1 = Volume.FromLiters(10);
        ///      Volume vol2 = Volume.FromUSGallons(5);
        ///      Volume result = vol2.Plus();
        /// </code></example>
        public Volume Plus()
        {
            // A struct is returned by value, so the caller receives a copy with the same unit.
            return this;
        }

        /// <summary>
        /// Returns the same volume as <paramref name="v"/>.
        /// </summary>
        /// <param name="v">A volume value.</param>
        /// <returns>
        /// The same volume as <paramref name="v"/>.
        /// </returns>
        public static Volume operator +(Volume v)
        {
			return v.Plus();
        }

		/// <summary>
        /// Calculates the negative of this volume.
        /// </summary>
        /// <returns>The opposite of the specified volume.</returns>
        /// <example>
        ///      <para>
        ///          The following example shows how to use the Negate method.
        ///      </para>
        /// <code language="cs">
        ///      Volume vol1 = Volume.FromLiters(10);
        ///      Volume result = vol1.Negate();
        /// </code></example>
        public Volume Negate()
        {
			// Negation keeps the unit and flips only the sign, so -(10 L) is -10 L, not a gallon
			// value.
			return new Volume(-_volume,_units);
        }

        /// <summary>
        /// Calculates the negative of a volume value <paramref name="v"/>.
        /// </summary>
        /// <param name="v">A volume value.</param>
        /// <returns>The opposite of the specified volume.</returns>
        public static Volume operator -(Volume v)
        {
			return v.Negate();
        }

        /// <summary>
        /// Adds a volume value to this volume value.
        /// </summary>
        /// <param name="v">The volume value to add.</param>
        /// <returns>The sum of the two volume values.</returns>
        /// <example>
        ///      <para>
        ///          The following example shows how to use the Add method to combine two volume values.
        ///      </para>
        /// <code language="cs">
        ///      Volume vol1 = Volume.FromLiters(10);
        ///      Volume vol2 = Volume.FromUSGallons(16);
        ///      Volume sum = vol1.Add(vol2);
        /// </code>
        /// </example>
        public Volume Add(Volume v)
        {
			// The result takes the left operand's unit, with the right operand converted into it.
			// Example: 10 L + 16 gal = 10 + 60.566592 = 70.566592 L, while 16 gal + 10 L ≈ 18.6417
			// gal.
			return new Volume(_volume + v.ConvertTo(_units), _units);
        }

        /// <summary>
        /// Adds two specified volume.
        /// </summary>
        /// <param name="v1">The first volume value to add.</param>
        /// <param name="v2">The second volume value to add.</param>
        /// <returns>The sum of the two volumes.</returns>
        /// <example>
        ///      <para>
        ///          The following example shows how to combine two volume values.
        ///      </para>
        /// <code language="cs">
        ///      Volume vol1 = Volume.FromLiters(10);
        ///      Volume vol2 = Volume.FromUSGallons(16);
        ///      Volume sum = vol1 + vol2;
        /// </code>
        /// </example>
        public static Volume operator +(Volume v1, Volume v2)
        {
			return v1.Add(v2);
        }

        /// <summary>
        /// Subtracts two specified volume values.
        /// </summary>
        /// <param name="v">The volume value to subtract from this volume.</param>
        /// <returns>The difference of the two volume values.</returns>
        /// <example>
        ///      <para>
        ///          The following example shows how to use the Subtract method.
        ///      </para>
        /// <code language="cs">
        ///      Volume vol1 = Volume.FromLiters(10);
        ///      Volume vol2 = Volume.FromUSGallons(16);
        ///      Volume sum = vol1.Subtract(vol2);
        /// </code></example>
        public Volume Subtract(Volume v)
        {
            // Like Add, the result is in this instance's unit. Example: 10 L - 16 gal = -50.566592
            // L.
            return new Volume(_volume - v.ConvertTo(_units), _units);
        }

        /// <summary>
        /// Subtracts a volume value form another volume value.
        /// </summary>
        /// <param name="v1">The volume value to subtract form.</param>
        /// <param name="v2">The first volume to subtract.</param>
        /// <returns>The difference of the two volumes</returns>
        /// <example>
        ///      <para>
        ///          The following example shows how to subtract two volumes.
        ///      </para>
        /// <code language="cs">
        ///      Volume vol1 = Volume.FromLiters(10);
        ///      Volume vol2 = Volume.FromUSGallons(16);
        ///      Volume sum = vol1 - vol2;
        /// </code></example>
        public static Volume operator -(Volume v1, Volume v2)
        {
			return v1.Subtract(v2);
        }

        /// <summary>
        /// Returns the hash code of this volume.
        /// </summary>
        /// <remarks>
        /// If two volume values compare equal, they will have the same hash
        /// code. The hash code is not guaranteed to stay the same between runs of
        /// the program.
        /// </remarks>
        /// <returns>The hash code.</returns>
        public override int GetHashCode()
        {
            // Hashing in liters puts equal volumes from different units on one scale.
            // IEEERemainder keeps finite values within about ±Int32.MaxValue/2, so the cast cannot
            // overflow.
            return (int)(System.Math.IEEERemainder(this.ConvertTo(VolumeUnit.Liters2), Int32.MaxValue));
        }

        /// <summary>
        /// Compares two volumes.
        /// </summary>
        /// <param name="v1">The first volume value to compare.</param>
        /// <param name="v2">The second volume value to compare.</param>
        /// <returns>
        /// <para>Returns -1 if the first volume is less than the second.</para>
        /// <para>Returns 0 if the volumes are equal.</para>
        /// <para>Returns 1 if the first volume is greater than the second.</para>
        /// <para>This method is used for volume comparison and sorting.</para>
        /// </returns>
        /// <example>
        /// <code language="cs">
        ///     Volume vol1 = Volume.FromLiters(35);
        ///     Volume vol2 = Volume.FromUSGallons(40);
        ///     int result = Volume.Compare(vol1, vol2);
        /// </code>
        /// <para>The following example shows how to compare two different volumes. Vol1 is larger than Vol2, so the result is 1.</para>
        /// <code language="cs">
        ///      Volume vol1 = Volume.FromLiters(38.2);
        ///      Volume vol2 = Volume.FromUSGallons(13.3);
        ///      int result = Volume.Compare(vol1, vol2);
        /// </code></example>
        public static int Compare(Volume v1, Volume v2)
        {
            // v2 is converted into v1's unit before comparing. Example: 38.2 L against 13.3 gal
            // gives 13.3 * 3.785412 ≈ 50.346 L, so the result is -1.
            if (v1._volume < v2.ConvertTo(v1._units))
                return -1;

            // If either value is NaN, both tests are false and the method returns 1.
            if (v1._volume == v2.ConvertTo(v1._units))
                return 0;

            // Reached when v1 is greater or when the values are unordered because of NaN.
            return 1;
        }

        /// <summary>
        /// Determines whether two specified volume objects have the same value.
        /// </summary>
        /// <param name="v1">The first volume.</param>
        /// <param name="v2">The second volume.</param>
        /// <returns>
        /// True if the first volume is equivalent to the second volume
        /// False if the first volume is not equivalent to the second volume.
        /// </returns>
        public static Boolean operator ==(Volume v1, Volume v2)
        {
            return (Compare(v1, v2) == 0);
        }
        
        /// <summary>
        /// Determines whether two specified volume objects do not have the same value.
        /// </summary>
        /// <param name="v1">The first volume.</param>  
        /// <param name="v2">The second volume.</param>
        /// <returns>True if the first volume is not equivalent to the second volume.
        /// False if the first volume is equivalent to the second volume.</returns>
        public static Boolean operator !=(Volume v1, Volume v2)
        {
            return (Compare(v1, v2) != 0);
        }

        /// <summary>
        /// Compares this instance to a specified object.
        /// </summary>
        /// <param name="obj">A volume object to compare.</param>
        /// <returns>
        /// <para>Returns 1 if this instance is greater than <paramref name="obj"/>.</para>
        /// <para>Returns 0 if this instance is equal to <paramref name="obj"/>.</para>
        /// <para>Returns -1 if this instance is less than <paramref name="obj"/>.</para>
        /// </returns>
        /// <exception cref="T:System.ArgumentException">
        /// <paramref name="obj"/> is not a volume value.
        /// </exception>
        /// <example>
        ///     The following example shows how to use the CompareTo method to compare this volume to another volume.
        /// <code language="cs">
        ///     Volume vol1 = Volume.FromLiters(35);
        ///     Volume vol2 = Volume.FromUSGallons(40);
        ///     int result = vol1.CompareTo(vol2);
        /// </code></example>
        public Int32 CompareTo(Object obj)
        {
            // Null sorts before every volume, following the IComparable convention.
            if (obj == null)
                return 1;

            // Objects of any other type are rejected rather than read as volumes.
            if (!(obj is Volume))
                throw ExceptionBuilder.InvalidCompare(GetType(), obj.GetType());

            return Compare(this, (Volume)obj);
        }

        /// <summary>
        /// Returns a value that indicates whether two or more specified volume values are equal.
        /// </summary>
        /// <param name="v1">The first volume.</param>
        /// <param name="v2">The second volume.</param>
        /// <returns>
        /// True if <paramref name="v1"/> and <paramref name="v2"/> are equal; otherwise, <see langword="false"/>.
        /// </returns>
        /// <example>
        ///     The following example shows how to use the Equals method to check if two volume values are equal.
        /// <code language="cs">
        ///     Volume vol1 = Volume.FromLiters(35);
        ///     Volume vol2 = Volume.FromUSGallons(40);
        ///     bool result = Volume.Equals(vol1, vol2);
        /// </code></example>
        public static Boolean Equals(Volume v1, Volume v2)
        {
            return v1.Equals(v2);
        }

        /// <summary>
        /// Determines whether this instance and a volume object have the same value.
        /// </summary>
        /// <param name="v">The volume to compare.</param>
        /// <returns>
        /// True if <paramref name="v"/> is equal to this instance; otherwise, <see langword="false"/>.
        /// </returns>
        /// <example>
        ///     The following example shows how to use the Equals method to check if this volume value equals another volume value.
        /// <code language="cs">
        ///     Volume vol1 = Volume.FromLiters(35);
        ///     Volume vol2 = Volume.FromUSGallons(40);
        ///     bool result = vol1.Equals(vol2);
        /// </code></example>
        public Boolean Equals(Volume v)
        {
            // This is exact floating-point equality after converting v into this instance's unit,
            // so a round trip through gallons may not compare equal to the original liters.
            return (_volume == v.ConvertTo(_units));
        }

        /// <summary>
        /// Determines whether this instance and a specified <see cref="T:System.Object"/>, which must also be a <see cref="Volume"/> object, have the same value.
        /// </summary>
        /// <param name="obj">An <see cref="T:System.Object"/>.</param>
        /// <returns>
        /// True if <paramref name="obj"/> is a volume object equal to this instance; otherwise, <see langword="false"/>.
        /// </returns>
        /// <example>
        ///     The following example shows how to use the Equals method to check if this volume value equals another object.
        /// <code language="cs">
        ///     Volume vol1 = Volume.FromLiters(35);
        ///     int intValue = 25;
        ///     bool result = vol1.Equals(intValue);
        /// </code></example>
        public override Boolean Equals(Object obj)
        {
            // Null and other types are unequal rather than an error.
            if (!(obj is Volume))
                return false;

            return Equals((Volume)obj);
        }

        /// <summary>
        /// Determines whether the first specified volume is less than the second specified volume.
        /// </summary>
        /// <param name="v1">The first volume.</param>
        /// <param name="v2">The second volume.</param>
        /// <returns>True if <paramref name="v1"/> is less than <paramref name="v2"/>; otherwise, <see langword="false"/>.</returns>
        public static Boolean operator <(Volume v1, Volume v2)
        {
            return (Compare(v1, v2) < 0);
        }

        /// <summary>
        /// Determines whether the first specified volume is greater than the second specified volume.
        /// </summary>
        /// <param name="v1">The first volume.</param>
        /// <param name="v2">The second volume.</param>
        /// <returns>True if <paramref name="v1"/> is greater than <paramref name="v2"/>; otherwise, <see langword="false"/>.</returns>
        public static Boolean operator >(Volume v1, Volume v2)
        {
            return (Compare(v1, v2) > 0);
        }

        /// <summary>
        /// Determines whether the first specified volume is less than or equal to the 
        /// second specified volume.
        /// </summary>
        /// <param name="v1">The first volume.</param>
        /// <param name="v2">The second volume.</param>
        /// <returns>True if <paramref name="v1"/> is less than or equal to <paramref name="v2"/>; otherwise, <see langword="false"/>.</returns>
        public static Boolean operator <=(Volume v1, Volume v2)
        {
            return (Compare(v1, v2) <= 0);
        }

        /// <summary>
        /// Determines whether the first specified volume is greater than or equal to the 
        /// second specified volume.
        /// </summary>
        /// <param name="v1">The first volume.</param>
        /// <param name="v2">The second volume.</param>
        /// <returns>True if <paramref name="v1"/> is greater than or equal to <paramref name="v2"/>; otherwise, <see langword="false"/>.</returns>
        public static Boolean operator >=(Volume v1, Volume v2)
        {
            return (Compare(v1, v2) >= 0);
        }

        #region Public Properties

        /// <summary>
        /// Gets the volume value in Liters.
        /// </summary>
        public Double Liters
        {
            get { return ConvertTo(VolumeUnit.Liters2); }
        }

        /// <summary>
        /// Gets the volume in US Gallons.
        /// </summary>
        public Double USGallons
        {
            get { return ConvertTo(VolumeUnit.USGallons2); }
        }

        /// <summary>
        /// Represents zero volume.
        /// </summary>
        public static Volume Zero
        {
            // Zero is created in liters, so Liters reads back exactly 0.0.
            get { return new Volume(0.0, VolumeUnit.Liters2); }
        }

        #endregion

        /// <summary>
        /// Returns a volume value that is equivalent to the volume value in the specified string representation.
        /// </summary>
        /// <param name="s">A string containing the volume value to convert.</param>
        /// <returns>A volume value that is equivalent to the volume specified in <paramref name="s"/>.</returns>
        public static Volume Parse(String s)
        {
            // These styles accept whitespace, a sign, a decimal point, thousands separators and an
            // exponent.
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
        /// Returns a volume value that is equivalent to the volume value in the specified string representation.
        /// </summary>
        /// <param name="s">A string containing the volume value to convert.</param>
        /// <param name="provider">An object that supplies culture specific information.
        /// If <paramref name="provider"/> is null, the current culture is used.</param>
        /// <returns>A volume value that is equivalent to the volume value in the specified string representation.</returns>
        public static Volume Parse(String s, IFormatProvider provider)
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
        /// Returns a volume value that is equivalent to the volume value in the specified string representation.
        /// </summary>
        /// <param name="s">A string containing the volume value to convert.</param>
        /// <param name="style">A bitwise combination of enumeration values that indicate the permitted format
        /// of <paramref name="s"/>.</param>
        /// <returns>A volume value that is equivalent to the volume value in the specified string representation.</returns>
        public static Volume Parse(String s, NumberStyles style)
        {
            return Parse(s, style, null);
        }

        /// <summary>
        /// Returns a volume value that is equivalent to the volume value in the specified string representation.
        /// </summary>
        /// <param name="s">A string containing the volume value to convert.</param>
        /// <param name="style">A bitwise combination of enumeration values that indicate the permitted format
        /// of <paramref name="s"/>.</param>
        /// <param name="provider">An object that supplies culture specific information.
        /// If <paramref name="provider"/> is null, the current culture is used.</param>
        /// <returns>A volume value that is equivalent to the volume value in the specified string representation.</returns>
        public static Volume Parse(String s, NumberStyles style, IFormatProvider provider)
        {
            // The licence check comes before argument validation.
            new AnalysisLicenser();

            if (s == null)
                throw ExceptionBuilderBase.ArgumentNull("s");

            String value;
            // A non-negative result is the matched label row and therefore the unit; value holds
            // the numeric text still to be parsed.
            Int32 units = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out value);

            // Text without a recognised unit label is a format error.
            if (units < 0)
                throw ExceptionBuilderBase.Format("Input string was not in a correct format.");

            // Double.Parse may still throw for a malformed or overflowing numeric part.
            return new Volume(Double.Parse(value, style, provider), (VolumeUnit)units);
        }

        /// <summary>
        /// Tries to convert the string representation volume value to its volume equivalent.
        /// </summary>
        /// <param name="s">A string containing a volume value to convert.</param>
        /// <param name="style">A bitwise combination of enumeration values that indicate the permitted format
        /// of <paramref name="s"/>.</param>
        /// <param name="provider">An object that supplies culture specific information.
        /// If <paramref name="provider"/> is null, the current culture is used.</param>
        /// <param name="result">When this method returns, the volume object that is equivalent to
        /// the volume specified by <paramref name="s"/>, if the conversion succeeded, or zero if
        /// the conversion failed.</param>
        /// <returns>True if the conversion succeeded or false if the conversion failed.</returns>
        public static Boolean TryParse(String s, NumberStyles style, IFormatProvider provider, out Volume result)
        {
            // The out parameter is set first so that every false return yields 0 L.
            result = FromLiters(0);

            if (s == null)
                return false;

            String value;
            Double doubleValue;
            Int32 units = UnitParser.IndexOfUnitGroup(s, UnitsLabels, out value);

            if(units < 0)
                return false;

            // Numeric parse failures return false instead of throwing.
            if (Double.TryParse(value, style, provider, out doubleValue))
                result = new Volume(doubleValue, (VolumeUnit)units);
            else
                return false;

            return true;
        }

        /// <summary>
        /// Converts the numeric value of the current instance to its equivalent string representation.
        /// </summary>
        /// <returns>The string representation of the current value.</returns>
        /// <example>
        ///     The following example shows how to convert a volume value to its string representation.
        /// <code language="cs">
        ///     Volume vol1 = Volume.FromLiters(35);
        ///     string stringTemp = vol1.ToString();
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
            // The first label of the unit row is appended after a space. Example: 35 L gives "35
            // L".
            String result = String.Format(formatProvider, "{0} {1}", _volume.ToString(format, formatProvider), UnitsLabels[(int)_units][0]);

            return result;
        }

        /// <summary>
        /// The only conversion path, shared by the properties, arithmetic, comparison and hashing.
        /// </summary>
        private Double ConvertTo(VolumeUnit to)
        {
            return Conversions[(int)_units, (int)to](_volume);
        }

        #region ISerializable Members

        /// <summary>
        /// LinkDemand restricts direct callers to code holding the serialization formatter
        /// permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw ExceptionBuilderBase.ArgumentNull("info");

            // These keys must match those read by the deserialization constructor.
            info.AddValue(VolumeKey, _volume);
            info.AddValue(UnitsKey, _units);
        }

        #endregion

        Double _volume;
        /// <summary>
        /// Defaults to Liters, ordinal 0, so default(Volume) is 0 L.
        /// </summary>
        VolumeUnit _units;
    }
}
