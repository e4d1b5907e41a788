namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part; 206's composition cache and 381's auto layout options page name it in this
    // namespace, and the interactive auto layout service reads these switches). The options page is where the user
    // turns them on; nothing in the tree gives them another default (no settings file, no caller that sets them at
    // start), so they are off until the user turns them on.

    /// <summary>The user's choices of the auto layouts run after edits.</summary>
    public static class AutoLayouterUserPreferencesHelper
    {
        /// <summary>Gets or sets whether the nodes a new wire joins are aligned (off by default).</summary>
        public static bool AutoAlignNodesEnabled { get; set; }

        /// <summary>Gets or sets whether the other nodes move out of the way of a placed node (off by default).</summary>
        public static bool AutoPlaceNodesToAvoidOverlapsEnabled { get; set; }

        // 381's auto layout options (the VI edit options page) name these too: the layouters' readable names (its
        // strings), the chosen one (the first by default) and whether a moved node's connected nodes follow it.

        /// <summary>Gets the hierarchical layouter's readable name.</summary>
        public static string HierarchicalReadableName => PlatformFramework.Resources.LocalizedStrings.AutoLayouterUserPreferencesHelper_HierarchicalLayout;

        /// <summary>Gets the force-directed layouter's readable name.</summary>
        public static string ForceDirectedReadableName => PlatformFramework.Resources.LocalizedStrings.AutoLayouterUserPreferencesHelper_ForceDirectedLayout;

        /// <summary>Gets the minimal-nudge layouter's readable name.</summary>
        public static string MinimalNudgeReadableName => PlatformFramework.Resources.LocalizedStrings.AutoLayouterUserPreferencesHelper_MinimalNudgeLayout;

        /// <summary>Gets or sets the readable name of the layouter the user chose.</summary>
        public static string AutoLayouter { get; set; } = HierarchicalReadableName;

        /// <summary>Gets or sets whether the nodes connected to a moved node move with it (off by default).</summary>
        public static bool AutoMoveConnectedNodesEnabled { get; set; }
    }

    /// <summary>
    /// The user's choices of the hierarchical (Callisto) layout's padding and pinning, which the VI edit options page
    /// shows and sets. Written new: no file gives their defaults, so they are zero and off.
    /// </summary>
    public static class CallistoUserPreferences
    {
        /// <summary>Gets or sets the horizontal room kept between blocks.</summary>
        public static int BlockPaddingX { get; set; }

        /// <summary>Gets or sets the vertical room kept between blocks.</summary>
        public static int BlockPaddingY { get; set; }

        /// <summary>Gets or sets the horizontal room kept between wires.</summary>
        public static int WirePaddingX { get; set; }

        /// <summary>Gets or sets the vertical room kept between wires.</summary>
        public static int WirePaddingY { get; set; }

        /// <summary>Gets or sets whether controls stay at the diagram's left.</summary>
        public static bool FixControlsToLeft { get; set; }

        /// <summary>Gets or sets whether indicators stay at the diagram's right.</summary>
        public static bool FixIndicatorsToRight { get; set; }

        /// <summary>Sets every choice back to its default.</summary>
        public static void ResetToDefaults()
        {
            BlockPaddingX = BlockPaddingY = WirePaddingX = WirePaddingY = 0;
            FixControlsToLeft = FixIndicatorsToRight = false;
        }
    }

    /// <summary>
    /// The user's choices of the force-directed layout, which 381's auto layout options name. Written new: no file gives
    /// their defaults, so they are zero.
    /// </summary>
    public static class ForceDirectedLayoutUserPreferences
    {
        /// <summary>Gets or sets the number of iterations.</summary>
        public static int IterationsCountFD { get; set; }

        /// <summary>Gets or sets the room kept free around a node.</summary>
        public static float FreeRadius { get; set; }

        /// <summary>Gets or sets the size of each displacement.</summary>
        public static float MagnitudeOfDisplacement { get; set; }

        /// <summary>Gets or sets the largest displacement.</summary>
        public static float MaximumDisplacement { get; set; }

        /// <summary>Sets every choice back to its default.</summary>
        public static void ResetToDefaults()
        {
            IterationsCountFD = 0;
            FreeRadius = MagnitudeOfDisplacement = MaximumDisplacement = 0;
        }
    }
}

// The interactive auto layout service imports this namespace; none of its types stand in the tree.
namespace NationalInstruments.DataSharing
{
}
