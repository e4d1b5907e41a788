using System.Runtime.Serialization;

// Auto-generated using MessageBusCodeGen
namespace NationalInstruments.Skyline.FileMoving.FileIngestionObjects
{
    /// <summary>
    /// Indicates how to handle conflicts encountered when attempting change directory structure or place a file
    /// on the server.
    /// </summary>
    public enum FileExistsConflictResolutionOption
    {
        /// <summary>
        /// Overwrites the existing file
        /// </summary>
        [EnumMember(Value = "OVERWRITE")]
        Overwrite,
        /// <summary>
        /// Renames the existing file
        /// </summary>
        [EnumMember(Value = "RENAME_EXISTING")]
        RenameExisting,
        /// <summary>
        /// Renames the new file
        /// </summary>
        [EnumMember(Value = "RENAME_NEW")]
        RenameNew,
        /// <summary>
        /// Does not complete the file action
        /// </summary>
        [EnumMember(Value = "DO_NOTHING")]
        DoNothing,
    }
}
