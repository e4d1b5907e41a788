using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.VI.SystemModel
{
    /// <summary>
    /// Determines whether an <see cref="Envoy"/> should be considered a VI.
    /// </summary>
    [ExportKind(typeof(VIKind))]
    public class VIKind : SoftwareKind
    {
        /// <summary>
        /// The name under which this <see cref="Kind"/> is registered.
        /// </summary>
        public static readonly KindName Name = KindName.Get(VICatalogItem.Name.LocalName, VISystemModelNamespaceSchema.ParsableNamespaceName);
    }
}
