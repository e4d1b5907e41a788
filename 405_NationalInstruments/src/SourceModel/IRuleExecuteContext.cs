namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The context in which transaction rules run.
    /// </summary>
    public interface IRuleExecuteContext
    {
        /// <summary>Gets the transaction manager running the rules.</summary>
        ITransactionManager TransactionManager { get; }
    }
}
