/*
 * Describes a plugin type whose Create returns an untyped object, which callers cast before using
 * specific members, plus a display name.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.PluginInterfaces
{
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugin", Justification = "TODO")]
    public interface IInstancedPluginType
    {
        object Create();
        string UserVisibleName { get; }
    }
}
