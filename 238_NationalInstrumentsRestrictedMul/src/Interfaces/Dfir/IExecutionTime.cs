namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// The execution time of a node, in clock cycles, per parameter configuration.
    /// </summary>
    public interface IExecutionTime : IParameterizedAttributeValue<int>
    {
    }
}
