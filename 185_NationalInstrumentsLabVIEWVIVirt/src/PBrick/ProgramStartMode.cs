namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.PBrick
{
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// The program start modes supported.
    /// </summary>
    /// <threadsafety static="true"/>
    public enum ProgramStartMode
    {
        /// <summary>
        /// Normal execution.
        /// </summary>
        Normal,

        /// <summary>
        /// Execute with debugging.
        /// </summary>
        Debug,

        /// <summary>
        /// Load program, but do not start running it.
        /// </summary>
        LoadOnly
    }
}
