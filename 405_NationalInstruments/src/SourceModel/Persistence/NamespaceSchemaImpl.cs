using Foundation;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Defines a mixin type which contains per-namespace schema version information. Used to decorate all of the Namespace exports
    /// with the schema version for lookup when that schema was defined.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    public class NamespaceSchemaImpl : MetadataViewBase, INamespaceSchemaInfo
    {
        /// <inheritdoc/>
        public NamespaceSchemaImpl(System.Collections.Generic.IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <inheritdoc/>
        public string NamespaceName
        {
            // Populated from the export metadata passed to the constructor; the setter lets the
            // metadata view fill or override the namespace name.
            get;
            set;
        }

        /// <inheritdoc/>
        public string SchemaVersion
        {
            // Version string recorded for the namespace when its schema was defined, read back
            // when looking up which schema applies.
            get;
            set;
        }
    }
}
