/*
 * Defines the diagram literal behavior used for IO name constants and how it is saved to and
 * loaded from XML. The parser reaches Create through its factory attribute, which builds an
 * instance with the protected constructor and then initializes it from the creation info. Model is
 * the owner cast to IControlModel, so it is null when the owner is not a control model. The 76 by
 * 30 minimum size uses the same 30 height that IONameConstantBoundsMutation writes into older
 * saved bounds.
 */
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Linking;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <include file='..\MocDoc\IONameConstantBehavior.xml' path='doc/class[@name="IONameConstantBehavior"]' />
    public class IONameConstantBehavior : LiteralBehavior, IIONameConstantBehavior
    {
        #region Construction

        /// <summary>
        /// The XML element name
        /// </summary>
        private const string ElementName = "IONameConstantBehavior";

        /// <include file='..\..\PanelCommonShared\SourceModel\MocDoc\Element.xml' path='doc/member[@name="Element.XmlElementName"]/*'/>
        public override XName XmlElementName
        {
            // Built from the same element name and MocCommon namespace as the
            // XmlParserFactoryMethod attribute on Create, so a saved element is routed back to
            // that factory.
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <summary>
        /// Factory method
        /// </summary>
        /// <param name="elementCreateInfo">Information needed for element creation</param>
        /// <returns>IONameConstantBehavior</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static IONameConstantBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is protected, so code outside this class and its subclasses obtains
            // instances through this factory.
            var instance = new IONameConstantBehavior();
            // Applies the parser-supplied creation info before the instance is returned.
            instance.Initialize(elementCreateInfo);
            return instance;
        }
        /// <include file='..\MocDoc\IONameConstantBehavior.xml' path='doc/class/method[@name="IONameConstantBehavior.IONameConstantBehavior"]/*'/>
        protected IONameConstantBehavior()
        {
        }

        #endregion Construction

        /// <include file='..\..\PanelCommonShared\SourceModel\MocDoc\IIconToolItemModelAdapter.xml' path='doc/member[@name="IIconToolItemModelAdapter.Facade"]/*'/>
        public override string Facade => "IONameConstant";

        /// <include file='..\..\PanelCommonShared\SourceModel\MocDoc\IFacadeControl.xml' path='doc/member[@name="IFacadeControl.Model"]/*'/>
        public override IControlModel Model => Owner as IControlModel;

        /// <include file='..\..\PanelCommonShared\SourceModel\MocDoc\ILayoutControl.xml' path='doc/member[@name="ILayoutControl.MinimumSize"]/*'/>
        public override SMSize MinimumSize => new SMSize(76f, 30f);
    }
}
