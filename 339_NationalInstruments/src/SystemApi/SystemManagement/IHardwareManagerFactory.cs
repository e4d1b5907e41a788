using System.Threading.Tasks;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Interface for a factory class that allows access to an instance of <see cref="IHardwareManager"/>.
    /// </summary>
    public interface IHardwareManagerFactory
    {
        /// <summary>
        /// Asynchronously gets an instance of <see cref="IHardwareManager"/> to the local machine.
        /// </summary>
        /// <returns>The instance of the hardware manager for the local machine.</returns>
        Task<IHardwareManager> GetLocalHardwareManagerAsync();

        /// <summary>
        /// Asynchronously creates an instance of <see cref="IHardwareManager"/> to a remote machine.
        /// </summary>
        /// <param name="accessInformation">Access information to a remote machine.</param>
        /// <returns>The instance of the hardware manager for the remote machine.</returns>
        Task<IDisposableHardwareManager> CreateRemoteHardwareManagerAsync(
            IRemoteSystemAccessInformation accessInformation);
    }
}
