using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Designs the display of a colorBox literal.
    /// </summary>
    /// <seealso cref="NationalInstruments.MocCommon.SourceModel.LiteralBehavior" />
    /// <seealso cref="NationalInstruments.MocCommon.SourceModel.IColorBoxBehavior" />
    public class ColorBoxBehavior : LiteralBehavior, IColorBoxBehavior
    {
        private const string ElementName = "ColorBoxBehavior";

        /// <summary>
        /// See base class for details.
        /// </summary>
        public override XName XmlElementName
        {
            // The element name and namespace here must match the XmlParserFactoryMethod attribute
            // below, or saved files will not parse back into this type.
            get { return XName.Get(ElementName, "http://www.vendor.example/MocCommon"); }
        }

        #region IXmlFactory
        /// <summary>
        /// Creation method for use with the parser.
        /// </summary>
        /// <param name="elementCreateInfo">the create info used to do initialization</param>
        /// <returns>A new ColorBoxBehavior</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/MocCommon")]
        public static ColorBoxBehavior Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            ColorBoxBehavior colorBox = new ColorBoxBehavior();
            // Initialize must run before the instance is returned, because the parser uses this
            // factory in place of the protected constructor.
            colorBox.Initialize(elementCreateInfo);
            return colorBox;
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        protected ColorBoxBehavior()
        { }

        /// <summary>
        /// See base class for details.
        /// </summary>
        public override string Facade
        {
            get { return "ColorBox"; }
        }

        /// <summary>
        /// Gets whether this literal should set its data when its type changes.
        /// </summary>
        public override bool ShouldSetDataFromDataType
        {
            get
            {
                // This is always true, so a change of type also resets the literal's data.
                return true;
            }
        }

        /// <summary>
        /// Gets the minimum size for a Color Box. This should be kept in sync with corresponding
        /// code in LabVIEW.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                // The minimum size is 30 wide by 22 high.
                return new SMSize(30, 22);
            }
        }
    }
}
