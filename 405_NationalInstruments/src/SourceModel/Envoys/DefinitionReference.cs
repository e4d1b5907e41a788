namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy that refers to a definition.
    /// </summary>
    public abstract class DefinitionReference : Envoy
    {
    }
}
