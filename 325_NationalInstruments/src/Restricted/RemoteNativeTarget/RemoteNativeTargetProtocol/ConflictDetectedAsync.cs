using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Provides a delegate method definition for a conflict detected handler.
    /// </summary>
    public delegate Task<ConflictResolutionOption> ConflictDetectedAsync(ConflictType conflictType, CompileCancellationToken cancellationToken);
}
