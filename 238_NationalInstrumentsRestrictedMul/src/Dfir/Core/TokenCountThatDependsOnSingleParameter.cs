using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// TokenCountThatDependsOnSingleParameter class handles values of attribute Token Count that depend on one parameter.
    /// </summary>
    public class TokenCountThatDependsOnSingleParameter : ITokenCount
    {
        #region Private Variables

        /// <summary>
        /// Number of parameter configurations
        /// </summary>
        private readonly int _parameterDomainSize;

        /// <summary>
        /// Id of the terminal that is causing Token Count value to vary with parameter configurations
        /// </summary>
        private readonly ContentId _parameterId;

        /// <summary>
        /// Dictionary that holds Token Count value for each configuration.
        /// The dictionary key is the configuration index.
        /// </summary>
        private readonly Dictionary<int, uint> _tokenCountValues = new Dictionary<int, uint>();
        #endregion

        /// <summary>
        /// Constructor that accepts parameter ID and parameter configurations
        /// </summary>
        /// <param name="parameterId">Parameter ID</param>
        /// <param name="allParameterConfigurations">List of parameter configurations,
        /// set of parameter ID and corresponding values for the configurations.</param>
        public TokenCountThatDependsOnSingleParameter(ContentId parameterId, IDictionary<int, IDictionary<ContentId, int>> allParameterConfigurations)
        {
            // This id selects the one parameter whose value becomes the token count in each
            // configuration.
            _parameterId = parameterId;
            // The domain size is the number of configurations. Their keys are expected to be 0 to
            // Count - 1, which the range check depends on.
            _parameterDomainSize = allParameterConfigurations.Count();

            foreach (int index in allParameterConfigurations.Keys)
            {
                // Every configuration must hold a value for this parameter id, or the lookup fails
                // while the object is being built.
                int streamLength = allParameterConfigurations[index][_parameterId].CoerceStreamLength();
                // A negative coerced length is clamped to 0 before the uint cast, so -3 becomes 0
                // instead of wrapping to a huge count.
                _tokenCountValues[index] = (uint)Math.Max(streamLength, 0);
            }
        }

        /// <summary>
        /// Id of the parameter that influences the Token Count
        /// </summary>
        public ContentId ParameterId => _parameterId;

        /// <summary>
        /// Gives Token Count for a scecified configuration index
        /// </summary>
        /// <param name="configurationIndex">Index of parameter configuration</param>
        /// <returns>Token Count</returns>
        public uint ForConfigurationIndex(int configurationIndex)
        {
            // Indexes are checked against the number of stored counts. Outside 0 to Count - 1 the
            // call throws InvalidOperationException.
            if (configurationIndex < 0 || configurationIndex >= _tokenCountValues.Count)
            {
                throw new InvalidOperationException("Requesting a token count for an invalid configuration");
            }
            return _tokenCountValues[configurationIndex];
        }

        /// <summary>
        /// Gets the single token count value of a non-parameterized actor <see cref="DSPDHelpers.GetParameterSingleValue{T}"/>
        /// </summary>
        /// <returns>Token count value</returns>
        public uint SingleValue => DSPDHelpers.GetParameterSingleValue(this);

        /// <summary>
        /// Gets the maximum token count value for a parameterized actor <see cref="System.Linq.Enumerable.Max{T}(IEnumerable{T})"/>
        /// </summary>
        /// <returns>Token count value</returns>
        public uint MaximumValue => _tokenCountValues.Max(pair => pair.Value);

        /// <summary>
        /// Gets flag that determines whether token count value is parameterized.
        /// </summary>
        public bool IsParameterized => true;

        /// <summary>
        /// Gets number of configurations available for TokenCountThatDependsOnSingleParameter
        /// </summary>
        public int ParameterDomainSize => _parameterDomainSize;
    }
}
