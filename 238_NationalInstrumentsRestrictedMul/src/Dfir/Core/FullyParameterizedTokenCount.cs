using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Fully paramterized Token Count. Token Count is the number of tokens transferred across a wire
    /// in each invocation of its source actor's fire method. It extends FullyParameterizedAttributeValue{T} for
    /// dealing with paramterized Token Count values for static nodes.
    /// </summary>
    public class FullyParameterizedTokenCount : FullyParameterizedAttributeValue<uint>, ITokenCount
    {
        /// <summary>
        /// Constructor that accepts a parameter domain size.
        /// </summary>
        /// <param name="parameterDomainSize">Number of parameter configurations.</param>
        public FullyParameterizedTokenCount(int parameterDomainSize)
            : base(parameterDomainSize, (uint)StaticTokenCount.DefaultValue)
        {
        }
    }
}
