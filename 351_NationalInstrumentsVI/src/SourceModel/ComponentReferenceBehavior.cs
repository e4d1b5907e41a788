/*
 * Defines a literal behavior element that the XML parser creates through Create. Its Facade names
 * "ComponentReferenceLiteral", which ties the behavior to the matching literal element.
 */
namespace NationalInstruments.VI.SourceModel
{
    
    public sealed class ComponentReferenceBehavior : NationalInstruments.MocCommon.SourceModel.LiteralBehavior
    {
        
        private const string ElementName = "ComponentReferenceBehavior";
        /// <summary>
        /// This is internal so other code in the assembly can use the same facade string. Facade
        /// returns it for every instance.
        /// </summary>
        internal const string ComponentReferenceLiteralFacade = "ComponentReferenceLiteral";
        
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("ComponentReferenceBehavior", "http://www.ni.com/LabVIEW.VI")]
        public static ComponentReferenceBehavior Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            ComponentReferenceBehavior result = new ComponentReferenceBehavior();
            result.Initialize(elementCreateInfo);
            return result;
        }
        
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                // The name is written inline and must stay equal to ElementName and to the parser
                // attribute, so that a written element can be read back by the same factory.
                return System.Xml.Linq.XName.Get("ComponentReferenceBehavior", "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        public override string Facade
        {
            get
            {
                return NationalInstruments.VI.SourceModel.ComponentReferenceBehavior.ComponentReferenceLiteralFacade;
            }
        }
    }
}
