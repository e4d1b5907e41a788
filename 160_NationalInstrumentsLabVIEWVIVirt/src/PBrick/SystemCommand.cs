namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>
    /// The SystemCommand type is used to write the System command
    /// </summary>
    public enum SystemCommand : byte
    {
        /// <summary>
        /// Zero is held back as the invalid value, so an unset or cleared byte never reads as a
        /// real command.
        /// </summary>
        IllegalCommand = 0x00,

        /// <summary>
        /// Values are written as one byte, so any new command must stay within 0x00 to 0xFF.
        /// </summary>
        FileDownloadHeader = 0x92,
        FileDownloadBlock = 0x93,
        BeginUpload = 0x94,
        ContinueUpload = 0x95,
        BeginGetFile = 0x96,
        ContinueGetFile = 0x97,
        CloseHandle = 0x98,
        ListFiles = 0x99,
        ContinueListFiles = 0x9A,
        DeleteFile = 0x9C,
        BluetoothPin = 0x9F,
        EnterFirmwareUpdate = 0xA0,
    }
}
