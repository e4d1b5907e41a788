namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Constants here are string keys, so a typo in any consumer fails silently rather than at
    /// compile time. The "!" checksum is a sentinel compared against ctl checksums, and it must
    /// stay a value no real checksum can equal.
    /// </summary>
    public static class ControlDefinitionConstants
    {
        /// <summary>
        /// This is the global property Id that us used to register the facet that tracks when control
        /// definitions change on a vi 
        /// </summary>
        public const string ControlDefinitionChangedPropertyName = "ControlDefinitionChanged";
        /// <summary>
        /// Property name to listen to for changes in control types
        /// </summary>
        public const string ControlTypeChangedPropertyName = "ControlTypeChanged";

        /// <summary>
        /// Ignore control definition changes when this is the ctl checksum value
        /// </summary>
        public const string IgnoreControlDefinitionChangesChecksum = "!";

        /// <summary>
        /// Panel setting that defines a boolean mechanical action's latching behavior.
        /// </summary>
        public const string BooleanMechanicalActionLatchSetting = "BooleanMechanicalActionProvider_Latch";

        /// <summary>
        /// Panel setting that defines a control's buffer size
        /// </summary>
        public const string BufferSizeSetting = "BufferSizeProvider_BufferSize";
    }
}
