namespace NationalInstruments.Composition
{
    /// <summary>
    /// Makes exports from files found at run time.
    /// </summary>
    public interface IDynamicComposition
    {
    }
}
