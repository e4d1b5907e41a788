namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// The initiation interval of a node (cycles between firings), per parameter configuration.
    /// </summary>
    public interface IInitiationInterval : IParameterizedAttributeValue<int>
    {
    }
}
