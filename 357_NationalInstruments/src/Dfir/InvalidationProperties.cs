using System;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Flags: Signature | SemanticRevisionId is 3; None means neither is set.
    /// </summary>
    [Flags]
    public enum InvalidationProperties
    {
        None = 0,
        Signature = 1,
        SemanticRevisionId = 2,
    }
}
