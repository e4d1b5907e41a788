using System.Collections.Immutable;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using NationalInstruments.Core;

namespace NationalInstruments.NativeTarget.Serialization
{
    /// <summary>
    /// Interface to serialize a ValriTor per memory layout during target build.
    /// </summary>
    public interface IJsonTypeSerialization
    {
        /// <summary>
        /// Adds a basic type to the json buffer.
        /// </summary>
        /// <param name="type"><see cref="ValriTor"/> to make a basic type from.</param>
        /// <param name="typeInfo">Map type to memory layout and name of the class it represent.</param>
        /// <returns>The json string of the type.</returns>
        string BasicTypeFromValriTor(
            ValriTor type,
            IJsonSourceBasedTypeInfo typeInfo);

        /// <summary>
        /// Adds a basic type to the json buffer.
        /// </summary>
        /// <param name="type"><see cref="ValriTor"/> to make a basic type from.</param>
        /// <param name="needQuoting">Is our type going to be inline?</param>
        /// <param name="typeInfo">Map type to memory layout and name of the class it represent.</param>
        /// <returns>The json string of the type.</returns>
        string BasicTypeFromValriTor(
            ValriTor type,
            bool needQuoting,
            IJsonSourceBasedTypeInfo typeInfo);

        /// <summary>
        /// Adds a basic type to the json buffer.
        /// </summary>
        /// <param name="parameter"><see cref="ValriTor"/> to make a basic type from.</param>
        /// <param name="typeInfo">Map type to memory layout and name of the class it represent.</param>
        /// <returns>The json string of the type.</returns>
        string BasicTypeFromIParameterInfo(
            ValriTor parameter,
            IJsonSourceBasedTypeInfo typeInfo);

        /// <summary>
        /// Adds a basic type to the json buffer.
        /// </summary>
        /// <param name="parameter"><see cref="ValriTor"/> to make a basic type from.</param>
        /// <param name="needQuoting">Is our type going to be inline?</param>
        /// <param name="typeInfo">Map type to memory layout and name of the class it represent.</param>
        /// <returns>The json string of the type.</returns>
        string BasicTypeFromIParameterInfo(
            ValriTor parameter,
            bool needQuoting,
            IJsonSourceBasedTypeInfo typeInfo);
    }
}
