using System.Xml.Linq;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Represents a diagram parameter belonging to a <see cref="MatlabParameter"/>.
    /// </summary>
    /// <seealso cref="NationalInstruments.ExternalCode.SourceModel.ExternalLibraryDiagramParameter" />
    public class MatlabDiagramParameter : ExternalLibraryDiagramParameter
    {
        /// <summary>
        /// Hides the base ElementName. The XML name and the parser registration both read this
        /// constant, so they always agree.
        /// </summary>
        private new const string ElementName = "MatlabDiagramParameter";
        /// <summary>
        /// Gets the name of the xml element when serialized.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/Matlab");

        /// <summary>
        /// Initializes an instance of <see cref="MatlabDiagramParameter"/>.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// The <see cref="IElementCreateInfo"/> containing additional information about the creation for the element.
        /// </param>
        /// <returns>An instance of <see cref="MatlabDiagramParameter"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/Matlab")]
        public static MatlabDiagramParameter Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new MatlabDiagramParameter();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Fix up the data type based on the new owner.
        /// </summary>
        /// <param name="newOwner">The new owner to fix up from.</param>
        protected override void FixUpDataType(Element newOwner)
        {
            // The type is copied only when the new owner is a MatlabParameter. With any other
            // owner, or null, DataType is left unchanged.
            if (newOwner is MatlabParameter fileParameter)
            {
                DataType = fileParameter.DataType;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this is an error diagram parameter.
        /// </summary>
        public override bool IsError => false;
    }
}
