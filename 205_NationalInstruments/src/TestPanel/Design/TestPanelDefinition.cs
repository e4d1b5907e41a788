using NationalInstruments.SourceModel;

namespace NationalInstruments.TestPanel.Design
{
    // Written new (declared in no part): the definition of the envoy a test panel document is opened for
    // (TestPanelHelper's grouping envoy, of the model definition type TestPanelDocumentTypeName names), which the
    // document's editor shows.

    /// <summary>
    /// The definition of a test panel document.
    /// </summary>
    [ModelDefinitionType(TestPanelDocumentTypeName.ModelDefinitionType)]
    public class TestPanelDefinition : Definition
    {
        /// <summary>Creates a test panel definition (the factory of its model definition type).</summary>
        /// <param name="elementCreateInfo">How it is created.</param>
        /// <returns>The definition.</returns>
        [ExportDefinitionFactory(TestPanelDocumentTypeName.ModelDefinitionType)]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            var definition = new TestPanelDefinition();
            definition.Initialize(elementCreateInfo);
            return definition;
        }
    }
}
