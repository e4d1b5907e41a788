using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Powers of two; HiddenAndNotInFilter is 9 and OutOfScope is 96.
    /// </summary>
    [Flags]
    public enum PropertyItemOptions
    {
        None = 0,
        Hidden = 1,
        Advanced = 2,
        Internal = 4,
        NotInFilter = 8,
        Placeholder = 16,
        GetterOutOfScope = 32,
        SetterOutOfScope = 64,
        HiddenAndNotInFilter = Hidden | NotInFilter,
        OutOfScope = GetterOutOfScope | SetterOutOfScope,
    }
}
