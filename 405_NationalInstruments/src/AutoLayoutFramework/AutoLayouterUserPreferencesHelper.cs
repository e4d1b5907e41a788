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
    }
}

// The interactive auto layout service imports this namespace; none of its types stand in the tree.
namespace NationalInstruments.DataSharing
{
}
