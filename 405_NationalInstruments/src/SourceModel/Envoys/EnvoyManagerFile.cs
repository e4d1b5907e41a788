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

        /// <summary>Creates an empty envoy manager file (351's rcx parser adds it beside the definition it parses).</summary>
        /// <param name="info">The create info.</param>
        /// <returns>The manager.</returns>
        public static EnvoyManagerFile CreateEnvoyManagerFile(NationalInstruments.SourceModel.IElementCreateInfo info)
        {
            return new EnvoyManagerFile();
        }
    }
}
