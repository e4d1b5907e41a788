using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Written new: an envoy service of an envoy manager's reference that gives the names the manager's items are
    /// looked for under when they are resolved (part 259's package interface gives its referenced manager's aggregate).
    /// </summary>
    public interface IEnvoyManagerResolveHintsCustomizer
    {
        /// <summary>Raised when the hints change.</summary>
        event EventHandler ResolveHintsChanged;

        /// <summary>Gets the qualified names to look for the items under.</summary>
        /// <returns>The names.</returns>
        Task<HashSet<QualifiedName>> GetResolveHintsAsync();
    }
}
