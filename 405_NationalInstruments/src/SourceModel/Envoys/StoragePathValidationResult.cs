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
        InvalidPath,

        /// <summary>The path is too long for the storage (the older generation's value, which 341 checks).</summary>
        PathTooLong,

        /// <summary>The path lies where items may not be stored.</summary>
        InvalidLocation,

        /// <summary>The name 341's newer code gives <see cref="InvalidLocation"/>.</summary>
        NameOrLocationInvalid = InvalidLocation,
    }
}
