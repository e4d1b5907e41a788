namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Function that returns true if the item has pending dependency updates
    /// </summary>
    public delegate bool HasPendingDependencyUpdatesFunction(CompileSpecification item);
}
