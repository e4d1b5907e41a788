using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Common;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Represents a sum of one or more parameterized token count attributes.
    /// </summary>
    public class TokenCountSumOfParameters : ITokenCount
    {
        private readonly int _parameterDomainSize;
        private readonly Dictionary<int, uint> _attributeValues = new Dictionary<int, uint>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TokenCountSumOfParameters"/> class.
        /// </summary>
        /// <param name="allParameterConfigurations">All possible configurations. Used to get a count and to index into each list.</param>
        /// <param name="tokenCounts">Indexed parameter configs for each of the summed params.</param>
        public TokenCountSumOfParameters(IDictionary<int, IDictionary<NationalInstruments.Core.ContentId, int>> allParameterConfigurations, IList<ITokenCount> tokenCounts)
        {
            _parameterDomainSize = allParameterConfigurations.Count;

            // Each configuration holds the sum of every coerced token count. Example: counts 2 and
            // 3 in configuration 0 store 5.
            foreach (var parameterConfiguration in allParameterConfigurations.Keys)
            {
                _attributeValues[parameterConfiguration] = 0;
                // Sum all attribute values for this configuration into one.
                foreach (var attribute in tokenCounts)
                {
                    _attributeValues[parameterConfiguration] += ModelHelpers.CoerceStreamLength(attribute.ForConfigurationIndex(parameterConfiguration));
                }
            }
        }

        /// <inheritdoc />
        public uint ForConfigurationIndex(int configurationIndex)
        {
            // Valid indices run from 0 to count minus 1, which assumes configuration keys 0 to
            // n-1.
            if (configurationIndex < 0 || configurationIndex >= _attributeValues.Count)
            {
                throw new System.InvalidOperationException("Requesting a attribute value for an invalid configuration");
            }
            return _attributeValues[configurationIndex];
        }

        /// <inheritdoc />
        public uint SingleValue => DSPDHelpers.GetParameterSingleValue<uint>(this);

        /// <inheritdoc />
        public uint MaximumValue => _attributeValues.Max(pair => pair.Value);

        /// <inheritdoc />
        public bool IsParameterized => true;

        /// <inheritdoc />
        public int ParameterDomainSize => _parameterDomainSize;
    }
}
