using System;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Services
{
    /// <summary>
    /// Creates method types relevant to method call services that call dsp methods.
    /// </summary>
    public static class DspSignatureCacheMethodType
    {
        /// <summary>
        /// Name of the attribute added to the ValriTor by this utility class.
        /// </summary>
        public const string AttributeName = "NationalInstruments.Restricted.MultirateDiagram.Services.DspSignatureCacheMethodType";

        #region Persistence helpers

        /// <summary>
        /// Augments a method type with dsp details.
        /// See <see cref="DspSignatureCacheMethodType"/>
        /// </summary>
        /// <param name="methodType">ValriTor to augment</param>
        /// <param name="dspMethodFields">the key size-related params for a hardware call</param>
        /// <returns>augmented method type</returns>
        public static ValriTor CreateDspSignatureCacheMethodType(ValriTor methodType, DspMethodFields dspMethodFields)
        {
            // The static flag is set on the function type before it is wrapped; the attribute goes
            // on the wrapping attributed type, where GetAttributeValue reads it.
            var functionTypeBuilder = methodType.DefineFunctionFromExisting();
            functionTypeBuilder.IsStatic = true;
            methodType = functionTypeBuilder.CreateType();
            var methodTypeBuilder = methodType.DefineAttributed();
            // Every getter below casts this value back with "as", so it must stay a
            // DspMethodFields instance.
            methodTypeBuilder.AddAttribute(AttributeName, dspMethodFields, persisted: false);
            return methodTypeBuilder.CreateType();
        }

        /// <summary>
        /// Get a the token count for a port from a method type
        /// </summary>
        public static uint GetPortTokenCount(this ValriTor method, string portName, IDictionary<ContentId, int> parameterValues)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            var tokenCounts = dspFields.PortTokenCounts;

            // Unknown port names throw here, whereas the two-argument overload returns null.
            if(!tokenCounts.ContainsKey(portName))
            {
                throw new InvalidOperationException("Asking for an invalid port on the signature");
            }
            
            // The count is taken for the configuration whose parameter values match; see
            // GetConfigurationIndexForParameterValues.
            return tokenCounts[portName].ForConfigurationIndex(GetConfigurationIndexForParameterValues(method, parameterValues));
        }

        /// <summary>
        /// Get a port identifier for a port from a method type
        /// </summary>
        public static ContentId GetPortIdentifier(this ValriTor method, string portName)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            var portIdentifiers = dspFields.PortIdentifiers;

            if (!portIdentifiers.ContainsKey(portName))
            {
                throw new InvalidOperationException("Asking for an invalid port on the signature");
            }

            return portIdentifiers[portName];
        }

        /// <summary>
        /// Given a signature and map of input values, returns the 
        /// corresponding index to the configuration of the signature.
        /// </summary>
        /// <param name="method">A signature</param>
        /// <param name="desiredParameterValues">The parameter values for 
        ///     which to get back the configuration index.</param>
        /// <returns>The index into the signature's DspMethodFields indicating which configuration it matches to.</returns>
        /// <exception cref="InvalidOperationException">If the desired values don't match any of the configurations</exception>
        private static int GetConfigurationIndexForParameterValues(ValriTor method, IDictionary<ContentId, int> desiredParameterValues)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;

            // The first matching configuration wins: each desired value must equal that
            // configuration's value for the same id. Example: {A:2} matches configuration 1
            // holding {A:2, B:4}, even if configuration 3 also holds A:2. An empty map matches the
            // first configuration. A desired id absent from a configuration makes the indexer
            // throw KeyNotFoundException.
            foreach (KeyValuePair<int, IDictionary<ContentId, int>> testCase in dspFields.AllParameterConfigurations)
            {
                var testingParameterValues = testCase.Value;
                if (desiredParameterValues.All((pair) => { return testingParameterValues[pair.Key] == pair.Value; }))
                {
                    return testCase.Key;
                }
            }
            // Reached when no configuration holds all of the desired values, including when there
            // are no configurations.
            throw new InvalidOperationException("Did not find a matching configuration");
        }

        /// <summary>
        /// Gets the design clock frequency given the dsplang method type
        /// </summary>
        public static ulong GetDesignClockFrequencyHertz(ValriTor method)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            return dspFields.DesignClockFrequency;
        }

        /// <summary>
        /// Gets the diagram execution time given the dsplang method type
        /// </summary>
        public static IExecutionTime GetExecutionTime(this ValriTor method)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            return dspFields.ExecutionTime;
        }

        /// <summary>
        /// Gets the diagram initiation interval given the dsplang method type
        /// </summary>
        public static IInitiationInterval GetInitiationInterval(this ValriTor method)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            return dspFields.InitiationInterval;
        }

        /// <summary>
        /// Gets the diagram execution time given the configuration index
        /// and parameter values
        /// </summary>
        public static int GetExecutionTime(this ValriTor method, IDictionary<ContentId, int> parameterValues)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            // Uses the same configuration matching as the token-count overload.
            return dspFields.ExecutionTime.ForConfigurationIndex(GetConfigurationIndexForParameterValues(method, parameterValues));
        }

        /// <summary>
        /// Gets the diagram initiation interval given the configuration index
        /// and parameter values
        /// </summary>
        public static int GetInitiationInterval(this ValriTor method, IDictionary<ContentId, int> parameterValues)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            // Uses the same configuration matching as the token-count overload.
            return dspFields.InitiationInterval.ForConfigurationIndex(GetConfigurationIndexForParameterValues(method, parameterValues));
        }

        /// <summary>
        /// Unless specified otherwise, returns all port names on the signature.
        /// </summary>
        public static IEnumerable<String> GetPortNames(ValriTor method)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            return dspFields.PortNames;
        }

        /// <summary>
        /// Returns the token count for a port on the signature, or null if the port does not exist.
        /// </summary>
        public static ITokenCount GetPortTokenCount(this ValriTor method, string portName)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            var tokenCounts = dspFields.PortTokenCounts;

            // Unknown names give null here, whereas the three-argument overload throws.
            if (tokenCounts.ContainsKey(portName))
            {
                return tokenCounts[portName];
            }

            return null;
        }

        /// <summary>
        /// Check if the input port is configured to be a parameter port 
        /// </summary>
        /// <returns> true if specified port is a parameter port</returns>
        public static bool IsParameterPort(this ValriTor method, string portName)
        {
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            var pdvs = dspFields.ParameterPortDomainValues;
            // A port is a parameter port exactly when it has an entry in the domain-value map.
            return pdvs.ContainsKey(portName);
        }

        /// <summary>
        /// Returns the domain values of a specified input port if it is configured as a parameter port,
        /// an empty sequence if it is not configured as a parameter port or does not exist.
        /// </summary>
        public static IEnumerable<int> GetParameterPortDomainValues(ValriTor method, string portName)
        {
            if (!IsParameterPort(method, portName))
            {
                // Unknown ports and non-parameter ports both give an empty sequence.
                return System.Linq.Enumerable.Empty<int>();
            }
            var dspFields = method.GetAttributeValue(AttributeName).Value as DspMethodFields;
            return dspFields.ParameterPortDomainValues[portName];
        }
        #endregion
    }
}
