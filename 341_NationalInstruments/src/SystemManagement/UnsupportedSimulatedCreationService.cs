using System.Xml.Linq;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// This service should not be used.
    /// </summary>
    public class UnsupportedSimulatedCreationService : SimulatedCreationSupportService
    {
        /// <summary>
        /// Determines whether the given catalog item is supported by simulated creation.
        /// </summary>
        /// <param name="catalogName">Catalog name of the given catalog item.</param>
        /// <returns>True if the catalog item is supported by simulation creation.</returns>
        public override bool SupportsCreate(XName catalogName)
        {
            // Every catalog name is rejected, so simulated creation is never offered through this
            // service.
            return false;
        }
    }
}
