namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Whether a caller must, should, may or must not wire a parameter. The compiler's files name some rules more than
    /// one way; each such name stands for the rule it is set equal to.
    /// </summary>
    public enum NIParameterPassingRule
    {
        /// <summary>The parameter is not passed in this direction (not on the connector pane).</summary>
        NotAllowed = 0,

        /// <summary>Another name of <see cref="NotAllowed"/>: the data item is not on the connector pane in this direction.</summary>
        DontCare = NotAllowed,

        /// <summary>Another name of <see cref="NotAllowed"/>.</summary>
        None = NotAllowed,

        /// <summary>Another name of <see cref="NotAllowed"/>: the parameter is no input.</summary>
        NotAnInput = NotAllowed,

        /// <summary>Another name of <see cref="NotAllowed"/>: no passing rule is given.</summary>
        Unspecified = NotAllowed,

        /// <summary>Another name of <see cref="NotAllowed"/>: the external code's parameters keep it for a direction
        /// that has no terminal.</summary>
        Unknown = NotAllowed,

        /// <summary>The caller may wire the parameter.</summary>
        Optional,

        /// <summary>Another name of <see cref="Optional"/>.</summary>
        May = Optional,

        /// <summary>The caller should wire the parameter.</summary>
        Recommended,

        /// <summary>The caller must wire the parameter.</summary>
        Required,

        /// <summary>Another name of <see cref="Required"/>.</summary>
        Must = Required,

        /// <summary>Another name of <see cref="Required"/>: the value is passed by value.</summary>
        ByVal = Required,

        /// <summary>Another name of <see cref="Required"/>: passed by value, and a constant may be wired.</summary>
        ByValAndCanConnectConstant = Required,

        /// <summary>The parameter's class picks the method to call (dynamic dispatch).</summary>
        DynamicDispatch,

        /// <summary>The parameter is on the connector pane but its value is not read.</summary>
        Ignored,

        /// <summary>Another name of <see cref="Ignored"/>.</summary>
        Ignore = Ignored,

        /// <summary>The value passes through the call unchanged.</summary>
        Pass,

        /// <summary>The rule is not known yet: the compiler infers it from how the data item is used. Like <see cref="DontCare"/>,
        /// it puts no data item on the connector pane (the compiler's data items made without a connector pane index carry it).</summary>
        InferenceNeeded = NotAllowed,
        // Named by 351's native method calls (the rules its DFIR nodes give their parameters): the rules that say the
        // parameter need not be passed or must be passed are the ones above; the others are rules of their own.
        Default = NotAllowed,
        DoesNotMatter = NotAllowed,
        IsRequired = Required,
        MustPass = Required,
        NoRule = NotAllowed,
        RequiredParameter = Required,
        Alias = 8,
        AliasOnEitherSide = 9,
        ByValueAfter = 10,
        DataOnly = 11,
        ImmediateValueOrReference = 12,
        In = 13,
        Input = 14,
        InputOnly = 15,
        InputOutput = 16,
        InputOutputWithIndependentTypes = 17,
        IsConstant = 18,
        IsMarshaledAsByReference = 19,
        IsMarshaledAsByValue = 20,
        IsMarshaledAsByValueInAndOut = 21,
        IsReadWrite = 22,
        MustBeDataspaceAnchored = 23,
        MustBeInitialized = 24,
        MustBeNonNull = 25,
        MustReceive = 26,
        MustReceiveInplace = 27,
        Random = 28,
        // Named by 313's refnum serialization (each sets a bit of its own in the parameter table): rules of their own.
        CloneOnReturn = 29,
        ShareOnReturn = 30,
        ReuseOrUpAllocateOnReturn = 31,
        // Named by 313's DFIR serializer (a parameter the callee allocates: in, or out with a simple output; the hub-and-spoke
        // rules each set a bit of their own in the parameter table): rules of their own.
        AllocatingInput = 32,
        AllocatingOutput = 33,
        HubAndSpoke = 34,
        SimpleOutputHubAndSpoke = 35,
        // Named by 313's connector pane parameter settings (bit 0x8000 of a parameter's settings chooses a handle over a pointer).
        ByLabViewHandle = 36,
        ByLabVIEWPointer = 37,
        // Named by 313's channel wire transform (a channel parameter passed as its refnum or as its value): rules of their own,
        // not persisted by number (the type XML names rules; the serializer maps rules to bits).
        RefNum,
        ValueType,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        ByRef = 40,
        PairedBuffer = 41,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        NotAParameter = 42,
    }
}
