namespace NationalInstruments.Core
{
    /// <summary>
    /// Collects commands with the visual factories that present them.
    /// </summary>
    public interface ICommandVisualFactoryContext
    {
    }
}
