namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    /// <summary>A Subcommands of PBrick OpCode InfoCommand</summary>
    public enum InfoCommand
    {
        /// <summary>Stop a specified object</summary>
        ObjectStop = 0x00,

        /// <summary>Start a specified object</summary>
        ObjectStart = 0x04,

        /// <summary>Get the status of an object</summary>
        GetStatus = 0x16,

        /// <summary>Returns the current speed, in degrees per second, of a motor.</summary>
        GetSpeed = 0x17,
    }
}
