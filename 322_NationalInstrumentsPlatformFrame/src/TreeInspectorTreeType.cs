/*
 * Lists two tree kinds, Visual and Model, which TreeItem also compares against as plain category
 * strings.
 */
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.PlatformFramework.Diagnostics
{
    /// <summary>
    /// Tree Inspector Tree Typing
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", 
        "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal enum TreeInspectorTreeType
    {
        Visual,
        Model
    }
}
