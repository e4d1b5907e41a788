/*
 * Registers the test panel document and file type with the shell under the .testpanel extension,
 * marked not user-creatable. Each document is created through the composition host, and the envoy
 * passed in is not used.
 */
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Document type for test panel documents.
    /// </summary>
    [ExportDocumentAndFileType("Test Panel", TestPanelDocumentTypeName.ModelDefinitionType, "Test Panel", ".testpanel", bundleDefaultPriority: 0.1, isUserCreatable: false)]
    public class TestPanelDocumentType : SourceFileDocumentType
    {
        /// <inheritdoc />
        public override Document CreateDocument(Envoy envoy)
        {
            return Host.CreateInstance<TestPanelDocument>();
        }
    }
}
