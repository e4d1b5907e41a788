using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents an event handler for reserve or unreserve events sent from <see cref="IFunctionExecutionService"/>.
    /// </summary>
    /// <param name="becomingReserved">
    /// The Executable state.  Either becoming reserved or becoming unreserved.
    /// </param>
    /// <param name="executable">
    /// The reserved or unreserved executable.
    /// </param>
    public delegate void ExecutableReserveUnreserveHandler(
        bool becomingReserved, IExecutable executable);
}
