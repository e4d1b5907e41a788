using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.TestPanel.Design
{
    /// <summary>
    /// Contains a string identifer for serializing the test panels with the model
    /// </summary>
    public static class TestPanelDocumentTypeName
    {
        /// <summary>
        /// ModelDefinitionType string identifier for serializing test panel
        /// </summary>
        public const string ModelDefinitionType = "TestPanelDocument";
    }
}
