using MocCommon = NationalInstruments.MocCommon.SourceModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;

using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Behavior for reference to VI constant.
    /// </summary>
    public class VIReferenceBehavior : MocCommon.LiteralBehavior
    {        
        /// <summary>
        /// Unlike AutomationRefnumBehavior, this element lives in the MocCommon namespace. Files
        /// written with this name depend on that namespace staying the same.
        /// </summary>
        private const string ElementName = "VIReferenceBehavior";

        /// <summary>
        /// Returns the qualified name for the element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must stay equal to the namespace in the XmlParserFactoryMethod attribute so that
                // saved elements are found again on load.
                return XName.Get(ElementName, "http://www.ni.com/MocCommon");
            }
        }

        /// <summary>
        /// Factory method used by XML parser to create an instance of VIReferenceBehavior.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public new static VIReferenceBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            // The protected constructor means the parser and callers create instances only through
            // this factory, which runs Init.
            VIReferenceBehavior instance = new VIReferenceBehavior();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected VIReferenceBehavior()
        {
        }

        /// <summary>
        /// Gets the name of the view model facade used to generate a control or literal for this literal.
        /// </summary>
        public override string Facade
        {
            // The facade is looked up by this name. Changing it stops existing VI reference
            // constants from getting their literal view.
            get { return "VIReferenceLiteral"; }
        }
    }
}
