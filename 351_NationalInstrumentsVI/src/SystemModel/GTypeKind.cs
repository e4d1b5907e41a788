using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.VI.SystemModel
{
    /// <summary>
    /// Determines whether an <see cref="Envoy"/> should be considered a GType.
    /// </summary>
    [ExportKind(typeof(GTypeKind))]
    public class GTypeKind : SoftwareKind
    {
        /// <summary>
        /// The name under which this <see cref="Kind"/> is registered.
        /// </summary>
        public static readonly KindName Name = KindName.Get(GTypeCatalogItem.Name.LocalName, VISystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
