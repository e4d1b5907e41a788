using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.VI.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Hierarchy Definition for Class Hierarchy Diagram.
    /// </summary>
    public class ClassHierarchyDefinition : HierarchyDefinition
    {
        /// <summary>
        /// The XML element name.
        /// </summary>
        private const string ElementName = ModelDefinitionTypeLocalName;

        /// <summary>
        /// The local name for the model definition type.
        /// </summary>
        public const string ModelDefinitionTypeLocalName = "ClassHierarchyDefinition";

        /// <summary>
        /// Gets the name of the XML element for this class.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/ClassHierarchyViewer");

        /// <summary>
        /// The model definition type keyword.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ModelDefinitionTypeLocalName, "http://www.ni.com/ClassHierarchyViewer");

        /// <summary>
        /// Type of the model element
        /// </summary>
        public override BindingKeyword ModelDefinitionType
        {
            // Returns the shared static keyword, matching the namespace literal used in the
            // factory attributes.
            get { return ModelDefinitionTypeKeyword; }
        }

        /// <summary>
        /// Factory method for creating a ClassHierarchyDefinition. Called by the Source Model infrastructure to create new ClassHierarchyDefinition elements from xml.
        /// Each class that inherits from Element should define a factory method like this one. Invocations are made through reflection.
        /// </summary>
        /// <param name="elementCreateInfo">encapsulates the creation context</param>
        /// <returns>the new ClassHierarchyDefinition</returns>
        [ExportDefinitionFactory(ModelDefinitionTypeLocalName, "http://www.ni.com/ClassHierarchyViewer")]
        [XmlParserFactoryMethod(ModelDefinitionTypeLocalName, "http://www.ni.com/ClassHierarchyViewer")]
        public static ClassHierarchyDefinition Create(IElementCreateInfo elementCreateInfo)
        {
            // Create the Class Hierarchy Definition
			var classHierarchyDefinition = new ClassHierarchyDefinition();
            // Init runs before AddComponent so the definition is set up before it receives its
            // diagram.
            classHierarchyDefinition.Init(elementCreateInfo);

            // Create the Class Hierarchy Diagram object and add it to ClassHierarchyDefinition.
            var classHierarchyDiagram = ClassHierarchyDiagram.CreateDiagram(ElementCreateInfo.ForNew);
            // The diagram is always created with ElementCreateInfo.ForNew, whatever
            // elementCreateInfo is, so each definition starts with a new class hierarchy diagram
            // even when it is created from XML.
            classHierarchyDefinition.AddComponent(classHierarchyDiagram);

            // The definition returned always holds exactly one diagram added here.
            return classHierarchyDefinition;
        }
    }
}
