namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The result of running a transaction rule.
    /// </summary>
    public enum TransactionResultStatus
    {
        /// <summary>The rule ran and changed nothing.</summary>
        NoChange,

        /// <summary>The rule ran and changed the model.</summary>
        Changed,

        /// <summary>The rule failed.</summary>
        Failed,

        // Named by 322's configurable transaction logger (numbers not in the tree).
        Failure,
        Success,
    }
}
