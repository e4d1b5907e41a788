using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
    {
    /// <summary>
    /// PBrick recovery commands.
    /// </summary>
    /// <threadsafety static="true"/>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "This enum represents opCodes that are 1 byte by definition.")]
    public enum RecoveryCommand : byte
    {
        /// <summary>
        /// None
        /// </summary>
        None      =  0x00,

        /// <summary>
        /// Start a firmware update.
        /// </summary>
        BeginDownloadWithErase = 0xf0,

        /// <summary>
        /// Start a firmware update, not erasing chip first.
        /// </summary>
        BeginDownload = 0xf1,

        /// <summary>
        /// Download update data.
        /// </summary>
        DownloadData = 0xf2,

        /// <summary>
        /// Perform a chip erase.
        /// </summary>
        ChipErase = 0xf3,

        /// <summary>
        /// Start the firmware.
        /// </summary>
        StartApp = 0xf4,

        /// <summary>
        /// Get a checksum.
        /// </summary>
        GetChecksum = 0xf5,

        /// <summary>
        /// Get the version.
        /// </summary>
        GetVersion = 0xf6
    }
}
