namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// The result of validating a storage path.
    /// </summary>
    public enum StoragePathValidationResult
    {
        /// <summary>The path is valid.</summary>
        NoError,

        /// <summary>The path is not valid for the storage.</summary>
        InvalidPath
    }
}
