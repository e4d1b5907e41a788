using System;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Describes the initialization state flags of an item.
    /// </summary>
    [Flags]
    internal enum InitializationFlags
    {
        /// <summary>
        /// No flags are set.
        /// </summary>
        None = 0,

        /// <summary>
        /// Initialization is in progress.
        /// </summary>
        Initializing = 1,

        /// <summary>
        /// The cache is being validated.
        /// </summary>
        ValidatingCache = 2,

        /// <summary>
        /// The model is loading.
        /// </summary>
        ModelLoading = 4,

        /// <summary>
        /// The model is attached.
        /// </summary>
        ModelAttached = 8,

        /// <summary>
        /// The persisted cache was valid.
        /// </summary>
        PersistedCacheWasValid = 16,

        /// <summary>
        /// The persisted cache was invalid.
        /// </summary>
        PersistedCacheWasInValid = 32,

        /// <summary>
        /// Loading has completed.
        /// </summary>
        LoadCompleted = 64,

        /// <summary>
        /// Initialization has completed.
        /// </summary>
        InitializationComplete = 128,

        /// <summary>
        /// An error occurred.
        /// </summary>
        InError = 256,

        /// <summary>
        /// The ordering gate is held.
        /// </summary>
        HoldingOrderingGate = 512,

        /// <summary>
        /// A reentrant initialization is in progress.
        /// </summary>
        InReentrantInit = 1024,

        /// <summary>
        /// Loading should not be performed.
        /// </summary>
        DoNotLoad = 2048,
    }
}
