namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy that refers to the definition of a source file.
    /// </summary>
    public sealed class SourceFileReference : DefinitionReference
    {
    }
}
