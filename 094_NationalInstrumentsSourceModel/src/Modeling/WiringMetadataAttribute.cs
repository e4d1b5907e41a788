using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Attribute for exporting wiring services to MEF composition container.
    /// </summary>
    [MetadataAttribute]
    [SuppressMessageAttribute("Microsoft.Performance", "CA1813:AvoidUnsealedAttributes", Justification = "TODO")]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class WiringMetadataAttribute : ExportAttribute
    {
        /// <inheritdoc />
        public WiringMetadataAttribute(string exportType, int componentOrder) : base(typeof(IWiringMetadata))
        {
            // MEF exposes these properties as export metadata, so consumers can choose an
            // implementation by ExportType.
            ExportType = exportType;
            // When several exports share an ExportType, consumers use this value to put them in
            // order.
            ComponentOrder = componentOrder;
        }

        /// <summary>
        /// Determines ordering when there are multiple exports of the same type
        /// </summary>
        public int ComponentOrder { get; private set; }

        /// <summary>
        /// Specifies the type the component supports
        /// </summary>
        public string ExportType { get; private set; }
    }
}
