using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Selector info error flags.
    /// </summary>
    [Flags]
    public enum SelectorInfoError
    {
        /// <summary>
        /// No errors.
        /// </summary>
        None = 0,
        /// <summary>
        /// Duplicate display value override error.
        /// </summary>
        DuplicateDisplayValueOverride = 1,
        /// <summary>
        /// Duplicate display value error.
        /// </summary>
        DuplicateDisplayValue = 1 << 1,
        /// <summary>
        /// Duplicate value error.
        /// </summary>
        DuplicateValue = 1 << 2,
        /// <summary>
        /// Cannot parse value error.
        /// </summary>
        CannotParseValue = 1 << 3,
        /// <summary>
        /// Duplicate display value and display value override error.
        /// </summary>
        DuplicateDisplayValueAndDisplayValueOverride = DuplicateDisplayValueOverride | DuplicateDisplayValue,
    }
}
