using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Priorities used in the scheduling of diagram execution.
    /// </summary>
    public enum ExecutionPriority
    {
        /// <summary>
        /// Eased data flow that may not proceed unless there is spare processor capacity
        /// not required for Normal, AboveNormal, High or Time Critical code.
        /// </summary>
        Background,

        /// <summary>
        /// Normal data flow. This priority is assigned to code by default.
        /// </summary>
        Normal,

        /// <summary>
        /// Data flow that takes precedence over <see cref="Normal"/> code.
        /// </summary>
        AboveNormal,

        /// <summary>
        /// Data flow that takes precedence over <see cref="Normal"/> and
        /// <see cref="AboveNormal"/> priorities.
        /// </summary>
        High,

        /// <summary>
        /// Data flow that takes precedence over all other priorities (besides <see cref="Subroutine"/>).
        /// </summary>
        TimeCritical,

        /// <summary>
        /// Data flow that must complete within some strict bounds of time. The end-user
        /// assigns this priority to diagrams registered inside the Timed Loop structure.
        /// </summary>
        Subroutine
    }
}
