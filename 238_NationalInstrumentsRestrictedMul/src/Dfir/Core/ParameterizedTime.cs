using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// ParameterizedTime class handles values of attributes, Execution Time and Initiation Interval, that depend on one parameter.
    /// </summary>
    public class ParameterizedTime : IExecutionTime, IInitiationInterval
    {
        #region Private Variables

        /// <summary>
        /// Number of parameter configurations
        /// </summary>
        private readonly int _parameterDomainSize;

        /// <summary>
        /// Dictionary that holds attribute value for each configuration.
        /// The dictionary key is the configuration index.
        /// </summary>
        private readonly Dictionary<int, int> _attributeValues = new Dictionary<int, int>();

        #endregion

        /// <summary>
        /// Constructor for single parameter dependent attributes
        /// </summary>
        /// <param name="allParameterConfigurations">List of parameter configurations,
        /// set of parameter ID and corresponding values for the configurations</param>
        /// <param name="tokenCount">TokenCount</param>
        /// <param name="operation">Operation to be performed on each parameter configuration</param>
        public ParameterizedTime(IDictionary<int, IDictionary<ContentId, int>> allParameterConfigurations,
            ITokenCount tokenCount, Func<int, int> operation)
        {
            // The domain size is the number of configurations. Configuration indexes are assumed
            // to run from 0 to that count minus 1.
            _parameterDomainSize = allParameterConfigurations.Count();

            // This overload walks indexes 0 to n - 1 rather than the dictionary keys, so the keys
            // must be exactly that range.
            for (int i = 0; i < _parameterDomainSize; i++)
            {
                // The token count is cast to int and coerced as a stream length before the
                // operation runs. For example, a count of 4 with i => 2*i + 1 stores 9.
                _attributeValues[i] = operation(((int)tokenCount.ForConfigurationIndex(i)).CoerceStreamLength());
            }
        }

        /// <summary>
        /// Constructor for multiple parameter dependent attributes
        /// </summary>
        /// <param name="allParameterConfigurations">List of parameter configurations,
        /// set of parameter ID and corresponding values for the configurations</param>
        /// <param name="tokenCounts">List of TokenCounts, one for each parameter,</param>
        /// <param name="operation">Operation to be performed on each parameter configuration,</param>
        public ParameterizedTime(IDictionary<int, IDictionary<ContentId, int>> allParameterConfigurations,
            IList<ITokenCount> tokenCounts, Func<IList<int>, int> operation)
        {
            // The range check in ForConfigurationIndex compares against this count, so the keys
            // are expected to be 0 to Count - 1.
            _parameterDomainSize = allParameterConfigurations.Count();

            foreach (int index in allParameterConfigurations.Keys)
            {
                // The operation gets one coerced length per token count, in the order of
                // tokenCounts, all read at the same configuration index.
                _attributeValues[index] = operation(
                    tokenCounts.Select(
                        tokenCount => ((int)tokenCount.ForConfigurationIndex(index)).CoerceStreamLength()).ToList());
            }
        }

        /// <summary>
        /// Gives attribute value for a scecified configuration index
        /// </summary>
        /// <param name="configurationIndex">Index of parameter configuration</param>
        /// <returns>Attribute value</returns>
        public int ForConfigurationIndex(int configurationIndex)
        {
            // Indexes are checked against the number of stored entries. Outside that range the
            // call throws instead of failing in the dictionary lookup.
            if (configurationIndex < 0 || configurationIndex >= _attributeValues.Count)
            {
                throw new InvalidOperationException("Requesting a attribute value for an invalid configuration");
            }

            return _attributeValues[configurationIndex];
        }

        /// <summary>
        /// Gets the single attribute value of a non-parameterized actor <see cref="DSPDHelpers.GetParameterSingleValue{T}"/>
        /// </summary>
        /// <returns>Attribute value</returns>
        public int SingleValue => DSPDHelpers.GetParameterSingleValue(this);

        /// <summary>
        /// Gets the maximum attribute value for a parameterized actor <see cref="Enumerable.Max{T}(IEnumerable{T})"/>
        /// </summary>
        /// <returns>Attribute value</returns>
        public int MaximumValue => _attributeValues.Max(pair => pair.Value);

        /// <summary>
        /// Gets flag that determines whether attribute value is parameterized.
        /// </summary>
        public bool IsParameterized => true;

        /// <summary>
        /// Gets number of parameter configurations
        /// </summary>
        public int ParameterDomainSize => _parameterDomainSize;
    }
}
