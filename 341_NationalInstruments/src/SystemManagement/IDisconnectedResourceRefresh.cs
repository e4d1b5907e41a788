using System.Threading.Tasks;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Retries the discovered resources that are unassociated because their system was disconnected.
    /// </summary>
    public interface IDisconnectedResourceRefresh
    {
        /// <summary>
        /// Retries the resources reported as disconnected.
        /// </summary>
        Task RefreshDisconnectedResourcesAsync();
    }
}
