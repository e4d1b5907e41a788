using System;
using System.Linq;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Utilities;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Implements <see cref="IParameterizedAttributeValue{T}"/> with generic properties set for each configuration.
    /// </summary>
    public class FullyParameterizedAttributeValue<T> : IParameterizedAttributeValue<T>
    {
        #region Private Variables

        /// <summary>
        /// Number of parameter configurations
        /// </summary>
        private readonly int _parameterDomainSize;

        /// <summary>
        /// Array of generic attribute values, one for each paramerter configuration.
        /// </summary>
        private readonly T[] _attributeValues;
        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="FullyParameterizedAttributeValue{T}"/> class.
        /// </summary>
        /// <param name="parameterDomainSize"> Number of parameter configurations</param>
        /// <param name="defaultValue">Default value for attribute</param>
        public FullyParameterizedAttributeValue(int parameterDomainSize, T defaultValue)
        {
            // The configuration count is kept apart from the array. With zero the array is empty,
            // so MaximumValue throws for value types. A negative count makes the array creation
            // throw.
            _parameterDomainSize = parameterDomainSize;
            _attributeValues = new T[parameterDomainSize];
            // Every slot starts at the default, so a configuration that is never set still returns
            // defaultValue.
            for (int i = 0; i < _parameterDomainSize; i++)
            {
                _attributeValues[i] = defaultValue;
            }
        }

        /// <summary>
        /// Sets generic attribute value for a scecified configuration index
        /// </summary>
        /// <param name="configurationIndex">Index of parameter configuration</param>
        /// <param name="attributeValue">Generic attribute value</param>
        public void SetAttributeValueForConfigurationIndex(int configurationIndex, T attributeValue)
        {
            // An index outside 0 to ParameterDomainSize - 1 is ignored without an exception, while
            // reads of the same index throw.
            if (configurationIndex >= 0 && configurationIndex < _parameterDomainSize)
            {
                _attributeValues[configurationIndex] = attributeValue;
            }
        }

        /// <summary>
        /// Gives generic attribute value for a scecified configuration index
        /// </summary>
        /// <param name="configurationIndex">Index of parameter configuration</param>
        /// <returns>Generic attribute value</returns>
        public T ForConfigurationIndex(int configurationIndex)
        {
            // Valid indexes run from 0 to ParameterDomainSize - 1. Anything else throws
            // InvalidOperationException rather than the array's own index exception.
            if (configurationIndex < 0 || configurationIndex >= _parameterDomainSize)
            {
                throw new InvalidOperationException("Requesting a attribute value for an invalid configuration");
            }

            return _attributeValues[configurationIndex];
        }

        /// <summary>
        /// Gets the single generic attribute value of a non-parameterized actor <see cref="DSPDHelpers.GetParameterSingleValue{T}"/>
        /// </summary>
        /// <returns>Generic attribute value</returns>
        public T SingleValue => DSPDHelpers.GetParameterSingleValue(this);

        /// <summary>
        /// Gets the maximum generic attribute value for a parameterized actor <see cref="Enumerable.Max{T}(IEnumerable{T})"/>
        /// </summary>
        /// <returns>Generic attribute value</returns>
        public T MaximumValue => _attributeValues.Max();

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
