using NationalInstruments.DataTypes;

namespace NationalInstruments.CommonModel
{
    /// <summary>
    /// How a new binding behavior (data type) fits a property of a control, as a property type moderator judges it.
    /// </summary>
    public enum PropertyTypeCompatibility
    {
        /// <summary>The type fits as it is.</summary>
        Ok,

        /// <summary>The type is compatible with the property.</summary>
        Compatible,

        /// <summary>The type can't be taken by the property.</summary>
        Incompatible,

        /// <summary>The moderator has no say about the type (another moderator decides).</summary>
        Other,

        /// <summary>The type fits once it is changed to the type the result carries.</summary>
        TypeDifferences,

        /// <summary>The type is less than the type negotiated for the property (it is taken as it is).</summary>
        LessThanNegotiated,

        /// <summary>The control must adapt to take the type.</summary>
        AdaptionRequired,
        // A binding fits only when the data is latched (309's data items then make a latched default data item).
        CompatibleIfLatched,

        // 362's graph type moderators answer so for the data types a graph plots: the same as Compatible.
        CanCompile = Compatible,

        // 341's hardware answers so for an option it can't judge (not yet rooted, no data type service): taken, as
        // Compatible.
        Warning = Compatible,

        // 362's numeric moderators: an enumeration taken by a numeric value, its values coerced (converted to the
        // numeric's type): the same as Compatible.
        Coercion = Compatible,
        MarshalingRequired = Compatible,

        // 362's intensity graph moderator: the element type fits once the control's CLR type changes to it.
        ForcesClrTypeChange = AdaptionRequired,

        // 362's enum selector moderator: a property other than the one that binds, or a type that is no enumeration.
        IncompatibleDataItem = Incompatible,
        EnumTypeIncompatibility = Incompatible,

        // 362's variant control moderator: a type that is no variant, or a property other than the value.
        IncompatibleWithInsert = Incompatible,
        IncompatibleWithReplace = Incompatible,
        // 362's graph, table, data grid, waveform viewer and content control moderators: a type that fits, one that
        // doesn't, and a property they don't decide on (or a data type not set yet).
        Yes = Compatible,

        // 309's data item editor: a data type option that fits the item exactly, as Ok does.
        Exact = Ok,
        DataTypeCompatible = Compatible,
        No = Incompatible,
        IncompatibleTypes = Incompatible,
        IncompatibleNames = Incompatible,
        PropertyTypeMismatch = Incompatible,
        DataTypeIncompatible = Incompatible,
        ConversionFailure = Incompatible,
        SourceModelCompatibilityError = Incompatible,
        Unknown = Other,
        NoSuchProperty = Other,
        DataTypeNeedsToBeSet = Other,

        // Values 362's data grid and table editors name (plain values; nothing here gives them behaviour of their own).
        None = 8,
        BuilderSpecific = 9,

        // 309's numeric constant: an option that matches the property's type fits as it is; one that derives from it
        // is compatible.
        MatchesPropertyType = Ok,
        DerivesFromPropertyType = Compatible,

        // 309's data item editor: a bound control that takes no binding behavior (a transparent control) has no say
        // about the type, as Other.
        NotAvailable = Other,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        IncompatibleCanAlwaysFix = 10,
    }

    /// <summary>
    /// The result of a property type moderator's check of a new binding behavior: how the type fits, and the type the
    /// property should take instead where it differs.
    /// </summary>
    public class PropertyTypeCompatibilityResult
    {
        /// <summary>
        /// Initializes a result.
        /// </summary>
        /// <param name="compatibility">How the type fits.</param>
        public PropertyTypeCompatibilityResult(PropertyTypeCompatibility compatibility)
        {
            Compatibility = compatibility;
        }

        /// <summary>
        /// Initializes the result of a type that fits once changed: <see cref="PropertyTypeCompatibility.TypeDifferences"/>
        /// with the type to take.
        /// </summary>
        /// <param name="newDataItemType">The type the property should take.</param>
        public PropertyTypeCompatibilityResult(ValriTor newDataItemType)
        {
            Compatibility = PropertyTypeCompatibility.TypeDifferences;
            NewDataItemType = newDataItemType;
        }

        /// <summary>Gets how the type fits.</summary>
        public PropertyTypeCompatibility Compatibility { get; }

        /// <summary>Gets the type the property should take instead, when it differs.</summary>
        public ValriTor? NewDataItemType { get; }
    }
}
