namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// Values for the ProgramStatus field of the RXE command module
    /// </summary>
    public enum ProgramStatus : byte
    {
        /// <summary>
        /// Stored as one byte at the ProgramStatus offset of the command module.
        /// </summary>
        Idle = 0x00,

        Ok = 0x01,

        Running = 0x02,

        Error = 0x03,

        Abort = 0x04,

        Reset = 0x05
    }
}
