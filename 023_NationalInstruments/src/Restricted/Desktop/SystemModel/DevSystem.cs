using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Desktop.SystemModel
{
    /// <summary>
    /// Model definition that represents the fixed-shape PC system
    /// </summary>
    internal sealed class DevSystem : Definition
    {
        #region Constructors

        /// <summary>
        /// The constructor is private, so instances come only from Create, which the parser and the
        /// definition factory call through the export attributes.
        /// </summary>
        private DevSystem()
        {
        }

        #endregion

        #region Exports

        /// <summary>
        /// Creates and initializes an instance of this type using the given factory information.
        /// </summary>
        /// <remarks>
        /// <para>This method is used by the XmlPersistenceService to instatiate an instance of this definition during parsing</para>
        /// </remarks>
        /// <param name="elementCreateInfo">The IElementCreateInfo used to created the Element instance.</param>
        /// <returns>Target Definition.</returns>
        [ExportDefinitionFactory(ElementName, "http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
        [StaticBindingKeywords(ElementName, "http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
        [StaticBindingKeywords(NationalInstruments.MocCommon.SourceModel.MocCommonConstants.DefaultCompiledTarget, NationalInstruments.MocCommon.SourceModel.MocCommonConstants.MocCommonNamespace)]
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
        public static Element Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Initialize are kept separate, so the object exists before the
            // create info is applied to it.
            var target = new DevSystem();
            target.Initialize(elementCreateInfo);
            return target;
        }

        #endregion

        #region Publics

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // The element name and namespace here must match those in the export and parser
            // attributes on Create. A mismatch would stop saved elements from mapping back to this
            // type.
            get { return XName.Get(ElementName, "http://www.ni.com/SystemDesigner/Desktop/SystemModel"); }
        }

        #endregion

        #region Internals

        /// <summary>
        /// DevSystem definition type keyword.
        /// </summary>
        public static readonly BindingKeyword ModelDefinitionTypeKeyword = new BindingKeyword(ElementName, "http://www.ni.com/SystemDesigner/Desktop/SystemModel");

        /// <inheritdoc/>
        public override BindingKeyword ModelDefinitionType
        {
            // The same keyword instance is returned on every call. Its local name is also used by
            // the catalog item, the target service binding and the envoy scope name.
            get { return ModelDefinitionTypeKeyword; }
        }

        #endregion

        #region Element Registration

        /// <summary>
        /// The type's definition name
        /// </summary>
        private const string ElementName = "DevSystem";

        /// <summary>
        /// The type's definition type local name
        /// </summary>
        public const string ModelDefinitionTypeLocalName = ElementName;
        #endregion
    }
}
