using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Text;

using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Internal;
using NationalInstruments.Restricted;

using DalneLix = NationalInstruments.Restricted.DalneLix;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents a unit of measurement based on the SI unit system.
    /// </summary>
    /// <remarks>
    /// <para>
    /// An SI unit is an instance of a combination of seven named units: length, mass, time,
    /// electric current, thermodynamic temperature, amount of substance, and luminous intensity.
    /// These units are represented by <see cref="Meter"/>, <see cref="Kilogram"/>,
    /// <see cref="Second"/>, <see cref="Ampere"/>, <see cref="Kelvin"/>, <see cref="Mole"/>,
    /// and <see cref="Candela"/>, respectively.
    /// </para>
    /// <para>
    /// Physical quantities can be represented by any combination of base units. Certain
    /// combinations of base units have a prescribed format for their representation. Frequency,
    /// for example, can be represented in base units as seconds to the negative one power, but
    /// Measurement Studio requires that it be represented by the named unit
    /// <see cref="Hertz"/>, which is equal to the base unit form of frequency. Certain other
    /// combinations happen to be so common that they are given prefabricated names of their own,
    /// for example, <see cref="MeterPerSecond"/>.
    /// </para>
    /// <para>
    /// A <see cref="Unit"/> is a discrete measurement of a single continuous quantity.
    /// </para>
    /// </remarks>
    /// <example>
    /// <code>
    /// Observable&lt;double, ScientificUnit&gt; momentum = new Observable&lt;double, ScientificUnit&gt;().
    ///     SetUnit(ScientificUnit.Meter * ScientificUnit.Kilogram / ScientificUnit.Second);
    /// WaveformScatterPlot&lt;double, ScientificUnit&gt; plot = new WaveformScatterPlot&lt;double, ScientificUnit&gt;(this.components);
    /// 
    /// ScatterSeries&lt;double, ScientificUnit&gt; series = new ScatterSeries&lt;double, ScientificUnit&gt;();
    /// plot.Plots.Add(series);
    /// series.DataSource = momentum;
    /// </code>
    /// </example>
    [Serializable]
    public sealed class ScientificUnit : Unit, IEquatable<ScientificUnit>
    {
        private readonly NamedUnit _namedUnit;
        private readonly SIPrefix _prefix;
        private readonly RationalInt32 _power;
        private readonly ReadOnlyCollection<ScientificUnit> _components;
        private ReadOnlyCollection<ScientificUnit> _formula;

        private const Dimension MinDimension = Dimension.Length;
        private const Dimension MaxDimension = Dimension.LuminousIntensity;

        #region Construction

        /// <summary>
        /// Base units have no components, and this is what makes IsBaseUnit true. Their formula is
        /// themselves.
        /// </summary>
        private ScientificUnit(Dimension dimension)
        {
            _namedUnit = (NamedUnit) dimension;
            _prefix = GetUnitPrefix(_namedUnit);
            _power = RationalInt32.One;
            _formula = new ReadOnlyCollection<ScientificUnit>(new[] {this});
        }

        private ScientificUnit(NamedUnit unit, params ScientificUnit[] components)
            : this(unit, SIPrefix.None, RationalInt32.One, new ReadOnlyCollection<ScientificUnit>(components))
        {
        }

        private ScientificUnit(NamedUnit unit, SIPrefix prefix, RationalInt32 power, ReadOnlyCollection<ScientificUnit> components)
        {
            _namedUnit = unit;
            _prefix = prefix;
            _power = power;
            _components = components;
        }

        private ScientificUnit(ReadOnlyCollection<ScientificUnit> components)
        {
            _namedUnit = NamedUnit.compound_unit;
            _prefix = SIPrefix.None;
            _power = RationalInt32.One;
            _components = components;
        }

        #endregion

        #region Dependent Properties

        private static ReadOnlyCollection<ScientificUnit> NoComponents
        {
            // Borrows One's empty component list as the shared empty result for units that have no
            // components.
            get { return One._components; }
        }

        private static bool IsBaseNamedUnit(NamedUnit unit)
        {
            // Uses the enum order: Meter to Candela are the seven base units.
            return unit >= NamedUnit.Meter && unit <= NamedUnit.Candela;
        }

        private static SIPrefix GetUnitPrefix(NamedUnit unit)
        {
            // Kilogram is the only named unit whose normal form has a prefix, because its base
            // form is the kilogram and not the gram.
            return unit == NamedUnit.Kilogram ? SIPrefix.Kilo : SIPrefix.None;
        }

        /// <summary>
        /// Tells whether a named unit at this prefix and power is just the cached instance, so the
        /// code can return that instance instead of a copy.
        /// </summary>
        private static bool IsNamedWithPrefix(NamedUnit unit, SIPrefix prefix, RationalInt32 power)
        {
            SIPrefix unitPrefix = GetUnitPrefix(unit);
            return prefix == unitPrefix && power == RationalInt32.One;
        }

        private static ScientificUnit CreateNamedUnit(NamedUnit unit)
        {
            switch (unit)
            {
                case NamedUnit.Meter:
                case NamedUnit.Kilogram:
                case NamedUnit.Second:
                case NamedUnit.Ampere:
                case NamedUnit.Kelvin:
                case NamedUnit.Mole:
                case NamedUnit.Candela:
                    return new ScientificUnit((Dimension) unit);
                case NamedUnit.Gram:
                    // Gram is the Kilogram named unit with its prefix taken off. So gram and
                    // kilogram share a dimension and differ only by prefix.
                    return Kilogram.ChangePrefix(SIPrefix.None);
                case NamedUnit.One:
                    var dimensionless = new ScientificUnit(unit, EnumerableExtensions.EmptyArray<ScientificUnit>());
                    // One's formula is its empty component list, so it adds no dimensions in
                    // ParseFormula and has no factor.
                    dimensionless._formula = dimensionless._components;
                    return dimensionless;
                case NamedUnit.DegreeCelsius:
                    return new ScientificUnit(unit, Kelvin);
                case NamedUnit.Radian:
                    // Radian is built from m·m⁻¹. In ParseFormula the two cancel, so radian has
                    // the same dimensions as One.
                    return new ScientificUnit(unit, Meter, Meter.RaiseToPower((RationalInt32) (-1)));
                case NamedUnit.Hertz:
                    return new ScientificUnit(unit, Second.RaiseToPower((RationalInt32) (-1)));
                case NamedUnit.Newton:
                    return new ScientificUnit(unit, Meter, Kilogram, Second.RaiseToPower((RationalInt32) (-2)));
                case NamedUnit.Pascal:
                    return new ScientificUnit(unit, Newton, Meter.RaiseToPower((RationalInt32) (-2)));
                case NamedUnit.Joule:
                    return new ScientificUnit(unit, Newton, Meter);
                case NamedUnit.Watt:
                    return new ScientificUnit(unit, Joule, Second.RaiseToPower((RationalInt32) (-1)));
                case NamedUnit.Volt:
                    return new ScientificUnit(unit, Watt, Ampere.RaiseToPower((RationalInt32) (-1)));
                case NamedUnit.Ohm:
                    return new ScientificUnit(unit, Volt, Ampere.RaiseToPower((RationalInt32) (-1)));
                default:
                    return One;
            }
        }

        /// <summary>
        /// An unknown value gives a compound unit with no components.
        /// </summary>
        private static ScientificUnit CreatePrecomposedUnit(PrecomposedUnit unit)
        {
            return new ScientificUnit(new ReadOnlyCollection<ScientificUnit>(
                unit == PrecomposedUnit.MeterPerSecond
                    ? (ScientificUnit[]) (new []{Meter, Second.RaiseToPower((RationalInt32) (-1))})
                    : unit == PrecomposedUnit.MeterPerSecondSquared
                        ? (ScientificUnit[]) (new []{Meter, Second.RaiseToPower((RationalInt32) (-2))})
                        : EnumerableExtensions.EmptyArray<ScientificUnit>()));
        }

        private ReadOnlyCollection<ScientificUnit> SelfCollection
        {
            get
            {
                return new ReadOnlyCollection<ScientificUnit>(new[] {this});
            }
        }

        /// <summary>
        /// Sorts components by named unit, then by power, then by prefix. Within a named unit,
        /// positive powers come before negative ones. This puts the numerator first and lets the
        /// formatter print "per" terms last. Powers with the same sign are ordered by value.
        /// </summary>
        private static int CompareComponents(ScientificUnit left, ScientificUnit right)
        {
            int namedUnitCompare = left._namedUnit.CompareTo(right._namedUnit);
            if (namedUnitCompare != 0)
            {
                return namedUnitCompare;
            }

            RationalInt32 leftPower = left.Power, rightPower = right.Power;
            int leftSign = Math.Sign(leftPower.Numerator);
            int rightSign = Math.Sign(rightPower.Numerator);
            // When the signs differ, the comparison is reversed so that the positive power sorts
            // first.
            int powerCompare = leftSign == rightSign ? leftPower.CompareTo(rightPower) : rightSign.CompareTo(leftSign);
            if (powerCompare != 0)
            {
                return powerCompare;
            }

            return left.Prefix.CompareTo(right.Prefix);
        }

        /// <summary>
        /// Combines a unit with its prefix and power, applying the prefix and power to its components, if any.
        /// </summary>
        private static ReadOnlyCollection<ScientificUnit> Combine(ReadOnlyCollection<ScientificUnit> components, SIPrefix prefix, RationalInt32 power)
        {
            // Expands every component to its base units first. Then like base units can be found
            // side by side after the sort, even when they came from different named units, as with
            // N·m.
            var formula = new List<ScientificUnit>(components.SelectMany(component => component.GetFormula()));
            formula.Sort(CompareComponents);
            return Combine(formula, prefix, power);
        }

        /// <summary>
        /// The list must be sorted with CompareComponents before this call, because like units are
        /// only merged when they sit side by side. The power is applied to every component, and the
        /// prefix is moved onto one component where possible. The list is changed in place.
        /// </summary>
        private static ReadOnlyCollection<ScientificUnit> Combine(List<ScientificUnit> components, SIPrefix prefix, RationalInt32 power)
        {
            // Combine exponents of like units.
            for (int i = 0; i < components.Count; i++)
            {
                int j = i + 1;
                var unit = components[i];
                // A run is a set of neighbours with the same named unit and prefix. Units with
                // different prefixes, such as km and m, stay apart here.
                while (j < components.Count && unit._namedUnit == components[j]._namedUnit && unit.Prefix == components[j].Prefix)
                {
                    ++j;
                }

                int numCombineComponents = j - i;
                if (numCombineComponents == 1)
                {
                    // A unit that appears once still takes the overall power. For m²·s⁻¹ raised to
                    // 2, this gives m⁴ and s⁻².
                    var combinedUnit = unit.RaiseToPower(power);
                    components[i] = combinedUnit;
                }
                else
                {
                    // Note about how to combine: If there is a zero in first position, the exponents are irreducible, UNLESS
                    // there are no other components, in which case it will be normalized with a placeholder below.
                    var combinedExponent = RationalInt32.Zero;
                    // Since the run has at least two entries, this is always replaced by a real
                    // power before it is used.
                    RationalInt32 maxExponentInSet = RationalInt32.MinValue; // Note that this should always be assigned to
                    for (int k = i; k < j; k++)
                    {
                        var component = components[k];
                        var componentPower = component.Power;
                        combinedExponent += componentPower;
                        if (componentPower > maxExponentInSet)
                        {
                            maxExponentInSet = componentPower;
                        }
                    }

                    components.RemoveRange(i, numCombineComponents);
                    // All the exponents cancelled, and nothing else is left. Dropping the run
                    // would leave an empty formula, so a pair such as m^p·m^-p is kept. In this
                    // way a unit such as m/m still has some representation, where p is the largest
                    // power in the run times the overall power. When other components remain, the
                    // cancelled run is simply dropped.
                    if (combinedExponent == RationalInt32.Zero && i == 0 && components.Count == 0)
                    {
                        // Insert placeholder component because the unit contains only zeroes as exponents.
                        var reciprocalExponent = RationalInt32.Inverse(unit.Power);
                        // unit.Power is divided out here because RaiseToPower multiplies it back
                        // in. The result then carries exactly the wanted exponent. For a run
                        // m²·m⁻² with power 1, this gives m² and m⁻².
                        var exponent = reciprocalExponent * maxExponentInSet * power;
                        var placeholder = unit.RaiseToPower(exponent);
                        var reciprocalPlaceholder = placeholder.RaiseToPower(RationalInt32.MinusOne);
                        components.Insert(i, placeholder);
                        ++i;
                        components.Insert(i, reciprocalPlaceholder);
                    }
                    else if (combinedExponent != RationalInt32.Zero)
                    {
                        var reciprocalExponent = RationalInt32.Inverse(unit.Power);
                        // For m²·m³ with an overall power of 2, the combined exponent is 5. The
                        // new unit is m^(5·2) = m¹⁰.
                        var newExponent = reciprocalExponent * combinedExponent * power;
                        var combinedUnit = unit.RaiseToPower(newExponent);
                        components.Insert(i, combinedUnit);
                    }
                }
            }

            // Attempt to simplify representation.
            var currentPrefix = prefix;
            // Tries to place the leftover prefix on a component in up to three passes, each one
            // less strict. Pass 0 only accepts a component whose new prefix equals the leftover
            // prefix, in effect one with no prefix, and the sum must be a defined SIPrefix. Pass 1
            // also accepts components that already carry a prefix. Pass 2 also accepts a sum that
            // is not a defined SIPrefix. The loop stops as soon as the prefix has been placed.
            for (int k = 0; currentPrefix != SIPrefix.None && k < 3; k++)
            {
                bool unprefixedAllowed = k > 0;
                bool prefixTransformationAllowed = k > 1;
                for (int i = 0; currentPrefix != SIPrefix.None && i < components.Count; i++)
                {
                    var unit = components[i];
                    // The prefixes are added as integers. This treats a prefix's integer value as
                    // the exponent it adds.
                    var newPrefix = (SIPrefix) ((int) unit.Prefix + (int) currentPrefix);
                    var convertPrefix = (unprefixedAllowed || newPrefix == currentPrefix) 
                        && (prefixTransformationAllowed || EnumUtility.IsDefined(newPrefix));
                    if (convertPrefix)
                    {
                        // A prefix can only move onto a component whose own exponent, divided by
                        // the overall power, is exactly +1 or −1. For a component at power −1 the
                        // prefix's sign is flipped, so 1/(k·s) becomes (1/ks) with the sign
                        // carried right. Components at other powers are left alone.
                        var normalizedExponent = RationalInt32.Normalize(unit.Power / power);
                        if (normalizedExponent == RationalInt32.One)
                        {
                            unit = unit.ChangePrefix(currentPrefix);
                            currentPrefix = SIPrefix.None;
                        }
                        else if (normalizedExponent == RationalInt32.MinusOne)
                        {
                            currentPrefix = (SIPrefix) (-(int) currentPrefix);
                            unit = unit.ChangePrefix(currentPrefix);
                            currentPrefix = SIPrefix.None;
                        }

                        // Normalize prefixes
                        components[i] = unit;
                    }
                }
            }

            // The list is copied into a fixed array so that later changes to the list cannot
            // affect the returned collection.
            var componentArray = new ScientificUnit[components.Count];
            components.CopyTo(componentArray);
            return new ReadOnlyCollection<ScientificUnit>(componentArray);
        }

        private static ReadOnlyCollection<ScientificUnit> Combine(List<ScientificUnit> components)
        {
            // Defer to the overload that takes a prefix and a power, but request no change in these properties.
            return Combine(components, SIPrefix.None, RationalInt32.One);
        }

        /// <summary>
        /// Returns null when the two units cannot be converted. That happens when their base
        /// dimensions differ, or when degrees Celsius is paired with anything other than a kelvin
        /// unit at power 1.
        /// </summary>
        private static IUnitConverter<TData> CreateConverter<TData>(ScientificUnit from, ScientificUnit to)
        {
            // Celsius is handled apart from the rest because it needs an offset as well as a
            // scale. The offset is −273.15, written as −27315/100. The prefix on the kelvin side
            // sets the power-of-ten factor, and the converter is built in the kelvin-to-Celsius
            // direction.
            if (from == DegreeCelsius || to == DegreeCelsius)
            {
                bool conversionNotSupported = from._namedUnit != NamedUnit.Kelvin && to._namedUnit != NamedUnit.Kelvin;
                const int kelvinToCelsiusZeroConstant = 27315;
                if (conversionNotSupported || from._power != RationalInt32.One || to._power != RationalInt32.One)
                {
                    return null;
                }

                var factor = (RationalInt32) (int) from.Prefix;
                var offset = new RationalInt32(-kelvinToCelsiusZeroConstant, 100);
                IUnitConverter<TData> converter = PowerOffsetUnitConverter.Create<TData>(from, to, factor, offset);

                const NamedUnit kelvin = NamedUnit.Kelvin;
                // If the source is Celsius, the kelvin-to-Celsius converter is reversed instead of
                // building a second one.
                if (from._namedUnit != kelvin)
                {
                    converter = new ReversedUnitConverter<TData>(converter);
                }

                return converter;
            }

            // Dimension -> exponent
            RationalInt32 firstFactor;
            // These arrays are replaced by ParseFormula through out, so only the arrays it creates
            // are used.
            var firstDimensions = new RationalInt32[7];
            ParseFormula(from.GetFormula(), out firstFactor, out firstDimensions);

            RationalInt32 secondFactor;
            var secondDimensions = new RationalInt32[7];
            ParseFormula(to.GetFormula(), out secondFactor, out secondDimensions);

            // The two units can be converted only if every base dimension has the same exponent in
            // both. N and kg·m·s⁻² qualify, while m and s do not.
            if (!firstDimensions.SequenceEqual(secondDimensions))
            {
                return null;
            }

            // Both factors are summed powers of ten, so the scale is their difference. For km to
            // mm it is 3 − (−3) = 6, when each prefix's integer is its exponent.
            var relativeFactor = firstFactor - secondFactor;
            return PowerOffsetUnitConverter.Create<TData>(from, to, relativeFactor);
        }

        /// <summary>
        /// Expects a formula made only of the seven base units, since _namedUnit is cast to
        /// Dimension. Because NamedUnit.Meter is 1, index = value − 1 puts the seven base units at
        /// indexes 0 to 6. factor collects each prefix exponent times the power. For km², this is
        /// 3·2 = 6.
        /// </summary>
        private static void ParseFormula(ReadOnlyCollection<ScientificUnit> formula, out RationalInt32 factor, out RationalInt32[] dimensions)
        {
            factor = RationalInt32.Zero;

            // Start with 7 dimensions (one for each named unit).
            dimensions = new RationalInt32[7];

            foreach (var unit in formula)
            {
                var dimension = (Dimension) unit._namedUnit;
                var index = (int) dimension - 1;
                dimensions[index] += unit.Power;
                var prefix = (int) unit.Prefix;
                var exponent = (RationalInt32) prefix * unit.Power;
                factor += exponent;
            }
        }

        #endregion

        #region Precomputed SI Units

        /// <summary>
        /// Replaces an implicit dependency on the base types (and their initialization order).
        /// </summary>
        private static readonly LazyMap<NamedUnit, ScientificUnit> NamedUnits
            = new LazyMap<NamedUnit, ScientificUnit>(CreateNamedUnit);

        /// <summary>
        /// Replaces an implicit dependency on the base types (and their initialization order).
        /// </summary>
        private static readonly LazyMap<PrecomposedUnit, ScientificUnit> PrecomposedUnits
            = new LazyMap<PrecomposedUnit, ScientificUnit>(CreatePrecomposedUnit);

        /// <summary>
        /// Gets the dimensionless unit - one.
        /// </summary>
        /// <value>A <see cref="ScientificUnit"/> instance.</value>
        public static ScientificUnit One
        {
            get { return NamedUnits[NamedUnit.One]; }
        }

        /// <summary>
        /// Gets the base unit of distance - one meter.
        /// <para/>Use of this property is appropriate in lower levels of abstraction. 
        /// In higher levels of abstraction, static constructors of common units are provided.
        /// <para/>For example, <see cref="Hertz"/> can be defined using this property through
        /// <code>Second.RaiseToPower(-1)</code>.
        /// </summary>
        /// <value>A <see cref="ScientificUnit"/> instance.</value>
        public static ScientificUnit Meter
        {
            get { return NamedUnits[NamedUnit.Meter]; }
        }

        /// <summary>
        /// Gets the base unit of mass - one kilogram.
        /// <para/>Use of this property is appropriate in lower levels of abstraction.
        /// In higher levels of abstraction, static constructors of common units are provided.
        /// <para/>For example, <see cref="Newton"/> can be defined using this property through
        /// <code>Meter.Multiply(Kilogram.Multiply(Second.RaiseToPower(-2)))</code>.
        /// </summary>
        /// <value>A <see cref="ScientificUnit"/> instance.</value>
        public static ScientificUnit Kilogram
        {
            get { return NamedUnits[NamedUnit.Kilogram]; }
        }

        /// <summary>
        /// Gets the base unit of time - one second.
        /// <para/>Use of this property is appropriate in lower levels of abstraction.
        /// In higher levels of abstraction, static constructors of common units are provided.
        /// <para/>For example, <see cref="Hertz"/> can be defined using this property through
        /// <code>Second.RaiseToPower(-1)</code>.
        /// </summary>
        /// <value>A <see cref="ScientificUnit"/> instance.</value>
        public static ScientificUnit Second
        {
            get { return NamedUnits[NamedUnit.Second]; }
        }

        /// <summary>
        /// Gets the base unit of electric current - one ampere.
        /// <para/>Use of this property is appropriate in lower levels of abstraction.
        /// In higher levels of abstraction, static constructors of common units are provided.
        /// <para/>For example, <see cref="Volt"/> can be defined using this property through
        /// <code>Watt.Divide(Ampere)</code>.
        /// </summary>
        /// <value>A <see cref="ScientificUnit"/> instance.</value>
        public static ScientificUnit Ampere
        {
            get { return NamedUnits[NamedUnit.Ampere]; }
        }

        /// <summary>
        /// Gets the base unit of thermodynamic temperature - one kelvin.
        /// <para/>Use of this property is appropriate in lower levels of abstraction.
        /// In higher levels of abstraction, static constructors of common units are provided.
        /// <para/>For example, <see cref="DegreeCelsius"/> can be defined using this property through
        /// <code>Kelvin</code>.
        ///
        /// <seealso cref="Orchestration.Conversion.DataUnitConverter"/>
        /// </summary>
        /// <value>A <see cref="ScientificUnit"/> instance.</value>
        public static ScientificUnit Kelvin
        {
            get { return NamedUnits[NamedUnit.Kelvin]; }
        }

        /// <summary>
        /// Gets the base unit of amount of substance - one mole.
        /// <para/>Use of this property is appropriate in lower levels of abstraction. 
        /// In higher levels of abstraction, static constructors of common units are provided.
        /// <para/>For example, <see cref="Hertz"/> can be defined using this property through
        /// <code>Second.RaiseToPower(-1)</code>.
        /// </summary>
        /// <value>A <see cref="ScientificUnit"/> instance.</value>
        public static ScientificUnit Mole
        {
            get { return NamedUnits[NamedUnit.Mole]; }
        }

        /// <summary>
        /// Gets the base unit of luminous intensity - one candela.
        /// <para/>Use of this property is appropriate in lower levels of abstraction. 
        /// In higher levels of abstraction, static constructors of common units are provided.
        /// <para/>For example, <see cref="Hertz"/> can be defined using this property through
        /// <code>Second.RaiseToPower(-1)</code>.
        /// </summary>
        /// <value>A <see cref="ScientificUnit"/> instance.</value>
        public static ScientificUnit Candela
        {
            get { return NamedUnits[NamedUnit.Candela]; }
        }

        /// <summary>
        /// Gets the SI unit representing a meter per second.
        /// </summary>
        public static ScientificUnit MeterPerSecond
        {
            get { return PrecomposedUnits[PrecomposedUnit.MeterPerSecond]; }
        }

        /// <summary>
        /// Gets the SI unit representing a meter per second squared.
        /// </summary>
        public static ScientificUnit MeterPerSecondSquared
        {
            get { return PrecomposedUnits[PrecomposedUnit.MeterPerSecondSquared]; }
        }

        /// <summary>
        /// Gets the <see cref="ScientificUnit"/> that represents a radian.
        /// </summary>
        public static ScientificUnit Radian
        {
            get { return NamedUnits[NamedUnit.Radian]; }
        }

        /// <summary>
        /// Gets the <see cref="ScientificUnit"/> that represents a hertz.
        /// </summary>
        public static ScientificUnit Hertz
        {
            get { return NamedUnits[NamedUnit.Hertz]; }
        }

        /// <summary>
        /// Gets the <see cref="ScientificUnit"/> that represents a joule.
        /// </summary>
        public static ScientificUnit Joule
        {
            get { return NamedUnits[NamedUnit.Joule]; }
        }

        /// <summary>
        /// Gets the <see cref="ScientificUnit"/> that represents a newton.
        /// </summary>
        public static ScientificUnit Newton
        {
            get { return NamedUnits[NamedUnit.Newton]; }
        }

        /// <summary>
        /// Gets the <see cref="ScientificUnit"/> that represents an ohm.
        /// </summary>
        public static ScientificUnit Ohm
        {
            get { return NamedUnits[NamedUnit.Ohm]; }
        }

        /// <summary>
        /// Gets the <see cref="ScientificUnit"/> that represents a pascal.
        /// </summary>
        public static ScientificUnit Pascal
        {
            get { return NamedUnits[NamedUnit.Pascal]; }
        }

        /// <summary>
        /// Gets the <see cref="ScientificUnit"/> that represents a volt.
        /// </summary>
        public static ScientificUnit Volt
        {
            get { return NamedUnits[NamedUnit.Volt]; }
        }

        /// <summary>
        /// Gets the <see cref="ScientificUnit"/> that represents a watt.
        /// </summary>
        public static ScientificUnit Watt
        {
            get { return NamedUnits[NamedUnit.Watt]; }
        }

        /// <summary>
        /// Gets the <see cref="ScientificUnit"/> that represents a degree Celsius.
        /// </summary>
        public static ScientificUnit DegreeCelsius
        {
            get { return NamedUnits[NamedUnit.DegreeCelsius]; }
        }

        #endregion
        #region ScientificUnit Functionality

        /// <summary>
        /// Gets a value indicating whether this unit is one of the seven base units.
        /// </summary>
        /// <value>True if this unit is a base unit; false, otherwise.</value>
        /// <example>
        /// <code>
        /// ScientificUnit meter = ScientificUnit.Meter;
        /// ScientificUnit meterPerSecond = ScientificUnit.MeterPerSecond;
        ///
        /// // Returns true
        /// ScientificUnit.Meter.IsBaseUnit;
        /// meter.IsBaseUnit;
        ///
        /// // Returns false
        /// ScientificUnit.One.IsBaseUnit;
        /// meterPerSecond.IsBaseUnit;
        /// meter.RaiseToPower(2).IsBaseUnit;
        /// ScientificUnit.Joule.IsBaseUnit;
        /// </code>
        /// </example>
        public bool IsBaseUnit
        {
            get { return _components == null; }
        }

        /// <summary>
        /// Gets a value indicating whether this unit is a named unit.
        /// </summary>
        /// <value>True if this unit is a named unit; false if it is a compound unit.</value>
        public bool IsNamedUnit
        {
            get { return _namedUnit != NamedUnit.compound_unit; }
        }

        /// <summary>
        /// Gets the ScientificUnitPrefix for this component.
        /// </summary>
        public SIPrefix Prefix
        {
            get { return _prefix; }
        }

        /// <summary>
        /// Gets the exponent with which to raise this ScientificUnit when it is multiplied.  For
        /// example, if this component appeared as meter^2, this property will contain 2.
        /// </summary>
        public RationalInt32 Power
        {
            get { return _power; }
        }

        /// <summary>
        /// Returns a new <see cref="ScientificUnit"/> identical in every way to this unit, but with
        /// <see cref="Prefix"/> changed to the value of the <paramref name="prefix"/> parameter.
        /// </summary>
        public ScientificUnit ChangePrefix(SIPrefix prefix)
        {
            // Satisfies Preconditions
            DalneLix.EnumIsDefined(DalneLix.GuardParam(prefix, "prefix"));
            // Only named units can take a prefix, and a compound unit throws here.
            DalneLix.GuardValue(this, "this").Satisfies(IsNamedUnit, "Prefix can only be assigned to named units.");

            ScientificUnit newUnit;

            // If the new prefix is the existing prefix, there's nothing to do.
            if (prefix == Prefix)
            {
                newUnit = this;
            }
            else if (IsNamedWithPrefix(_namedUnit, prefix, _power))
            {
                newUnit = NamedUnits[_namedUnit];
            }
            else
            {
                // Satisfies Preconditions
                DalneLix.GuardValue(this, "this").IsModifiableNamedUnit(true);

                // A prefixed or raised named unit keeps itself as its only component. Because of
                // that, GetFormula can expand it later.
                newUnit = new ScientificUnit(_namedUnit, prefix, _power, SelfCollection);
            }

            return newUnit;
        }

        /// <summary>
        /// Returns a new <see cref="ScientificUnit"/> identical in every way to this unit, but
        /// with its exponent scaled by an exponent.  <see cref="Orchestration.Conversion.DataUnitConverter"/>
        /// describes the requirements for the actual numerical value.
        /// </summary>
        public ScientificUnit RaiseToPower(RationalInt32 power)
        {
            ScientificUnit newUnit;
            // A power of zero always gives the shared One, whatever the unit.
            if (power == RationalInt32.Zero)
            {
                newUnit = One;
            }
            else if (power == RationalInt32.One || _namedUnit == NamedUnit.One)
            {
                newUnit = this;
            }
            else if (IsNamedUnit)
            {
                // Satisfies Preconditions
                DalneLix.GuardValue(this, "this").IsModifiableNamedUnit(false);

                // The power is normalised, so (m^(2/4))² and m¹ compare as equal powers.
                RationalInt32 newPower = RationalInt32.Normalize(_power * power);
                bool shouldCreateNewUnit = IsNamedWithPrefix(_namedUnit, _prefix, newPower);
                newUnit = shouldCreateNewUnit ? NamedUnits[_namedUnit] : new ScientificUnit(_namedUnit, _prefix, newPower, SelfCollection);
            }
            else
            {
                var newComponents = new ScientificUnit[_components.Count];
                for (int i = 0; i < newComponents.Length; i++)
                {
                    newComponents[i] = _components[i].RaiseToPower(power);
                }

                // The components are sorted again after raising them, because raising to a
                // negative power flips signs and changes the order CompareComponents gives.
                Array.Sort(newComponents, CompareComponents);

                newUnit = new ScientificUnit(new ReadOnlyCollection<ScientificUnit>(newComponents));
            }

            return newUnit;
        }

        /// <summary>
        /// Returns the components of this unit.
        /// </summary>
        /// <returns>A component array containing the components of this unit.</returns>
        public ReadOnlyCollection<ScientificUnit> GetComponents()
        {
            return _components ?? NoComponents;
        }

        /// <summary>
        /// Returns the formula of this unit.
        /// </summary>
        /// <returns>A component array containing <see cref="Prefix"/>, <see cref="Power"/>
        /// prefix and exponents of this unit and the components of named unit components, if
        /// this is a compound unit.</returns>
        public ReadOnlyCollection<ScientificUnit> GetFormula()
        {
            // The formula is built lazily and cached. It is always sorted and made only of base
            // units, so Equals and the hash code can compare formulas position by position.
            if (_formula == null)
            {
                if (IsBaseNamedUnit(_namedUnit))
                {
                    _formula = new ReadOnlyCollection<ScientificUnit>(new[] {this});
                }
                else if (IsNamedWithPrefix(_namedUnit, Prefix, Power) && _components.All(u => IsBaseNamedUnit(u._namedUnit)))
                {
                    _formula = _components;
                }
                else
                {
                    _formula = Combine(_components, _prefix, _power);
                }
            }

            return _formula;
        }

        #endregion
        #region Unit Combination

        /// <summary>
        /// Multiplies two <see cref="Unit"/> instances. This is equivalent to calling the static method
        /// of the same name on the left parameter (e.g. Meter.Multiply(Meter)).
        /// </summary>
        /// <param name="left">The left hand side of the multiplication.</param>
        /// <param name="right">The right hand side of the multiplication.</param>
        /// <returns>The resulting <see cref="ScientificUnit"/>.</returns>
        public static ScientificUnit Multiply(ScientificUnit left, ScientificUnit right)
        {
            DalneLix.NotNull(DalneLix.GuardParam(left, "left"));
            DalneLix.NotNull(DalneLix.GuardParam(right, "right"));

            ScientificUnit result;
            // These are reference checks, so a different instance that equals One is still
            // combined normally.
            if (ReferenceEquals(right, One))
            {
                result = left;
            }
            else if (ReferenceEquals(left, One))
            {
                // Since this is checked after the right-One check, this is effectively a no-op when both are One.
                result = right;
            }
            else
            {
                var components = new List<ScientificUnit>();
                if (left.IsNamedUnit)
                {
                    // Satisfies Preconditions
                    DalneLix.GuardParam(left, "left").IsCombinableNamedUnit();

                    components.Add(left);
                }
                else
                {
                    // If the left parameter is a component unit, its components are added.
                    components.AddRange(left._components);
                }

                if (right.IsNamedUnit)
                {
                    // Satisfies Preconditions
                    DalneLix.GuardParam(right, "right").IsCombinableNamedUnit();

                    components.Add(right);
                }
                else
                {
                    // If the right parameter is a component unit, its components are added.
                    components.AddRange(right._components);
                }

                // Sort the units so that the following code can assume all like units are adjacent.
                components.Sort(CompareComponents);

                var resultComponents = Combine(components);
                // A product that folds to a single component is returned as that component. m·m
                // gives m², not a compound unit.
                result = resultComponents.Count == 1 ? resultComponents[0] : new ScientificUnit(resultComponents);
            }

            return result;
        }

        /// <summary>
        /// Divides two <see cref="ScientificUnit"/> instances. This is equivalent to calling the static method
        /// of the same name on the left parameter (e.g. Meter.Divide(Second)).
        /// </summary>
        /// <param name="left">The left hand side of the division.</param>
        /// <param name="right">The right hand side of the division.</param>
        /// <returns>The resulting <see cref="ScientificUnit"/>.</returns>
        public static ScientificUnit Divide(ScientificUnit left, ScientificUnit right)
        {
            DalneLix.NotNull(DalneLix.GuardParam(left, "left"));
            // Validates the right side before it is inverted, because the reciprocal is built with
            // RaiseToPower.
            DalneLix.NotNull(DalneLix.GuardParam(right, "right")).IsCombinableNamedUnit();

            var reciprocalRight = right.RaiseToPower(RationalInt32.MinusOne);
            var result = Multiply(left, reciprocalRight);
            return result;
        }

        /// <summary>
        /// Multiplies two <see cref="ScientificUnit"/> instances. This is equivalent to calling the <see cref="Multiply(NationalInstruments.DataInfrastructure.ScientificUnit,NationalInstruments.DataInfrastructure.ScientificUnit)">
        /// static method of the same name</see> using first operand.
        /// </summary>
        /// <param name="left">The left hand side of the multiplication.</param>
        /// <param name="right">The right hand side of the multiplication.</param>
        /// <returns>The resulting <see cref="ScientificUnit"/>.</returns>
        public static ScientificUnit operator *(ScientificUnit left, ScientificUnit right)
        {
            var result = Multiply(left, right);
            return result;
        }

        /// <summary>
        /// Divides two <see cref="ScientificUnit"/> instances. This is equivalent to calling the <see cref="Divide(NationalInstruments.DataInfrastructure.ScientificUnit,NationalInstruments.DataInfrastructure.ScientificUnit)">
        /// static method of the same name</see> using first operand.
        /// </summary>
        /// <param name="left">The left hand side of the division.</param>
        /// <param name="right">The right hand side of the division.</param>
        /// <returns>The resulting <see cref="ScientificUnit"/>.</returns>
        public static ScientificUnit operator /(ScientificUnit left, ScientificUnit right)
        {
            var result = Divide(left, right);
            return result;
        }
        #endregion

        #region Unit Overrides

        /// <summary>
        /// Produces a string verison of this unit in compliance with the formatting specification described
        /// in the description of <see cref="Unit.DefaultFormat"/> based on the given pattern.
        /// </summary>
        protected override string ToStringCore(string format, IFormatProvider formatProvider)
        {
            // A capital first letter in the format asks for a capitalised name. The letter is made
            // lowercase before the format is matched.
            bool capitalizeOutput = SplitCapitalizationToken(ref format);
            var sf = MatchStandardFormatArgument<StandardFormat>(format, StandardFormat.Symbol, StandardFormat.Name, StandardFormat.PluralName);
            // A format not recognised here returns null.
            if (sf == StandardFormat.Unrecognized)
            {
                return null;
            }
            var builder = new StringBuilder();

            if (IsNamedUnit)
            {
                AppendUnitString(builder, sf, _prefix, _namedUnit, _power, true);
            }
            else
            {
                // First pass: counts the components that can be written in words, the
                // negative-power terms, and the last positive term. The last positive term is the
                // one that takes the plural.
                int indexOfLastPositivePower = -1;
                int numValidUnits = 0;
                int numNegativePowerTerms = 0;
                bool isFormatNegativePower = false;
                for (int i = 0; i < _components.Count; i++)
                {
                    var component = _components[i];
                    // Only whole powers from −3 to 3 can be written in words such as "squared" or
                    // "per".
                    bool isValidPower = component.Power.Denominator == 1 && component.Power.Numerator >= -3 && component.Power.Numerator <= 3;
                    if (isValidPower)
                    {
                        ++numValidUnits;
                    }

                    isFormatNegativePower = component.Power.Numerator < 0;
                    if (isFormatNegativePower)
                    {
                        ++numNegativePowerTerms;
                    }
                    else
                    {
                        indexOfLastPositivePower = i;
                    }
                }

                // After the loop, isFormatNegativePower holds the sign of the last component.
                // "per" is used when there are no negative terms, or when exactly one negative
                // term comes last. Because of the sort, m·s⁻¹ prints as "meter per second".
                bool prefixIsPer = numNegativePowerTerms == 0 || (numNegativePowerTerms == 1 && isFormatNegativePower);
                bool canUseFractionSum = prefixIsPer && numValidUnits == _components.Count;
                bool noSuperscripts = sf == StandardFormat.Symbol;
                for (int i = 0; i < _components.Count; i++)
                {
                    var component = _components[i];
                    var unit = component._namedUnit;
                    var prefix = component._prefix;
                    var power = component._power;

                    // In plural mode only the last positive term takes the plural, as in "meters
                    // per second" and "newton meters".
                    var localFormat = sf == StandardFormat.PluralName
                        ? (i != indexOfLastPositivePower ? StandardFormat.Name : StandardFormat.PluralName)
                        : sf;

                    string seperator;
                    // Symbol output uses the fraction slash and a positive power, as in m⁄s. When
                    // the fraction form cannot be used, the negative power is printed with ^.
                    bool shouldUseFractionSum = component.Power.Numerator < 0 && (canUseFractionSum || prefixIsPer && noSuperscripts);
                    if (i == 0)
                    {
                        seperator = string.Empty;
                    }
                    else if (shouldUseFractionSum)
                    {
                        seperator = noSuperscripts ? "⁄" : " per ";
                        power = new RationalInt32(-power.Numerator, power.Denominator);
                    }
                    else
                    {
                        // Symbol terms are joined with a narrow no-break space, and name terms
                        // with a plain space.
                        seperator = noSuperscripts ? "\u202F" : " ";
                    }

                    builder.Append(seperator);
                    AppendUnitString(builder, localFormat, prefix, unit, power, canUseFractionSum);
                }
            }

            // Symbols are never capitalised, because changing their case would change their
            // meaning, as with m and M.
            if (capitalizeOutput && sf != StandardFormat.Symbol)
            {
                builder[0] = RuntimeCompatibility.ToUpper(builder[0], formatProvider as CultureInfo ?? CultureInfo.CurrentCulture);
            }

            return builder.ToString();
        }

        private static bool SplitCapitalizationToken(ref string format)
        {
            bool capitalize = !string.IsNullOrEmpty(format) && char.IsUpper(format[0]);
            if (capitalize)
            {
                format = char.ToLowerInvariant(format[0]) + format.Substring(1);
            }

            return capitalize;
        }

        private static void AppendUnitString(StringBuilder builder, StandardFormat format, SIPrefix prefix, NamedUnit unit, RationalInt32 power, bool useWords)
        {
            // Negative powers are always singular, as in "per second" and not "per seconds".
            if (format == StandardFormat.PluralName && power.Numerator < 0)
            {
                format = StandardFormat.Name;
            }

            string suffix;
            if (power == RationalInt32.One)
            {
                suffix = string.Empty;
            }
            else
            {
                int magnitude = Math.Abs(power.Numerator);
                // ^ is used for symbols, for fractional powers, for magnitudes above 3, and when
                // the caller turns words off. For example, m⁴ prints as "meter^4".
                bool useExponent = !useWords || format == StandardFormat.Symbol || power.Denominator != 1 || magnitude > 3;
                if (useExponent)
                {
                    suffix = "^" + power;
                }
                else
                {
                    if (power.Numerator < 0)
                    {
                        // The "per" added here is only for a negative power written in words as
                        // one term. In a compound unit with the fraction form, the sign has
                        // already been flipped, so this branch is not reached.
                        builder.Append("per ");
                    }

                    if (magnitude > 1)
                    {
                        // Meter takes "square" and "cubic" in front of it. Other units take
                        // "squared" and "cubed" after them.
                        if (unit == NamedUnit.Meter)
                        {
                            builder.Append(magnitude == 2 ? "square " : "cubic ");
                            suffix = string.Empty;
                        }
                        else
                        {
                            suffix = magnitude == 2 ? " squared" : " cubed";
                        }
                    }
                    else
                    {
                        suffix = string.Empty;
                    }
                }
            }

            builder.Append(GetTranslation(prefix, format));
            builder.Append(GetTranslation(unit, format));
            builder.Append(suffix);
        }

        /// <summary>
        /// Tries to convert an input string into a <see cref="ScientificUnit"/> according to the
        /// <see cref="Unit.DefaultFormat"/> default format.
        /// </summary>
        /// <param name="input">The string to parse.</param>
        /// <param name="formatProvider">An optional <see cref="IFormatProvider"/> parameter.</param>
        /// <param name="unit">
        /// An <see cref="ScientificUnit"/> by reference which gets set to the resulting unit if the conversion
        /// was successful, or the <c>null</c> reference if the conversion was not successful.
        /// </param>
        /// <returns>True if the given input could be parsed into an <see cref="ScientificUnit"/>.</returns>
        public static bool TryParse(string input, IFormatProvider formatProvider, out ScientificUnit unit)
        {
            var culture = (formatProvider as CultureInfo) ?? CultureInfo.CurrentCulture;
            // Null input is treated as empty, and empty input gives null with a false result.
            unit = Parse(input ?? string.Empty, culture);
            return unit != null;
        }

        /// <summary>
        /// Tries to convert an input string into a <see cref="ScientificUnit"/> according to the
        /// <see cref="Unit.DefaultFormat"/> default format.
        /// </summary>
        /// <param name="input">The string to parse.</param>
        /// <param name="unit">
        /// An <see cref="ScientificUnit"/> by reference which gets set to the resulting unit if the conversion
        /// was successful, or the <c>null</c> reference if the conversion was not successful.
        /// </param>
        /// <returns>True if the given input could be parsed into an <see cref="ScientificUnit"/>.</returns>
        public static bool TryParse(string input, out ScientificUnit unit)
        {
            return TryParse(input, null, out unit);
        }

        /// <summary>
        /// Parses an input string to an <see cref="ScientificUnit"/> according to the
        /// <see cref="Unit.DefaultFormat"/> default format and a given format provider. Throws an exception if parsing fails.
        /// </summary>
        /// <exception cref="ArgumentException">On invalid input.</exception>
        public static new ScientificUnit Parse(string input, IFormatProvider formatProvider)
        {
            ScientificUnit unit;
            TryParse(input, formatProvider, out unit);
            DalneLix.ParseSuccessful(DalneLix.GuardParam(unit, "input"), input, typeof(ScientificUnit));
            return unit;
        }

        /// <summary>
        /// Parses an input string to an <see cref="ScientificUnit"/> according to the
        /// <see cref="Unit.DefaultFormat"/> default format. Throws an exception if parsing fails.
        /// </summary>
        /// <exception cref="ArgumentException">On invalid input.</exception>
        public new static ScientificUnit Parse(string input)
        {
            return Parse(input, (IFormatProvider) null);
        }

        /// <summary>
        /// Gets a conversion functor that will transform a value on this unit scale to a value on the given
        /// scientific unit scale.
        /// </summary>
        /// <param name="to">The target unit of measurement.</param>
        /// <returns>An IUnitConverter instance.</returns>
        protected override IUnitConverter<TData> CreateConverter<TData>(Unit to)
        {
            var other = to as ScientificUnit;
            // Returns null when the target is not a ScientificUnit.
            return other.GetValueOrDefault(o => CreateConverter<TData>(this, other));
        }

        /// <summary>
        /// Determines if the the given <see cref="ScientificUnit"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The other unit to test for equality with this instance</param>
        /// <returns>True if this unit is equal to the specified unit; otherwise, false</returns>
        public bool Equals(ScientificUnit other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            var leftHS = this;
            var rightHS = other;
            // Celsius is not equal to kelvin or to any other instance, even with the same
            // dimensions, because a converter between them needs an offset.
            if (ReferenceEquals(leftHS, DegreeCelsius) || ReferenceEquals(rightHS, DegreeCelsius))
            {
                // Degrees Celsius is a non-linear unit, so it can only equal its own instance.
                return false;
            }

            // The formulas are compared position by position. This works because GetFormula always
            // returns a sorted list.
            var leftComponents = leftHS.GetFormula();
            var rightComponents = rightHS.GetFormula();
            bool equals = leftComponents.Count == rightComponents.Count;
            
            for (int i = 0; equals && i < leftComponents.Count; i++)
            {
                var l = leftComponents[i];
                var r = rightComponents[i];
                equals = l._namedUnit == r._namedUnit && l._prefix == r._prefix && l._power == r._power;
            }

            return equals;
        }

        /// <summary>
        /// Determines if the the given <see cref="Unit"/> is equal to this instance.
        /// </summary>
        /// <param name="other">The other unit to test for equality with this instance</param>
        /// <returns>True if this unit is equal to the specified unit; otherwise, false</returns>
        protected override bool EqualsCore(Unit other)
        {
            return Equals(other as ScientificUnit);
        }

        /// <summary>
        /// Returns the hash code for the current <see cref="Unit"/> instance.
        /// </summary>
        /// <returns><see cref="int"/> hash value.</returns>
        protected override int GetHashCodeCore()
        {
            // Built from the sorted formula, with each step multiplying by 33 and XOR-ing in the
            // next field.
            int hashCode = 0;
            var components = GetFormula();
            foreach (var component in components)
            {
                hashCode = ((hashCode << 5) + hashCode) ^ component._namedUnit.GetHashCode(); // hashCode * 33 xor x
                hashCode = ((hashCode << 5) + hashCode) ^ component._prefix.GetHashCode(); // hashCode * 33 xor x
                hashCode = ((hashCode << 5) + hashCode) ^ component._power.GetHashCode(); // hashCode * 33 xor x
            }

            return hashCode;
        }

        #endregion
        #region Parsing

        /// <summary>
        /// Describes one token that the parser can recognise: a prefix, unit, operator or integer,
        /// with its text. IsSymbol keeps symbol tokens such as "km" apart from name tokens such as
        /// "kilometers", because a chain of matches may only continue with a token of the same
        /// style.
        /// </summary>
        private struct ParseInfo
        {
            [Flags]
            private enum StateFlags
            {
                None = 0,
                Symbol = 1 << 0,
                LastCharacterOptional = 1 << 1,
            }

            private readonly int _value;
            private readonly string _match;
            private readonly ParseKind _kind;
            private readonly StateFlags _flags;

            public ParseInfo(PreOperator op, string match, bool isSymbol)
                : this(ParseKind.PreOperator, (int) op, match, isSymbol, false)
            {
            }

            public ParseInfo(PostOperator op, string match, bool isSymbol)
                : this(ParseKind.PostOperator, (int) op, match, isSymbol, false)
            {
            }

            /// <summary>
            /// A prefix counts as a symbol when its text has at most two characters, as in "k" or
            /// "da". Full names such as "kilo" count as names.
            /// </summary>
            public ParseInfo(SIPrefix prefix, string match)
                : this(ParseKind.Prefix, (int) prefix, match, match.Length <= 2, false)
            {
            }

            public ParseInfo(NamedUnit unit, string match)
                : this(unit, match, true, false)
            {
            }

            /// <summary>
            /// Name tokens are built through this overload. With lastCharacterOptional set, a
            /// trailing plural "s" may be left off, so "meter" and "meters" both match.
            /// </summary>
            public ParseInfo(NamedUnit unit, string match, bool lastCharacterOptional)
                : this(unit, match, false, lastCharacterOptional)
            {
            }

            private ParseInfo(NamedUnit unit, string match, bool isSymbol, bool lastCharacterOptional)
                : this(ParseKind.Unit, (int) unit, match, isSymbol, lastCharacterOptional)
            {
            }

            /// <summary>
            /// Every public constructor ends up here, and the Integer token is built here directly.
            /// </summary>
            private ParseInfo(ParseKind kind, int value, string match, bool isSymbol, bool lastCharacterOptional)
            {
                // The struct is reset first so that _flags starts empty before the flags are OR-ed
                // in.
                this = new ParseInfo();
                _kind = kind;
                _value = value;
                _match = match;
                if (isSymbol)
                {
                    _flags |= StateFlags.Symbol;
                }

                if (lastCharacterOptional)
                {
                    _flags |= StateFlags.LastCharacterOptional;
                }
            }

            // Parse information that matches an integer.
            public static readonly ParseInfo Integer = new ParseInfo(ParseKind.Integer, 0, null, true, false);

            public ParseKind Kind
            {
                get { return _kind; }
            }

            public bool IsSymbol
            {
                get { return _flags.HasFlag(StateFlags.Symbol); }
            }

            public bool IsLastCharacterOptional
            {
                get { return _flags.HasFlag(StateFlags.LastCharacterOptional); }
            }

            public int Code
            {
                get { return _value; }
            }

            public string Match
            {
                get { return _match; }
            }

            /// <summary>
            /// Tests one input character against this token. A literal token compares the character
            /// at matchPosition within Match. The Integer token accepts any digit or the culture's
            /// sign text and has no fixed length.
            /// </summary>
            public bool MatchesCharacter(string input, int position, CultureInfo culture, int matchPosition)
            {
                bool match;
                if (position >= input.Length)
                {
                    match = false;
                }
                else if (Kind == ParseKind.Integer)
                {
                    match = char.IsDigit(input, position) || MatchesString(input, position, culture.NumberFormat.PositiveSign, culture) || MatchesString(input, position, culture.NumberFormat.NegativeSign, culture);
                }
                else
                {
                    match = matchPosition < Match.Length && MatchesString(input, position, Match, matchPosition, culture);
                }

                return match;
            }

            public override string ToString()
            {
                var format = "{0}: '{1}'";
                var kind = _kind;
                string valueName;
                switch (kind)
                {
                    case ParseKind.Prefix:
                        valueName = ((SIPrefix) _value).ToString();
                        break;
                    case ParseKind.Unit:
                        valueName = ((NamedUnit) _value).ToString();
                        break;
                    case ParseKind.PreOperator:
                        valueName = ((PreOperator) _value).ToString();
                        break;
                    case ParseKind.PostOperator:
                        valueName = ((PostOperator) _value).ToString();
                        break;
                    case ParseKind.Integer:
                        valueName = "Integer";
                        format = "{0}";
                        break;
                    default:
                        valueName = "UNKNOWN";
                        break;
                }

                // Shows the optional last character in brackets, so "meters" is shown as
                // "meter[s]".
                string match = IsLastCharacterOptional
                    ? _match.Substring(0, _match.Length - 1) + "[" + _match[_match.Length - 1] + "]"
                    : _match;
                return format.FormatWithCurrentCulture(valueName, match);
            }
        }

        /// <summary>
        /// One partial or finished match in the parse. LastMatch links back to the match before it,
        /// so a finished chain can be read from its last token back to its first. Position counts
        /// how many characters of the token have matched so far.
        /// </summary>
        private sealed class MatchInfo
        {
            private delegate ScientificUnit UnitModifier(ScientificUnit unit);

            public readonly ParseInfo ParseInfo;
            public readonly MatchInfo LastMatch;
            public readonly int Start;
            public int Position;
            public int? Result;
            private static readonly UnitModifier IdentityModifier = u => u;

            public MatchInfo(ParseInfo parseInfo)
            {
                ParseInfo = parseInfo;
                // Position starts at 1 because the first character has already matched when the
                // match is created.
                Position = 1;
            }

            public MatchInfo(ParseInfo parseInfo, MatchInfo lastMatch, int start)
            {
                ParseInfo = parseInfo;
                LastMatch = lastMatch;
                Start = start;
                Position = 1;
            }

            public override string ToString()
            {
                string format = Result != null ? "Matched '{0}'" : "Matching '{0}' at {1}";
                return format.FormatWithCurrentCulture(ParseInfo, Position);
            }

            public bool HasMatchedOperator(PostOperator op)
            {
                return ParseInfo.Kind == ParseKind.PostOperator && Result == (int) op;
            }

            /// <summary>
            /// A match finishes when its token cannot take the next character. An integer succeeds
            /// only if the digits seen since Start parse under the culture. A literal token also
            /// needs its full text, or its full text less an optional last character, and must end
            /// on a character boundary.
            /// </summary>
            public bool FinalizeCurrentMatch(string input, int position, CultureInfo culture)
            {
                if (ParseInfo.Kind == ParseKind.Integer)
                {
                    var length = position - Start;
                    var numberString = input.Substring(Start, length);
                    int value;
                    if (int.TryParse(numberString, System.Globalization.NumberStyles.Any, culture, out value))
                    {
                        Result = value;
                    }
                }
                else if (MatchComplete(input, position))
                {
                    Result = ParseInfo.Code;
                }

                return Result != null;
            }

            /// <summary>
            /// Builds the unit by walking the chain backwards, from the last token to the first.
            /// Because of this, a unit is pushed before the prefix or pre-operator written in front
            /// of it. The prefix or pre-operator then pops that unit and changes it. A unit written
            /// after "/" is likewise on the stack by the time the divide is reached, so the divide
            /// inverts that unit.
            /// </summary>
            public ScientificUnit FinalizeUnitMatch()
            {
                bool isValid = true;

                // The modifier holds the power changes that post-operators and exponents apply to
                // the unit before them in the text. Since the walk runs backwards, the modifier is
                // set first and used by the next unit visited, then reset to identity.
                UnitModifier modifier = IdentityModifier;
                var componentStack = new Stack<ScientificUnit>();
                for (MatchInfo info = this; isValid && info != null; info = info.LastMatch)
                {
                    var parse = info.ParseInfo;
                    switch (parse.Kind)
                    {
                        case ParseKind.Prefix:
                            isValid = PushPrefix(componentStack, (SIPrefix)info.Result.AssertValue());
                            break;
                        case ParseKind.Unit:
                            isValid = PushComponent(componentStack, (NamedUnit)info.Result.AssertValue(), ref modifier);
                            break;
                        case ParseKind.Integer:
                            // info is passed by ref because an exponent consumes several earlier
                            // matches: "^", the integer, and a "/" with its numerator. The walk
                            // has to jump past all of them.
                            isValid = IntegerModifier(ref info, ref modifier);
                            break;
                        case ParseKind.PreOperator:
                            isValid = PerformPreOperator(componentStack, (PreOperator)info.Result.AssertValue());
                            break;
                        case ParseKind.PostOperator:
                            isValid = PerformPostOperator(componentStack, (PostOperator)info.Result.AssertValue(), ref modifier);
                            break;
                        default:
                            isValid = false;
                            break;
                    }
                }

                var foundComponents = new List<ScientificUnit>(componentStack.Count);
                foreach (var component in componentStack)
                {
                    // A "1" or "one" token only holds a place and adds no component. Input that
                    // has only such tokens gives One, not null.
                    if (ReferenceEquals(component, One))
                    {
                        continue;
                    }

                    foundComponents.Add(component);
                    for (int i = foundComponents.Count - 2, j = 0; j <= i; j++)
                    {
                        if (foundComponents[j]._namedUnit == component._namedUnit)
                        {
                            // Do not allow the same unit to be expressed twice (e.g. Meter/Meter).
                            foundComponents = null;
                            isValid = false;
                            break;
                        }
                    }

                    if (foundComponents == null)
                    {
                        break;
                    }
                }

                ScientificUnit unit;
                // An empty stack means no unit token matched, so the text is not a unit, even if
                // it had operators.
                if (!isValid || componentStack.Count == 0)
                {
                    unit = null;
                }
                else if (foundComponents.Count == 0)
                {
                    unit = One;
                }
                else if (foundComponents.Count == 1)
                {
                    unit = foundComponents[0];
                }
                else
                {
                    // Two or more components are merged through Combine, so like units are folded
                    // and the result has the same form as a multiplied unit.
                    var foundUnitComponents = Combine(foundComponents);
                    unit = new ScientificUnit(foundUnitComponents);
                }

                return unit;
            }

            private bool MatchComplete(string input, int position)
            {
                bool continuousUnitMatch = MatchCompletedUnit();
                bool continuousWordMatch = MatchComplitePosition(input, position);
                return  continuousUnitMatch && continuousWordMatch;
            }

            /// <summary>
            /// A token of length n is complete after n characters. It is also complete after n−1
            /// characters when the last character is optional, as with a plural "s".
            /// </summary>
            private bool MatchCompletedUnit()
            {
                int matchDimSize = this.ParseInfo.Match.Length;
                if (this.Position != matchDimSize)
                {
                    if (this.Position == matchDimSize - 1)
                    {
                        return this.ParseInfo.IsLastCharacterOptional;
                    }

                    return false;
                }

                return true;
            }

            /// <summary>
            /// A prefix must be followed directly by a letter or digit, since the unit it applies
            /// to comes next. Any other token must end where the character category changes.
            /// Otherwise "m" would match the start of "mol" and leave "ol".
            /// </summary>
            private bool MatchComplitePosition(string input, int position)
            {
                bool match = false;

                if (this.ParseInfo.Kind == ParseKind.Prefix)
                {
                    match = position < input.Length && char.IsLetterOrDigit(input, position);
                }
                else
                {
                    var previousCategory = CharacterCategory(input, position - 1);
                    var nextCategory = CharacterCategory(input, position);
                    match = previousCategory != nextCategory;
                }

                return match;
            }

            private static UnicodeCategory CharacterCategory(string input, int index)
            {
                UnicodeCategory category;

                if (index < input.Length)
                {
                    category = CharUnicodeInfo.GetUnicodeCategory(input[index]);
                    // Uppercase and titlecase letters are folded into lowercase here. This way a
                    // change of case inside a word does not count as a token boundary.
                    if (category == UnicodeCategory.UppercaseLetter || category == UnicodeCategory.TitlecaseLetter)
                    {
                        category = UnicodeCategory.LowercaseLetter;
                    }
                }
                else
                {
                    // Positions past the end get a category that no real character has, so the end
                    // of the input always counts as a boundary.
                    category = (UnicodeCategory) (-1);
                }

                return category;
            }

            private static bool PushPrefix(Stack<ScientificUnit> componentStack, SIPrefix prefix)
            {
                var unit = componentStack.Pop();
                var result = unit.ChangePrefix(prefix);
                componentStack.Push(result);
                return true;
            }

            private static bool PushComponent(Stack<ScientificUnit> componentStack, NamedUnit unit, ref UnitModifier modifier)
            {
                var result = modifier(NamedUnits[unit]);
                componentStack.Push(result);
                modifier = IdentityModifier;
                return true;
            }

            /// <summary>
            /// An exponent is read backwards as the integer, then an optional "/" with its
            /// numerator, then "^". For "m^2/3" the power is 2/3. A zero denominator makes the
            /// parse invalid and does not throw.
            /// </summary>
            private static bool IntegerModifier(ref MatchInfo match, ref UnitModifier modifier)
            {
                var power = (RationalInt32) match.Result.AssertValue();
                match = match.LastMatch;
                
                // An integer preceded by a divide forms a fractional exponent; a zero denominator is invalid.
                bool isExponentiated = match.HasMatchedOperator(PostOperator.Divide);
                bool isValid = !isExponentiated || power != RationalInt32.Zero;

                if (isExponentiated && isValid)
                {
                    match = match.LastMatch;
                    power = RationalInt32.Divide((RationalInt32) match.Result.AssertValue(), power);
                    match = match.LastMatch;
                }

                // The integer is valid only if "^" comes right before it, or before the fraction.
                // A bare number beside a unit is rejected.
                isValid &= match.HasMatchedOperator(PostOperator.Exponent);

                // Compose the current modifier with the new power.
                var currentModifier = modifier;
                // The new power is composed on top of any earlier modifier, so a unit given both
                // "^2" and "squared" gets both powers multiplied together.
                modifier = unit => currentModifier(unit).RaiseToPower(power);

                return isValid;
            }

            private static bool PerformPreOperator(Stack<ScientificUnit> componentStack, PreOperator op)
            {
                var value = componentStack.Pop();
                ScientificUnit result;
                switch (op)
                {
                    case PreOperator.Square:
                        result = value.RaiseToPower((RationalInt32) 2);
                        break;
                    case PreOperator.Cubic:
                        result = value.RaiseToPower((RationalInt32) 3);
                        break;
                    case PreOperator.None:
                        result = null;
                        break;
                    default:
                        result = null;
                        break;
                }

                // A null result is still pushed so the stack depth stays the same. The false
                // return stops the walk and the parse fails.
                componentStack.Push(result);
                return result != null;
            }

            private static bool PerformPostOperator(Stack<ScientificUnit> componentStack, PostOperator op, ref UnitModifier modifier)
            {
                var currentModifier = modifier;
                switch (op)
                {
                    // A divide inverts only the one unit that directly follows it. In "m/s·kg"
                    // only s is inverted.
                    case PostOperator.Divide:
                        // Divide requires the last unit to be raised to the -1 to act as the denominator.
                        var lastResult = componentStack.Pop();
                        var denominator = lastResult.RaiseToPower(RationalInt32.MinusOne);
                        componentStack.Push(denominator);
                        return true;
                    case PostOperator.Squared:
                        modifier = u => currentModifier(u).RaiseToPower((RationalInt32) 2);
                        return true;
                    case PostOperator.Cubed:
                        modifier = u => currentModifier(u).RaiseToPower((RationalInt32) 3);
                        return true;
                    // Multiplication needs no stack work, because all leftover components are
                    // multiplied when the walk ends.
                    case PostOperator.Multiply:
                        return true;
                    default:
                        return false;
                }
            }
        }

        private static readonly ParseInfo[] NoParseInfos = new ParseInfo[0];
        /// <summary>
        /// Maps each character that can start a token to the tokens starting with it. KeyFilter
        /// keeps characters that IsRecognized rejects out of the map, so such characters are not
        /// cached.
        /// </summary>
        private static readonly LazyMap<char, ParseInfo[]> ParseInfoByCharacter = new LazyMap<char, ParseInfo[]>(CreateParseInfos)
        {
            KeyFilter = c => IsRecognized(c),
        };

        /// <summary>
        /// This list must agree with the cases in CreateParseInfos. A character that can start a
        /// token but is missing here is never looked up.
        /// </summary>
        private static bool IsRecognized(char c)
        {
            switch (c)
            {
                case '-':
                case '*':
                case '\u00B7':
                case '.':
                case '/':
                case '\u2044':
                case '^':
                case '\u00B0':
                case '1':
                case 'a':
                case 'A':
                case 'c':
                case 'C':
                case 'd':
                case 'D':
                case 'e':
                case 'E':
                case 'f':
                case 'F':
                case 'g':
                case 'G':
                case 'h':
                case 'H':
                case 'j':
                case 'J':
                case 'k':
                case 'K':
                case 'm':
                case 'M':
                case 'n':
                case 'N':
                case 'o':
                case 'O':
                case 'p':
                case 'P':
                case 'r':
                case 'R':
                case 's':
                case 'S':
                case 't':
                case 'T':
                case 'u':
                case 'v':
                case 'V':
                case 'w':
                case 'W':
                case 'y':
                case 'Y':
                case 'z':
                case 'Z':
                case '\u03BC':
                case '\u2126':
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Operator characters give a symbol and a name version of the same token, because an
        /// operator may sit between tokens of either style. Several tokens may share a first
        /// character, as "m" does for milli, meter, mol and mega. They all stay as separate matches
        /// until the input decides between them.
        /// </summary>
        private static ParseInfo[] CreateParseInfos(char c)
        {
            switch (c)
            {
                case '-':
                    return new [] { new ParseInfo(PostOperator.Multiply, "-", false)};
                case '*':
                    return new [] { new ParseInfo(PostOperator.Multiply, "*", true), new ParseInfo(PostOperator.Multiply, "*", false)};
                case '.':
                    return new [] { new ParseInfo(PostOperator.Multiply, ".", true), new ParseInfo(PostOperator.Multiply, ".", false)};
                case '/':
                    return new [] { new ParseInfo(PostOperator.Divide, "/", true), new ParseInfo(PostOperator.Divide, "/", false)};
                case '^':
                    return new [] { new ParseInfo(PostOperator.Exponent, "^", true), new ParseInfo(PostOperator.Exponent, "^", false)};
                case '\u2044': // FRACTION SLASH
                    return new [] { new ParseInfo(PostOperator.Divide, "⁄", true), new ParseInfo(PostOperator.Divide, "⁄", false)};
                case '\u00B0':
                    return new [] { new ParseInfo(NamedUnit.DegreeCelsius, "°C")};
                case '\u00B7': // MIDDLE DOT
                    return new [] { new ParseInfo(PostOperator.Multiply, "\u00B7", true), new ParseInfo(PostOperator.Multiply, "\u00B7", false)};
                case '1':
                    return new [] { new ParseInfo(NamedUnit.One, "1")};
                case 'a':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Atto, "a"), new ParseInfo(SIPrefix.Atto, "atto"), new ParseInfo(NamedUnit.Ampere, "amperes", true),
                    };
                case 'A':
                    return new[]
                    {
                        new ParseInfo(NamedUnit.Ampere, "A"), new ParseInfo(SIPrefix.Atto, "Atto"), new ParseInfo(NamedUnit.Ampere, "Amperes", true),
                    };
                case 'c':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Centi, "c"), new ParseInfo(NamedUnit.Candela, "cd"), new ParseInfo(SIPrefix.Centi, "centi"),
                        new ParseInfo(PreOperator.Cubic, "cubic", false), new ParseInfo(PostOperator.Cubed, "cubed", false), new ParseInfo(NamedUnit.Candela, "candelas", true),
                    };
                case 'C':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Centi, "Centi"), new ParseInfo(NamedUnit.Candela, "Candelas", true),
                    };
                case 'd':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Deci, "d"), new ParseInfo(SIPrefix.Deca, "da"), new ParseInfo(SIPrefix.Deca, "deca"), new ParseInfo(SIPrefix.Deci, "deci"),
                        new ParseInfo(NamedUnit.DegreeCelsius, "degree Celsius", false), new ParseInfo(NamedUnit.DegreeCelsius, "degrees Celsius", false),
                    };
                case 'D':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Deca, "Deca"), new ParseInfo(SIPrefix.Deci, "Deci"),
                        new ParseInfo(NamedUnit.DegreeCelsius, "Degree Celsius", false), new ParseInfo(NamedUnit.DegreeCelsius, "Degrees Celsius", false),
                    };
                case 'e':
                    return new[] { new ParseInfo(SIPrefix.Exa, "exa") };
                case 'E':
                    return new[] { new ParseInfo(SIPrefix.Exa, "E"), new ParseInfo(SIPrefix.Exa, "Exa") };
                case 'f':
                    return new[] { new ParseInfo(SIPrefix.Femto, "f"), new ParseInfo(SIPrefix.Femto, "femto") };
                case 'F':
                    return new[] { new ParseInfo(SIPrefix.Femto, "Femto") };
                case 'g':
                    return new[]
                    {
                        new ParseInfo(NamedUnit.Gram, "g"), new ParseInfo(SIPrefix.Giga, "giga"), new ParseInfo(NamedUnit.Gram, "grams", true),
                    };
                case 'G':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Giga, "G"), new ParseInfo(SIPrefix.Giga, "Giga"), new ParseInfo(NamedUnit.Gram, "Grams", true),
                    };
                case 'h':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Hecto, "h"), new ParseInfo(SIPrefix.Hecto, "hecto"), new ParseInfo(NamedUnit.Hertz, "hertz", false),
                    };
                case 'H':
                    return new[]
                    {
                        new ParseInfo(NamedUnit.Hertz, "Hz"), new ParseInfo(SIPrefix.Hecto, "Hecto"), new ParseInfo(NamedUnit.Hertz, "Hertz", false),
                    };
                case 'j':
                    return new[] { new ParseInfo(NamedUnit.Joule, "joules", true) };
                case 'J':
                    return new[] { new ParseInfo(NamedUnit.Joule, "J"), new ParseInfo(NamedUnit.Joule, "Joules", true) };
                case 'k':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Kilo, "k"), new ParseInfo(SIPrefix.Kilo, "kilo"), new ParseInfo(NamedUnit.Kelvin, "kelvins", true),
                    };
                case 'K':
                    return new[]
                    {
                        new ParseInfo(NamedUnit.Kelvin, "K"), new ParseInfo(SIPrefix.Kilo, "Kilo"), new ParseInfo(NamedUnit.Kelvin, "Kelvins", true),
                    };
                case 'm':
                    // "m" is listed as both milli and meter. Which one holds is decided later by
                    // the next character: a prefix must be followed by a letter or digit, while a
                    // unit must end at a boundary.
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Milli, "m"), new ParseInfo(NamedUnit.Meter, "m"), new ParseInfo(NamedUnit.Mole, "mol"),
                        new ParseInfo(SIPrefix.Mega, "mega"), new ParseInfo(SIPrefix.Milli, "milli"), new ParseInfo(SIPrefix.Micro, "micro"),
                        new ParseInfo(NamedUnit.Mole, "moles", true), new ParseInfo(NamedUnit.Meter, "meters", true),
                    };
                case 'M':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Mega, "M"), new ParseInfo(SIPrefix.Mega, "Mega"), new ParseInfo(SIPrefix.Milli, "Milli"),
                        new ParseInfo(SIPrefix.Micro, "Micro"), new ParseInfo(NamedUnit.Mole, "Moles", true), new ParseInfo(NamedUnit.Meter, "Meters", true),
                    };
                case 'n':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Nano, "n"), new ParseInfo(SIPrefix.Nano, "nano"), new ParseInfo(NamedUnit.Newton, "newtons", true),
                    };
                case 'N':
                    return new[]
                    {
                        new ParseInfo(NamedUnit.Newton, "N"), new ParseInfo(SIPrefix.Nano, "Nano"), new ParseInfo(NamedUnit.Newton, "Newtons", true),
                    };
                case 'o':
                    return new[] { new ParseInfo(NamedUnit.One, "one", false), new ParseInfo(NamedUnit.Ohm, "ohms", true) };
                case 'O':
                    return new[] { new ParseInfo(NamedUnit.One, "One", false), new ParseInfo(NamedUnit.Ohm, "Ohms", true) };
                case 'p':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Pico, "p"), new ParseInfo(PostOperator.Divide, "per", false), new ParseInfo(SIPrefix.Peta, "peta"),
                        new ParseInfo(SIPrefix.Pico, "pico"), new ParseInfo(NamedUnit.Pascal, "pascals", true),
                    };
                case 'P':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Peta, "P"), new ParseInfo(NamedUnit.Pascal, "Pa"), new ParseInfo(SIPrefix.Peta, "Peta"),
                        new ParseInfo(SIPrefix.Pico, "Pico"), new ParseInfo(NamedUnit.Pascal, "Pascals", true),
                    };
                case 'r':
                    return new[] { new ParseInfo(NamedUnit.Radian, "rad"), new ParseInfo(NamedUnit.Radian, "radians", true) };
                case 'R':
                    return new[] { new ParseInfo(NamedUnit.Radian, "Radians", true) };
                case 's':
                    return new[]
                    {
                        new ParseInfo(NamedUnit.Second, "s"), new ParseInfo(PreOperator.Square, "square", false),
                        new ParseInfo(NamedUnit.Second, "seconds", true), new ParseInfo(PostOperator.Squared, "squared", false),
                    };
                case 'S':
                    return new[] { new ParseInfo(NamedUnit.Second, "Seconds", true) };
                case 't':
                    return new[] { new ParseInfo(SIPrefix.Tera, "tera") };
                case 'T':
                    return new[] { new ParseInfo(SIPrefix.Tera, "T"), new ParseInfo(SIPrefix.Tera, "Tera") };
                case 'u':
                    return new[] { new ParseInfo(SIPrefix.Micro, "u") };
                case 'v':
                    return new[] { new ParseInfo(NamedUnit.Volt, "volts", true) };
                case 'V':
                    return new[] { new ParseInfo(NamedUnit.Volt, "V"), new ParseInfo(NamedUnit.Volt, "Volts", true) };
                case 'w':
                    return new[] { new ParseInfo(NamedUnit.Watt, "watts", true) };
                case 'W':
                    return new[] { new ParseInfo(NamedUnit.Watt, "W"), new ParseInfo(NamedUnit.Watt, "Watts", true) };
                case 'y':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Yocto, "y"), new ParseInfo(SIPrefix.Yotta, "yotta"), new ParseInfo(SIPrefix.Yocto, "yocto"),
                    };
                case 'Y':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Yotta, "Y"), new ParseInfo(SIPrefix.Yotta, "Yotta"), new ParseInfo(SIPrefix.Yocto, "Yocto"),
                    };
                case 'z':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Zepto, "z"), new ParseInfo(SIPrefix.Zetta, "zetta"), new ParseInfo(SIPrefix.Zepto, "zepto"),
                    };
                case 'Z':
                    return new[]
                    {
                        new ParseInfo(SIPrefix.Zetta, "Z"), new ParseInfo(SIPrefix.Zetta, "Zetta"), new ParseInfo(SIPrefix.Zepto, "Zepto"),
                    };
                case '\u03BC': // Greek small letter mu
                    return new ParseInfo[] { new ParseInfo(SIPrefix.Micro, "μ") };
                case '\u2126': // Ohm sign
                    return new ParseInfo[] { new ParseInfo(NamedUnit.Ohm, "Ω") };
                default:
                    return NoParseInfos;
            }
        }

        private static bool MatchesString(string input, int position, string value, CultureInfo culture)
        {
            var difference = RuntimeCompatibility.CompareSubstring(input, position, value, 0, value.Length, culture);
            return difference == 0;
        }

        private static bool MatchesString(string input, int position, string value, int matchPosition, CultureInfo culture)
        {
            var difference = RuntimeCompatibility.CompareSubstring(input, position, value, matchPosition, 1, culture);
            return difference == 0;
        }

        private static char ConsumeNext(string input, ref int position)
        {
            ++position;
            return GetCharacterAt(input, position);
        }

        private static char GetCharacterAt(string input, int position)
        {
            char c = position < input.Length ? input[position] : '\0';
            return c;
        }

        /// <summary>
        /// Finds units with a set of matches that all run at once. Every token that fits the text
        /// so far stays in play. Each finished token starts new matches for whatever may legally
        /// follow it. Empty input gives null.
        /// </summary>
        private static ScientificUnit Parse(string input, CultureInfo culture)
        {
            if (input.Length == 0)
            {
                return null;
            }

            int inputPosition = 0;
            while (inputPosition < input.Length && char.IsWhiteSpace(input, inputPosition))
            {
                inputPosition++;
            }

            var currentCharacter = GetCharacterAt(input, inputPosition);
            var parseInfos = ParseInfoByCharacter[currentCharacter];

            // Prepare the first set of matches.
            var matches = parseInfos.Where(p => IsValidTransition(ParseKind.PostOperator, p.Kind)).Select(p => new MatchInfo(p)).ToList();
            var completedMatches = new List<MatchInfo>();
            while (inputPosition < input.Length && matches.Count + completedMatches.Count > 0)
            {
                // Finished matches are kept only across whitespace. Any other character means they
                // were not the end of the input, so they are dropped.
                if (!char.IsWhiteSpace(currentCharacter))
                {
                    completedMatches.Clear();
                }

                currentCharacter = ConsumeNext(input, ref inputPosition);
                
                // Update the matches while advancing through the input string.
                for (int i = matches.Count - 1; i >= 0; i--)
                {
                    var matched = matches[i];
                    if (matched.ParseInfo.MatchesCharacter(input, inputPosition, culture, matched.Position))
                    {
                        matched.Position++;
                        continue;
                    }

                    matches.RemoveAt(i);
                    if (matched.FinalizeCurrentMatch(input, inputPosition, culture))
                    {
                        completedMatches.Add(matched);
                    }
                }
                
                if (completedMatches.Count > 0)
                {
                    AcceptCompleteMatches(matches, completedMatches, currentCharacter, inputPosition);
                }
            }

            // Each match still finished at the end of the input is tried in turn. The first one
            // that builds a valid unit wins, and null means none did.
            var results = from match in completedMatches select match.FinalizeUnitMatch();
            var result = results.FirstOrDefault(u => u != null);
            return result;
        }

        /// <summary>
        /// Starts matches for the tokens that may follow each finished match, based on the
        /// character after the match.
        /// </summary>
        private static void AcceptCompleteMatches(List<MatchInfo> queryMatches, List<MatchInfo> completeMatches, char nextChar, int nextPosition)
        {
            var nextParseInfoArray = ParseInfoByCharacter[nextChar];
            foreach (var match in completeMatches)
            {
                var kind = match.ParseInfo.Kind;
                bool isSymbol = match.ParseInfo.IsSymbol;

                // An exponent can only be followed by an integer.
                if (match.HasMatchedOperator(PostOperator.Exponent))
                {
                    queryMatches.Add(new MatchInfo(ParseInfo.Integer, match, nextPosition));
                    continue;
                }
                else if (match.HasMatchedOperator(PostOperator.Divide) && match.LastMatch.ParseInfo.Kind == ParseKind.Integer)
                {
                    queryMatches.Add(new MatchInfo(ParseInfo.Integer, match, nextPosition));
                }

                foreach (var parseInfo in nextParseInfoArray)
                {
                    // A token may follow only if its kind is a legal next kind and its style
                    // matches. This stops text such as "kilom" from mixing a name prefix with a
                    // symbol unit.
                    bool valid = IsValidTransition(kind, parseInfo.Kind) && parseInfo.IsSymbol == isSymbol;
                    if (valid)
                    {
                        queryMatches.Add(new MatchInfo(parseInfo, match, nextPosition));
                    }
                }
            }
        }

        /// <summary>
        /// Sets which token kind may follow which. A prefix must be followed by a unit. A
        /// pre-operator such as "square" must be followed by a unit, with or without a prefix. A
        /// post-operator may not be followed by another post-operator.
        /// </summary>
        private static bool IsValidTransition(ParseKind from, ParseKind to)
        {
            switch (from)
            {
                case ParseKind.Prefix:
                    return to == ParseKind.Unit;
                case ParseKind.Unit:
                case ParseKind.Integer:
                    return to == ParseKind.Prefix || to == ParseKind.Unit || to == ParseKind.PreOperator || to == ParseKind.PostOperator;
                case ParseKind.PreOperator:
                    return to == ParseKind.Prefix || to == ParseKind.Unit;
                case ParseKind.PostOperator:
                    return to == ParseKind.Prefix || to == ParseKind.Unit || to == ParseKind.PreOperator;
                default:
                    return false;
            }
        }

        #endregion

        #region Parsing Intermediate Math

        private static string GetTranslation(SIPrefix prefix, StandardFormat format)
        {
            switch (prefix)
            {
                case SIPrefix.Giga:
                    return format == StandardFormat.Symbol ? "G" : "giga";
                case SIPrefix.Mega:
                    return format == StandardFormat.Symbol ? "M" : "mega";
                case SIPrefix.Kilo:
                    return format == StandardFormat.Symbol ? "k" : "kilo";
                case SIPrefix.Hecto:
                    return format == StandardFormat.Symbol ? "h" : "hecto";
                case SIPrefix.Deca:
                    return format == StandardFormat.Symbol ? "da" : "deca";
                case SIPrefix.None:
                    return string.Empty;
                case SIPrefix.Deci:
                    return format == StandardFormat.Symbol ? "d" : "deci";
                case SIPrefix.Centi:
                    return format == StandardFormat.Symbol ? "c" : "centi";
                case SIPrefix.Milli:
                    return format == StandardFormat.Symbol ? "m" : "milli";
                case SIPrefix.Micro:
                    return format == StandardFormat.Symbol ? "μ" : "micro";
                case SIPrefix.Nano:
                    return format == StandardFormat.Symbol ? "n" : "nano";
                case SIPrefix.Pico:
                    return format == StandardFormat.Symbol ? "p" : "pico";
                case SIPrefix.Femto:
                    return format == StandardFormat.Symbol ? "f" : "femto";
                case SIPrefix.Atto:
                    return format == StandardFormat.Symbol ? "a" : "atto";
                case SIPrefix.Zepto:
                    return format == StandardFormat.Symbol ? "z" : "zepto";
                case SIPrefix.Yocto:
                    return format == StandardFormat.Symbol ? "y" : "yocto";
                case SIPrefix.Yotta:
                    return format == StandardFormat.Symbol ? "Y" : "yotta";
                case SIPrefix.Zetta:
                    return format == StandardFormat.Symbol ? "Z" : "zetta";
                case SIPrefix.Exa:
                    return format == StandardFormat.Symbol ? "E" : "exa";
                case SIPrefix.Peta:
                    return format == StandardFormat.Symbol ? "P" : "peta";
                case SIPrefix.Tera:
                    return format == StandardFormat.Symbol ? "T" : "tera";
                default:
                    return string.Empty;
            }
        }

        private static string GetTranslation(NamedUnit unit, StandardFormat format)
        {
            switch (unit)
            {
                case NamedUnit.Meter:
                    if (format == StandardFormat.Symbol)
                    {
                        return "m";
                    }

                    return format == StandardFormat.Name ? "meter" : "meters";
                case NamedUnit.Second:
                    if (format == StandardFormat.Symbol)
                    {
                        return "s";
                    }

                    return format == StandardFormat.Name ? "second" : "seconds";
                case NamedUnit.Ampere:
                    if (format == StandardFormat.Symbol)
                    {
                        return "A";
                    }

                    return format == StandardFormat.Name ? "ampere" : "amperes";
                case NamedUnit.Kelvin:
                    if (format == StandardFormat.Symbol)
                    {
                        return "K";
                    }

                    return format == StandardFormat.Name ? "kelvin" : "kelvins";
                case NamedUnit.Mole:
                    if (format == StandardFormat.Symbol)
                    {
                        return "mol";
                    }

                    return format == StandardFormat.Name ? "mole" : "moles";
                case NamedUnit.Candela:
                    if (format == StandardFormat.Symbol)
                    {
                        return "cd";
                    }

                    return format == StandardFormat.Name ? "candela" : "candelas";
                case NamedUnit.Kilogram:
                    if (format == StandardFormat.Symbol)
                    {
                        // The Kilogram named unit is stored with the Kilo prefix, so the unit's
                        // text is "g". It is printed as "kg" only when the prefix text is put in
                        // front.
                        return "g";
                    }

                    return format == StandardFormat.Name ? "gram" : "grams";
                case NamedUnit.One:
                    return format == StandardFormat.Symbol ? "1" : "one";
                case NamedUnit.Radian:
                    if (format == StandardFormat.Symbol)
                    {
                        return "rad";
                    }

                    return format == StandardFormat.Name ? "radian" : "radians";
                case NamedUnit.Hertz:
                    if (format == StandardFormat.Symbol)
                    {
                        return "Hz";
                    }

                    // "hertz" is the same in singular and plural.
                    return "hertz";
                case NamedUnit.Joule:
                    if (format == StandardFormat.Symbol)
                    {
                        return "J";
                    }

                    return format == StandardFormat.Name ? "joule" : "joules";
                case NamedUnit.Newton:
                    if (format == StandardFormat.Symbol)
                    {
                        return "N";
                    }

                    return format == StandardFormat.Name ? "newton" : "newtons";
                case NamedUnit.Ohm:
                    if (format == StandardFormat.Symbol)
                    {
                        return "Ω";
                    }

                    return format == StandardFormat.Name ? "ohm" : "ohms";
                case NamedUnit.Pascal:
                    if (format == StandardFormat.Symbol)
                    {
                        return "Pa";
                    }

                    return format == StandardFormat.Name ? "pascal" : "pascals";
                case NamedUnit.Volt:
                    if (format == StandardFormat.Symbol)
                    {
                        return "V";
                    }

                    return format == StandardFormat.Name ? "volt" : "volts";
                case NamedUnit.Watt:
                    if (format == StandardFormat.Symbol)
                    {
                        return "W";
                    }

                    return format == StandardFormat.Name ? "watt" : "watts";
                case NamedUnit.DegreeCelsius:
                    if (format == StandardFormat.Symbol)
                    {
                        return "°C";
                    }

                    return format == StandardFormat.Name ? "degree Celsius" : "degrees Celsius";
                default:
                    return string.Empty;
            }
        }

        private enum PrecomposedUnit
        {
            MeterPerSecond,
            MeterPerSecondSquared
        }

        /// <summary>
        /// Represents the dimensions of the base units.
        /// </summary>
        private enum Dimension
        {
            Length = (int) NamedUnit.Meter,
            Mass = (int) NamedUnit.Kilogram,
            Time = (int) NamedUnit.Second,
            ElectricCurrent = (int) NamedUnit.Ampere,
            ThermodynamicTemperature = (int) NamedUnit.Kelvin,
            AmountOfSubstance = (int) NamedUnit.Mole,
            LuminousIntensity = (int) NamedUnit.Candela
        }

        // The first value marks a compound unit.  All of the named units start at one; this way we can allow
        // their enumeration without having to jump through hoops to do so.
        private enum NamedUnit
        {
            /// <summary>
            /// Zero marks a compound unit. It lets the named units start at 1, so the base units
            /// Meter to Candela map straight to indexes 0 to 6 in ParseFormula.
            /// </summary>
            compound_unit = 0,
            /// <summary>
            /// The order Meter to Candela must match Dimension and IsBaseNamedUnit. The enum order
            /// also sets the order in which CompareComponents sorts components, and so the order in
            /// which they are printed.
            /// </summary>
            Meter,
            Kilogram,
            Second,
            Ampere,
            Kelvin,
            Mole,
            Candela,
            Gram,
            One,
            Radian,
            Hertz,
            Joule,
            Newton,
            Ohm,
            Pascal,
            Volt,
            Watt,
            DegreeCelsius
        }

        private enum StandardFormat
        {
            Unrecognized,
            Symbol,
            Name,
            PluralName,
        }

        private enum ParseKind : byte
        {
            Prefix,
            Unit,
            Integer,
            PreOperator,
            PostOperator
        }

        private enum PreOperator
        {
            None,
            Square,
            Cubic
        }

        private enum PostOperator
        {
            Multiply,
            Divide,
            Exponent,
            Squared,
            Cubed
        }

        #endregion
    }
}
