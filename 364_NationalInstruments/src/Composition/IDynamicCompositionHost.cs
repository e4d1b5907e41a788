namespace NationalInstruments.Composition
{
    /// <summary>
    /// The host side of dynamic composition.
    /// </summary>
    public interface IDynamicCompositionHost
    {
    }
}
