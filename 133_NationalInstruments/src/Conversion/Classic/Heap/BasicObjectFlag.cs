using System;
namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// This enumeration defines all flags that exist on the BasicObject
    /// Ported to .NET from the mnemonic constants in the flags union on
    /// an OM::BasicObject in Crescent C++ code.
    /// </summary>
    [ClassicSource("penguin://labview/branches/2014/dev/source/include/LabVIEW/ObjectFlags.h#10")]
    [Flags]
    public enum BasicObjectFlag
    {
        /// <summary>
        /// Flag has no bits set.
        /// </summary>
        None = 0,
        /// <summary>
        /// Marks a Block Diagram object (BDObject) as Indicator-Only.
        /// </summary>
        IndicatorOnly = 0x1,
        /// <summary>
        /// Marks a Block Diagram object as Does-Not-Need-To-Be-Tracked by the runtime.
        /// </summary>
        NoTracking = 0x1,
        /// <summary>
        /// Indicates that a structure has been constant folded.
        /// </summary>
        ConstantFoldStructure = 0x1,
        /// <summary>
        /// Indicates that a file in an LLB, which is normally unmodifiable, has been modified.
        /// </summary>
        Modified = 0x1,
        /// <summary>
        /// RuntimePopupMask: Runtime popup disabled.
        /// </summary>
        RuntimePopupDisabled = 0x1,
        /// <summary>
        /// BadSubVIInDiagram: Indicates that this sub-vi is broken, and doesn't need to throw errors.
        /// (Added in PM16)
        /// </summary>
        BadSubVIInDiagram = 0x1,
        /// <summary>
        /// LvodnOkToImmediateDraw: Node can
        /// use immediate drawing, ie. don't
        /// cache HDC while node is running
        /// </summary>
        CanUseImmediateDraw = 0x2,
        /// <summary>
        /// BadSignalInDiagram: Indicates that this signal is broken, and doesn't need to throw errors.
        /// (Added in PM16)
        /// </summary>
        BadSignalInDiagram = 0x2,
        /// <summary>
        /// MemberOfCycleMask: A sequence local often creates a cycle and thus RIP errors.  To avoid modifying terminals a bunch, we
        /// just walk backward to find a sequence local.  Since VI recalc is a much higher probability of success than block diagram
        /// type propagate, (1.8 MB RTE memory load jobs!!) I don't want to go walking around the block diagram.  So, we precalc whether
        /// we need to walk backward or not, just to maintain the same performance +voice.
        /// </summary>
        MemberOfCycle = 0x2,
        /// <summary>
        /// BadSubDataDisplayInternal:Indicates that this Subdatadisplay is broken, and doesn't
        /// need to throw any errors
        /// </summary>
        BadSubDataDisplayInternal = 0x2,
        /// <summary>
        /// Tunnel Span Wires Enable div:  Can only really be used if you don't have code that runs and modifies primitives.
        /// It is up to the div to decide, and ::draw to enforce or totally ignore.  (We probably should...)
        /// </summary>
        SpanWires = 0x2,
        /// <summary>
        /// TemporaryCopy: Indicates that this BD object is for use only while editing, and is not strictly related
        /// to the Block Diagram in the same way that other block diagram objects are.  The LvLiveEditSubVI primitive
        /// uses this flag to keep editable copies of the block diagrams that it creates.
        /// </summary>
        TemporaryCopy = 0x2,
        /// <summary>
        /// PopUpStored
        /// </summary>
        RuntimePopupStoredInFile = 0x2,
        /// <summary>
        /// RuntimePopupMask | PopUpStored
        /// </summary>
        RuntimePopupFlags = 0x3,
        /// <summary>
        /// RingIll is reserved to visually report the bad arg as "red"
        /// the memory, the red have allocated with this flag!
        /// This bit must never be set outside Ring.c.
        /// </summary>
        Underlap = 0x4,
        /// <summary>
        /// LvodnBadNodeInDiagram
        /// </summary>
        BadNodeInDiagram = 0x4,
        /// <summary>
        /// LvodnBadTerminalInNode
        /// </summary>
        BadTerminalInNode = 0x4,
        /// <summary>
        /// LvodnBadDataController
        /// </summary>
        BadDataControllerInTerminal = 0x4,
        /// <summary>
        /// LvodnBadTerminalType
        /// </summary>
        BadType = 0x4,
        /// <summary>
        /// Object has adjusted itself from old-style
        /// </summary>
        Adjusted = 0x4,
        /// <summary>
        /// ExtFuncBadPath
        /// </summary>
        ExternalFunctionLibraryNotFound = 0x4,
        /// <summary>
        /// ImNotHere: This is the DoubleObject's Flags bit which marks it as NoDisplayIcon.
        /// </summary>
        Hidden = 0x8,
        /// <summary>
        /// ExtFuncBadText
        /// </summary>
        ExternalFunctionNotFound = 0x8,
        /// <summary>
        /// Using four bits for these meanings.
        /// </summary>
        NoSelectMask = 0x10,
        /// <summary>
        /// This mask is to indicate for a sub block diagram object that its contents are disabled from Debuggin.
        /// This can happen if the block diagram is confirmed to have an error (error list is non empty) or if it
        /// is part of a parent diagram that is Disabled from debugging
        /// </summary>
        DebuggerMask = 0x10,
        /// <summary>
        /// Indicates if a block diagram object (node or terminal) shoud be drawn as "hilited" (maybe green complemented?)
        /// This is a front panel object member variable, if the front panel object is hilited, then the edit patch blind
        /// copy will be as well and then we'll draw it all smart.
        /// </summary>
        HilitedMask = 0x10,
        /// <summary>
        /// This flag is set on all objects within a diagram that is not active.
        /// </summary>
        DiagramInactiveMask = 0x10,
        /// <summary>
        /// NGrowMask:   marks icons with terminals that not only can't
        /// be reoriented but may stick off the icon.
        /// </summary>
        NoGrowMask = 0x20,
        /// <summary>
        /// WNotAConnectorPane: Marks term as a non-connector pane terminal.
        /// </summary>
        TermVisibleMask = 0x40,
        /// <summary>
        /// Marks a delayed node as a copy, so that is skips the i/o set resolution algorithm
        /// </summary>
        DelayedCopyMask = 0x40,
        /// <summary>
        /// Gctl:    marks G-references that can have more dataflow into them
        /// </summary>
        GReferenceMask = 0x40,
        /// <summary>
        ///  Tbctl:   mark if this tabbed controller (QTabControl) has Keyboard focus,
        ///  if it does, the next time we relayout() this baby, we should give it the focus
        ///  (it will be implicitley located in the currTab so it should forward this focus
        ///  to a sub-widget of the currTab widget
        /// </summary>
        TabbedFocusMask = 0x40,
        /// <summary>
        /// Bits 0x1 through 0x8000 are each reused under several names; 0x40 alone carries at least
        /// eight. The enum cannot tell aliases apart. Enum.ToString and Enum.GetName may return any
        /// member with the same value, so a decoded name need not be the one that was set. Test
        /// bits numerically and keep the integer, not the name.
        /// </summary>
        BadBDConstantInternalMask = 0x40,
        BadInvokeLinkMask = 0x40,
        /// <summary>
        /// StructLoopConstant critical flag to prevent some of the niftier optimizations.
        /// </summary>
        LoopConstantStructMask = 0x40,
        /// <summary>
        /// Indicates that a signal has a VDF to apply to its flow
        /// </summary>
        BadSigForTargetMask = 0x40,
        /// <summary>
        /// gpCt:    this grayed thing should be ignored
        /// </summary>
        AsyncMask = 0x80,
        /// <summary>
        /// GrayedOutMask: Marks icons with terminals that are "grayed out".
        /// </summary>
        GrayedOutMask = 0x80,
        /// <summary>
        /// RequiredConn:  Marks a real terminal which requires wiring.
        /// </summary>
        RequiredConn = 0x80,
        /// <summary>
        /// Flags a Signal that should use a point-to-point division type (for instance, if it belongs to an LVVariant)
        /// </summary>
        Pt2ptSig = 0x80,
        /// <summary>
        /// Doesn't flow on the same IP path.
        /// </summary>
        TermNotOnIPPath = 0x80,
        /// <summary>
        /// NoChgOwner while in PM17
        /// </summary>
        NoChgOwnerMask = 0x100,
        /// <summary>
        /// LocalAsyncMask: this grayed thing represents asynch code.
        /// </summary>
        LocalAsyncMask = 0x100,
        /// <summary>
        /// IsIPSourceMask: mark a device terminal impulse producer for left srtc
        /// </summary>
        IsIPSourceMask = 0x100,
        /// <summary>
        /// SpecialSig in PM17, renamed InitializeTerminal
        /// Sig Flags
        /// Mark a signalgen to initialize the sig, as opposed to which the sig should come as intialized already
        /// </summary>
        SpecialSig = 0x100,
        /// <summary>
        /// Use this object as a non-function in the library, NiFn adjustment,
        /// can use this.
        /// </summary>
        NonFunctionMask = 0x200,
        /// <summary>
        /// DimNotAvailMask: marks an icon that we could
        /// darken but we don't in deadbeefnessness
        /// </summary>
        DisabledMask = 0x200,
        /// <summary>
        /// RecommendedConn:  Marks a real terminal which we recommend be wired.
        /// </summary>
        RecommendedConn = 0x200,
        /// <summary>
        /// Flags a signal which has been allocated as a terminal, and thus should
        /// be treated as a terminal when code gen.
        /// </summary>
        SignalGenCode = 0x200,
        /// <summary>
        /// Doesn't flow on the same IP path.
        /// </summary>
        TermOnIPPath = 0x200,
        /// <summary>
        /// Need define for new ed protocol.
        /// </summary>
        NoTextEditMask = 0x400,
        /// <summary>
        /// ObscuredMask: Flags when a Node or Terminal has changed layout ordering, so that
        /// halos can be redrawn appropriately.
        /// Other flags check the state of this flag to see if
        /// they should pay attention to their x :: y coordinates.
        /// (formerly DataFlowSorted)
        /// </summary>
        ObscuredMask = 0x400,
        /// <summary>
        /// Reports a warning.
        /// </summary>
        WarningMask = 0x400,
        /// <summary>
        /// SyncDispValMask:Set when the inspect or value has a problem displaying front panel data
        /// </summary>
        SyncDisplayValMask = 0x400,
        /// <summary>
        /// Cm2's nifty disable popup flag
        /// </summary>
        NoPopUpMask = 0x800,
        /// <summary>
        /// Last time we were forced to call ::calculate.  This happens when we didn't receive
        /// a mouse movement message.  Losses of focus, for instance, cause this.
        /// </summary>
        CalculateObscuredMask = 0x800,
        /// <summary>
        /// Clust:    marks icons / strings that are allowed to automatically resize.
        /// </summary>
        SizeToTextMask = 0x800,
        ResetPropertyMask = 0x800,
        /// <summary>
        /// Indicates that light edit times produced asynchronous effects.
        /// If we get a deadlock, reject subsequent live edits from happening.
        /// </summary>
        TermAsynchSigMask = 0x800,
        /// <summary>
        /// Floats up over most other objects when dragging them around.
        /// </summary>
        FloatingMask = 0x1000,
        /// <summary>
        /// Used in PM17 for Merge Errors.
        /// </summary>
        SignalUnUsedMask = 0x1000,
        /// <summary>
        /// DynamicConn:   Marks a real terminal which will ultimately
        /// be connected dynamically, and thus should not have an RIP error
        /// if not connected.
        /// </summary>
        DynamicConn = 0x1000,
        BadBDConstantExternalMask = 0x1000,
        /// <summary>
        /// DCO was unloadable while trying to load it",
        /// </summary>
        StubbedDCOMask = 0x2000,
        /// <summary>
        /// Lock:    protect constant in instrument, need to make a private copy
        /// </summary>
        ProtectConstantMask = 0x2000,
        /// <summary>
        /// There is a bad G-ref somewhere in a wire.
        /// </summary>
        BadGRefMask = 0x2000,
        /// <summary>
        /// Prevents tabbing. Not really a NoFocus, because buttons want to get focus, but don't want to tab.
        /// </summary>
        NoTabbingMask = 0x2000,
        /// <summary>
        /// Part or dependency has a breakpoint, so disable editing unless stopped.
        /// </summary>
        BreakPointMask = 0x2000,
        /// <summary>
        /// In order to allow certain segments only to be translated by a load template
        /// type fixup function, we often say that the method should not draw the selection
        /// This lets us operate on a burtable that may not be completely set up until
        /// after the post load fix up function has been run.  It goes in hand with
        /// LvGraphicVDF::drawSelectionIndicator.
        /// </summary>
        NoDrawSelection = 0x2000,
        /// <summary>
        /// Term terminates at more than one terminal
        /// we need to know this so the block diagram
        /// recursion algorithms can propagate append
        /// terminals in the second pass.
        /// (It's not exactly a T conflict, but they
        /// do share some code)
        /// </summary>
        TermConflictMask = 0x2000,
        /// <summary>
        /// Use this flag to prevent an object from being saved.
        /// </summary>
        TempShowMask = 0x4000,
        /// <summary>
        /// HiliteDCOText:  Mark these string display items for use by the edit time FP
        /// </summary>
        HiliteDCOTextMask = 0x4000,
        /// <summary>
        /// Indicates that this terminal is a back edge to an asynchronous node in the diagram.
        /// </summary>
        TermBackEdgeMask = 0x4000,
        /// <summary>
        /// Indicates if it's a fan-psite datajunc with
        /// constant + dynamic wiring
        /// </summary>
        ContainsFPTermMask = 0x4000,
        LvsbLinkErrorMask = 0x8000,
        /// <summary>
        /// Mark loop nodes with no looping subranks
        /// </summary>
        NodeNoLoopSubrMask = 0x8000,
        TypeChangedMask = 0x8000,
        /// <summary>
        /// Class only splitters need to be able to propagate a term->bounds.  This happens at this
        /// time in the recursion so we have enough information to resolve the type (class->parent->type).  When
        /// this happens, we set this terminal flag, and then if this terminal has origins we've not been to, we
        /// queue them up here.  We promise to then clear this flag once we leave ~LvTerm::visit_go.
        /// </summary>
        TermPropagatedMask = 0x8000,
        /// <summary>
        /// From here on, values are written in decimal with the hex in a trailing comment. When
        /// changing a value, update both, since nothing checks that they agree.
        /// </summary>
        LinkConstantStructMask = 0x8000,
        BadSubDDOExternalMask = 536870912, // 0x2000 0000
        /// <summary>
        /// Bit 31 is written as int.MinValue because the enum's underlying type is int. A bare
        /// 0x80000000 literal is a uint and will not convert without an unchecked cast. Any value
        /// with this bit set is negative, so test it with &amp; rather than by comparing against
        /// zero.
        /// </summary>
        WizardObjectFlag = -2147483648, // 0x8000 0000
        /// <summary>
        /// Bits 16 and up are reused even more heavily than the low bits; 65536 alone names dozens
        /// of members. The same bit read on a different kind of object carries a different member's
        /// meaning.
        /// </summary>
        GrpLockedMask = 65536,
        GrpSelfDispMask = 131072,
        GrpIndependentObjectsMask = 262144,
        GrpNoDCOMask = 524288,
        XctlHasBkupInfo = 1048576, // 0x0010 0000
        CpNeverShownMask = 65536, // 0x0001 0000
        CtrlErrMask = 131072, // 0x0002 0000
        IndErrMask = 262144, // 0x0004 0000
        CalculateOverlapMask = 524288, // 0x0008 0000
        TabAsFlatMask = 134217728, // 0x0800 0000
        OmLinkerInfoInited = 536870912, // 0x2000 0000
        GrabMeMask = 1048576, // 0x0010 0000
        ClusterAutoSizeHorizontalMask = 2097152, // 0x0020 0000
        ClusterAutoSizeVerticalMask = 4194304, // 0x0040 0000
        ClearColorChgMask = 8388608, // 0x0080 0000
        ClusterAutoArrangeHorizontalMask = 16777216, // 0x0100 0000
        ClusterAutoArrangeVerticalMask = 33554432, // 0x0200 0000
        /// <summary>
        /// ClusterAutoFlags is ClusterAutoSizeHorizontal | ClusterAutoSizeVertical |
        /// ClusterAutoArrangeHorizontal | ClusterAutoArrangeVertical, that is 0x00200000 +
        /// 0x00400000 + 0x01000000 + 0x02000000 = 0x03600000. HasFlag(ClusterAutoFlags) is true
        /// only when all four bits are set; use (flags &amp; ClusterAutoFlags) != 0 to test for any
        /// of them.
        /// </summary>
        ClusterAutoFlags = 56623104, // 0x0360 0000
        /// <summary>
        /// ClusterSizeFlags is the two auto-size bits, 0x00200000 | 0x00400000 = 0x00600000, a
        /// subset of ClusterAutoFlags.
        /// </summary>
        ClusterSizeFlags = 6291456, // 0x0060 0000
        /// <summary>
        /// DeferUpdates, AllowNoRadioSelection and CameraCtrlNoInvalMask are one bit. Setting any
        /// of them makes the others read as set too.
        /// </summary>
        DeferUpdates = 67108864, // 0x0400 0000
        AllowNoRadioSelection = 67108864, // 0x0400 0000
        CameraCtrlNoInvalMask = 67108864, // 0x0400 0000
        DuplicateRadioItemMask = 1073741824, // 0x4000 0000
        IndepImgMoveMask = 65536, // 0x0001 0000
        IndepImgSizeMask = 131072, // 0x0002 0000
        AutoDisposeMask = 65536, // 0x0001 0000
        AutoSizeHMask = 131072, // 0x0002 0000
        AutoSizeVMask = 262144, // 0x0004 0000
        NewIndexMask = 524288, // 0x0008 0000
        MakeTextObjMask = 1048576, // 0x0010 0000
        SingleLineMask = 2097152, // 0x0020 0000
        LabelCharValChgMask = 4194304, // 0x0040 0000
        LabelLockMask = 8388608, // 0x0080 0000
        LabelTransMask = 16777216, // 0x0100 0000
        LabelDrawHookPresentMask = 33554432, // 0x0200 0000
        LabelDrawHookSelectorMask = 67108864, // 0x0400 0000
        ShowOwnerDataMask = 134217728, // 0x0800 0000
        PictMenuActualSize = 268435456, // 0x1000 0000
        TempHideText = 268435456, // 0x1000 0000
        ReceivedKeyMask = 536870912, // 0x2000 0000
        UserHiddenIncMask = 1073741824, // 0x4000 0000
        TempMLabelIndex = 1073741824, // 0x4000 0000
        TempSaveHideMask = -2147483648, // 0x8000 0000
        RotaryMask = 65536, // 0x0001 0000
        ArbitraryMask = 131072, // 0x0002 0000
        ColorScaleMask = 262144, // 0x0004 0000
        SolidColorMask = 524288, // 0x0008 0000
        IgnoreArrayMask = 1048576, // 0x0010 0000
        MarkersOutMask = 2097152, // 0x0020 0000
        RecalcWhenGrownMask = 4194304, // 0x0040 0000
        HideArcMask = 8388608, // 0x0080 0000
        ShowEndMrkrsMask = 16777216, // 0x0100 0000
        ShowEndTicksMask = 33554432, // 0x0200 0000
        ShowMajMrkrsMask = 67108864, // 0x0400 0000
        ShowMajTicksMask = 134217728, // 0x0800 0000
        ShowMinTicksMask = 268435456, // 0x1000 0000
        /// <summary>
        /// MarkersMask = ShowEndMrkrsMask | ShowMajMrkrsMask = 0x01000000 + 0x04000000 =
        /// 0x05000000.
        /// </summary>
        MarkersMask = 83886080, // 0x0500 0000
        /// <summary>
        /// TicksMask = ShowEndTicksMask | ShowMajTicksMask | ShowMinTicksMask = 0x02000000 +
        /// 0x08000000 + 0x10000000 = 0x1A000000.
        /// </summary>
        TicksMask = 436207616, // 0x1A00 0000
        /// <summary>
        /// TicksOrMrksMask = MarkersMask | TicksMask = 0x05000000 + 0x1A000000 = 0x1F000000, which
        /// covers all five show bits.
        /// </summary>
        TicksOrMrksMask = 520093696, // 0x1F00 0000
        NoRotateMask = 1073741824, // 0x4000 0000
        LooseFitMask = 1073741824, // 0x4000 0000
        FillAboveMask = 4194304, // 0x0040 0000
        FillToNextMask = 8388608, // 0x0080 0000
        SouthMask = 16777216, // 0x0100 0000
        WestMask = 33554432, // 0x0200 0000
        SpringReturnMask = 65536, // 0x0001 0000
        MomentaryMask = 131072, // 0x0002 0000
        ToggleOnMouseUpMask = 262144, // 0x0004 0000
        BooleanBadActionMask = 524288, // 0x0008 0000
        DisallowMixedMask = 65536, // 0x0001 0000
        JustExpandedMask = 65536, // 0x0001 0000
        ShowSelectionMask = 131072, // 0x0002 0000
        GapBetweenEltsMask = 262144, // 0x0004 0000
        TempArrIndex = 524288, // 0x0008 0000
        ArrNoAdaptDimSzMask = 2097152, // 0x0020 0000
        ArrSBarStyleMask = 4194304, // 0x0040 0000
        ColumnHeaderMask = 262144, // 0x0004 0000
        RowHeaderMask = 524288, // 0x0008 0000
        SelectionScrollMask = 2097152, // 0x0020 0000
        StdListMultiSelMask = 65536, // 0x0001 0000
        StdListCheckMask = 131072, // 0x0002 0000
        StdListSelectMask = 262144, // 0x0004 0000
        StdListEditLblMask = 1048576, // 0x0010 0000
        NoBSCodesMask = 65536, // 0x0001 0000
        StringNoAdaptLengthMask = 131072, // 0x0002 0000
        StdPathAbbreviationMask = 262144, // 0x0004 0000
        NoChangeRepMask = 524288, // 0x0008 0000
        AllowTranspMask = 1048576, // 0x0010 0000
        LabeledSlideMask = 1048576, // 0x0010 0000
        HorizontalMask = 2097152, // 0x0020 0000
        RefreshPMapMask = 4194304, // 0x0040 0000
        NoAlterRingMask = 4194304, // 0x0040 0000
        TankMask = 8388608, // 0x0080 0000
        HideLastValueMask = 8388608, // 0x0080 0000
        SnapToMouseMask = 16777216, // 0x0100 0000
        AllowOtherValMask = 67108864, // 0x0400 0000
        UpdateFromTxtMask = 134217728, // 0x0800 0000
        ShowValTipMask = 268435456, // 0x1000 0000
        LockKnobMask = 1073741824, // 0x4000 0000
        AutoGrowMask = 65536, // 0x0001 0000
        SizeToFitMask = 131072, // 0x0002 0000
        KPreserveTCFlags = 65536, // 0x0001 0000
        SizeTabToWidestMask = 65536, // 0x0001 0000
        TabSizeFixedMask = 131072, // 0x0002 0000
        JustifyTabsMask = 262144, // 0x0004 0000
        MultipleRowsMask = 524288, // 0x0008 0000
        UpdateStateMask = 1048576, // 0x0010 0000
        TabTextOnlyMask = 2097152, // 0x0020 0000
        TabImageOnlyMask = 4194304, // 0x0040 0000
        TabTextImageMask = 8388608, // 0x0080 0000
        TabImageTextMask = 16777216, // 0x0100 0000
        MultipleColorsMask = 33554432, // 0x0200 0000
        TabsTopMask = 67108864, // 0x0400 0000
        TabsLeftMask = 134217728, // 0x0800 0000
        TabsBottomMask = 268435456, // 0x1000 0000
        TabsRightMask = 1073741824, // 0x4000 0000
        TabsRightMask_VERS80 = 536870912, // 0x2000 0000
        /// <summary>
        /// TabLocationMask = TabsTopMask | TabsLeftMask | TabsBottomMask | TabsRightMask =
        /// 0x04000000 + 0x08000000 + 0x10000000 + 0x40000000 = 0x5C000000. TabsRightMask_VERS80
        /// (0x20000000) is not part of it.
        /// </summary>
        TabLocationMask = 1543503872, // 0x5C00 0000
        /// <summary>
        /// TabLayoutMask covers the four text/image bits, 0x00200000 + 0x00400000 + 0x00800000 +
        /// 0x01000000 = 0x01E00000.
        /// </summary>
        TabLayoutMask = 31457280, // 0x01E0 0000
        /// <summary>
        /// TabSizeMask = SizeTabToWidestMask | TabSizeFixedMask = 0x00010000 + 0x00020000 =
        /// 0x00030000.
        /// </summary>
        TabSizeMask = 196608, // 0x0003 0000
        /// <summary>
        /// PreserveTAFlags, 0x5FEF0000, holds every tab bit from 0x00010000 to 0x40000000 except
        /// two: UpdateStateMask (0x00100000) and TabsRightMask_VERS80 (0x20000000).
        /// </summary>
        PreserveTAFlags = 1609498624, // 0x5FEF 0000
        SmoothUpdateMask = 65536, // 0x0001 0000
        EraseBfrDrawMask = 131072, // 0x0002 0000
        EditingGraphMask = 131072, // 0x0002 0000
        autoSizeLegendMask = 262144, // 0x0004 0000
        StackPlotsMask = 524288, // 0x0008 0000
        RefreshValsMask = 1048576, // 0x0010 0000
        AutoSizeXMask = 2097152, // 0x0020 0000
        AutoSizeYMask = 4194304, // 0x0040 0000
        DelayedDisplayMask = 8388608, // 0x0080 0000
        ResetChartMask = 16777216, // 0x0100 0000
        ShowBusWithLines = 16777216, // 0x0100 0000
        AutoAdjustScalesMask = 33554432, // 0x0200 0000
        CursorsScrollGraphMask = 67108864, // 0x0400 0000
        DarkenCompareData = 134217728, // 0x0800 0000
        AdaptToAttributes = 268435456, // 0x1000 0000
        UseDBM = 536870912, // 0x2000 0000
        IgnoreTimeStampMask = 1073741824, // 0x4000 0000
        AutoSizeZMask = -2147483648, // 0x8000 0000
        BadSubVIInTypedef = 65536, // 0x0001 0000
        NoAutoLinkTypedef = 131072, // 0x0002 0000
        TdRecursRefMask = 262144, // 0x0004 0000
        TypedefDescriptionChangedMask = 524288, // 0x0008 0000
        TdHasBkupInfo = 1048576, // 0x0010 0000
        DdoMadePrivSubr = 2097152, // 0x0020 0000
        StrictConstantMask = 4194304, // 0x0040 0000
        PluginDDOMissingLibMask = 65536, // 0x0001 0000
        RefnumControlVIsMask = 65536, // 0x0001 0000
        Refnum1stSubType = 131072, // 0x0002 0000
        Refnum2ndSubType = 262144, // 0x0004 0000
        UDClassDDDOHasBkupInfo = 524288, // 0x0008 0000
        UDClassDDOLostTD = 1048576, // 0x0010 0000
        UDClassIsUltBase = 2097152, // 0x0020 0000
        UDClassEditingCtl = 4194304, // 0x0040 0000
        UDClassParentUndefined = 8388608, // 0x0080 0000
        UDClassCtlUndefined = 16777216, // 0x0100 0000
        UDClassExternalBad = 33554432, //  0x0200 0000
        UDClassDDONotAccessible = 67108864, // 0x0400 0000
        synchCurDfltVals = 134217728, // 0x0800 0000
        DisableWhenReserved = 268435456, // 0x1000 0000
        DfltDataValueCannotBeUsedForClassPrivateData = 1073741824, // 0x4000 0000
        LinkLostUDClass = 65536, // 0x0001 0000
        ContentsResizedMask = 65536, // 0x0001 0000
        ContAutosizingMask = 131072, // 0x0002 0000
        ContEditInDesignMode = 262144, // 0x0004 0000
        ContRevertToPreviousEditState = 524288, // 0x0008 0000
        ContDestroyAndRecreate = 1048576, // 0x0010 0000
        ContDotNetContainer = 2097152, // 0x0020 0000
        ContDestroyingAndRecreating = 4194304, // 0x0040 0000
        LvVariantShowDataMask = 65536, // 0x0001 0000
        LvVariantShowTypeMask = 131072, // 0x0002 0000
        /// <summary>
        /// LvVariantShowContentsMask = LvVariantShowDataMask | LvVariantShowTypeMask = 0x00010000 +
        /// 0x00020000 = 0x00030000.
        /// </summary>
        LvVariantShowContentsMask = 196608, // 0x0003 0000
        DiagramDoitVisitedMask = 65536, // 0x0001 0000
        InputRefnumIsStomperMask = 65536, // 0x0001 0000
        RetainAllErrorsMask = 131072, // 0x0002 0000
        MultiStructMask = 65536, // 0x0001 0000
        AutoSizeStructMask = 268435456, // 0x1000 0000
        UndefinedSeqLoc = 131072, // 0x0002 0000
        PartialLeftShiftRegisterInitializationMask = 131072, // 0x0002 0000
        UninitializedShiftRegisterMask = 262144, // 0x0004 0000
        MissingLoopEnd = 524288, // 0x0008 0000
        UnwiredSelector = 131072, // 0x0002 0000
        CaseWithNoSelVal = 262144, // 0x0004 0000
        SelValWithNoCase = 524288, // 0x0008 0000
        SelValWrongType = 1048576, // 0x0010 0000
        SelNodeUnusedMask = 2097152, // 0x0020 0000
        SelValNotUnique = 4194304, // 0x0040 0000
        /// <summary>
        /// SelNodeBadMask = CaseWithNoSelVal | SelValWithNoCase | SelValWrongType | SelValNotUnique
        /// = 0x00040000 + 0x00080000 + 0x00100000 + 0x00400000 = 0x005C0000. UnwiredSelector and
        /// SelNodeUnusedMask are outside it.
        /// </summary>
        SelNodeBadMask = 6029312, // 0x005C 0000
        SelNodeCaseInsensitiveMask = 16777216, // 0x0100 0000
        SelNodeRegExpMask = 33554432, // 0x0200 0000
        /// <summary>
        /// SelNodeDispFmtShift is a shift count, not a bit. The mask is 3 &lt;&lt; 26 = 0x0C000000,
        /// so (flags &amp; SelNodeDispFmtMask) &gt;&gt; 26 gives a field value from 0 to 3. Never
        /// OR the shift into a flags value: 26 is 0x1A and would set bits 1, 3 and 4.
        /// </summary>
        SelNodeDispFmtShift = 26, // 0x0000 001A
        SelNodeDispFmtMask = 201326592, // 0x0C00 0000
        SelNodeConstMutate = 536870912, // 0x2000 0000
        CommentNodeCreateConstants = 131072, // 0x0002 0000
        CommentNodeInUndoRedo = 262144, // 0x0004 0000
        CommentNodeSetActiveDiagramInPrivateDataUndoRedo = 524288, // 0x0008 0000
        EventDiagramWithNoEvent = 262144, // 0x0004 0000
        EventInvalidDynamic = 524288, // 0x0008 0000
        EventDiagramIncompatible = 1048576, // 0x0010 0000
        EventNoTimeOutDiagram = 2097152, // 0x0020 0000
        EventESpecsNotUnique = 4194304, // 0x0040 0000
        EventDynamicNotHandled = 16777216, // 0x0100 0000
        /// <summary>
        /// EventNodeBadMask covers the five event error bits from 0x00040000 through 0x00400000,
        /// summing to 0x007C0000. EventDynamicNotHandled (0x01000000) is outside it.
        /// </summary>
        EventNodeBadMask = 8126464, // 0x007C 0000
        XSomethingsRottenInDenmark = 262144, // 0x0004 0000
        XWiringInProgressMask = 524288, // 0x0008 0000
        XIsConfNodeMask = 536870912, // 0x2000 0000
        XNodeFinishLoad = 1073741824, // 0x4000 0000
        LockedByWizard = 8388608, // 0x0080 0000
        IsFileFmtNodeMask = 65536, // 0x0001 0000
        TooFewFmtMask = 131072, // 0x0002 0000
        TooManyFmtMask = 262144, // 0x0004 0000
        FmtTypeMismatchMask = 524288, // 0x0008 0000
        FmtUnknownMask = 1048576, // 0x0010 0000
        /// <summary>
        /// PrimBinopModeMask spans three adjacent bits, 0x00070000. After &gt;&gt; 16 it yields a
        /// field value from 0 to 7 rather than a set of independent flags.
        /// </summary>
        PrimBinopModeMask = 458752, // 0x0007 0000
        NoAccumulateMask = 524288, // 0x0008 0000
        AdaptToBndFixArrMask = 524288, // 0x0008 0000
        PrimSplitCharMask = 524288, // 0x0008 0000
        PrimMultipleOutMask = 524288, // 0x0008 0000
        PrimExposeTypedefMask = 524288, // 0x0008 0000
        PrimCrtUsrEvntNoNameMask = 524288, // 0x0008 0000
        PrimCvt40Mask = 4194304, // 0x0040 0000
        Prim7xStyleFlatten = 8388608, // 0x0080 0000
        PrimAsyncIOMask = 8388608, // 0x0080 0000
        PrimInPlaceRefMask = 16777216, // 0x0100 0000
        PrimTDSizeOverFlowMask = 16777216, // 0x0100 0000
        PrimGenRefInvalClass = 33554432, // 0x0200 0000
        PrimNotMoreGeneric = 33554432, // 0x0200 0000
        PrimRunAtAnyLoopMask = 67108864, // 0x0400 0000
        PrimSearchReplaceRegExpMask = 33554432, // 0x0200 0000
        PrimConvertEOL = 33554432, // 0x0200 0000
        PrimReadLines = 67108864, // 0x0400 0000
        PrimFDSMAllowMultipleSelectionsMask = 65536, // 0x0001 0000
        PrimFDSMFilesMask = 131072, // 0x0002 0000
        PrimFDSMFoldersMask = 262144, // 0x0004 0000
        PrimFDSMExistingMask = 16777216, // 0x0100 0000
        PrimFDSMNewMask = 33554432, // 0x0200 0000
        PrimFDSMTreatLLBsAsFoldersMask = 67108864, // 0x0400 0000
        PrimFDSMCallFromExec = 134217728, // 0x0800 0000
        /// <summary>
        /// PrimFDSelectionModeMask is the union of all seven PrimFDSM bits: 0x00010000 + 0x00020000
        /// + 0x00040000 + 0x01000000 + 0x02000000 + 0x04000000 + 0x08000000 = 0x0F070000.
        /// </summary>
        PrimFDSelectionModeMask = 252116992, // 0x0F07 0000
        PrimNoOpOverIfMatrixDT = 134217728, // 0x0800 0000
        PrimBitsToNumberSignExtAlways = 4194304, // 0x0040 0000
        PrimBitsToNumberSignExtIfOutputSigned = 8388608, // 0x0080 0000
        InRangeIncludeHiMask = 1048576, // 0x0010 0000
        InRangeIncludeLoMask = 2097152, // 0x0020 0000
        BadNodeSubVILinkage = 65536, // 0x0001 0000
        IUseRecursRefMask = 262144, // 0x0004 0000
        IUsePrintPerRunMask = 524288, // 0x0008 0000
        IUseSubVIBPMask = 1048576, // 0x0010 0000
        IUseOpenSubPMask = 2097152, // 0x0020 0000
        IUseAutoCloseSPMask = 4194304, // 0x0040 0000
        IUseAutoOpenSPMask = 8388608, // 0x0080 0000
        ProgrammaticRetrievalTooOldVIMask = 16777216, // 0x0100 0000
        IUseSubroutineErr = 33554432, // 0x0200 0000
        IUseProgrammaticRetrievalMask = 67108864, // 0x0400 0000
        IUseHasBkupInfo = 134217728, // 0x0800 0000
        PolyIUseHasBkupInfo = 268435456, // 0x1000 0000
        PolyIUseBadPolyVILinkage = 536870912, // 0x2000 0000
        IUseOpOverCompareAggregates = 1073741824, // 0x4000 0000
        IUseCopyInProgress = -2147483648, // 0x8000 0000
        DynLinkHasBkupInfo = 131072, // 0x0002 0000
        StaticVIHasBkupInfo = 134217728, // 0x0800 0000
        StrictlyTypedMask = 268435456, // 0x1000 0000
        StaticVIWeakLinkage = 1073741824, // 0x4000 0000
        /// <summary>
        /// StaticVIWeakLinkage and StaticVIWeakLinkage_VERS80 sit on different bits, 0x40000000 and
        /// 0x20000000. A test against one does not match the other.
        /// </summary>
        StaticVIWeakLinkage_VERS80 = 536870912, // 0x2000 0000
        CabBundleInputs = 65536, // 0x0001 0000
        AbInPlaceMask = 65536, // 0x0001 0000
        AbDoNotAdaptMask = 131072, // 0x0002 0000
        AiInPlaceMask = 262144, // 0x0004 0000
        AiInPlaceRefMask = 524288, // 0x0008 0000
        SsInPlaceMask = 65536, // 0x0001 0000
        SsInPlaceRefMask = 131072, // 0x0002 0000
        CcInPlaceMask = 65536, // 0x0001 0000
        CcDoNotAdaptMask = 131072, // 0x0002 0000
        DcInPlaceRefMask = 65536, // 0x0001 0000
        NmxDemux = 65536, // 0x0001 0000
        OldAttributeNodeMask = 131072, // 0x0002 0000
        NmxFullNameMask = 262144, // 0x0004 0000
        NmxMeasureDataMask = 524288, // 0x0008 0000
        /// <summary>
        /// ArrMatrixMaskShift is a shift count (20 = 0x14), not a bit, and must not be ORed into
        /// flags. With ArrMatrixSubMask = 0x00600000, (flags &amp; mask) &gt;&gt; 20 gives 0, 2, 4
        /// or 6. For example, ArrMatrixElemsMask alone gives 2 and ArrayMatrixDiagramMask alone
        /// gives 4.
        /// </summary>
        ArrMatrixMaskShift = 20, // 0x0000 0014
        ArrMatrixElemsMask = 2097152, // 0x0020 0000
        ArrayMatrixDiagramMask = 4194304, // 0x0040 0000
        ArrMatrixSubMask = 6291456, // 0x0060 0000
        ArrMatrixBuildColsMask = 2097152, // 0x0020 0000
        ArrMatrixBuildRowsMask = 4194304, // 0x0040 0000
        /// <summary>
        /// ArrMatrixAnyMask equals ArrMatrixSubMask; both are ArrMatrixBuildColsMask |
        /// ArrMatrixBuildRowsMask.
        /// </summary>
        ArrMatrixAnyMask = 6291456, // 0x0060 0000
        NmxEventDataMask = 1048576, // 0x0010 0000
        NmxEvDupFilterItem = 2097152, // 0x0020 0000
        NmxHiddenMask = 4194304, // 0x0040 0000
        NmxDigitalWFMask = 8388608, // 0x0080 0000
        NmxAllowUnwiredMask = 16777216, // 0x0100 0000
        NmxRestrictLRMask = 33554432, // 0x0200 0000
        UcastUnused = 65536, // 0x0001 0000
        UcastBadUnit = 131072, // 0x0002 0000
        ExpressionNodeErrorMask = 65536, // 0x0001 0000
        OnConnectorPaneMask = 65536, // 0x0001 0000
        SubTypeAllowedMask = 131072, // 0x0002 0000
        ConflictDirMask = 65536, // 0x0001 0000
        RightShiftRegisterNoSubTypeMask = 65536, // 0x0001 0000
        UnknownDirMask = 131072, // 0x0002 0000
        UnknownTypeMask = 262144, // 0x0004 0000
        ExtTunAdaptMask = 262144, // 0x0004 0000
        ClockingMask = 524288, // 0x0008 0000
        NonDirectionalMask = 524288, // 0x0008 0000
        MultiplyAssigned = 1048576, // 0x0010 0000
        MissingAssignment = 1048576, // 0x0010 0000
        SelTunDfltValMask = 2097152, // 0x0020 0000
        DefaultTunnelIndexMask = 2097152, // 0x0020 0000
        UnInitializedMask = 2097152, // 0x0020 0000
        IsDominantMask = 2097152, // 0x0020 0000
        AutoIndexingLoopTunnelMask = 4194304, // 0x0040 0000
        RightShiftRegisterFreeRangeMask = 4194304, // 0x0040 0000
        XTunHasWireSpecMask = 4194304, // 0x0040 0000
        LpTunInplaceMask = 8388608, // 0x0080 0000
        RDCOFeedForwardMask = 8388608, // 0x0080 0000
        IndexByRefMask = 16777216, // 0x0100 0000
        LpTunInplaceRefMask = 33554432, // 0x0200 0000
        TunDisableWiringOut = 67108864, // 0x0400 0000
        TunDisableWiringIn = 134217728, // 0x0800 0000
        EventDynDCOLeftMask = 65536, // 0x0001 0000
        StopIfTrueMask = 65536, // 0x0001 0000
        IndexDisabledMask = 65536, // 0x0001 0000
        AiSrc = 131072, // 0x0002 0000
        AiAggMask = 262144, // 0x0004 0000
        ArepNodeMutateMask = 1048576, // 0x0010 0000
        ArepSrcMask = 131072, // 0x0002 0000
        ArepEltMask = 262144, // 0x0004 0000
        AinsSrcMask = 131072, // 0x0002 0000
        AinsEltMask = 262144, // 0x0004 0000
        AdelSrcMask = 131072, // 0x0002 0000
        AdelLenMask = 262144, // 0x0004 0000
        AdelOutMask = 262144, // 0x0004 0000
        AinsdelBadIndexMask = 131072, // 0x0002 0000
        IndexDefaultMask = 524288, // 0x0008 0000
        IndexBadMask = 1048576, // 0x0010 0000
        IndexFirstMask = 2097152, // 0x0020 0000
        IndexLastMask = 4194304, // 0x0040 0000
        SsSrc = 65536, // 0x0001 0000
        SsLen = 131072, // 0x0002 0000
        AerSrc = 65536, // 0x0001 0000
        AerElt = 131072, // 0x0002 0000
        DecrecContainerMask = 131072, // 0x0002 0000
        DecrecAggMask = 262144, // 0x0004 0000
        DecrecStructDCOMask = 8388608, // 0x0080 0000
        DecrecDecomposerMask = 65536, // 0x0001 0000
        DecrecModifiesClusterMask = 131072, // 0x0002 0000
        NmxBadIndexMask = 16777216, // 0x0100 0000
        CodeVIArgumentTypeMask = 65536, // 0x0001 0000
        CodeVINoCodeMask = 65536, // 0x0001 0000
        CodeVIHasBkupPath = 131072, // 0x0002 0000
        ExternalFunctionArgumentLeftInvalMask = 65536, // 0x0001 0000
        ExternalFunctionArgumentRightInvalMask = 131072, // 0x0002 0000
        ExternalFunctionArgumentAllowPrealloc = 262144, // 0x0004 0000
        ExternalFunctionPathOnDiagram = 1048576, // 0x0010 0000
        ExternalFunctionLibWildcard = 4194304, // 0x0040 0000
        ExternalFunctionVariableArguments = 8388608, // 0x0080 0000
        ExternalFunctionParamsFromTL = 16777216, // 0x0100 0000
        ExternalFunctionTopLevelOnlyInUI = 33554432, // 0x0200 0000
        ExternalFunctionNIValidated = 134217728, // 0x0800 0000
        ExternalFunctionGenNoWrapper = 268435456, // 0x1000 0000
        ExternalFunctionErrorMax = 536870912, // 0x2000 0000
        ExternalFunctionErrorNone = 1073741824, // 0x4000 0000
        ExternalFunctionAllowSubArrays = -2147483648, // 0x8000 0000
        /// <summary>
        /// These low values share bits with the general flags near the top of the enum. 0x01 and
        /// 0x02 also name IndicatorOnly, CanUseImmediateDraw and their aliases, and
        /// ExternalFunctionParamConstant and ExternalFunctionParamInstanceDP reuse them once more.
        /// </summary>
        ExternalFunctionNoLibrary = 0x01, // 0x0000 0001,
        ExternalFunctionNoFunction = 0x02, // 0x0000 0002,
        ExternalFunctionParamInvalClass = 0x10, // 0x0000 0010,
        ExternalFunctionInitializationProcedureNotFound = 0x20, // 0x0000 0020,
        ExternalFunctionAbortProcedureNotFound = 0x40, // 0x0000 0040,
        ExternalFunctionDisposeProcedureNotFound = 0x80, // 0x0000 0080,
        ExternalFunctionParamConstant = 0x01, // 0x0000 0001,
        ExternalFunctionParamInstanceDP = 0x02, // 0x0000 0002,
        /// <summary>
        /// ExtFunctionLinkageFlags = 0xEF. It is made of NoLibrary 0x01, NoFunction 0x02,
        /// ExternalFunctionLibraryNotFound 0x04, ExternalFunctionNotFound 0x08, and the three
        /// procedure-not-found bits 0x20, 0x40 and 0x80. ExternalFunctionParamInvalClass (0x10) is
        /// the one low bit left out.
        /// </summary>
        ExtFunctionLinkageFlags = 239, // 0x0000 00EF
        CcInvertMask = 65536, // 0x0001 0000
        CpdCheckMatrix = 131072, // 0x0002 0000
        CpdIPCandidate = 262144, // 0x0004 0000
        /// <summary>
        /// CcModeMask selects a three-bit field whose values are CcAddMask through CcXorMask.
        /// Compare (flags &amp; CcModeMask) for equality with one of them. HasFlag misleads here:
        /// CcOrMask, 0x30000, contains the bits of both CcMulMask and CcAndMask.
        /// </summary>
        CcModeMask = 458752, // 0x0007 0000
        /// <summary>
        /// CcAddMask is 0, the same value as None. HasFlag(CcAddMask) is always true and (flags
        /// &amp; CcAddMask) is always zero, so add mode can only be recognised as (flags &amp;
        /// CcModeMask) == 0.
        /// </summary>
        CcAddMask = 0, // 0x0000 0000
        CcMulMask = 65536, // 0x0001 0000
        CcAndMask = 131072, // 0x0002 0000
        CcOrMask = 196608, // 0x0003 0000
        CcXorMask = 262144, // 0x0004 0000
        CpdInPlaceMask = 524288, // 0x0008 0000
        StringFormatPermArgMask = 65536, // 0x0001 0000
        FilFmtPathOrRefArg = 131072, // 0x0002 0000
        AbArrInp = 65536, // 0x0001 0000
        AbIPCandidate = 262144, // 0x0004 0000
        CatIPCandidate = 262144, // 0x0004 0000
        TermReverseMask = 131072, // 0x0002 0000
        DataConversionMask = 262144, // 0x0004 0000
        UndefTypeMask = 1048576, // 0x0010 0000
        LpTunTermMask = 2097152, // 0x0020 0000
        TerminalMultipleDiagram = 4194304, // 0x0040 0000
        TerminalHiddenMask = 8388608, // 0x0080 0000
        CDotHiddenMask = 16777216, // 0x0100 0000
        TermInGrowViewMask = 33554432, // 0x0200 0000
        FancyFPTermStyleMask = 67108864, // 0x0400 0000
        RefnumTermHidden = 134217728, // 0x0800 0000
        TermTypeThrallError = 268435456, // 0x1000 0000
        TopLevelTerm = 536870912, // 0x2000 0000
        ParmCopyReq = 65536, // 0x0001 0000
        MarkedAsModifierMask = 65536, // 0x0001 0000
        ParmNoIPWrt = 131072, // 0x0002 0000
        ParmSzStomp = 262144, // 0x0004 0000
        IUseDCOPromoteToSubType = 65536, // 0x0001 0000
        SubstHotPt = 65536, // 0x0001 0000
        HotPointIsInLV71Spot = 131072, // 0x0002 0000
        PropItemNoLink = 65536, // 0x0001 0000
        SignalErrGlyphHit = 65536, // 0x0001 0000
        SignalOneThrall = 131072, // 0x0002 0000
        SignalManyThralls = 262144, // 0x0004 0000
        WireStretched = 65536, // 0x0001 0000
        WireBackEdge = 131072, // 0x0002 0000
        NascentFlag = 65536, // 0x0001 0000
        IconViewFlags = 0x00002831, // bits 0, 4, 5, 11, 13
        FBoxSyntaxErrorMask = 65536, // 0x0001 0000
        FbxDcoUNUSED = 65536, // 0x0001 0000
        FbxDcoInvalidMask = 131072, // 0x0002 0000
        FbxDcoReservedMask = 262144, // 0x0004 0000
        FbxDcoDuplicateMask = 524288, // 0x0008 0000
        /// <summary>
        /// FbxDcoProblemsMask = FbxDcoInvalidMask | FbxDcoReservedMask | FbxDcoDuplicateMask =
        /// 0x00020000 + 0x00040000 + 0x00080000 = 0x000E0000. FbxDcoUNUSED is outside it.
        /// </summary>
        FbxDcoProblemsMask = 917504, // 0x000E 0000
        FbxDcoInputAssignedMask = 1048576, // 0x0010 0000
        FbxDcoValueUsedMask = 2097152, // 0x0020 0000
        SdfInconsistentGraphMask = 524288, // 0x0008 0000
        SdfDisconnectedGraphMask = 1048576, // 0x0010 0000
        SdfHaltNeededMask = 2097152, // 0x0020 0000
        SdfUnnecessaryHaltMask = 4194304, // 0x0040 0000
        /// <summary>
        /// SdfErrorMask is all four Sdf bits, 0x00080000 + 0x00100000 + 0x00200000 + 0x00400000 =
        /// 0x00780000.
        /// </summary>
        SdfErrorMask = 7864320, // 0x0078 0000
        FeedbackNodeInitializationManuallySetToCompileOrLoad = 65536, // 0x0001 0000
        FeedbackNodeZTransformView = 131072, // 0x0002 0000
        FeedbackNodeCompileOrLoadIgnoreReset = 262144, // 0x0004 0000
        FeedbackNodeCompileOrLoadDisconnectEnable = 524288, // 0x0008 0000
        FeedbackNodeFirstCallMuxBeforeRegister = 1048576, // 0x0010 0000
        FeedbackNodeFirstCallAutoMuxPlacement = 2097152, // 0x0020 0000
        AdaptToSource = 65536, // 0x0001 0000
        PropNodeIgnoreErrors = 1048576, // 0x0010 0000
        /// <summary>
        /// These three sit in the low 16 bits and so alias general flags. 0x0008 is also Hidden and
        /// ExternalFunctionNotFound, 0x0010 is the NoSelectMask group, and 0x0080 is the AsyncMask
        /// group.
        /// </summary>
        CaseSensitiveMask = 0x0008,
        AllowUndefinedNamesMask = 0x0010,
        AllowMultipleNamesMask = 0x0080,
        EventRegistrationItemConfigurationMask = 0x00040000,    // 18 -> 1h, 262144
        EventRegistrationItemVICallbackRefMask = 0x00080000,    // 19 -> 2h, 524288
        EventRegistrationItemUserParameterMask = 0x00100000,    // 20 -> 4h, 1048576
        // Named by 258's DataComms converters; their numbers are not in the tree: the next free bit (bit 31, the only one
        // left; flags of different object kinds share bits, as above): a node's (DidCall) and a terminal's.
        DidCall = unchecked((int)0x80000000),
        DangerallyUseFrontPanelFunction = unchecked((int)0x80000000),
    }
}
