using NationalInstruments.SourceModel.Envoys;
using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Creates a <see cref="ReparentAndRefactorHelper"/> for the given envoys.
    /// </summary>
    /// <param name="parentEnvoy">The parent envoy.</param>
    /// <param name="envoysToReparent">The envoys to reparent.</param>
    /// <param name="relativePathToParentEnvoy">The relative path to the parent envoy.</param>
    /// <returns>The created helper.</returns>
    public delegate ReparentAndRefactorHelper CreateReparentAndRefactorHelper(Envoy parentEnvoy, IEnumerable<Envoy> envoysToReparent, string relativePathToParentEnvoy);
}
