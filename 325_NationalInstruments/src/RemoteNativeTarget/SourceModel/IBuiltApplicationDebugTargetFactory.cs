using System.Net;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.RemoteNativeTarget.SourceModel
{
    /// <summary>
    /// Factory capable of generating debug targets for a built application.
    /// </summary>
    public interface IBuiltApplicationDebugTargetFactory
    {
        /// <summary>
        /// Determines if this factory can create a RemoteNativeDebugTarget based on the given address.
        /// </summary>
        /// <param name="debugMachineAddress">The IP address of the machine containing the debugger.</param>
        bool CanCreateDebugTarget(IPAddress debugMachineAddress);

        /// <summary>
        /// Creates a RemoteNativeDebugTarget for the given built application.
        /// </summary>
        /// <param name="project">The HLI project with source model information.</param>
        /// <param name="debugTargetName">The user-visible name of the debug target.</param>
        ITargetScopeService CreateDebugTarget(Project project, string debugTargetName);
    }
}
