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
        // The names 259/390's validation callers use: success, invalid characters and too long a path under other names, and
        // the kinds of failure they tell apart (their own values: no path given, trailing characters, an invalid drive, too
        // long a root name, outside the root folder, an empty name).
        Valid = NoError,
        FullSuccess = NoError,
        Legal = NoError,
        Invalid = InvalidPath,
        Illegal = InvalidPath,
        InvalidCharacters = InvalidPath,
        ContainsInvalidCharacters = InvalidPath,
        TooLong = PathTooLong,
        NoPath,
        TrailingCharacters,
        InvalidDrive,
        RootNameTooLong,
        NotInRootFolder,
        NameIsEmpty,
    }
}
