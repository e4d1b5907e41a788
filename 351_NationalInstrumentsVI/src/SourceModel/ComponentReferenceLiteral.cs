/*
 * Defines a literal element whose data type is set to VITypes.ComponentRefnum before Initialize
 * runs. Its documentation is looked up from resources under its element name.
 */
namespace NationalInstruments.VI.SourceModel
{
    
    public sealed class ComponentReferenceLiteral : NationalInstruments.MocCommon.SourceModel.Literal
    {
        
        private const string ElementName = "ComponentReferenceLiteral";
        
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("ComponentReferenceLiteral", "http://www.ni.com/LabVIEW.VI")]
        public static ComponentReferenceLiteral Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            // The data type is assigned in the object initializer, ahead of Initialize, so
            // initialization already sees the component reference type.
            ComponentReferenceLiteral result = new ComponentReferenceLiteral() {
                    DataType = NationalInstruments.VI.VITypes.ComponentRefnum};
            result.Initialize(elementCreateInfo);
            return result;
        }
        
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get("ComponentReferenceLiteral", "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        protected override NationalInstruments.SourceModel.IDocumentation CreateDocumentation()
        {
            // ElementName serves as the resource key, together with the host and this element.
            return NationalInstruments.SourceModel.ResourceBasedDocumentation.Retrieve(Host, this, ElementName);
        }
    }
}
