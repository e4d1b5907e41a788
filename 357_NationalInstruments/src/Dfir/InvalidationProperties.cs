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

        // Named by the common model's type definition dependencies: a compile signature or a front panel (a type's
        // controls give its data types) is invalidated when the signature changes; a member function is invalidated only
        // when it is added or removed, which invalidates every dependency.
        CompileSignature = Signature,
        FrontPanel = Signature,
        InvalidateOnAddOrRemove = None,
    }
}
