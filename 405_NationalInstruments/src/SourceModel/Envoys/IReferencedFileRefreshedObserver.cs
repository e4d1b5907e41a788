namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An observer that a referenced file's service tells when the file is refreshed from its storage (written new: the
    /// referenced-file services add and remove such observers; the notifications it receives are declared when a built
    /// part implements them).
    /// </summary>
    public interface IReferencedFileRefreshedObserver
    {
    }
}
