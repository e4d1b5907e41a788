using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents a short-hand name for a specific quantity (e.g. meters, hertz).
    /// </summary>
    /// <remarks>
    /// Instances of <see cref="Unit"/> may provide an optional symbol, a singular local name, and an optional plural local name. These
    /// values may be displayed by using the appropriate format string a call to <see cref="ToString(String, IFormatProvider)"/>
    /// such as "g" and "sym".
    /// </remarks>
    [Serializable]
    public abstract class Unit : IFormattable, IEquatable<Unit>
    {
        #region Static Unit members

        /// <summary>
        /// A zero-length unit, accepted for all unit conversions, useful as a placeholder in place of a valid unit
        /// when no unit conversions are desired.
        /// </summary>
        /// <remarks>
        /// The <see cref="None"/> unit can be converted to and from any other unit without translation. This is meant as a placeholder for cases that
        /// require a unit, but would remain unknown or never meaningfully converted through that system. For example, all mathematical comparisons
        /// treat the value as dimensionless, and do not attempt any unit conversions.
        /// </remarks>
        public static Unit None
        {
            // Always the same singleton instance, so None can be compared by reference.
            get { return NoneUnit.Instance; }
        }

        #endregion

        #region Instance Unit members

        /// <summary>
        /// Gets this Unit as formatted by the "symbol" format string as with a call to ToString("symbol").
        /// </summary>
        public String Symbol
        {
            get { return ToString(SymbolStandardFormat, null); }
        }

        /// <summary>
        /// Gets this Unit as formatted by the "singular" format string as with a call to ToString("singular").
        /// </summary>
        public String Name
        {
            get { return ToString(NameStandardFormat, null); }
        }

        /// <summary>
        /// Gets this Unit as formatted by the "plural" format string as with a call to ToString("plural").
        /// </summary>
        public String PluralName
        {
            get { return ToString(PluralNameStandardFormat, null); }
        }

        /// <summary>
        /// Determines if a simple conversion is convertible between this unit and the provided one.
        /// </summary>
        /// <typeparam name="TData">The data type being stored and converted.</typeparam>
        /// <param name="to">The Unit that cannot data will be stored with.</param>
        /// <returns>True if a conversion to that Unit is possible; false if not.</returns>
        public bool CanConvert<TData>(Unit to)
        {
            // The converter is never null, since GetConverterImpl falls back to a no-op converter,
            // so CanConvert can be read directly.
            var converter = this.GetConverter<TData>(to);
            return converter.CanConvert;
        }

        /// <summary>
        /// Attempts to safely perform a conversion of the provided value between this unit and the provided one.
        /// </summary>
        /// <typeparam name="TData">The data type being stored and converted.</typeparam>
        /// <param name="to">The Unit that cannot data will be stored with.</param>
        /// <param name="value">The value to convert between the two units.</param>
        /// <param name="result">The resulting value after conversion, if successful.</param>
        /// <returns>True if convertible to that Unit; false if not.</returns>
        /// <remarks>
        /// If the conversion is successful, <paramref name="result"/> represents the converted value.
        /// Otherwise, <paramref name="result"/> contains a zero or null value of type TResult.
        /// Value containing a zero or null value, or if the requested type does not match the value's type.
        /// </remarks>
        /// <exception cref="InvalidCastException">Thrown if 
        /// <typeparamref name="TData">TData</typeparamref>
        /// is not a valid type.
        /// </exception>
        public bool TryConvert<TData>(Unit to, TData value, out TData result)
        {
            var converter = this.GetConverter<TData>(to);
            // With a no-op converter this reports failure instead of throwing.
            return converter.TryConvert(value, out result);
        }

        /// <summary>
        /// Gets a converter instance used to convert between this unit and another for a given data type.
        /// </summary>
        /// <typeparam name="TData">The data type being stored and converted.</typeparam>
        /// <param name="to">The Unit that cannot data will be stored with.</param>
        /// <returns>Returns an IUnitConverter&lt;TData&gt; instance capable of converting between <paramref name="this">this</paramref>
        /// and <paramref name="to">to</paramref> units for the given <typeparamref name="TData">data type</typeparamref>.</returns>
        /// <remarks>If a valid converter cannot be created,
        /// a <see cref="NoOpUnitConverter{TData}">NoOpUnitConverter&lt;'TData&gt;</see> is returned instead. This instance will have no
        /// conversion capabilities but can be used safely as a fallback.</remarks>
        /// <exception cref="InvalidCastException">Thrown if 
        /// <typeparamref name="TData">TData</typeparamref>
        /// is not a valid type.
        /// </exception>
        public IUnitConverter<TData> GetConverter<TData>(Unit to)
        {
            // The target must not be null; this unit is the source and cannot be null on an
            // instance call.
            to.GuardParam("to").NotNull();
            var converter = GetConverterImpl<TData>(this, to);
            return converter;
        }

        /// <summary>
        /// Returns the value of <see cref="Unit.Symbol">Symbol</see>.
        /// </summary>
        /// <returns>Returns the symbol string.</returns>
        public sealed override String ToString()
        {
            // A null format is treated like the empty default format and yields the symbol.
            return this.ToString(null, null);
        }

        /// <summary>
        /// Returns the string representation of the value of the current instance by using the specified format.
        /// </summary>
        /// <param name="format">A numeric format string.</param>
        /// <returns>The string representation of the value of this instance as specified by format.</returns>
        public String ToString(String format)
        {
            return this.ToString(format, null);
        }

        /// <summary>
        /// Returns the string representation of the value of the current instance by using the default format.
        /// </summary>
        /// <param name="formatProvider">An object that supplies culture-specific format information.</param>
        /// <returns>The string representation of the value of this instance.</returns>
        public String ToString(IFormatProvider formatProvider)
        {
            return this.ToString(null, formatProvider);
        }

        /// <summary>
        /// Returns the string representation of the value of the current instance by using the specified format and culture-specific format information.
        /// </summary>
        /// <param name="format">A numeric format string.</param>
        /// <param name="formatProvider">An object that supplies culture-specific format information.</param>
        /// <returns>The string representation of the value of this instance as specified by format and provider.</returns>
        /// <exception cref="System.FormatException">
        /// <paramref name="format"/> is not a valid format string.
        /// </exception>
        public String ToString(String format, IFormatProvider formatProvider)
        {
            var result = this.ToStringCore(format, formatProvider);
            // An implementation that returns null for the format is reported as a format failure,
            // so this method never returns null.
            result.GuardValue("format").FormatSuccessful();
            return result;
        }

        #endregion

        #region Conversion Methods

        /// <summary>
        /// Finds the best available converter between two units, trying a direct converter first and then a reversed one.
        /// </summary>
        /// <typeparam name="TData">The data type being stored and converted.</typeparam>
        /// <param name="from">The unit data is converted from.</param>
        /// <param name="to">The unit data is converted to.</param>
        /// <returns>A converter between the two units; a <see cref="NoOpUnitConverter{TData}"/> if none could be found.</returns>
        private static IUnitConverter<TData> GetConverterImpl<TData>(Unit from, Unit to)
        {
            IUnitConverter<TData> converter;
            // Equal units skip CreateConverter entirely, so an identity converter is used even
            // when a unit's own CreateConverter would return null for itself.
            if (from.Equals(to))
            {
                Log.Verbose(LogCategory, "Using trivial converter for equivalent units '{0}' and '{1}'.", from, to);
                converter = new IdentityUnitConverter<TData>(from);
            }
            else
            {
                IUnitConverter<TData> forwardConverter;
                if (TryGetConverter<TData>(from, to, out forwardConverter))
                {
                    converter = forwardConverter;
                }
                else
                {
                    IUnitConverter<TData> reverseConverter;
                    bool reverseFound = TryGetConverter<TData>(to, from, out reverseConverter);
                    // When the reverse lookup fails but the forward lookup left a partial
                    // converter, that converter is kept; otherwise the reverse result is taken,
                    // which may be null.
                    bool useReverse = reverseFound || forwardConverter == null;
                    // A converter kept from the forward lookup here can have CanConvert false,
                    // since TryGetConverter hands back the created converter even on failure.
                    converter = useReverse ? reverseConverter : forwardConverter;
                }

                if (converter == null)
                {
                    Log.Info(LogCategory, "Could not find valid converter from '{0}' to '{1}'.", from, to);
                    converter = new NoOpUnitConverter<TData>(from, to);
                }
                else if (to.Equals(converter.From))
                {
                    Log.Verbose(LogCategory, "Using reversed converter from '{0}' to '{1}': {2}", to, from, converter);
                    // The wrapper turns a to-from converter into a from-to converter, so callers
                    // always see this unit as the source.
                    converter = new ReversedUnitConverter<TData>(converter);
                }
                else
                {
                    Log.Verbose(LogCategory, "Using direct converter from '{0}' to '{1}': {2}", from, to, converter);
                }
            }

            return converter;
        }

        /// <summary>
        /// Attempts to get a converter from one unit to another, combining it with a converter in the opposite direction
        /// when the first one only supports forward conversions.
        /// </summary>
        /// <typeparam name="TData">The data type being stored and converted.</typeparam>
        /// <param name="from">The unit data is converted from.</param>
        /// <param name="to">The unit data is converted to.</param>
        /// <param name="converter">The converter found, if any.</param>
        /// <returns>True if a usable converter was found; otherwise false.</returns>
        private static bool TryGetConverter<TData>(Unit from, Unit to, out IUnitConverter<TData> converter)
        {
            IUnitConverter<TData> created;
            ConversionSupport support = GetConversionSupport<TData>(from, to, out created);
            switch (support)
            {
                case ConversionSupport.AllConversion:
                    converter = created;
                    return true;
                // A forward-only converter still counts as found; it is paired with a backward
                // converter if one exists, and otherwise returned as is with CanConvertBack false.
                case ConversionSupport.ForwardConversion:
                    converter = CombineConverters<TData>(from, to, created);
                    return true;
                // Even on failure the created converter is passed out, which may be null or a
                // converter with CanConvert false; GetConverterImpl relies on this to keep a
                // partial forward converter.
                default:
                    converter = created;
                    return false;
            }
        }

        /// <summary>
        /// Combines a forward-only converter with a converter in the opposite direction, if one is available.
        /// </summary>
        /// <typeparam name="TData">The data type being stored and converted.</typeparam>
        /// <param name="from">The unit data is converted from.</param>
        /// <param name="to">The unit data is converted to.</param>
        /// <param name="forwardConverter">The forward-only converter.</param>
        /// <returns>A composite converter if a backward converter exists; otherwise <paramref name="forwardConverter"/>.</returns>
        private static IUnitConverter<TData> CombineConverters<TData>(Unit from, Unit to, IUnitConverter<TData> forwardConverter)
        {
            IUnitConverter<TData> backwardConverter;
            ConversionSupport support = GetConversionSupport<TData>(to, from, out backwardConverter);
            // This relies on the enum order NoConversion < ForwardConversion < AllConversion, so
            // both forward-only and two-way backward converters qualify.
            if (support >= ConversionSupport.ForwardConversion)
            {
                Log.Verbose(LogCategory, "Combining converters into one: '{0}' converter '{1}', and '{2}' converter '{3}'", new object[] { from, forwardConverter, to, backwardConverter });
                // The composite takes its forward half from the from-to converter and its backward
                // half from the to-from converter.
                return new CompositeUnitConverter<TData>(forwardConverter, backwardConverter);
            }

            return forwardConverter;
        }

        /// <summary>
        /// Asks a unit to create a converter to another unit and determines how much conversion it supports.
        /// </summary>
        /// <typeparam name="TData">The data type being stored and converted.</typeparam>
        /// <param name="from">The unit data is converted from.</param>
        /// <param name="to">The unit data is converted to.</param>
        /// <param name="converter">The created converter, or null if it is missing or unusable.</param>
        /// <returns>The level of conversion supported by the created converter.</returns>
        private static ConversionSupport GetConversionSupport<TData>(Unit from, Unit to, out IUnitConverter<TData> converter)
        {
            converter = from.CreateConverter<TData>(to);
            if (converter == null)
            {
                return ConversionSupport.NoConversion;
            }

            // A converter for the wrong pair of units is discarded rather than used, so a faulty
            // CreateConverter cannot silently convert between other units.
            if (!from.Equals(converter.From) || !to.Equals(converter.To))
            {
                Log.Warning(LogCategory, "Expected CreateConverter<{0}> to return unit converter from '{1}' to '{2}', but received unusable converter from '{3}' to '{4}'.", new object[] { typeof(TData).Name, from, to, converter.From, converter.To });
                converter = null;
                return ConversionSupport.NoConversion;
            }

            // Converters that can only convert back, with CanConvert false, are treated as
            // unusable.
            if (converter.CanConvert && converter.CanConvertBack)
            {
                return ConversionSupport.AllConversion;
            }

            if (converter.CanConvert)
            {
                return ConversionSupport.ForwardConversion;
            }

            return ConversionSupport.NoConversion;
        }

        #endregion

        #region Other methods

        /// <summary>
        /// Carry out quick case-insensitive matching on a standard format argument.
        /// </summary>
        /// <typeparam name="T">The type to return.</typeparam>
        /// <param name="format">The format argument to parse.</param>
        /// <param name="symbol">The instance to return if <paramref name="format"/> matches the symbol format.</param>
        /// <param name="name">The instance to return if <paramref name="format"/> matches the name format.</param>
        /// <param name="pluralName">The instance to return if <paramref name="format"/> matches the plural name format.</param>
        /// <returns><paramref name="symbol"/> if the format matches 'symbol'; <paramref name="name"/> if the format matches 'name';
        /// <paramref name="pluralName"/> if the format matches 'plural'; otherwise <c>default(T)</c> indicating a bad match.
        /// </returns>
        protected static T MatchStandardFormatArgument<T>(String format, T symbol, T name, T pluralName)
        {
            // A null or whitespace-only format becomes the empty default format and selects the
            // symbol; matching otherwise ignores letter case, so "Symbol" or "SYM" select the
            // symbol.
            format = (format ?? "").Trim().ToLowerInvariant();
            switch (format)
            {
                case DefaultFormat:
                case SymbolStandardFormat:
                case SymbolAlternateFormat:
                    return symbol;
                case NameStandardFormat:
                case NameAlternateFormat:
                    return name;
                case PluralNameStandardFormat:
                case PluralNameAlternateFormat:
                    return pluralName;
                default:
                    // default(T) signals an unknown format; for string results this is null, which
                    // ToString then rejects as a bad format.
                    return default(T);
            }
        }

        /// <summary>
        /// Determines if two instances of <see cref="Unit"/> are equal.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Returns true if the objects are identical to each other, otherwise false.</returns>
        public sealed override bool Equals(object obj)
        {
            // Any non-Unit object, including null, reaches EqualsCore as null.
            return EqualsCore(obj as Unit);
        }

        /// <summary>
        /// Calculate an appropriate hash code for this instance.
        /// </summary>
        /// <returns>Gets a hash code used when using this instance in a hashing collection.</returns>
        public sealed override int GetHashCode()
        {
            return GetHashCodeCore();
        }

        /// <summary>
        /// Determines if two instances of Unit are equal.
        /// </summary>
        /// <remarks>Essentially a Strongly-Typed version of Equals(Object).</remarks>
        /// <param name="other">The other Unit instance to test against.</param>
        /// <returns>Returns true if this instance is equal to the other instance, otherwise false.</returns>
        public bool Equals(Unit other)
        {
            return EqualsCore(other);
        }

        /// <summary>
        /// Determines if two instances of <see cref="Unit"/> are equal.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns>Returns true if the objects are identical to each other, otherwise false.</returns>
        public static bool operator ==(Unit left, Unit right)
        {
            // EqualityComparer handles null on either side before calling Equals, so two null
            // units compare equal and no null dereference occurs.
            return EqualityComparer<Unit>.Default.Equals(left, right);
        }

        /// <summary>
        /// Determines if two instances of <see cref="Unit"/> are NOT equal.
        /// </summary>
        /// <param name="left"></param>
        /// <param name="right"></param>
        /// <returns>Returns true if the objects are NOT identical to each other, otherwise false.</returns>
        public static bool operator !=(Unit left, Unit right)
        {
            return !(EqualityComparer<Unit>.Default.Equals(left, right));
        }

        #endregion

        #region ProtectedAndPrivateMethods

        /// <summary>
        /// The logging category to delineate this class's log entries.
        /// </summary>
        private const string LogCategory = "Unit";

        /// <summary>
        /// Creates a converter from this unit to the provided one for a given data type.
        /// </summary>
        /// <typeparam name="TData">The data type being stored and converted.</typeparam>
        /// <param name="to">The Unit that cannot data will be stored with.</param>
        /// <returns>The converter to handle this conversion, or null if there is no available converter.</returns>
        protected abstract IUnitConverter<TData> CreateConverter<TData>(Unit to);

        /// <summary>
        /// Returns a customized format per-type.
        /// </summary>
        /// <param name="format">The format argument as passed to <see cref="ToString(string, IFormatProvider)"/>.</param>
        /// <param name="formatProvider">The provider argument as passed to <see cref="ToString(string, IFormatProvider)"/>.</param>
        /// <returns>The resulting string representing this instance.</returns>
        /// <remarks>The parameters have already been validated.</remarks>
        protected abstract String ToStringCore(String format, IFormatProvider formatProvider);

        /// <summary>
        /// Determines if two instances of Unit are equal.
        /// </summary>
        /// <remarks>Lets implementations perform an appropriate equals comparison.</remarks>
        /// <param name="other">The other Unit instance to test against.</param>
        /// <returns>Returns true if this instance is equal to the other instance, otherwise false.</returns>
        protected abstract Boolean EqualsCore(Unit other);

        /// <summary>
        /// Gets a hash code used when using this instance in a hashing collection.
        /// </summary>
        /// <returns>Calculates a hash-code appropriate for this instance.</returns>
        protected abstract int GetHashCodeCore();

        /// <summary>
        /// The empty string, which requests the default (symbol) form of the unit in <see cref="ToString(String, IFormatProvider)"/>.
        /// </summary>
        private const String DefaultFormat = "";

        /// <summary>
        /// The string used to request the 'symbol' form of the unit in <see cref="ToString(String, IFormatProvider)"/>.
        /// </summary>
        private const String SymbolStandardFormat = "symbol";

        /// <summary>
        /// The string used to request the 'sym' form of the unit in <see cref="ToString(String, IFormatProvider)"/>.
        /// </summary>
        private const String SymbolAlternateFormat = "sym";

        /// <summary>
        /// The string used to request the 'singular' form of the unit in <see cref="ToString(String, IFormatProvider)"/>.
        /// </summary>
        private const String NameStandardFormat = "singular";

        /// <summary>
        /// The string used to request the 'sng' form of the unit in <see cref="ToString(String, IFormatProvider)"/>.
        /// </summary>
        private const String NameAlternateFormat = "sng";

        /// <summary>
        /// The string used to request the 'plural' form of the unit in <see cref="ToString(String, IFormatProvider)"/>.
        /// </summary>
        private const String PluralNameStandardFormat = "plural";

        /// <summary>
        /// The string used to request the 'pl' form of the unit in <see cref="ToString(String, IFormatProvider)"/>.
        /// </summary>
        private const String PluralNameAlternateFormat = "pl";

        #endregion

        /// <summary>
        /// A default implementation of <see cref="Unit.None"/> as an invariant singleton,
        /// though <see cref="Unit.None"/> could include support for other units.
        /// </summary>
        private sealed class NoneUnit : Unit
        {
            /// <summary>
            /// Gets a singleton instance of the NoneUnit type.
            /// </summary>
            public static readonly Unit Instance = new NoneUnit();

            /// <summary>
            /// Prevents external instances from being instantiated, must use <see cref="Unit.None">Instance</see> instead.
            /// </summary>
            private NoneUnit()
            {
            }

            /// <summary>
            /// Returns a pass-through converter from this unit to the provided one.
            /// </summary>
            /// <typeparam name="TData">The data type being stored and converted.</typeparam>
            /// <param name="to">The Unit that cannot data will be stored with.</param>
            /// <returns>A converter that passes values through unchanged.</returns>
            protected override IUnitConverter<TData> CreateConverter<TData>(Unit to)
            {
                // NoneUnit always supplies a two-way pass-through converter, so any conversion
                // starting from None succeeds without looking at the target.
                return new NoneUnitConverter<TData>(to);
            }

            /// <summary>
            /// Gets the single supported format of the string in the none type.
            /// </summary>
            /// <param name="format">The format argument as passed to <see cref="Unit.ToString(String, IFormatProvider)"/>, if any.</param>
            /// <param name="formatProvider">The provider argument as passed to <see cref="Unit.ToString(String, IFormatProvider)"/>, if any.</param>
            /// <returns>Always an empty string.</returns>
            /// <remarks>Parameters have been precondition-checked already.</remarks>
            protected override String ToStringCore(String format, IFormatProvider formatProvider)
            {
                // None returns an empty string for every format, including unknown ones, so it
                // never fails the format check in ToString.
                return String.Empty;
            }

            /// <summary>
            /// Determines if two <see cref="Unit"/> objects are equal.
            /// </summary>
            /// <param name="other">The other Unit to test.</param>
            /// <returns>True if the objects are identical; false if it is null or a different unit.</returns>
            protected override bool EqualsCore(Unit other)
            {
                // NoneUnit is a singleton, so reference equality is enough.
                return ReferenceEquals(this, other);
            }

            /// <summary>
            /// Calculates the hash code for this instance to be used in collections.
            /// </summary>
            /// <returns>Always returns zero, the hash code for the none type.</returns>
            protected override int GetHashCodeCore()
            {
                // A constant hash stays consistent with reference equality on the single instance.
                return 0;
            }
        }

        /// <summary>
        /// Indicates how much data conversion is supported from one unit to another.
        /// </summary>
        private enum ConversionSupport
        {
            /// <summary>
            /// No conversions were supported.
            /// </summary>
            NoConversion,

            /// <summary>
            /// Only forward (from-to) conversions were supported.
            /// </summary>
            ForwardConversion,

            /// <summary>
            /// Conversions were supported in both directions.
            /// </summary>
            AllConversion
        }

        /// <summary>
        /// A simple pass-through converter between the None unit and any other.
        /// </summary>
        private sealed class NoneUnitConverter<TData> : IUnitConverter<TData>
        {
            /// <summary>
            /// The unit this converter converts data to.
            /// </summary>
            private readonly Unit _to;

            /// <summary>
            /// Constructs a converter between the None and any other unit.
            /// </summary>
            /// <param name="to">The Undocumented Unit this converter constructs units for.</param>
            public NoneUnitConverter(Unit to)
            {
                _to = to;
            }

            /// <summary>
            /// Gets the None <see cref="Unit"/> from which data is converted.
            /// </summary>
            /// <value>Always <see cref="Unit.None"/>.</value>
            public Unit From
            {
                // From is always None, so GetConversionSupport accepts this converter only when
                // the source unit equals None.
                get { return Unit.None; }
            }

            /// <summary>
            /// Gets the Undocumented <see cref="Unit"/> which data is converted to.
            /// </summary>
            public Unit To
            {
                get { return _to; }
            }

            /// <summary>
            /// Always allows conversions.
            /// </summary>
            public bool CanConvert
            {
                get { return true; }
            }

            /// <summary>
            /// Always allows backwards conversions.
            /// </summary>
            public bool CanConvertBack
            {
                get { return true; }
            }

            /// <summary>
            /// Always returns <b>true</b>, assigning the same value of <b>value</b> into <b>result</b>.
            /// </summary>
            /// <param name="value">The value to attempt to convert.</param>
            /// <param name="result">The result of the conversion, if it succeeds.</param>
            /// <returns>Always <b>true</b>.</returns>
            public bool TryConvert(TData value, out TData result)
            {
                // The value is handed through unchanged in both directions; no scaling is applied.
                result = value;
                return true;
            }

            /// <summary>
            /// Always returns <b>true</b>, assigning the same value of <b>value</b> into <b>result</b>.
            /// </summary>
            /// <param name="value">The value to attempt to convert.</param>
            /// <param name="result">The result of the conversion, if it succeeds.</param>
            /// <returns>Always <b>true</b>.</returns>
            public bool TryConvertBack(TData value, out TData result)
            {
                result = value;
                return true;
            }
        }
    }
}
