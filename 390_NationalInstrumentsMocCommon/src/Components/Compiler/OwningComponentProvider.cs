/*
 * Exported through MEF as IOwningComponentProvider. It forwards to ComponentElementExtensions and
 * returns that result, which may be null.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    [Export(typeof(IOwningComponentProvider))]
    public sealed class OwningComponentProvider : IOwningComponentProvider
    {
        public Envoy? GetOwningComponentDefinitionEnvoy(Envoy envoy)
        {
            return ComponentElementExtensions.GetOwningComponentDefinitionEnvoy(envoy);
        }
    }
}
