using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Written new: an envoy service of an envoy manager's reference that gives the envoy index entries (kind and key)
    /// the project's envoy index holds for the manager's items (part 259's package interface gives its referenced
    /// manager's aggregate).
    /// </summary>
    public interface IEnvoyManagerEnvoyIndexHintsCustomizer
    {
        /// <summary>Raised when the hints change.</summary>
        event EventHandler EnvoyIndexHintsChanged;

        /// <summary>Gets the envoy index entries of the manager's items.</summary>
        /// <returns>The entries.</returns>
        Task<HashSet<KindAndKey>> GetEnvoyIndexHintsAsync();
    }
}
