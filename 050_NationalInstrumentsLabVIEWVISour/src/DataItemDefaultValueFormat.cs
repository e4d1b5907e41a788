using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Describes the format in which the default value of a data item is stored
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal enum DataItemDefaultValueFormat
    {
        /// <summary>
        /// Inline
        /// </summary>
        Inline = 0,

        /// <summary>
        /// NestedXaml
        /// </summary>
        NestedXaml = 1,
    }
}
