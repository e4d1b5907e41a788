/*
 * A literal behavior whose Facade reports "ClassSpecifier" and that enforces a minimum size of 55
 * by 20. The XML parser factory method constructs it through the protected constructor, then calls
 * Init with the create info. It is registered under the same element name and namespace that
 * XmlElementName returns.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    public class ClassSpecifierBehavior : LiteralBehavior, IClassSpecifierBehavior
    {
        private const string ElementName = "ClassSpecifierBehavior";

        public override XName XmlElementName { get { return XName.Get(ElementName, XmlConstants.VINamespace); } }

        [XmlParserFactoryMethod(ElementName, XmlConstants.VINamespace)]
        public new static ClassSpecifierBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var classSpecifierBehavior = new ClassSpecifierBehavior();
            classSpecifierBehavior.Init(elementCreateInfo);
            return classSpecifierBehavior;
        }
        protected ClassSpecifierBehavior()
        {
        }

        override public string Facade { get { return "ClassSpecifier"; } }
        
        public override SMSize MinimumSize { get { return new SMSize(55, 20); } }
        
    }
}
