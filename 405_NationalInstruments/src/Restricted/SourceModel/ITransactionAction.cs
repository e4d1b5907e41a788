namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// The undo and redo of a transaction.
    /// </summary>
    internal interface ITransactionAction
    {
        /// <summary>Undoes the transaction's changes.</summary>
        void Rollback();

        /// <summary>Redoes the transaction's changes.</summary>
        void Recommit();
    }
}
