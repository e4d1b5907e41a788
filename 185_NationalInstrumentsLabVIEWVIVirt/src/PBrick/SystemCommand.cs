using System.Collections.Generic;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// PBrick system commands.
    /// </summary>
    /// <threadsafety static="true" />
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "This enum represents command codes that are 1 byte by definition.")]
    public enum SystemCommand : byte
    {
        /// <summary>
        /// Invalid Command
        /// </summary>
        IllegalCommand = 0x00,

        /// <summary>
        /// Download file header
        /// </summary>
        FileDownloadHeader = 0x92,

        /// <summary>
        /// Download file block
        /// </summary>
        FileDownloadBlock = 0x93,

        /// <summary>
        /// Begin upload
        /// </summary>
        BeginUpload = 0x94,

        /// <summary>
        /// Continue upload
        /// </summary>
        ContinueUpload = 0x95,

        /// <summary>
        /// Begin file get
        /// </summary>
        BeginGetFile = 0x96,

        /// <summary>
        /// Continue file get
        /// </summary>
        ContinueGetFile = 0x97,

        /// <summary>
        /// Close handle
        /// </summary>
        CloseHandle = 0x98,

        /// <summary>
        /// List files
        /// </summary>
        ListFiles = 0x99,

        /// <summary>
        /// Continue list files
        /// </summary>
        ContinueListFiles = 0x9a,

        /// <summary>
        /// Delete file
        /// </summary>
        DeleteFile = 0x9c,

        /// <summary>
        /// Bluetooth pin
        /// </summary>
        BluetoothPin = 0x9f,

        /// <summary>
        /// Enter firmware update mode
        /// </summary>
        EnterFirmwareUpdate = 0xa0
    };
}
