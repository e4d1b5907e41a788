namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// Values of parameterized attributes of a DFIR terminal.
    /// </summary>
    /// <typeparam name="T">Any object derived from <see cref="T"/>.</typeparam>
    public interface IParameterizedAttributeValue<out T>
    {
        /// <summary>
        /// Get the value of the attribute specific to the given parameter iteration.
        /// </summary>
        /// <param name="configurationIndex">The configuration index to get the attribute value for.</param>
        /// <returns></returns>
        T ForConfigurationIndex(int configurationIndex);

        /// <summary>
        /// Gets the single value when there is only one value regardless of whether it is parameterized or not.
        /// </summary>
        T SingleValue { get; }

        /// <summary>
        /// Gets the maximum value.
        /// </summary>
        T MaximumValue { get; }

        /// <summary>
        /// Indicates whether the values of the attribute are parameterized.
        /// </summary>
        bool IsParameterized { get; }

        /// <summary>
        /// Indicates the number of distinct configurations of this parameterized attribute.
        /// </summary>
        int ParameterDomainSize { get; }
    }
}
