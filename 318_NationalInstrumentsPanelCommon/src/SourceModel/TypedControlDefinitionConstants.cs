namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Constants used with <see cref="IControlDefinition"/>.
    /// </summary>
    public static class TypedControlDefinitionConstants
    {
        /// <summary>
        /// Property fired when a control definition changes.
        /// </summary>
        public const string ControlDefinitionChangedPropertyName = "ControlDefinitionChanged";

        /// <summary>
        /// Property fired when a control definition type changes.
        /// </summary>
        public const string ControlTypeChangedPropertyName = "ControlTypeChanged";

        /// <summary>
        /// Checksum value which is to identify NIL* controls which should not update the control definition
        /// based on changes.
        /// Prefix must have a reserved symbol such as punctuation to prevent user controls from triggering this path.
        /// </summary>
        public const string IgnoreControlDefinitionChangesChecksum = "!";

        /// <summary>
        /// Default initialization value for latch when Mechanical Action is set to Latch When Released.
        /// </summary>
        public const string BooleanMechanicalActionLatchSetting = "BooleanMechanicalActionProvider_Latch";

        /// <summary>
        ///  The setting on a EDD that decides what BufferProvider to use if that EDD is bound one, with a type conflict.
        ///  Bound ones will migrate to either NullValueAllowed or DefaultValue, depending on this setting.
        /// </summary>
        public const string BufferSizeSetting = "BufferSizeProvider_BufferSize";
    }
}
