namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Lego executable program status values.
    /// </summary>
    /// <threadsafety static="true"/>
    public enum ProgramStatus
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Running.
        /// </summary>
        Running = 0x0010,

        /// <summary>
        /// Waiting for a timer.
        /// </summary>
        Waiting = 0x0020,

        /// <summary>
        /// Stopped.  willing to accept a start command.
        /// </summary>
        Stopped = 0x0040,

        /// <summary>
        /// Halted.  Not willing to accept a start command.
        /// </summary>
        Halted = 0x0080
    }
}
