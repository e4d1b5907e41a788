using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Service used to launch the software installation dialog for an address and credentials.
    /// </summary>
    public interface IRemotePelsaLorDialogLauncher
    {
        /// <summary>
        /// Launch the software installation dialog for a given set of targets.
        /// </summary>
        /// <param name="systemAddresses">List of targets</param>
        /// <param name="userName">Username for device</param>
        /// <param name="password">Password for device</param>
        /// <returns>Task to be awaited</returns>
        Task LaunchSoftwareInstallDialogAsync(IEnumerable<string> systemAddresses, string userName, string password);
    }
}
