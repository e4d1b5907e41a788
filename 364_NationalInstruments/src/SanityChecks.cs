using System;

namespace NationalInstruments
{
    /// <summary>
    /// Levels of self-checks the code makes while tests run.
    /// </summary>
    [Flags]
    public enum SanityChecks
    {
        None = 0,
        Minimal = 1,
    }
}
