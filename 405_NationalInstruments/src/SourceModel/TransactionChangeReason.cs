namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Why a transaction ended.
    /// </summary>
    public enum TransactionChangeReason
    {
        /// <summary>The transaction was committed.</summary>
        Completed,

        /// <summary>The transaction was canceled.</summary>
        Canceled
    }
}
