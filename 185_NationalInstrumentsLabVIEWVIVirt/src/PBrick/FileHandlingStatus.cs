namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>File handling status</summary>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "This enum represents opCodes that are 1 byte by definition.")]
    public enum FileHandlingStatus : byte
    {
        /// <summary> The file operation succeeded</summary>
        Success,

        /// <summary>Undefined Handle requested</summary>
        UnknownHandle,

        /// <summary>There is already an I/O operation in progress </summary>
        HandleNotReady,

        /// <summary>The file on NXT is Corrupt! </summary>
        CorruptFile,

        /// <summary>All resources are in use!(limited set) </summary>
        NoHandlesAvailable,

        /// <summary>Unable to access the specified file name</summary>
        NoPermission,

        /// <summary>Specified file name is too long OR does not comply with 8.3 file name convention</summary>
        IllegalPath,

        /// <summary>The specified file name already exists.!</summary>
        FileExits,

        /// <summary>Reached end of a file!</summary>
        EndOfFile,

        /// <summary>Not enough file buffer  space</summary>
        SizeError,

        /// <summary> there was a failure on the device while we were trying to perform the file operation</summary>
        UnknownError,
    }
}
