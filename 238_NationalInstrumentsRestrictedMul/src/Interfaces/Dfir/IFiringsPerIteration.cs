namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// The number of firings of a node per iteration, per parameter configuration.
    /// </summary>
    public interface IFiringsPerIteration : IParameterizedAttributeValue<uint>
    {
    }
}
