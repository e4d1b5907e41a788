using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// Per-configuration AccessPattern values, read through ForConfigurationIndex or SingleValue.
    /// </summary>
    public interface IAccessPatternAttributeValue : IParameterizedAttributeValue<AccessPattern>
    {
        /// <summary>
        /// Constructs a new AccessPatternAttribute with the at most a given from suffix and prefix length
        /// </summary>
        IAccessPatternAttributeValue Extend(int prefix, int suffix);
    }
}
