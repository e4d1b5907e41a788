using NationalInstruments.Conversion.Classic;
using System;

namespace NationalInstruments.Restricted.Conversion.Classic.VI
{
    /// <summary>
    /// The kind of run-time menu of a VI.
    /// </summary>
    public enum RuntimeMenuType
    {
        /// <summary>
        /// Default menu.
        /// </summary>
        Default,

        /// <summary>
        /// Minimal menu.
        /// </summary>
        Minimal,

        /// <summary>
        /// Custom menu.
        /// </summary>
        Custom,

        /// <summary>
        /// Undefined menu.
        /// </summary>
        Undefined,
    }

    /// <summary>
    /// VI Type.
    /// </summary>
    [ClassicSource("//labview/components/dfir/trunk/13.0/source/dfir/VITypes.h#1", Symbol = "VITypes")]
    public enum VIType : short
    {
        /// <summary>
        /// Dialog VIs.
        /// </summary>
        Dialog,

        /// <summary>
        /// Probe VIs.
        /// </summary>
        Probe,

        /// <summary>
        /// Standard VIs.
        /// </summary>
        Standard,

        /// <summary>
        /// Clipboard VIs.
        /// </summary>
        Clipboard, 

        /// <summary>
        /// Global VIs.
        /// </summary>
        Global,

        /// <summary>
        /// Hierarchical VIs.
        /// </summary>
        Hierarchy,

        /// <summary>
        /// Control VIs.
        /// </summary>
        Control,

        /// <summary>
        /// Configuration VIs.
        /// </summary>
        Configuration,

        /// <summary>
        /// Proxy Caller VIs.
        /// </summary>
        ProxyCaller,

        /// <summary>
        /// Proxy Callee VIs.
        /// </summary>
        ProxyCallee,

        /// <summary>
        /// Subsystem VIs.
        /// </summary>
        Subsystem,

        /// <summary>
        /// Poly VIs.
        /// </summary>
        Poly,

        /// <summary>
        /// Facade VIs.
        /// </summary>
        Facade,

        /// <summary>
        /// Method VIs.
        /// </summary>
        Method,

        /// <summary>
        /// Statechart VIs.
        /// </summary>
        Statechart,

        /// <summary>
        /// Ladder VIs.
        /// </summary>
        Ladder,
    }

    /// <summary>
    /// List of different options set on a VI via the settings dialog.
    /// </summary>
    [Flags]
    public enum VirtualInstrumentFlag : int
    {
        /// <summary>
        /// No flag set (the value the flag tests compare a masked result with).
        /// </summary>
        Empty = 0,

        /// <summary>
        /// Set when there are BadObjects on the heap.
        /// </summary>
        BadSigMask = 0x00000001,
        /// <summary>
        /// Set when there are BadNodes on the heap.
        /// </summary>
        BadNodeMask = 0x00000002,
        /// <summary>
        /// Whether the VI links to a subVI that has no recorded caller.
        /// </summary>
        BadSubVILinkMask = 0x00000004,
        /// <summary>
        /// Whether the VI links to a BadObject.
        /// </summary>
        VIBadSubObjMask = 0x00000008,
        /// <summary>
        /// Set when VI links to a SubVI that was not reservable.
        /// </summary>
        NotReservableSubVIMask = 0x00000010,
        /// <summary>
        /// Whether to ignore breakpoints for Event structures registered for VI events.
        /// OBSOLETE MASK. This is used to ignore breakpoints on callback VIs called by the Cin code interface.
        /// </summary>
        IgnoreCallbackVIBreakpointMask = 0x00000010,
        /// <summary>
        /// Whether to execute concurrent instances of the VI in separate execution systems.
        /// </summary>
        ParallelVIMask = 0x00000020,
        /// <summary>
        /// Whether this is a DEBUG build.
        /// </summary>
        NodeDBGMask = 0x00000020,
        /// <summary>
        /// Whether to automatically close the references to this VI when all instances of this VI are aborted.
        /// </summary>
        AutoRecloseMask = 0x00000040,
        /// <summary>
        /// Whether the Clump containing this VI should be reentrant.
        /// </summary>
        VIPooledReentrantMask = 0x00000080,
        /// <summary>
        /// Set when front panel was loaded.
        /// OBSOLETE MASK from OADLT.
        /// </summary>
        KStepInOpenFPMask = 0x00000080,
        /// <summary>
        /// Set when front panel was loaded.
        /// </summary>
        LoadFPMask = 0x00000100,
        /// <summary>
        /// Set when block diagram is not available.
        /// </summary>
        BDNotAvailMask = 0x00000200,
        /// <summary>
        /// Set when front panel was opened.
        /// </summary>
        OpenFPMask = 0x00000400,
        /// <summary>
        /// Obsolete mask.  Used by subVIs in VIEvaluation (OADLT)
        /// </summary>
        SubrCopyDefaults = 0x00000400,
        /// <summary>
        /// Set when wires should copy values.
        /// </summary>
        ValueCopyDefaultsMask = 0x00000800,
        /// <summary>
        /// Set when a breakpoint was set.
        /// </summary>
        BpSetMask = 0x00001000,
        /// <summary>
        /// Set when VI uses front panel as edit target.
        /// </summary>
        BringAppToFrontMask = 0x00002000,
        /// <summary>
        /// Whether the VI should appear locked in memory.
        /// </summary>
        LockedMask = 0x00002000,
        /// <summary>
        /// Set when LoadAndGo set.
        /// </summary>
        LoadAndGoMask = 0x00004000,
        /// <summary>
        /// Set when VI has autoWindow set - there is no way to do it via the VI settings dialog.
        /// </summary>
        AutoWindowMask = 0x00008000,
        /// <summary>
        /// Set when VI bombed the code generator.
        /// </summary>
        CompileBadMask = 0x00010000,
        /// <summary>
        /// Set when VI has subroutine priority.
        /// </summary>
        VIIsSubroutine = 0x00020000,
        /// <summary>
        /// Set when DS recording is to logs.
        /// </summary>
        RecordDSMask = 0x00040000,
        /// <summary>
        /// Set if app bombed the compiler.
        /// </summary>
        CompilerBugMask = 0x00080000,
        /// <summary>
        /// Set when this VI is a Type Definition.
        /// </summary>
        VIIsTypedef = 0x00100000,
        /// <summary>
        /// Set when this VI is a Strict Type Definition (used only if VIIsTypedef is also set).
        /// </summary>
        VIIsStrictTypedef = 0x00200000,
        /// <summary>
        /// Set when the taboRefNum address is not within the appropriate area for DDOs.
        /// </summary>
        BadDDOMask = 0x00400000,
        /// <summary>
        /// This bit is not used by the runtime engine or the VI editor, but is used to pass information
        /// out of the trial run routine, and into the calling routine to indicate that 
        /// a dialog box or other typeMod that cause a change to the editable control display,
        /// was used to edit the user input control. This is how the difference between a fake 
        /// edit in order to trigger a slide, and a real edit which must cause buffering (undo)
        /// is tracked.
        /// </summary>
        CtlEditChgMask = 0x00800000,
        /// <summary>
        /// Whether the VI should be saved in Parallel or in a SubBlockDiagram.
        /// See the flags argument in VIMap::SetBlockDiagram.
        /// </summary>
        SaveParallelMask = 0x01000000,
        /// <summary>
        /// Whether an GLink referenced a VILib with an illegal name.
        /// </summary>
        VIBadVILibrary = 0x02000000,
        /// <summary>
        /// Indicates that the VI was save by a version of LabVIEW that supported preallocation.
        /// Currently, this feature is only used for LVPMInterface::FitDTInMemoryBuffer.
        /// However, in the future, there may be other cases where preallocation is a valuable
        /// optimization.
        /// </summary>
        VIAutoPreallocateEnabled = 0x04000000,
        /// <summary>
        /// Set if the tray or window was altered during TFP with a 
        /// ModifyForEval message
        /// </summary>
        VIEvalWatermarkMask = 0x08000000,
        /// <summary>
        /// Set if the tray or window was altered during TstudPanel with a 
        /// ModifyForStud message
        /// </summary>
        VIStudWatermarkMask = 0x10000000,
        /// <summary>
        /// Indicates whether a docking between two or more panes is contained in this diagram.
        /// </summary>
        VIOverlapWarnMask = 0x20000000,
        /// <summary>
        /// Indicates whether a limited property is overridden in this diagram.
        /// </summary>
        VIPropWarnMask = 0x40000000,
        /// <summary>
        /// Whether the VI links to an invalid Poly VI.
        /// </summary>
        BadPolyVIMask = unchecked((int)0x80000000),
    }

    /// <summary>
    /// List of different options set on a VI via the settings dialog.
    /// </summary>
    [Flags]
    public enum VirtualInstrumentFlags2 : int
    {
        /// <summary>
        /// No flag set (the value the flag tests compare a masked result with).
        /// </summary>
        Empty = 0,

        /// <summary>
        ///  Do not back up this file.
        /// </summary>
        SuppressBackup = 0x00000001,
        /// <summary>
        /// Set when do not display this vi as caption on a window.
        /// </summary>
        HideInstanceVICaption = 0x00000002,
        /// <summary>
        /// Indicate if this VI has a supporting-VI (for example, a status VI).
        /// </summary>
        SystemVI = 0x00000004,
        /// <summary>
        /// One of the systems must be visible in a deployed application or container.
        /// </summary>
        VisibleVI = 0x00000008,
        /// <summary>
        /// This is a special VI that implements the "Message Window" debugging output.
        /// </summary>
        XDebugWindowVI = 0x00000010,
        /// <summary>
        /// The vi was opened as a templated VI
        /// </summary>
        TemplateMask = 0x00000020,
        /// <summary>
        /// The Programmatic APIs will suppress X Actions that would otherwise occur during their calls.
        /// </summary>
        SuppressXAction = 0x00000040,
        /// <summary>
        /// Whether DoSanityCheck() is currently running on this VI.
        /// </summary>
        IsSanityChecking = 0x00000080,
        /// <summary>
        /// For programs with no source effects, we can ignore undo/redo sessions
        /// that don't change any types, so that such a session shouldn't make
        /// the VI dirty when it would otherwise.  This allows the user to
        /// save the VI after the session is undone and thus avoid having to
        /// recompile the clone.
        /// </summary>
        UndoRedoChangedNoTypes = 0x00000100,
        /// <summary>
        /// Whether the objId of this VI is allowed to change when its type changes.
        /// If FALSE, then this VI is an interface VI and must ensure that its user
        /// control objId remains constant for the duration of the session.
        /// </summary>
        ObjectIdChangeOk = 0x00000200,
        /// <summary>
        /// If TRUE, then this VI references Dynamic DDO or Dynamic Data events and
        /// will need a dynamic ddo heap entry for fixup purpose if the VI is a
        /// ccSave object.
        /// </summary>
        VIRefMayNeedFPHeap = 0x00000400,
        /// <summary>
        /// Whether we should suppress internal document modifications for this VI.
        /// This is to support the case where VIMap::SanityCheckVI needs to change
        /// the front panel after DoSanityCheck has been run, but before the diagram
        /// is saved.
        /// </summary>
        SuppressDocMods = 0x00000800,
        /// <summary>
        /// Whether the current "transaction" applied to this VI has been determined
        /// to fail, so that continuing the calculations is pointless.
        /// However, the calculations should be allowed to complete, because they
        /// may generate a more meaningful error message for why "transaction" has failed;
        /// a simple "Transaction failed" is not as useful as something like
        /// "Item has illegal name" or the like. This flag allows for
        /// that sequence of actions to occur.
        /// </summary>
        TransactionFailing = 0x00001000,
        /// <summary>
        /// Set when VI is locked or locked, read-only.
        /// The mask value is not backward compatible with the previous VI2Flags.LockedMask used in OADLT code.
        /// We need to send this new mask value explicitly to OADLT via VI.SetVIFlags.
        /// </summary>
        LockedReadOnlyMask = 0x00002000,
        /// <summary>
        /// Whether the VI is created by student version of LabVIEW.
        /// </summary>
        StudentOnlyMask = 0x00004000,
        /// <summary>
        /// Whether the VI is created by Evaluation version of LabVIEW.
        /// </summary>
        EvaluationOnlyMask = 0x00008000,
        /// <summary>
        /// Whether poly subvi can adapt to the instance
        /// </summary>
        PolyAllowAdaptToType = 0x00010000,
        /// <summary>
        /// Whether the instance has a BDHeap
        /// </summary>
        VIRefMayNeedBDHeap = 0x00020000,
        /// <summary>
        /// If TRUE, then VIIN_LINK_TO_ROOT action will not be possible.
        /// This is used to prevent inlining until feature is fully implemented.
        /// </summary>
        ShouldInline = 0x00020000,
        /// <summary>
        /// Whether FP DSOs should be recalculated on RUN for this VI
        /// </summary>
        RecalculateFPDSOs = 0x00040000,
        /// <summary>
        /// Whether VI should be marked for poly VI (used for activeX)
        /// </summary>
        MarkForPolyVI = 0x00080000,
        /// <summary>
        /// Whether VI can accept LVClass from DLL. e.g. RefIter, EqualDCO
        /// </summary>
        VICanPassLVClassToDLL = 0x00100000,
        /// <summary>
        /// Whether an undo/redo session is currently happening on this VI.
        /// </summary>
        UndoRedoInProgress = 0x00200000,
        /// <summary>
        /// Whether to draw instance icon in the instance window halo
        /// </summary>
        DrawInstanceIcon = 0x00400000,
        /// <summary>
        /// Whether to show selector for Poly VI's
        /// </summary>
        ShowPolySelector = 0x00800000,
        /// <summary>
        /// Whether file loading has changed any of the conpane indicator flags (since save).
        /// </summary>
        ClearIndicatorsMask = 0x01000000,
        /// <summary>
        /// Whether the grown pane view is checked by default.
        /// </summary>
        DefaultGrownView = 0x02000000,
        /// <summary>
        /// Whether this vi instance cannot be cloned in preview mode.
        /// </summary>
        NoCloneInstance = 0x04000000,
        /// <summary>
        /// If this vi is a class vi, whether this vi has private data for UD class.
        /// </summary>
        IsPrivateDataForUDClass = 0x08000000,
        /// <summary>
        /// Whether this vi is an instance vi.
        /// </summary>
        InstanceVI = 0x10000000,
        /// <summary>
        /// Whether to do the default error handling if this Vi has been called as Vi.
        /// </summary>
        DefaultErrorHandling = 0x20000000,
        /// <summary>
        /// Whether the vi contains remote panels.
        /// </summary>
        RemotePanel = 0x40000000,
        /// <summary>
        /// Whether to suppress the instance view halo when a VI has no
        /// instance controls.
        /// </summary>
        SuppressInstanceHalo = unchecked((int)0x80000000),
    }
}
