using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Handles a change of a component envoy.
    /// </summary>
    /// <param name="componentEnvoy">The component envoy.</param>
    public delegate void ComponentEnvoyChangedHandler(Envoy componentEnvoy);
}
