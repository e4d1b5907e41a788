/*
 * Names two model-tree statistics, numbered 0 and 1 in declaration order.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
    /// <summary>
    /// Enum for Model Statistics
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
        "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal enum ModelStats
    {
        /// <summary>
        /// The attribute only silences the Pascal-case naming rule so this underscored name can
        /// stay.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        Tree_Size,

        Children
    }
}
