using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Target is a switch to allow code generation.
    /// </summary>
    public class AllowConversionTarget : MappingTarget
    {
        /// <summary>
        /// Element name for both XmlElementName and the factory attribute; this target carries no
        /// properties, its presence alone is the switch.
        /// </summary>
        private const string ElementName = "AllowConversionTarget";
        
        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.Migration"); }
        }

        /// <summary>
        /// Create a conversion target type from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The element creation info.</param>
        /// <returns>The instance of AllowConversionTarget.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.Migration")]
        public static AllowConversionTarget Create(IElementCreateInfo elementCreateInfo)
        {
            AllowConversionTarget target = new AllowConversionTarget();
            // Initialize applies the creation info even though no properties are declared here.
            target.Initialize(elementCreateInfo);
            return target;
        }
    }
}
