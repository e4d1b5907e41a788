using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Represents a DigitalTable behavior
    /// </summary>
    public partial class DigitalTableBehavior : LiteralBehavior
    {
        #region Static	
        private const string ElementName = "DigitalTableBehavior";

        #endregion
        #region Constructor

        /// <summary>
        /// Method used by parser to create this item from XML.
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>Element of this type.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static DigitalTableBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var model = new DigitalTableBehavior();
            model.Initialize(elementCreateInfo);
            return model;
        }

        #endregion
        #region Public Properties

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        #endregion
    }
}
