namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>A Subcommands of PBrick OpCode FileNameCommand</summary>
    public enum FileNameCommand
    {
        /// <summary>invalid command</summary>
        Invalid = 0x00,

        /// <summary>Checks if the file exists</summary>
        Exist = 0x10,

        /// <summary>Gets the total file size</summary>
        TotalSize = 0x11,

        /// <summary>Splits the filePath to the path directory and filename</summary>
        Split = 0x12,

        /// <summary>compiles a file name from a folder path and a relative file name</summary>
        Merge = 0x13,
    }
}
