namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An envoy that stands for a file.
    /// </summary>
    public abstract class FileReference : DefinitionReference
    {
    }
}
