using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Runtime.Rxe
{
    /// <summary>
    /// The status of the VI's program, as maintained and controlled by the global runtime subroutine.
    /// </summary>
    /// <threadsafety static="true"/>
    [SuppressMessage("Microsoft.Design", "CA1028:EnumStorageShouldBeInt32", Justification = "TODO")]
    public enum ProgramStatus : byte
    {
        /// <summary>
        /// idle
        /// </summary>
        Idle = 0,

        /// <summary>
        /// Ok
        /// </summary>
        Ok,

        /// <summary>
        /// Running
        /// </summary>
        Running,

        /// <summary>
        /// Error
        /// </summary>
        Error,

        /// <summary>
        /// Abort
        /// </summary>
        Abort,

        /// <summary>
        /// Reset
        /// </summary>
        Reset
    }
}
