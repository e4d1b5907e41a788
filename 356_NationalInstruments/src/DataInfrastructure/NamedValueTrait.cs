using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataInfrastructure.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.DataInfrastructure
{
    /// <summary>
    /// Represents a trait that can be used to communicate contextual information about a buffer,
    /// such as where the data was acquired from.
    /// </summary>
    [Serializable]
    public sealed class NamedValueTrait : Trait
    {
        #region Standard Traits Implementation

        /// <summary>
        /// The trait name "Interval".
        /// </summary>
        public const String Interval = "Interval";

        /// <summary>
        /// The trait name "Stride".
        /// </summary>
        public const String Stride = "Stride";

        /// <summary>
        /// The trait name "Index".
        /// </summary>
        public const String Index = "Index";

        /// <summary>
        /// The trait name "New Samples Count".
        /// </summary>
        public const String NewSamplesCount = "New Samples Count";

        /// <summary>
        /// The trait name "Largest Sample Size".
        /// </summary>
        public const String LargestSampleSize = "Largest Sample Size";

        /// <summary>
        /// The trait name "Metadata".
        /// </summary>
        public const String Metadata = "Metadata";

        /// <summary>
        /// The trait name "Copy Volatile Data".
        /// </summary>
        public const String CopyVolatileData = "Copy Volatile Data";

        /// <summary>
        /// The trait name "Allow Relative Timing".
        /// </summary>
        public const String AllowRelativeTiming = "Allow Relative Timing";

        #endregion

        /// <summary>
        /// Represents a trait that specifies that volatile data cannot be transferred to another data mechanism.
        /// </summary>
        internal static readonly NamedValueTrait DisableVolatileDataCopyTrait = new NamedValueTrait(CopyVolatileData, false);

        /// <summary>
        /// Represents a trait that specifies that buffer-scoped timestamp information cannot be used relative to
        /// the time of creation.
        /// </summary>
        internal static readonly NamedValueTrait AllowRelativeTimingTrait = new NamedValueTrait(AllowRelativeTiming, true);

        /// <summary>
        /// Name, value and structure are fixed at construction; equality and hashing read them
        /// directly, so the value object itself should not be changed after the trait is stored.
        /// </summary>
        private readonly String _name;
        private readonly Object _value;
        private readonly String _nominalStructure;

        /// <summary>
        /// Initializes a new instance of the <see cref="NamedValueTrait"/> class
        /// for creating a trait with a given name and value.
        /// </summary>
        /// <param name="name">The trait name.</param>
        /// <param name="value">The trait value.</param>
        public NamedValueTrait(String name, Object value)
            : this(TraitScope.BufferScope, name, value)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NamedValueTrait"/> class
        /// for creating a trait with a given name and value.
        /// </summary>
        /// <param name="scope">The scope of the trait.</param>
        /// <param name="name">The trait name.</param>
        /// <param name="value">The trait value.</param>
        public NamedValueTrait(TraitScope scope, String name, Object value)
            : this(scope, name, value, null)
        {
            // These checks run only after the private constructor has already assigned the fields,
            // so a bad argument throws before the object escapes.
            DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(name, "name")));
            // A null value is refused because LocalEquals and GetLocalHashCode call methods on the
            // value.
            DalneLix.NotNull(DalneLix.GuardParam(value, "value"));

            // A buffer scope is always accepted; any other scope must be a non-empty range scope.
            if (scope.IsBufferScope == false)
            {
                ValidationExtensions.IsRangeScope(ValidationExtensions.NotEmpty(DalneLix.GuardParam(scope, "scope")));
            }
        }

        private NamedValueTrait(TraitScope scope, String name, Object value, String nominalStructure)
            : base(scope)
        {
            _name = name;
            _value = value;
            // Slices pass the original structure string through, so it stays tied to the name it
            // was built with.
            _nominalStructure = nominalStructure ?? base.NominalStructure + ":" + name;
        }

        #region Properties

        /// <summary>
        /// Gets the name of the trait.
        /// </summary>
        /// <value>The name of the trait.</value>
        /// <remarks>
        /// To indicate that a trait is a temporary placeholder to be removed before processing, this value should be
        /// prefixed by "__". For example, "__<index>". Please refer to the "Removal of Temporary Placeholder Traits"
        /// topic for more information.
        /// </remarks>
        /// <example>
        /// The following example uses traits to query the buffer for metadata.
        /// <code source="Examples\NamedValueTraitExamples.cs" region="TraitExample1" language="cs" title="NamedValueTrait_Metadata"/>
        /// </example>
        public String Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Gets the value of the trait.
        /// </summary>
        /// <value>The value of the trait.</value>
        /// <example>
        /// The following example uses traits to query the buffer for metadata.
        /// <code source="Examples\NamedValueTraitExamples.cs" region="TraitExample1" language="cs" title="NamedValueTrait_Metadata"/>
        /// </example>
        public Object Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Gets a string representation of the nominal structure of the trait, suitable for use in equality comparisons.
        /// </summary>
        internal override String NominalStructure
        {
            get { return _nominalStructure; }
        }

        #endregion

        #region Lookup Methods

        /// <summary>
        /// Gets the first trait with a given name within a scope of a trait set.
        /// </summary>
        /// <param name="traits">The set of traits to search.</param>
        /// <param name="scope">The scope to search.</param>
        /// <param name="name">The name of the trait.</param>
        /// <returns>The matching trait, or null if none is found.</returns>
        public static NamedValueTrait GetNamedTrait(TraitSet traits, TraitScope scope, String name)
        {
            DalneLix.NotNull(DalneLix.GuardParam(traits, "traits"));
            DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(name, "name")));

            // Only traits within the given scope are searched, and the first name match wins even
            // when later traits share the name.
            foreach (NamedValueTrait trait in traits.GetTraits<NamedValueTrait>(scope))
            {
                // Matching ignores case, so "interval" finds a trait named Interval.
                if (StringComparer.OrdinalIgnoreCase.Equals(name, trait._name))
                    return trait;
            }

            // Null means no trait of that name exists in the scope, which callers must tell apart
            // from a present value.
            return null;
        }

        /// <summary>
        /// Gets the value of the first trait with a given name within a scope of a trait set.
        /// </summary>
        /// <param name="traits">The set of traits to search.</param>
        /// <param name="scope">The scope to search.</param>
        /// <param name="name">The name of the trait.</param>
        /// <returns>The value of the matching trait, or null if none is found.</returns>
        public static Object GetNamedValue(TraitSet traits, TraitScope scope, String name)
        {
            NamedValueTrait namedTrait = GetNamedTrait(traits, scope, name);
            // A null result is ambiguous only in principle, since the public constructors never
            // store a null value.
            return namedTrait != null ? namedTrait.Value : null;
        }

        #endregion

        #region Trait Operations

        /// <summary>
        /// Returns a <see cref="System.String"/> that represents this instance.
        /// </summary>
        /// <returns>
        /// A <see cref="System.String"/> that represents this instance.
        /// </returns>
        public override String ToString()
        {
            // The null fallback only guards display, since the public constructors already reject
            // a null value.
            return "{0} {1} = {2}".FormatWithCurrentCulture(Scope, _name, _value ?? "<null>");
        }

        /// <summary>
        /// Gets all traits with a given name within a trait set.
        /// </summary>
        /// <param name="traits">The set of traits to search.</param>
        /// <param name="name">The name of the traits.</param>
        /// <returns>A collection of zero or more traits whose names match the supplied parameter value.</returns>
        public static IEnumerable<NamedValueTrait> GetNamedTraits(TraitSet traits, String name)
        {
            DalneLix.NotNull(DalneLix.GuardParam(traits, "traits"));
            DalneLix.NotEmpty(DalneLix.NotNull(DalneLix.GuardParam(name, "name")));

            // Unlike GetNamedTrait, this looks at every scope and returns all matches; the query
            // runs lazily each time the result is enumerated.
            IEnumerable<NamedValueTrait> namedTraits = traits
                .GetTraits<NamedValueTrait>()
                .Where(t => StringComparer.OrdinalIgnoreCase.Equals(name, t._name));

            return namedTraits;
        }

        #endregion

        #region Equals, GetHashCode and HasSameStructure Support

        /// <overloads>
        /// <summary>
        /// Determines whether the objects have the same value.
        /// </summary>
        /// </overloads>
        /// <summary>
        ///     Overrides the <see cref="M:NationalInstruments.DataInfrastructure.Trait.LocalEquals(NationalInstruments.DataInfrastructure.Trait)"/>
        ///     method.
        /// </summary>
        /// <param name="other">
        ///     The object to compare to the current object.
        /// </param>
        /// <returns>
        ///     true if the specified object is equal to the current
        ///     object; otherwise, false.
        /// </returns>
        protected override Boolean LocalEquals(Trait other)
        {
            NamedValueTrait comparable = DalneLix.AssertType<NamedValueTrait>(other);

            // The value is compared with its own Equals, so two boxed values of different numeric
            // types such as an Int32 1 and an Int64 1 are not equal.
            return StringComparer.OrdinalIgnoreCase.Equals(_name, comparable._name) &&
                   _value.Equals(comparable._value);
        }

        /// <summary>
        ///     Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        ///     A hash code for the current object.
        /// </returns>
        /// <remarks>
        ///     Overrides the <see cref="M:NationalInstruments.DataInfrastructure.Trait.GetLocalHashCode"/>
        ///     method.
        /// </remarks>
        protected override Int32 GetLocalHashCode()
        {
            Int32 hash = StringComparer.OrdinalIgnoreCase.GetHashCode(_name);
            // Mixes the name hash into the value hash as hash * 33 XOR value hash; shift and
            // addition bind tighter than XOR.
            hash = (hash << 5) + hash ^ _value.GetHashCode();
            // This block contains no arithmetic, so the overflow-checking context applies to
            // nothing; the shift and addition above follow the project's default overflow setting.
            unchecked
            {
                return hash;
            }
        }

        /// <summary>
        /// Determines whether the object has the same degree of structure as the other object ignoring value.
        /// </summary>
        /// <remarks>
        /// Overrides the <see cref="Trait.HasSameLocalStructure"/> method.
        /// </remarks>
        protected override Boolean HasSameLocalStructure(Trait other)
        {
            NamedValueTrait comparable = DalneLix.AssertType<NamedValueTrait>(other);

            // Structure equality ignores the value, so traits with the same name and scope match
            // even when their values differ.
            if (!base.HasSameLocalStructure(other))
                return false;

            return StringComparer.OrdinalIgnoreCase.Equals(_name, comparable._name);
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Returns a slice of the current source trait.
        /// </summary>
        /// <param name="newScope">
        /// The new scope for the results.
        /// </param>
        /// <param name="offset">
        /// The index offset that should be subtracted from any indices that are sliced.
        /// </param>
        /// <returns>The sliced trait.</returns>
        protected override Trait SliceCore(TraitScope newScope, Int32 offset)
        {
            // An empty slice drops the trait; otherwise the same name, value and structure carry
            // over, because a named value describes the whole range, not single indices, and the
            // offset is not used.
            return newScope.IsEmptyScope ? null : new NamedValueTrait(newScope, _name, _value,_nominalStructure);
        }

        #endregion
    }
}
