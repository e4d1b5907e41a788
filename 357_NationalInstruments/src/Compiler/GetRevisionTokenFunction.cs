using System;
using NationalInstruments.CommonModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Function that returns the revision id if the Environment knows about it,
    /// or null if the item is unknown.
    /// </summary>
    public delegate RevisionToken GetRevisionTokenFunction(CompilableEnvoyName name, ref Uri sourceFileUri);
}
