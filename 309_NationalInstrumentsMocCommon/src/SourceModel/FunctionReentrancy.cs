namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The reentrancy of a function.
    /// </summary>
    public enum FunctionReentrancy
    {
        /// <summary>
        /// None means not reentrant; Stateful keeps per-instance state, Stateless does not.
        /// </summary>
        None = 0,
        Stateless = 1,
        Stateful = 2,
        /// <summary>
        /// Set by the multirate diagram's model (238); persisted by name, so it takes the next number.
        /// </summary>
        MaximumThreads,
        /// <summary>
        /// Set on a register event callback's new callback VI and on a type definition's new member VI (351); persisted by name.
        /// </summary>
        Reentrant,
    }
}
