/*
 * Extends the envoy dependency target with an asynchronous method that returns an envoy whose
 * signature is stable.
 */
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Runner
{
    public interface IEnvoySignatureDependencyTarget : IEnvoyDependencyTarget
    {
        Task<Envoy> GetEnvoyWithStableSignatureAsync();
    }
}
