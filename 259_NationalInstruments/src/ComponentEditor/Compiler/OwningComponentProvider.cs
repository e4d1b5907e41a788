using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Compiler
{
    /// <summary>
    /// Component editor implementation of IOwningComponentDefinitionEnvoyProvider interface.
    /// </summary>
    [Export(typeof(IOwningComponentProvider))]
    public sealed class OwningComponentProvider : IOwningComponentProvider
    {
        /// <summary>
        /// Gets owning component definition.
        /// </summary>
        /// <param name="envoy">envoy.</param>
        /// <returns>owning component definition.</returns>
        public Envoy GetOwningComponentDefinitionEnvoy(Envoy envoy)
        {
            // Delegates to the envoy extension; the export exists so code that cannot reference
            // the component source model can still resolve owners.
            return envoy.GetOwningComponentDefinitionEnvoy();
        }
    }
}
