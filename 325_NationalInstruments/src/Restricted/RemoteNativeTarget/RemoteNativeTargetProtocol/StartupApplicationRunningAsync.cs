using System.Threading.Tasks;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// A function called asynchronously to determine what should happen to the running application in response to a request to attach a new application to the target.
    /// </summary>
    /// <returns> A task that returns the <see cref="ConflictResolutionOption"/> to be applied to the application initiating the attach request.</returns>
    public delegate Task<ConflictResolutionOption> StartupApplicationRunningAsync();
}
