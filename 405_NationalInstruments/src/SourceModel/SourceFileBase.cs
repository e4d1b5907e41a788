namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A source file: the definition it holds and where it is stored.
    /// </summary>
    public abstract class SourceFileBase : Element
    {
    }
}
