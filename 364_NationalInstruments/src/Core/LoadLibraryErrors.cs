namespace NationalInstruments.Core
{
    /// <summary>
    /// Why a shared library or one of its entry points could not be loaded.
    /// </summary>
    public enum LoadLibraryErrors
    {
        None = 0,
        CannotLoadLibrary,
        CannotLoadBadExeFormat,
        CannotLoadFunction,
        CannotLoadAbort,
        CannotLoadReserve,
        CannotLoadUnreserve,
    }
}
