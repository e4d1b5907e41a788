namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// Identifies the group a selection context dialog belongs to.
    /// </summary>
    public enum SelectionContextDialogGroupIdentifier
    {
        /// <summary>
        /// The first group.
        /// </summary>
        First = 0,
        /// <summary>
        /// The second group.
        /// </summary>
        Second = 1,
        /// <summary>
        /// The third group.
        /// </summary>
        Third = 2,
        /// <summary>
        /// The wide group.
        /// </summary>
        Wide = 3,
        /// <summary>
        /// The graph group.
        /// </summary>
        Graph = 4,
        /// <summary>The Advanced group (number not in the tree).</summary>
        Advanced = 5,
        /// <summary>The Channels group (number not in the tree).</summary>
        Channels = 6,
        /// <summary>The CommandSection group (number not in the tree).</summary>
        CommandSection = 7,
        /// <summary>The Configuration group (number not in the tree).</summary>
        Configuration = 8,
        /// <summary>The ConfigurationPaneAdditionalSettingsDistributed group (number not in the tree).</summary>
        ConfigurationPaneAdditionalSettingsDistributed = 9,
        /// <summary>The ConfigurationPaneOptionalSettingsDistributed group (number not in the tree).</summary>
        ConfigurationPaneOptionalSettingsDistributed = 10,
        /// <summary>The ConfigurationPaneOptionalSettingsGrouped group (number not in the tree).</summary>
        ConfigurationPaneOptionalSettingsGrouped = 11,
        /// <summary>The Content group (number not in the tree).</summary>
        Content = 12,
        /// <summary>The ElementSpecific group (number not in the tree).</summary>
        ElementSpecific = 13,
        /// <summary>The General group (number not in the tree).</summary>
        General = 14,
        /// <summary>The InputChannels group (number not in the tree).</summary>
        InputChannels = 15,
        /// <summary>The None group (number not in the tree).</summary>
        None = 16,
        /// <summary>The Output group (number not in the tree).</summary>
        Output = 17,
        /// <summary>The OutputChannels group (number not in the tree).</summary>
        OutputChannels = 18,
        /// <summary>The PropertiesTab group (number not in the tree).</summary>
        PropertiesTab = 19,
        /// <summary>The View group (number not in the tree).</summary>
        View = 20,
        /// <summary>The Visualization group (number not in the tree).</summary>
        Visualization = 21,
    }
}
