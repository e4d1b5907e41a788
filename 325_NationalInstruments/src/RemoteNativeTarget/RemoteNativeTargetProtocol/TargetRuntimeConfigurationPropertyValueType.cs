using System;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Specifies the value type of a <see cref="TargetRuntimeConfigurationProperty"/>.
    /// </summary>
    public enum TargetRuntimeConfigurationPropertyValueType
    {
        /// <summary>
        /// The property has no values at a given point in time.
        /// </summary>
        Void = 0,
        /// <summary>
        /// The property is an integer.
        /// </summary>
        Integer = 1,
        /// <summary>
        /// The property is a boolean.
        /// </summary>
        Boolean = 2,
        /// <summary>
        /// The property is a string.
        /// </summary>
        String = 3,
        /// <summary>
        /// The property is an array of strings.
        /// </summary>
        StringArray = 4,
        /// <summary>
        /// The property is a filesystem path.
        /// </summary>
        Path = 5,
    }
}
