using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Determines whether a potential target VI is accessible from the active VI.
    /// </summary>
    public delegate Task<bool> IsAccessibleFromActiveVIAsync(Envoy activeVIEnvoy, Envoy potentialTargetVIEnvoy);
}
