/*
 * Defines the class specifier as a literal behavior element. The XML factory registered for
 * ClassSpecifierBehavior in the VI namespace constructs and initializes it, and it writes itself
 * back under the same name. It reports the facade name ClassSpecifier and a minimum size of 55 by
 * 20.
 */
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;
using NationalInstruments.VI.Dfir;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    public class ClassSpecifierBehavior : LiteralBehavior, IClassSpecifierBehavior
    {
        private new const string ElementName = "ClassSpecifierBehavior";
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        [XmlParserFactoryMethod("ClassSpecifierBehavior", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public new static ClassSpecifierBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new ClassSpecifierBehavior();
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Protected, so instances come from Create, which also runs Initialize, or from derived
        /// types.
        /// </summary>
        protected ClassSpecifierBehavior() { }

        public override string Facade => "ClassSpecifier";

        public override SMSize MinimumSize => new SMSize(55, 20);
    }
}
