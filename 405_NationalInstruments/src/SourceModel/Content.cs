namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element that is content of a definition, with an identifier that is unique within its definition.
    /// </summary>
    public abstract class Content : Element
    {
    }
}
