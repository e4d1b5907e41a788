namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// The token count of a terminal (tokens produced or consumed per firing), per parameter configuration.
    /// </summary>
    public interface ITokenCount : IParameterizedAttributeValue<uint>
    {
    }
}
