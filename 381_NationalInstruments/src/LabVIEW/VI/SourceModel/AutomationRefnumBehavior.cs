using MocCommon = NationalInstruments.MocCommon.SourceModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;

using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Behavior for automation refnum constant.
    /// </summary>
    public class AutomationRefnumBehavior : MocCommon.LiteralBehavior
    {
        /// <summary>
        /// The element name and namespace are used both by the parser factory and by
        /// XmlElementName. Changing one without the other breaks loading of saved files.
        /// </summary>
        private const string ElementName = "AutomationRefnumBehavior";

        /// <summary>
        /// Factory method used by XML parser to create an instance of AutomationRefnumBehavior.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static AutomationRefnumBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            // Instances are only made through this factory, because the constructor is protected.
            // Init must run before the behavior is used.
            AutomationRefnumBehavior instance = new AutomationRefnumBehavior();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Returns the qualified name for the element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must match the namespace in the XmlParserFactoryMethod attribute above.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected AutomationRefnumBehavior()
        {
        }

        /// <summary>
        /// Gets the name of the view model facade used to generate a control or literal for this literal.
        /// </summary>
        public override string Facade
        {
            // This string selects the view model facade by name, so renaming it disconnects
            // existing literals from their view.
            get { return "AutomationRefnum"; }
        }
    }
}
