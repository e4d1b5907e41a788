namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The documentation of an element, shown in help and tips.
    /// </summary>
    public interface IDocumentation
    {
    }
}
