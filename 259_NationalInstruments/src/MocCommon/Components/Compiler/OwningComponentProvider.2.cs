using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Provider for <see cref="IOwningComponentProvider"/> used
    /// to find the owning component <see cref="Envoy"/> of an envoy.
    /// </summary>
    [Export(typeof(IOwningComponentProvider))]
    public sealed class OwningComponentProvider : IOwningComponentProvider
    {
        /// <summary>
        /// Get the owning component <see cref="Envoy"/> for the given envoy
        /// </summary>
        /// <param name="envoy">The envoy to use to find its owning Component.</param>
        /// <returns>The owning component envoy for the given envoy.</returns>
        public Envoy GetOwningComponentDefinitionEnvoy(Envoy envoy)
        {
            // Delegates entirely to the extension method of the same name.
            return envoy.GetOwningComponentDefinitionEnvoy();
        }
    }
}
