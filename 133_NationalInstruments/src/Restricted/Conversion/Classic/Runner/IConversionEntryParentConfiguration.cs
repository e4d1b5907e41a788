using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Conversion.Classic.Runner
{
    /// <summary>
    /// Provides parent-specific configuration and read-only state to child entries that are
    /// associated with resolvable names.
    /// </summary>
    internal interface IConversionEntryParentConfiguration
    {
        /// <summary>
        /// Gets the name identifier to be used when registering child name scopes.
        /// </summary>
        /// <remarks>This property allows customization of how child name scopes are identified.
        /// This indentifier will be used to disambiguate or to built a retargetable path.</remarks>
        /// <param name="childEntryBuilder">The conversion entry builder representing the child name scope. Cannot be null.</param>
        /// <returns>An instance of <see cref="NameScopeIdentifier"/> that uniquely identifies the child name scope, or null if
        /// no identifier is specified.</returns>
        NameScopeIdentifier GetChildEntryNameScopeIdentifier(ConversionEntryBuilder childEntryBuilder);
    }

    /// <summary>
    /// The values are explicit: None is 0, so an unset category reads as None. The other two
    /// members keep 1 and 2 even if members are reordered.
    /// </summary>
    internal enum LabVIEWFileCategory
    {
        None = 0,
        AlrirenLib = 1,
        VILib = 2
    }
}
