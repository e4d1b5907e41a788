using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Where the back-end factories register and unregister back ends (written new: DiscoveryManagerBase implements it).
    /// </summary>
    public interface IDiscoveryBackEndManager
    {
        /// <summary>Gets the registered back ends.</summary>
        IReadOnlyCollection<IDiscoveryBackEnd> RegisteredBackEnds { get; }

        /// <summary>Registers back ends; their resources join the discovery.</summary>
        void RegisterBackEnds(IEnumerable<IDiscoveryBackEnd> backEnds);

        /// <summary>Prepares the back ends of a system for being unregistered.</summary>
        Task PreUnregisterBackEndsAsync(string systemUniqueName);

        /// <summary>Unregisters the back ends of a system.</summary>
        void UnregisterBackEnds(string systemUniqueName);
    }
}
