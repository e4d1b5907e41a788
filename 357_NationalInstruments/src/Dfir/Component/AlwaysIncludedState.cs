namespace NationalInstruments.Dfir.Component
{
    /// <summary>
    /// Two-state enum instead of bool; NotAlwaysIncluded is the zero default.
    /// </summary>
    public enum AlwaysIncludedState
    {
        NotAlwaysIncluded = 0,
        AlwaysIncluded = 1,

        // Named by the component target compile helpers (two versions): always included in the build.
        AlwaysIncludedInBuild = AlwaysIncluded,
        Always = AlwaysIncluded,
    }
}
