using System;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Class representing an element which is not a group and which does not have a parent.
    /// </summary>
    internal class LeafContent : SystemDiagramStructure, ILayoutableFactory
    {
        /// <summary>
        /// The element name is shared by the parser attribute and XmlElementName, so both stay in
        /// step.
        /// </summary>
        private const string ElementName = "LeafContent";

        /// <summary>
        /// Initializes a new instance of the LeafContent class.
        /// </summary>
        /// <param name="name">name for the node</param>
        /// <param name="iconPath">icon <see cref="Uri"/> for the node</param>
        public LeafContent(string name, Uri iconPath)
        {
            Name = name;
            IconPath = iconPath;
        }

        /// <summary>
        /// Initializes a new instance of the LeafContent class.
        /// </summary>
        /// <param name="name">name for the node</param>
        public LeafContent(string name)
            : this(name, ResourceHelpers.MakeResourceUri(typeof(SystemDiagramSourceModelImages), SystemDiagramSourceModelImages.UnknownModule))
        {
        }

        /// <summary>
        /// Initializes a new instance of the LeafContent class for the parser factory method.
        /// </summary>
        protected LeafContent()
        {
        }

        /// <summary>
        /// Name for the leaf content.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Name of the resource containing the icon representing the node
        /// </summary>
        public Uri IconPath { get; }

        /// <summary>
        /// Minimum size for the leaf content.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                // A fixed 90 by 25 size is reported no matter what the name or icon is.
                return new SMSize(90, 25);
            }
        }

        /// <summary>
        /// Returns a newly created <see cref="ILayoutable"/> for the given <paramref name="policy"/>
        /// </summary>
        /// <param name="policy"></param>
        public ILayoutable Create(LayoutPolicy policy)
        {
            return new LeafContentLayouter(this, policy);
        }

        #region Persistence

        /// <summary>
        /// Gets the XmlParserFactoryMethod for the LeafContent
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/SystemDesigner/SystemDiagram")]
        public static LeafContent Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsing yields an empty leaf because these elements are never written, as
            // DoNotGenerateThisElement shows.
            return new LeafContent();
        }

        /// <summary>
        /// Gets the xml element name for the LeafContent
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.vendor.example/SystemDesigner/SystemDiagram"); } }

        /// <summary>
        /// Indicates whether the LeafContent needs to be saved
        /// </summary>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options) { return true; }

        #endregion
    }
}
