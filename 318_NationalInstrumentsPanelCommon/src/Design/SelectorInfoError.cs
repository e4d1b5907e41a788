using System;

namespace NationalInstruments.PanelCommon.Design;

/// <summary>
/// Errors that can be found in the items of a selector.
/// </summary>
[Flags]
public enum SelectorInfoError
{
    /// <summary>No error.</summary>
    None = 0,

    /// <summary>A display value override is used more than once.</summary>
    DuplicateDisplayValueOverride = 1,

    /// <summary>A display value is used more than once.</summary>
    DuplicateDisplayValue = 2,

    /// <summary>A value is used more than once.</summary>
    DuplicateValue = 4,

    /// <summary>A value cannot be parsed.</summary>
    CannotParseValue = 8,

    /// <summary>Both a display value and a display value override are duplicated.</summary>
    DuplicateDisplayValueAndDisplayValueOverride = DuplicateDisplayValueOverride | DuplicateDisplayValue,
}
