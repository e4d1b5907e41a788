namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What an open asynchronous transaction does when a new transaction starts.
    /// </summary>
    public enum TransactionTransferPolicy
    {
        /// <summary>The open transaction stays open and the new one waits for it.</summary>
        Wait,

        /// <summary>The open transaction is committed first.</summary>
        Commit,

        /// <summary>The open transaction is canceled first.</summary>
        Cancel
    }
}
