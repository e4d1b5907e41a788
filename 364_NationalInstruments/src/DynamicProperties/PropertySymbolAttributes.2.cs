using System;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Options for a property symbol.
    /// </summary>
    [Flags]
    public enum PropertySymbolAttributes
    {
        None = 0,
        /// <summary>
        /// Values 1 and 4 are unassigned; every member is a single bit.
        /// </summary>
        SupportsAttachment = 2,
        Localizable = 8,
        ForMergeOnly = 16,
        DoNotPersist = 32,
        ValueAsXmlText = 64,
        CustomSubTree = 128,
        DoNotCopy = 256,
        Attached = 512,
        DoNotSerialize = 1024,
        DoNotClone = 2048,
        DoNotCompare = 4096,
        Nonlocalizable = 8192,
        Cached = 16384,

        /// <summary>
        /// A change of the property marks its file dirty through its element's own rule (not through the transaction).
        /// </summary>
        CustomDirty = 32768,

        /// <summary>
        /// The property is kept for the program's own code and interop, not shown to the user (029's package
        /// dependencies mark their default file with it).
        /// </summary>
        InteropOnly = 65536,

        /// <summary>The property is not shown to the user (in property browsers); it has no other effect.</summary>
        Invisible = 131072,

        /// <summary>Changes of the property are enlisted in the open transaction.</summary>
        IsEnlisted = 262144,

        /// <summary>The property is written when its owner is saved even when it holds its default value.</summary>
        SerializationRequired = 524288,

        /// <summary>The property is written to the generated XAML even when it holds its default value.</summary>
        GenerationRequired = 1048576,

        /// <summary>A change of the property is not recorded for undo (nor undone with the transaction it is made in).</summary>
        NotUndoable = 2097152,

        // Named by 362's graph models: a property scripting does not expose; a meta property every model of the kind
        // has; the symbol of a custom value formatter, which its serializer writes as a subtree of its own.
        Unscriptable = 1 << 22,
        IntrinsicMetaProperty = 1 << 23,
        CustomFormatterPropertySymbol = (1 << 24) | CustomSubTree,

        // Named by 362's enum selector item: its display text is written as it stands (not escaped).
        DisablePropertyEscaping = 1 << 25,

        // Named by 362's radio button group item: its display value is shown in the model's default category.
        NewDefaultCategory = 1 << 26,

        Nothing = None,

        /// <summary>No attributes: the same as <see cref="None"/>.</summary>
        Default = None,

        /// <summary>The property is not written to files: the same as <see cref="DoNotPersist"/>.</summary>
        IsNotSerializable = DoNotPersist,

        /// <summary>The property has no serialization (a plain, not serializable symbol): the same as <see cref="DoNotPersist"/>.</summary>
        HasNoSerializationOption = DoNotPersist,

        // Named by the common model (NationalInstruments.MocCommon): AutomationIgnore, a property automation does not
        // expose (as Unscriptable); DisallowCopyPaste, one a copy does not take (as DoNotCopy); CategoryHidden, one the
        // property categories do not show (as Invisible); Private, one neither shown nor scripted. The others are flags
        // of their own: BasicElement and XmlAttribute (a data item's values, written as basic elements or attributes),
        // NeedsSyncWriteTrap (a thrall map's writes are trapped in step), FailOnSerializationError (a cached default
        // value fails its writer instead of being dropped), DataTypeDependent (a value that follows its data type),
        // ConfigurationProperty (a literal's data shown in its configuration), UIModelOnly (an attached property of the
        // UI model only).
        AutomationIgnore = Unscriptable,
        DisallowCopyPaste = DoNotCopy,
        CategoryHidden = Invisible,
        Private = Invisible | Unscriptable,
        BasicElement = 1,
        XmlAttribute = 4,
        NeedsSyncWriteTrap = 1 << 27,
        FailOnSerializationError = 1 << 28,
        DataTypeDependent = 1 << 29,
        ConfigurationProperty = 1 << 30,
        UIModelOnly = 1 << 31,

        // Named by the common model's comment, whose content these mark to be serialized: it is written when its merge
        // script is generated (as GenerationRequired) and when it holds its default (as SerializationRequired).
        SerializeMergeAdditive = GenerationRequired,
        SerializeDefaultIfNoAttributes = SerializationRequired,
        // Named by 362's time stamp text box (its value formatter): the value is compared as it stands, by its own
        // Equals, as every property's value is; no flag of its own.
        UseLiteralComparison = None,
        // Named by the common model's type definition cache (its default value): a cache property whose change is an
        // export change. The cache service compares every property of a cache made again with the one held, so this
        // needs no flag of its own.
        ExportRelevant = None,
        // Named by the distributions' output type: a property that is written with its element, as every property is
        // unless it is marked DoNotPersist; no flag of its own.
        Serialized = None,
        // Named by 372's formula model (its text): the value is kept in the element's property store, as every exposed
        // property's is; no flag of its own.
        StoreValueAsProperty = None,
        // Named by the system model's process symbols (their initial value) for the same meaning.
        Serializable = None,
        // Named by the system designer's merge-source glue symbols (one glue object kept on each merge script builder
        // while the program runs): a value that is never written, as DoNotPersist.
        Transient = DoNotPersist,
        // Named by the common model's property item terminal, which overrides its direction's metadata (not serialized
        // on wireable terminals) with it so the saved direction goes with the terminal: written even at its default.
        OutputSerializableProperty = SerializationRequired,
        // Named by the system designer's dynamic property symbols (AsNonPersistent, AsNonCopyable) and its merge source
        // (an internal symbol, neither shown nor scriptable): the flags of those meanings.
        NonPersistent = DoNotPersist,
        NonCopyable = DoNotCopy,
        Internal = Private,
        // Named by the system designer's models: a property shown in property browsers, as every property is unless it
        // is marked Invisible (no flag of its own); and its hardware's reflected envoy symbols, internal as above.
        IsBrowsable = None,
        UserInternal = Internal,
        // Named by the components' debug-launch flag: its value is set as every property's is; no flag of its own.
        PreferRawCompareExchangeSet = None,
        // Named by 362's multi-column list box (its rows): a property that counts toward its element's serialization
        // checksum, as every property does (the checksum is taken over the element generated in full); no flag of its own.
        IncludeSerializationChecksum = None,
        // Named by the system designer's model content (its prototype and derivative collections, which their own
        // collection serializer writes) and its recomposable item property; nothing in the tree reads either: no flags of their own.
        CoreIgnore = None,
        FirstClassContent = None,
        // Named by 351's UDR localized content: a property whose value is not localized.
        Unlocalized = Nonlocalizable,
        // Named by 351's native method call and UDR items: a property the browser doesn't show (as Invisible), one it
        // shows (as every property is unless Invisible), and one it shows expanded (nothing in the tree reads it).
        Hidden = Invisible,
        Browsable = None,
        ExpandByDefaultToNext = None,
        // Named by the system designer's documentation node; nothing in the tree reads it: no flag of its own.
        IsRootable = None,
        // Named by 295's external library parameters (a diagram parameter's default value: a value the runtime gives, its cached
        // copy, a detail item); nothing in the tree reads them: no flags of their own (every bit is taken).
        RuntimeValue = None,
        DefaultNotReferenceable = None,
        IsDetailItem = None,
        // Named by 371's calibration results (bridge offset and shunt gain, two-point and zero timestamps): where the value
        // is written (the file only, not the design; the environment) and whether transactions show it. Nothing in the
        // tree reads these distinctions: no flags of their own (every bit is taken).
        PersistedInFileOnly = None,
        DoNotPersistToDesign = None,
        BrowsableForTransaction = None,
        Environment = None,
        // Named by 351's rcx referenced file service (the assembly path of a resource class, set by its parser): a value
        // not recorded for undo (as NotUndoable), and one only its parser sets (nothing in the tree reads it; no flag of its own).
        NonTransactable = NotUndoable,
        ReadOnly = None,
    }
}
