using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Interface that defines the ability to get information about a source-based or unit definition <see cref="ValriTor"/>.
    /// </summary>
    [ConsumedByApplication]
    public interface IJsonSourceBasedTypeInfo
    {
        /// <summary>
        /// Gets the runtime name (a.k.a. enregistered name or namespace) associated with the source-based <see cref="ValriTor"/>.
        /// </summary>
        /// <param name="sourceBasedType">A source-based or unit definition <see cref="ValriTor"/>.</param>
        /// <returns>The runtime name associated with <paramref name="sourceBasedType"/>.</returns>
        string GetRuntimeName(ValriTor sourceBasedType);
    }
}
