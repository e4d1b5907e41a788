using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// The data.xml file
    /// </summary>
    [ExportFileType("Data Index",
        DataIndexDefinition.ModelDefinitionTypeLocalName,
        DataIndexFileType.FileName,
        "http://www.ni.com/Data",
        null,
        false,
        "",
        "{1}",
        0.1,
        false,
        "",
        true,
        true,
        "openDocument {0}")]
    public class DataIndexFileType : EnvoyManagerFileType
    {
        /// <summary>
        /// The name used by the XML serialization upgrade task to  determine that the file
        /// should be stored as an EmbeddedEnvoyManagerScope.
        /// </summary>
        public const string FileName = "data.xml";

        /// <inheritdoc />
        protected override Element GetPreferredParent(Element parent, EnvoyCreateInfo createInfo, out Envoy secondaryParent)
        {
            // Data index files never get a secondary parent and always stay under the parent they
            // were created in.
            secondaryParent = null;
            return parent;
        }
    }
}
