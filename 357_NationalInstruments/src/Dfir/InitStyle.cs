namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Enum constants used to specify what type of Tunnel it is.  The Dfir initialization procedure are then associated with
    /// the Dfir procedures, which have the same names.
    /// </summary>
    public enum InitStyle
    {
        /// <summary>
        /// Default initialization.
        /// </summary>
        FirstCallInit = 0,

        /// <summary>
        /// Used for LabVIEW FPGDF specific work. Initialization occurs at first call, only if the node is not compile loaded
        /// </summary>
        CompileLoadInit = 1,

        /// <summary>
        /// This loop will be initialized at the beginning of each iteration.  This is the correct InitStyle for a loop that
        /// does not loop directly.  Note that simulation support probably requires that the leaf contents of all initializations
        /// contain no side effects.
        /// </summary>
        LoopInit = 2,
    }
}
