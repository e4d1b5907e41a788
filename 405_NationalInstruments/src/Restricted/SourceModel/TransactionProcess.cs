namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// The step a transaction is in while it is being completed.
    /// </summary>
    public enum TransactionProcess
    {
        /// <summary>The transaction is not being completed.</summary>
        None,

        /// <summary>The transaction is being committed (its rules run and its notifications go out).</summary>
        Committing,

        /// <summary>The transaction is being rolled back.</summary>
        RollingBack
    }
}
