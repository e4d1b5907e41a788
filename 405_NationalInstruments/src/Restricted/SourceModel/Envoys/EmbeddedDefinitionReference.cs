using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.SourceModel.Envoys
{
    /// <summary>
    /// An envoy whose definition is embedded in its owner's file.
    /// </summary>
    public abstract class EmbeddedDefinitionReference : DefinitionReference
    {
    }
}
