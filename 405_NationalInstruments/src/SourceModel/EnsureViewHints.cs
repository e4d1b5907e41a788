using System;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): what a model's view is brought up to date for (Node.EnsureView); the values
    // are those the callers of 309, 341, 362 and 390 name.

    /// <summary>
    /// The parts of a model's view that <see cref="Node.EnsureView"/> brings up to date.
    /// </summary>
    [Flags]
    public enum EnsureViewHints : long
    {
        /// <summary>Nothing.</summary>
        None = 0,

        /// <summary>The size: at least the minimum size.</summary>
        Size = 1 << 0,

        /// <summary>The location.</summary>
        Location = 1 << 1,

        /// <summary>The bounds (location and size).</summary>
        Bounds = Size | Location,

        /// <summary>The arrangement of the terminals.</summary>
        Arrangement = 1 << 2,

        /// <summary>The output terminal's place.</summary>
        OutputTerminal = 1 << 3,

        /// <summary>The layout of the contents.</summary>
        Layout = 1 << 4,

        /// <summary>The layout, even where it is up to date.</summary>
        ForceLayout = 1 << 5,

        /// <summary>The template.</summary>
        Template = 1 << 6,

        /// <summary>The visual parts.</summary>
        Visual = 1 << 7,

        /// <summary>The visuals, updated now.</summary>
        UpdateVisuals = 1 << 8,

        /// <summary>The data shown.</summary>
        UpdateData = 1 << 9,

        /// <summary>The data shown from outside the model.</summary>
        UpdateExternalData = 1 << 10,

        /// <summary>The collection of contents.</summary>
        Collection = 1 << 11,

        /// <summary>The inputs and outputs.</summary>
        ForIO = 1 << 12,

        /// <summary>Only the least of the hierarchy.</summary>
        MinimalHierarchy = 1 << 13,

        /// <summary>Only what is cheap.</summary>
        Lightweight = 1 << 14,

        /// <summary>Realized now rather than later.</summary>
        ImmediatelyRealize = 1 << 15,

        /// <summary>The view replaced.</summary>
        ReplaceView = 1 << 16,

        /// <summary>Everything.</summary>
        All = ~0,

        // Values 351's nodes name (plain values; nothing here gives them behaviour of their own).
        ComponentSizes = 1 << 17,
        MinimumExtents = 1 << 18,
        ThresholdConstrainedToViewport = 1 << 19,
        Viewport = 1 << 20,
        Force = 1 << 21,
        IconViewAuthoritative = 1 << 22,
        ForParse = 1 << 23,
        Selection = 1 << 24,
        ModelChanged = 1 << 25,
        ForUserEdit = 1 << 26,
        FixupAndBatchState = 1 << 27,
        SwallowChanges = 1 << 28,
        UpdateExistingContent = 1 << 29,
        Recursive = 1 << 30,
        GenerateNested = 1L << 31,
        Shape = 1L << 32,
        LinkageAndProject = 1L << 33,
        StructureBounds = 1L << 34,
        TargetDefault = 1L << 35,

        // A value 258's nodes name (a plain value; only their HasFlag tests read it).
        Structure = 1L << 36,

        // Values 267's text-code node names (plain values; only its variables' EnsureView reads them).
        ResizeParentIfNeeded = 1L << 37,
        MoveTerminalIfNeeded = 1L << 38,

        // A value for the creation-time names 258's nodes give (InitHint, ViewInitialization, ...; one plain value).
        Initialize = 1L << 39,

        // 258's TCP nodes test CreatingTerminalHint apart from InitHint (a terminal made by wiring): a plain value of its own.
        CreatingTerminal = 1L << 40,

        // Values 258's stream nodes test before laying out their list-view outputs (plain values).
        AnonymousTerminals = 1L << 41,
        ConnectionChanged = 1L << 42,
        MustReflectNewObjectState = 1L << 43,

        // Values 258's TCP, UDP, tag and message nodes test in EnsureView (plain values; only their HasFlag tests read them).
        UpdateTerminalMetadata = 1L << 44,
        DataLoaded = 1L << 46,
        WiresChanged = 1L << 47,
        Visibility = 1L << 48,
        TerminalList = 1L << 49,
        OcmComponentsChanged = 1L << 50,
        Headings = 1L << 51,
        Geometry = 1L << 52,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        EnsureHotSpots = 1L << 53,
        EnsureSubChildren = 1L << 54,
        Terminals = 1L << 55,
        // Named by 133's timed-structure converters (next free values, numbers not in the tree).
        UpdateGuideBounds = 1L << 56,
        EnsureUpdated = 1L << 57,
    }
}

namespace NationalInstruments.SourceModel
{
    // Written new: the hint tests 309's and 351's nodes make in EnsureView.

    /// <summary>
    /// Tests of <see cref="EnsureViewHints"/>.
    /// </summary>
    public static class EnsureViewHintsExtensions
    {
        /// <summary>Gets whether the hints ask for the template.</summary>
        /// <param name="hints">The hints.</param>
        /// <returns>Whether they do.</returns>
        public static bool HasTemplateHint(this EnsureViewHints hints) => (hints & EnsureViewHints.Template) != 0;

        /// <summary>Gets whether the hints ask for the bounds (the size or the location).</summary>
        /// <param name="hints">The hints.</param>
        /// <returns>Whether they do.</returns>
        public static bool HasBoundsHint(this EnsureViewHints hints) => (hints & EnsureViewHints.Bounds) != 0;

        /// <summary>Gets whether the hints ask for the size.</summary>
        /// <param name="hints">The hints.</param>
        /// <returns>Whether they do.</returns>
        public static bool HasSizeHint(this EnsureViewHints hints) => (hints & EnsureViewHints.Size) != 0;
    }
}
