using System;
using System.ComponentModel.Composition;

// Written new: the export of a wiring component (a wiring behavior's service factory, a routing algorithm) under the
// wiring metadata contract, with the kind of component it is and its order among the components of that kind (the
// metadata "ExportType" and "ComponentOrder" the generated MEF caches 130, 206, 255 and 342 record for it).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The contract wiring components are exported under with their wiring metadata.
    /// </summary>
    public interface IWiringMetadata
    {
    }

    /// <summary>
    /// Exports a wiring component with its kind and its order among the components of that kind.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class WiringMetadataAttribute : ExportAttribute
    {
        /// <summary>Initializes a new instance of the <see cref="WiringMetadataAttribute"/> class.</summary>
        /// <param name="exportType">The kind of wiring component (e.g. a routing algorithm of a diagram kind).</param>
        /// <param name="componentOrder">The order among the components of that kind.</param>
        public WiringMetadataAttribute(string exportType, int componentOrder)
            : base(typeof(IWiringMetadata))
        {
            ExportType = exportType;
            ComponentOrder = componentOrder;
        }

        /// <summary>Gets the kind of wiring component.</summary>
        public string ExportType { get; }

        /// <summary>Gets the order among the components of that kind.</summary>
        public int ComponentOrder { get; }
    }
}
