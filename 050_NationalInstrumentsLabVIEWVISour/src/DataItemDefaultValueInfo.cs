using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Helper class for handling merging.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal sealed class DataItemDefaultValueInfo
    {
        /// <summary>
        /// Gets or sets the format of the value.
        /// </summary>
        /// <value>The format.</value>
        public DataItemDefaultValueFormat Format { get; set; }

        /// <summary>
        /// Gets or sets the value string.
        /// </summary>
        /// <value>The value string.</value>
        public string ValueString { get; set; }
    }
}
