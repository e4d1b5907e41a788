namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>A Subcommands of PBrick OpCode FileCommand</summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Not flags")]
    public enum FileCommand
    {
        /// <summary>Not a command</summary>
        Invalid = 0x00,

        /// <summary>Open File For Reading</summary>
        OpenRead = 0x01,

        /// <summary>Open File For Writing</summary>
        OpenWrite = 0x02,

        /// <summary>Read a  Value From File</summary>
        ReadValue = 0x03,

        /// <summary>Write a  Value to File</summary>
        WriteValue = 0x04,

        /// <summary>Read Text From File</summary>
        ReadText = 0x05,

        /// <summary>Write Text To File</summary>
        WriteText = 0x06,

        /// <summary>Close File</summary>
        Close = 0x07,

        /// <summary>Load an Image</summary>
        LoadImage = 0x08,

        /// <summary>Save Image to a File</summary>
        SaveImage = 0x09,

        /// <summary>Load a Picture from file</summary>
        LoadPicture = 0x0A,

        /// <summary>Return the Name of Available I/O File Resource(s)</summary>
        GetPool = 0x0B,

        /// <summary>Set datalog File Timestamp</summary>
        SetLogSyncTime = 0x0C,

        /// <summary>Get a list of all Subfolders</summary>
        GetFolders = 0x0D,

        /// <summary>Get datalog file timestamp</summary>
        GetLogSyncTime = 0x0E,

        /// <summary>Get the name of Subfolder</summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SubFolder", Justification = "TODO")]
        GetSubFolderName = 0x0F,

        /// <summary>Log a new datalog file entry</summary>
        WriteLog = 0x10,

        /// <summary>Return an enlarged image</summary>
        GetImage = 0x12,

        /// <summary>Return an array of name-size pairs</summary>
        GetItem = 0x13,

        /// <summary>Returns an array of names describing all file entries in the cache</summary>
        GetCacheFiles = 0x14,

        /// <summary>Stores a file in the file system</summary>
        PutCacheFile = 0x15,

        /// <summary>Retrieves a file from the file system</summary>
        GetCacheFile = 0x16,

        /// <summary>Remove a file from the file system</summary>
        DelCacheFile = 0x17,

        /// <summary>Remove a subfolder from the file system</summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "SubFolder", Justification = "TODO")]
        DelSubFolder = 0x18,

        /// <summary>Load a sound from a file</summary>
        LoadSound = 0x19,

        /// <summary>Gets a file name in the cache based on an index</summary>
        GetCacheName = 0x1A,

        /// <summary>Reads a certain number of bytes from a file</summary>
        ReadBytes = 0x1C,

        /// <summary>Writes a string's worth of bytes into a file</summary>
        WriteBytes = 0x1D,

        /// <summary>Removes a file or folder from the file system</summary>
        Remove = 0x1E,

        /// <summary>Moves a file or folder in the file system</summary>
        Move = 0x1F,

        /// <summary>Copies a file in the file system; the next code after Move</summary>
        Copy = 0x20,
    }
}
