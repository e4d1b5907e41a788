namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// A kind of storage, found by the URI scheme of its paths: it creates the managers of its storage.
    /// </summary>
    public interface IStorageType
    {
        /// <summary>
        /// Creates a manager of this storage.
        /// </summary>
        /// <returns>The manager.</returns>
        IStorageManager CreateStorageManager();
    }
}
