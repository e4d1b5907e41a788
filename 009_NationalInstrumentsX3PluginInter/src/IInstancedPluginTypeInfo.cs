/*
 * Identifies a plugin type by a string ID and classifies it with the PluginType enumeration; the
 * SuppressMessage attributes only silence code-analysis rules and change no runtime behaviour.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.PluginInterfaces
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
    public interface IInstancedPluginTypeInfo
    {
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        string UniqueID { get; }
        /// <summary>
        /// The property has the same name as its enum type, which C# permits.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
        PluginType PluginType { get; }
    }
}
