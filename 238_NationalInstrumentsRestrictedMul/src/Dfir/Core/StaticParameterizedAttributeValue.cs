using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// Implements <see cref="IParameterizedAttributeValue{T}"/> where parameterized attributes do not change those values for configurations.
    /// </summary>
    /// <typeparam name="T">Type of attribute</typeparam>
    public class StaticParameterizedAttributeValue<T> : IParameterizedAttributeValue<T>
    {
        #region Private Variables

        /// <summary>
        /// Generic attribute value to be used across all configurations.
        /// </summary>
        /// <remarks>It cannot be static, each instance can be used in part of all dfir diagrams.
        /// Since, static members are shared with each instance, sharing this across multiple
        /// dfir diagrams might cause issues.</remarks>
        private readonly T _attributeValue;
        #endregion

        /// <summary>
        /// Constructor that sets the attribut value
        /// </summary>
        /// <param name="attributeValue">Generic attribute value</param>
        protected StaticParameterizedAttributeValue(T attributeValue)
        {
            // One value serves every configuration, which is why ParameterDomainSize is always 1.
            _attributeValue = attributeValue;
        }

        /// <summary>
        /// Gives the attribute value
        /// </summary>
        /// <param name="configurationIndex">Index of parameter configuration</param>
        /// <returns>Attribute value</returns>
        public T ForConfigurationIndex(int configurationIndex)
        {
            // The index is ignored, so any index, even a negative one or one past the domain size,
            // returns the same value without throwing. This differs from the parameterized
            // classes.
            return _attributeValue;
        }

        /// <summary>
        /// Gets the value of attribute
        /// </summary>
        /// <returns>Attribute value</returns>
        public T SingleValue => _attributeValue;

        /// <summary>
        /// Gets the maximum attribute value for a static actor 
        /// </summary>
        /// <returns>Generic attribute value</returns>
        public T MaximumValue => _attributeValue;

        /// <summary>
        /// Gets flag that determines whether attribute value is parameterized.
        /// </summary>
        public bool IsParameterized => false;

        /// <summary>
        /// Gets one parameter configration is always available.
        /// </summary>
        public int ParameterDomainSize => 1;
    }
}
