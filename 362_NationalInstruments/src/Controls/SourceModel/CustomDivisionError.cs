namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Describes errors that can be detected while creating/modifying custom divisions.
    /// </summary>
    public enum CustomDivisionError
    {
        /// <summary>
        /// Indicates that no error occurred.
        /// </summary>
        NoError,

        /// <summary>
        /// Indicates that a custom division with the same label already exists.
        /// </summary>
        DuplicatedLabel,

        /// <summary>
        /// Indicates that a custom division with teh same value already exists.
        /// </summary>
        DuplicatedValue,

        /// <summary>
        /// Indicates that the label could not be parsed into a value.
        /// </summary>
        CannotParseValue,
    }
}
