namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Opens and completes the transactions of a model, and holds its undo and redo stacks.
    /// </summary>
    public interface ITransactionManager
    {
    }
}
