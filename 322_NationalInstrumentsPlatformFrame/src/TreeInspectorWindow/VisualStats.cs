/*
 * ComputeStatsHelper casts these members to int to index the stats list that
 * VisualTreeElementViewModel.ComputeStats builds, so their order must match that list: tree size,
 * non-collapsed size, panels, controls, shapes.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PlatformFramework.Diagnostics.TreeInspectorWindow
{
    /// <summary>
    /// Enum of all visual statistics
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
        "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal enum VisualStats
    {
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        Tree_Size,

        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
            "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        Noncollapsed_Tree_size,

        Panels,
        Controls,
        Shapes
    }
}
