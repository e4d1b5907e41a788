namespace NationalInstruments.Composition
{
    /// <summary>
    /// Decides which catalogs and exports take part in a composition.
    /// </summary>
    public interface ICompositionFilter
    {
    }
}
