using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Provides an implementation for getting an owning component envoy
    /// </summary>
    [Export(typeof(IOwningComponentProvider))]
    public sealed class OwningComponentProvider : IOwningComponentProvider
    {
        /// <inheritdoc />
        public Envoy GetOwningComponentDefinitionEnvoy(Envoy envoy)
        {
            // This exposes the envoy extension through MEF so other parts can reach it by import.
            return envoy.GetOwningComponentDefinitionEnvoy();
        }
    }
}
