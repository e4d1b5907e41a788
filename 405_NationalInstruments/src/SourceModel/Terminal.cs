namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A terminal of an element: its direction and data type.
    /// </summary>
    public abstract class Terminal : Content
    {
    }
}
