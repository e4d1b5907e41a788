namespace NationalInstruments.Core
{
    /// <summary>
    /// Why a shared library or one of its entry points could not be loaded (flags: several entry points can fail at once).
    /// </summary>
    [System.Flags]
    public enum LoadLibraryErrors
    {
        None = 0,
        CannotLoadLibrary = 1,
        CannotLoadBadExeFormat = 2,
        CannotLoadFunction = 4,
        CannotLoadAbort = 8,
        CannotLoadReserve = 16,
        CannotLoadUnreserve = 32,

        // The names the compiler's method call checks use.
        LibNotLoadable = CannotLoadLibrary,
        IncorrectCallbackArguments = CannotLoadBadExeFormat,
        EntryNotLoadable = CannotLoadFunction,
        AbortNotLoadable = CannotLoadAbort,
        ReserveNotLoadable = CannotLoadReserve,
        UnreserveNotLoadable = CannotLoadUnreserve,
    }
}
