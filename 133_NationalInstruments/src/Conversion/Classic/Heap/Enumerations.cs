/*
 * Defines fixed numeric codes for heap object classes, connector pane patterns and their
 * permutations, graph kinds, fill, cursor, combo box and data flag words, arithmetic modes,
 * decoration styles and dependency kinds. Every member has an explicit value, so stored data must
 * match the numbers, not the order of declaration. Some enums give one value two names. The
 * [Flags] enums include composite mask members, which are meant to be ANDed with a stored word
 * rather than compared to it. A static class adds heap class numbers that are not ClassID members.
 */
using System;
namespace NationalInstruments.Conversion.Classic.Heap
{
    #region ClassID
    /// <summary>
    /// The codes are explicit and not contiguous: 1, 2, 15, 16, 70, 71, 90, 125 and the runs 110 to
    /// 123 and 150 to 165 have no member. A cast from stored data can therefore give a ClassID for
    /// which Enum.IsDefined is false and whose ToString prints only the number. Code that loops
    /// over a numeric range or uses a ClassID as an array index must allow for these gaps.
    /// </summary>
    [ClassicSourceAttribute("//labview/branches/2012/dev/source/include/LabVIEW/nolinkdp.h#2")]
    public enum ClassID
    {
        // These heap storage types are never actually put into the LabVIEW storage heap.
        // (They're temporary objects put on the heap to annotate items in the heap.)
        NoSuper = -1,
        /// <summary>
        /// Zero is also the default of any ClassID field that is never set, so an unset field reads
        /// as None rather than as a real class.
        /// </summary>
        None = 0,
        PrNodeList = 3,
        PrFrameList = 4,
        PrVIPartList = 5,
        Generic = 6,
        List = 7,
        DataObj = 8,
        Cosmetic = 9,
        Label = 10,
        MultiCosmetic = 11,
        BigMultiCosmetic = 12,
        MultiLabel = 13,
        BigMultiLabel = 14,
        DataController = 17,
        FrontPanelController = 18,
        BlockDiagramConstant = 19,
        BlockDiagramController = 20,
        Terminal = 21,
        FrontPanelTerminal = 22,
        Signal = 23,
        Wire = 24,
        HSignal = 25,
        HNode = 26,
        Diagram = 27,
        Node = 28,
        SelfReference = 29,
        Structure = 30,
        GrowNode = 31,
        ForLoop = 32,
        WhileLoop = 33,
        LoopTunnel = 34,
        InnerLoopTunnel = 35,
        LoopCount = 36,
        LoopTest = 37,
        LoopMax = 38,
        LeftShiftRegister = 39,
        RightShiftRegister = 40,
        Sequence = 41,
        SequenceTunnel = 42,
        SequenceLocal = 43,
        Select = 44,
        SelectTunnel = 45,
        CaseSelector = 46,
        Primitive = 47,
        PrimitiveArgument = 48,
        InstrumentUse = 49,
        GlobalReference = 50,
        InstrumentUseController = 51,
        Mux = 52,
        MuxDCO = 53,
        Demux = 54,
        DemuxController = 55,
        CodeInterface = 56,
        CodeInterfaceArgument = 57,
        ArrayBuilder = 58,
        ABuildDCO = 59,
        ClusterArrayBuilder = 60,
        ClusterArrayBuilderController = 61, // NOT_USED!
        Concat = 62,
        ConcatDCO = 63,
        Decimate = 64,
        DecimateController = 65, // NOT_USED!
        Interleave = 66,
        InterleaveDCO = 67,
        ArrayIndexer = 68,
        ArrayIndexerController = 69, // NOT_USED!
        Subset = 72,
        SubsetDCO = 73,
        FormulaBox = 74,
        FormulaBoxController = 75, // NOT_USED!
        SuperCluster = 76,
        DataDisplay = 77,
        BlockDiagramFixed = 78,
        StdBoolean = 79,
        StdNum = 80,
        StdString = 81,
        IndexArray = 82, /* NOT USED ANYMORE! */
        StandardCluster = 83,
        StdVariant = 84,
        StdRefnum = 85,
        StdColor = 86,
        StdRing = 87,
        StdSlide = 88,
        StdKnob = 89,
        StdPath = 91,
        StdTable = 92,
        StdHandle = 93,
        StdGraph = 94,
        StdPicture = 95,
        StdPixMap = 96,  // DEVICE INDEPENDENT VERSION OF PIX MAP
        UserItem = 97,
        NMuxDCO = 98,
        NMux = 99,
        Typedef = 100, // TypeDef FPTerm
        StdRamp = 101,
        UCast = 102,
        GlobalReferenceController = 103,
        Annex = 104,
        StdListBox = 105,
        ExternalFunction = 106,
        ExternalFunctionArgument = 107,
        CompoundArithmetic = 108,
        CompoundArithmeticController = 109, // NOT_USED!
        // obsolete
        CrossList = 124,
        OHExtension = 126,
        ConnectorPane = 127,
        // Not copied to clipboard.
        Loop = 128,
        // Subdiagram items.
        MultidiagramSNode = 129,
        AlrirenTypeRec = 130,
        // Miscellaneous.
        TypeDescriptor = 131,
        EditSelectionBkUp = 132,
        BHExt = 133,
        TransTable = 134,
        TextSelectionBkUp = 135,
        ObjInfoTable = 136,
        RecipeBkUp = 137,
        Recipe = 138,
        DataBkUp = 139,
        PropNode = 140,
        PropItem = 141,
        HGrowCItem = 142,
        Scale = 143,
        ScanfArg = 144,
        PrintfArg = 145,
        Scanf = 146,
        Printf = 147,
        StdTag = 148, // NumericTag in the UI.
        SelectLabel = 149,
        WizardData = 166,
        HGrowNode = 168,
        InvokeNode = 169,
        InvokeItem = 170,
        OleVariant = 171,
        Grouper = 172,
        InstrumentUseCore = 173,
        CallByReference = 174,
        StdContainer = 175,
        ControlEditData = 176,
        SubVIFromSelBkUp = 177,
        SelListBkUp = 178, // selectable list box edit data
        ScriptNodeDCO = 179,
        ScriptNode = 180,
        StdComboBox = 181,
        ControlReferenceConstant = 182,
        ControlReferenceConstantController = 183, // NOT_USED!!
        StdMeasureData = 184,
        AReplace = 185, // array replace item Object
        AReplaceDCO = 186,
        ArrayInserter = 187,
        ArrayInserterController = 188,
        ArrayDeleter = 189,
        ArrayDeleterController = 190,
        TextNode = 191,
        ExpressionNode = 192,
        CompactStringList = 193,
        StdLvVariant = 194, // LVVariant Control, HeapObj
        TabControl = 195,
        PlaceholderNode = 196,
        PolyIUse = 197,
        PolyIUseDCO = 198,
        Page = 199,
        TabArray = 200,
        Part = 201,
        FlatSequence = 202,
        FlatSequenceTunnel = 203,
        GrowViewObj = 204,    // Parent of Grow nodes.
        // Primarily for use on the Block Diagram
        Comment = 205,    // A free text comment
        CommentTunnel = 206,    // A non-visible tunnel right-side 
        // control
        StdSubPanel = 207,
        MergeSignal = 208,
        MergeSignalDCO = 209,
        Grid = 210,
        SplitSignal = 211,
        SplitSignalDCO = 212,
        EventStruct = 213,
        EventDataNode = 214,
        EventDynDCO = 215,
        EventTimeOut = 216,
        DropFeedback = 217,
        MasterWiz = 218,
        SubWizard = 219,
        StateDiagramWizard = 220,
        State = 221,
        Transition = 222,
        StdAbsTime = 223,
        NumericLabel = 224,
        TableControl = 225,
        DigitalTable = 226,
        ExternalNode = 227,
        ExternalTun = 228,
        PolySelector = 229,
        /// <summary>
        /// StdListBox (105), ListBox (230) and BaseListBox (234) are three separate codes, so a
        /// test for list boxes must list each one that applies.
        /// </summary>
        ListBox = 230,    // 6.0 Native list box class. 
        TreeControl = 231,
        ExternalSignal = 232,
        BaseTableControl = 233,
        BaseListBox = 234, // Base class of list boxes. Minimal Heap storage.
        EventRegistrationNode = 235,
        EventRegistrationItem = 236,
        ConstructorNode = 237,
        PluginDDO = 238,
        RadioCluster = 239,
        ExternalStructNode = 240,
        StubDDO = 241,
        GraphSplitBar = 242,
        EventRegistrationItemBase = 243,
        EventRegistrationCallback = 244,
        EventRegistrationCallbackItem = 245,
        ExternalDiagram = 246,
        SubVIFromCodeGenBkUp = 247,
        OldStatVIRef = 248,
        LoopTiming = 249, // Timing extension to a loop
        TimeDataNode = 250,
        TimeLoop = 251,
        TimeLoopExtNode = 252,
        SimulationDiagram = 253,
        SimulationNode = 254,
        CompanionDiagram = 255,
        SimulationTunnel = 256,
        KeyMapList = 257,
        XControl = 258,
        StatVIRef = 259,
        DynamicInstrumentUse = 260,
        XNode = 261,
        XTunnel = 262,
        XStructure = 263,
        XDiagram = 264,
        XSignal = 265,
        DynamicPolyInstrumentUse = 266,
        DynLink = 267,
        UdClassDDO = 268,
        SimulationDCO = 269,
        BaseReferenceNumber = 270,
        PrivateDataHelper = 271,
        PropItemInfo = 272,
        ActiveXItemInfo = 273,
        DnetItemInfo = 274, // 5.0 ObjRefMethodEditor item
        UDClassPropItemPrivInfo = 275,
        ArrayInitializer = 276,
        ArrayInitializerController = 277, // NOT_USED!
        AReshape = 278,
        AReshapeDCO = 279,
        SharedGrowArrayNode = 280,
        GrowArray = 281,
        SharedGrowArrayDCO = 282, // NOT_USED!
        GrowArrayController = 283, // NOT_USED!
        Pane = 284,
        Splitter = 285,
        DynamicInstrumentUseCore = 286,
        TimeFlatSequenceFrame = 287,
        XNodeDataNode = 288,
        SeqFrame = 289,
        TimeSequence = 290,
        TimeFlatSequence = 291,
        CallParentDynamicInstrumentUse = 292,
        MatedLoopTunnel = 293,
        MatedSequenceTunnel = 294,
        MatedLSR = 295,
        MatedRSR = 296,
        StdScroll = 297,
        MathScriptNode = 298,
        MathScriptNodeDCO = 299,
        SdfDiagram = 300,
        SdfNode = 301,
        SdfCompanionDiagram = 302,
        SdfTunnel = 303,
        SdfDCO = 304,
        SceneGraph = 305,
        HtmlControl = 306, //Support for the web-browser control. (12.0+)
        CodeWizard = 307,
        CBox = 308, // 8.0 component box object
        CBoxController = 309, // NOT_USED!
        AbstractDiagram = 310,
        MathDiagram = 311,
        BasicObject = 312,
        RegionNode = 313,
        StateNode = 314,
        JunctionNode = 315,
        RegionTunnel = 316,
        MultiSegmentPipe = 317,
        LeftController = 318,
        RightController = 319,
        ForkNode = 320,
        JoinNode = 321,
        ScDiagram = 322,
        InterfaceToData = 323,
        /// <summary>
        /// This shares 323 with InterfaceToData, so both names parse to and compare as the same
        /// value. Enum.ToString on 323 may return either name, and a switch cannot use both as
        /// separate case labels.
        /// </summary>
        Unused_interfaceToData = 323,
        LeftFeedback = 324,
        RightFeedback = 325,
        InitializeFeedback = 326,
        QtCont = 327,
        SharedVariable = 328,
        SharedVariableDCO = 329,
        HiddenFBNode = 330,
        OverridableParm = 331,
        Ternary = 332,
        DecomposeRecompose = 333,
        DecomposeRecomposeTun = 334,
        DecomposeArrayNode = 335,
        DecomposeClusterNode = 336,
        DecomposeVariantNode = 337,
        DecomposeMatchNode = 338,
        DecomposeDataValRefNode = 339,
        DataValRefPoserInterface = 340,
        DecomposeDCO = 341,
        DecomposeClusterDCO = 342,
        PoserInterface = 343,
        ArrayPoserInterface = 344,
        ClusterPoserInterface = 345,
        VariantPoserInterface = 346,
        MatchPoserInterface = 347,
        StringFormat = 348,
        MathScriptCallByRefNode = 349,
        AbstractConditionalTunnel = 350,
        FormulaBoxLine = 351,
        SceneDisp = 352,
        FXPUnbundle = 353,
        FXPUnbundleDCO = 354,
        DecomposeArrayNodeDCO = 355,
        DecomposeArraySplitNode = 356,
        ArraySplitPoserInterface = 357,
        DecomposeArraySplitNodeDCO = 358,
        GenericIUse = 359,
        ReinterpretFixedPointNode = 360,
        ParForWorkers = 361,
        SharedVariableDynamicOpen = 362,
        SharedVariableDynamicRead = 363,
        SharedVariableDynamicWrite = 364,
        SharedVariableDynamicDCO = 365,
        ConditionalFeedbackDCO = 366,
        ParForChunkSize = 367,
        SlaveFBInputNode = 368,
        ParForInnerChunkSize = 369,
        MergeErrors = 370,
        MergeErrorsDCO = 371,
        ChannelCreateNode = 372,
        ChannelShutdownNode = 373,
        LoopTunnelConditionalDCO = 374,
        Attachment = 375, // Internal support for attachmentes
        /// <summary>
        /// Numbering jumps here from 375 to 382, and below from 384 to 387; the skipped values have
        /// no member.
        /// </summary>
        DecomposeVariantAttributeNode = 382,
        DecomposeVariantAttributeNodeDCO = 383,
        VariantAttributePoserInterface = 384,
        PythonNode = 387,
        PythonNodeArgument = 388,
        SetDDO = 389,
        MapDDO = 390,
        BuildCollectionNode = 391, // Same as Build array but will unwrap a collection and come out as a collection
        BuildCollectionDCO = 392,
        BuildSetNode = 393, // Same as Build array but will allow the set to be defined
        BuildSetDCO = 394,
        BuildMapNode = 395, // Same as build array but will produce a map if possible
        BuildMapDCO = 396,
        DecomposeMapNode = 397, // Test a map with a given key
        DecomposeMapNodeDCO = 398,
        MapNodePoserInterface = 399,
        AssertTypeMismatchNode = 400,
        AssertTypeMismatchDCO = 401,
        /// <summary>
        /// This is the highest member, so any stored code above 402 is outside the named set.
        /// </summary>
        CollectionDDO = 402,
    }
    #endregion
    /// <summary>
    /// Each nonzero member except the last three has a twin with the same value: one name has four
    /// x-separated digits and the other holds the raw number, e.g. Pattern2x1x0x1 and Pattern4830
    /// are both 4830. Either name parses to that value, but Enum.ToString may pick either, so
    /// output that must stay stable should use the number. A switch may list only one name from
    /// each pair.
    /// </summary>
    public enum ConnectorPanePattern
    {
        /// <summary>
        /// Apart from None, the defined values form the unbroken range 4800 to 4838, so a test for
        /// that span matches exactly the named patterns.
        /// </summary>
        None = 0,
        /// <summary>
        /// Declaration order is not numeric order: Pattern2x1x0x1 (4830) comes before
        /// Pattern3x0x0x1 (4804), so sort by value when a numeric sequence is needed.
        /// </summary>
        Pattern1x0x0x0 = 4800,
        Pattern4800 = 4800,
        Pattern3x0x0x0 = 4803,
        Pattern4803 = 4803,
        Pattern4x0x0x0 = 4806,
        Pattern4806 = 4806,
        Pattern1x0x0x1 = 4801,
        Pattern4801 = 4801,
        Pattern2x0x0x1 = 4802,
        Pattern4802 = 4802,
        Pattern2x0x0x2 = 4805,
        Pattern4805 = 4805,
        Pattern2x1x0x1 = 4830,
        Pattern4830 = 4830,
        Pattern3x0x0x1 = 4804,
        Pattern4804 = 4804,
        Pattern3x0x0x2 = 4807,
        Pattern4807 = 4807,
        Pattern3x1x0x1 = 4831,
        Pattern4831 = 4831,
        Pattern3x1x0x2 = 4832,
        Pattern4832 = 4832,
        Pattern3x0x0x3 = 4810,
        Pattern4810 = 4810,
        Pattern4x0x0x1 = 4808,
        Pattern4808 = 4808,
        Pattern4x0x0x2 = 4809,
        Pattern4809 = 4809,
        Pattern4x0x0x3 = 4811,
        Pattern4811 = 4811,
        Pattern4x0x0x4 = 4812,
        Pattern4812 = 4812,
        Pattern3x1x1x1 = 4816,
        Pattern4816 = 4816,
        Pattern4x1x0x1 = 4823,
        Pattern4823 = 4823,
        Pattern4x1x0x2 = 4824,
        Pattern4824 = 4824,
        Pattern3x1x1x2 = 4817,
        Pattern4817 = 4817,
        Pattern3x1x1x3 = 4818,
        Pattern4818 = 4818,
        Pattern4x1x0x3 = 4825,
        Pattern4825 = 4825,
        Pattern3x1x1x4 = 4819,
        Pattern4819 = 4819,
        Pattern4x1x0x4 = 4813,
        Pattern4813 = 4813,
        Pattern3x2x2x3 = 4820,
        Pattern4820 = 4820,
        Pattern4x2x0x4 = 4826,
        Pattern4826 = 4826,
        Pattern3x2x2x4 = 4821,
        Pattern4821 = 4821,
        Pattern4x1x1x1 = 4827,
        Pattern4827 = 4827,
        Pattern4x1x1x2 = 4828,
        Pattern4828 = 4828,
        Pattern4x1x1x3 = 4822,
        Pattern4822 = 4822,
        Pattern4x1x1x4 = 4814,
        Pattern4814 = 4814,
        Pattern4x2x1x4 = 4829,
        Pattern4829 = 4829,
        Pattern4x2x2x4 = 4815,
        Pattern4815 = 4815,
        Pattern5x3x3x5 = 4833,
        Pattern4833 = 4833,
        Pattern6x4x4x6 = 4834,
        Pattern4834 = 4834,
        Pattern8x6x6x8 = 4835,
        Pattern4835 = 4835,
        // Named by the API migration's size check; the numbers are not in the tree: the next free values.
        LVVariousAsymertical = 4836,
        LVVariousAsyhorzleft = 4837,
        /// <summary>
        /// The last three members have one name each, unlike the pairs above, and they are the only
        /// values above 4835.
        /// </summary>
        LVVariousAsyhorzright = 4838,
    }
    /// <summary>
    /// These are plain int constants, not ClassID members. None of 1, 600, 907 or 918 is defined in
    /// ClassID, so casting one to ClassID gives an undefined value. Because they are const, each
    /// number is copied into calling assemblies when those assemblies compile, so a changed value
    /// takes effect there only after a rebuild.
    /// </summary>
    public static class CommonPropertyHeapClasses
    {
        public const int TextHeapClass = 1;
        public const int ImageProxyHeapClass = 600;
        public const int RowColumnPairHeapClass = 907;
        public const int PlotDataHeapClass = 918;
    }

    /// <summary>
    /// The eight values 0 to 7 match their names: the 4 bit is the vertical flip and the low two
    /// bits count rotations. For example, VerticalFlipAndRotateThrice is 4 | 3 = 7. The enum has no
    /// [Flags], yet each value from 0 to 7 still has its own name.
    /// </summary>
    [ClassicSourceAttribute("//labview/branches/2014/dev/source/include/LabVIEW/PrimSupport.h#3", FirstLine = 784, LastLine = 794)]
    public enum ConnectorPanePatternPermutation
    {
        Identity = 0,
        RotateOnce = 1,
        RotateTwice = 2,
        RotateThrice = 3,
        VerticalFlip = 4,
        VerticalFlipAndRotateOnce = 5,
        VerticalFlipAndRotateTwice = 6,
        VerticalFlipAndRotateThrice = 7
    }

    /// <summary>
    /// Square is 0, so an EdgeStyle field that is never set defaults to Square.
    /// </summary>
    [ClassicSourceAttribute("//labview/branches/2016/dev/source/include/LabVIEW/PrivateGraphData.h#187")]
    public enum EdgeStyle
    {
        Square = 0,
        Slope = 1
    }

    /// <summary>
    /// Start is 0 and so is the default; Middle and End follow in order, so a test of position &gt;
    /// Start holds for both later positions.
    /// </summary>
    [ClassicSourceAttribute("//labview/branches/2016/dev/source/include/LabVIEW/PrivateGraphData.h#192")]
    public enum EdgePosition
    {
        Start = 0,
        Middle = 1,
        End = 2
    }

    /// <summary>
    /// The values fall in groups: plain graphs at 0 to 5, charts at 0x65 to 0x6A just above
    /// ChartSentinel (0x64 = 100), MixedGraph at 0xC8 = 200, and the last four from 0x12C = 300.
    /// MixedGraph and the 0x12C group also exceed the sentinel, so a test of type &gt;
    /// ChartSentinel selects them along with the charts. Testing the span 0x65 to 0x6A selects only
    /// the charts.
    /// </summary>
    [ClassicSourceAttribute("//labview/branches/2016/dev/source/include/LabVIEW/Graph.h#541")]
    public enum GraphType
    {
        /// <summary>
        /// At 0, XYGraph is the default of an unset GraphType field.
        /// </summary>
        XYGraph = 0x0000,
        WaveformPlot = 0x0001,
        WaveformScan = 0x0002,
        IntensePlot = 0x0003,
        IntenseScan = 0x0004,		// Not implemented
        DigitalPlot = 0x0005,
        ChartSentinel = 0x0064,		// Used to discriminate between standard graphs
        SweepChart = 0x0065,		// and charts.
        ScopeChart = 0x0066,
        StripChart = 0x0067,
        IntenseSweep = 0x0068,		// Not implemented
        IntenseScope = 0x0069,		// Not implemented
        IntenseStrip = 0x006A,		// Not implemented
        MixedGraph = 0x00C8,
        NyquistGraph = 0x012C,
        NicholsGraph = 0x012D,
        SGraph = 0x012E,
        ZGraph = 0x012F
    }

    /// <summary>
    /// Four fields share one word: thickness in bits 0 to 1, bar shape in bits 2 to 3, the three
    /// fill-to choices in bits 4 to 6, and TransparentBar in bit 7. To read a field, AND the word
    /// with its mask. For 0x16, the thickness field is 0x02 (ThickBar), the bar shape is 0x04
    /// (HorizontalBar) and the fill-to field is 0x10 (Zero).
    /// </summary>
    [Flags]
    [ClassicSourceAttribute("//labview/branches/2016/dev/source/include/LabVIEW/graph.h#434")]
    public enum FillStyles
    {
        None = 0x0000,				// don't draw
        ThinBar = 0x0001,			// fill with bars, use width to determine thickness
        ThickBar = 0x0002,			// full plot area thickness
        /// <summary>
        /// ThinBar | ThickBar equals this mask (3), so Enum.ToString on that pair prints
        /// ThicknessMask, and HasFlag(ThicknessMask) is true only when both bits are set.
        /// </summary>
        ThicknessMask = 0x0003,		// mask for thickness
        HorizontalBar = 0x0004,     // use stickup, stickdown, and width
        VerticalBar = 0x0008,       // use stickup, stickdown, and width
        BarMask = 0x000C,			// mask for bar shapes
        Zero = 0x0010,				// bars from 0.0
        PositiveInfinity = 0x0020,	// flat from +Infinity
        NegativeInfinity = 0x0040,	// flat from -Infinity
        FillToMask = 0x0070,		// mask for fill to points
        /// <summary>
        /// 0xFF covers all eight bits, TransparentBar included, so HasFlag(FillToPlotStart) is true
        /// only for a word with every bit set. Match it by equality or by masking, not by HasFlag
        /// on a partial word.
        /// </summary>
        FillToPlotStart = 0x00FF,	// mask for fill along plot, clears all end points
        TransparentBar = 0x0080
    }

    /// <summary>
    /// VMask and HMask each OR together the two size bits for one direction, so flags &amp; VMask
    /// yields None, VShort, VLong or both. For example, 0x16 &amp; VMask = VLong and 0x16 &amp;
    /// HMask = HShort. The members from ShowText up are single bits running from 0x10 to 0x20000.
    /// </summary>
    [Flags]
    [ClassicSourceAttribute("//labview/branches/2016/dev/source/include/LabVIEW/graph.h#579")]
    public enum CursorFlags
    {
        /// <summary>
        /// HasFlag(None) is true for every value, so test for an empty word with == None.
        /// </summary>
        None = 0x00000000,
        VShort = 0x00000001,	// vertical size is a graphic
        VLong = 0x00000002,		// vertical size is the plot height
        VMask = (VShort | VLong),
        HShort = 0x00000004,	// horizontal size is a graphic
        HLong = 0x00000008,		// horizontal size is the plot width
        HMask = (HShort | HLong),
        ShowText = 0x00000010,	// show the cursor's values
        Single = 0x00000020,	// track the only plot
        ShowArrow = 0x00000040,	// used by pop-up
        Multi = 0x00000080,		// track all the plots
        HConstantTrack = 0x00000100,
        VConstantTrack = 0x00000200,
        TextTrack = 0x00000400,
        SnapOnePlot = 0x00000800,
        NoTrack = 0x00001000,
        Hidden = 0x00002000,
        LockName = 0x00004000,
        IsAnnotation = 0x00008000,
        WatchAllPlots = 0x00010000,
        Expanded = 0x00020000
    }

    /// <summary>
    /// Only bit 0x10 is named. A stored word with other bits set as well prints as a bare number
    /// from Enum.ToString, so test this bit with HasFlag or a mask rather than by equality.
    /// </summary>
    [Flags]
    public enum ComboBoxLabelFlags
    {
        AllowUndefinedValuesAtRuntime = 0x0010
    }

    /// <summary>
    /// CoercionModeIncrementNearest is IncrementUp | IncrementDown (0x80 | 0x100 = 0x180), so
    /// HasFlag(CoercionModeIncrementUp) is also true for Nearest. To tell the three increment modes
    /// apart, mask with 0x180 and compare the result for equality. There is no zero member, so a
    /// word with none of these bits prints as 0.
    /// </summary>
    [Flags]
    public enum DataFlag
    {
        CoercionModeMinimum = 0x0020,
        CoercionModeMaximum = 0x0040,
        CoercionModeIncrementUp = 0x0080,
        CoercionModeIncrementDown = 0x0100,
        CoercionModeIncrementNearest = 0x0100 | 0x0080
    }
    /// <summary>
    /// The codes run from 0 to 4 without gaps, Add is the default of an unset field, and a stored
    /// value of 5 or more has no name.
    /// </summary>
    public enum CompoundArithmeticMode
    {
        Add = 0,
        Multiply = 1,
        And = 2,
        Or = 3,
        ExclusiveOr = 4
    }

    /// <summary>
    /// kDecorationStyleEnum (enum) in rgbinfo.ctl
    /// </summary>
    public enum DecorationStyle
    {
        /// <summary>
        /// None is 0, every style from FlatBox to RecessedFrameSystem is negative, and the last
        /// three are 1 to 3. The sign therefore separates the groups: value &lt; 0 is the first
        /// group and value &gt; 0 is the last. The negative codes are sparse and listed by name,
        /// not by value, so a lookup must match the exact number.
        /// </summary>
        None = 0,
        FlatBox = -11,
        FlatCircle = -23,
        FlatFrame = -35,
        FlatDownTriangle = -113,
        FlatLeftTriangle = -110,
        FlatRightTriangle = -111,
        FlatRoundedBox = -164,
        FlatUpTriangle = -112,
        HorizontalButtonBox = -466,
        HorizontalSmoothBox = -450,
        LoweredRoundedBox = -445,
        RaisedBeveledBox = -428,
        RaisedBox = -18,
        RaisedCircle = -30,
        RaisedDownTriangle = -117,
        RaisedFrame = -33,
        RaisedLeftTriangle = -114,
        RaisedRightTriangle = -115,
        RaisedRoundedBox = -171,
        RaisedUpTriangle = -116,
        RecessedBox = -19,
        RecessedCircle = -31,
        RecessedDownTriangle = -121,
        RecessedFrame = -34,
        RecessedLeftTriangle = -118,
        RecessedRightTriangle = -119,
        RecessedRoundedBox = -172,
        RecessedUpTriangle = -120,
        ThickChiseledLine = -504,
        ThickLine = -235,
        ThickLineWithArrow = -502,
        ThickLoweredBox = -412,
        ThinChiseledLine = -503,
        ThinLine = -233,
        ThinLineWithArrow = -501,
        VerticalSmoothBox = -534,
        FlatRoundedBoxSilver = -762,
        RoundedBoxSilver = -766,
        FlatCircleSilver = -757,
        CircleSilver = -767,
        /// <summary>
        /// RecessedFrameSystem (-303), RecessedFrameUser (1) and RecessedFrameVI (2) have related
        /// names but belong to different groups, so no arithmetic on one value gives another.
        /// </summary>
        RecessedFrameSystem = -303,
        // Named by the cosmetic converter; the numbers are not in the tree: the next free values.
        RecessedFrameUser = 1,
        RecessedFrameVI = 2,
        FrameShadow = 3,
    }

    /// <summary>
    /// DependencyMoc (enum) in BlueClusters.h
    /// </summary>
    public enum DependencyMoc
    {
        /// <summary>
        /// As 0, ForceNormal is the default of an unset field. The members run without gaps from 0
        /// to 5, so 0 &lt;= value &lt;= 5 is an exact test for a defined value.
        /// </summary>
        ForceNormal = 0,
        SameMoc = 1,
        ForceCdl = 2,
        AnyMocMatchingTarget = 3,

        /// <summary>
        /// Named by the converters (UseExtension: the target file's extension decides; ClassicLibrary: a dependency on
        /// the classic library); their numbers are not in the tree: the next free values.
        /// </summary>
        UseExtension = 4,
        /// <summary>
        /// This is the highest member, so any stored value above 5 has no name.
        /// </summary>
        ClassicLibrary = 5
    }

}
