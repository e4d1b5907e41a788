using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.VI.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Hierarchy Definition for Call Hierarchy Diagram.
    /// </summary>
    public class CallHierarchyDefinition : HierarchyDefinition
    {
        /// <summary>
        /// The XML element name.
        /// </summary>
        private const string ElementName = ModelDefinitionTypeLocalName;

        /// <summary>
        /// The local name for the model definition type.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "CallHierarchyDefinition";

        /// <summary>
        /// Gets the name of the XML element for this class.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, CallHierarchyViewerNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The model definition type keyword.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeLocalName, CallHierarchyViewerNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Type of the model element
        /// </summary>
        public override BindingKeyword ModelDefinitionType
        {
            // Returns the shared static keyword, so every instance reports the same type, matching
            // the factory attributes below.
            get { return ModelDefinitionTypeKeyword; }
        }

        /// <summary>
        /// Factory method for creating a CallHierarchyDefinition. Called by the Source Model infrastructure to create new CallHierarchyDefinition elements from xml.
        /// Each class that inherits from Element should define a factory method like this one. Invocations are made through reflection.
        /// </summary>
        /// <param name="elementCreateInfo">encapsulates the creation context</param>
        /// <returns>the new CallHierarchyDefinition</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeLocalName, CallHierarchyViewerNamespaceSchema.ParsableNamespaceName)]
        [XmlParserFactoryMethod(ModelDefinitionTypeLocalName, CallHierarchyViewerNamespaceSchema.ParsableNamespaceName)]
        public static CallHierarchyDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            // Create the Call Hierarchy Definition
			var callHierarchyDefinition = new CallHierarchyDefinition();
            // Init must run before AddComponent so the definition is set up before it receives its
            // diagram.
            callHierarchyDefinition.Init(elementCreateInfo);

            // Create the Call Hierarchy Diagram object and add it to CallHierarchyDefinition.
            var callHierarchyDiagram = CallHierarchyDiagram.CreateDiagram(ElementCreateInfo.ForNew);
            // The diagram is always created with ElementCreateInfo.ForNew, whatever
            // elementCreateInfo is, so each definition starts with a new call hierarchy diagram
            // even when it is created from XML.
            callHierarchyDefinition.AddComponent(callHierarchyDiagram);

            // The definition returned always holds exactly one diagram added here.
            return callHierarchyDefinition;
        }
    }
}
