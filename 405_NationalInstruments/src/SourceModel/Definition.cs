namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The root element of a model: the definition of a source file or of an embedded definition.
    /// </summary>
    public abstract class Definition : Content
    {
    }
}
