using System.Xml.Linq;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Defines a dependency on the base class of G-classes.
    /// </summary>
    public class CachedBaseTypeDependency : CachedTypeDefinitionDependency
    {
        /// <summary>
        /// The element name and the PanelCommon namespace are persisted identifiers; changing
        /// either breaks parsing of saved files.
        /// </summary>
        private const string ElementName = "CachedBaseTypeDependency";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/PanelCommon");

        /// <summary>
        /// Factory method that returns an instance of an CachedTypeDefinitionDependency.
        /// </summary>
        /// <param name="elementCreateInfo">describes what the instance of the CachedTypeDefinitionDependency should be.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/PanelCommon")]
        public static CachedTypeDefinitionDependency CreateCachedBaseTypeDependency(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so this factory is the way the parser creates
            // instances.
            var createModule = new CachedBaseTypeDependency();
            createModule.Init(elementCreateInfo);
            return createModule;
        }

        /// <inheritdoc/>
        protected CachedBaseTypeDependency()
        {
        }
    }
}
