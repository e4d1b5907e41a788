using System.Linq;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy manager kept in a file of its own (a library of items): its root definition's envoy stands for the file
    /// among the manager's envoys.
    /// </summary>
    public class EnvoyManagerFile : EnvoyManager
    {
        /// <summary>Gets the envoy of the manager's root definition: its first envoy.</summary>
        public Envoy RootDefinitionEnvoy => Envoys.FirstOrDefault();
    }
}
