using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Annotations;
using NationalInstruments.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Represents a parameter that takes Error bundle.
    /// </summary>
    public class MatlabErrorDiagramParameter : MatlabDiagramParameter
    {
        /// <summary>
        /// The XML element name and the parser factory attribute share this constant, and both must
        /// match what saved files contain.
        /// </summary>
        private const string ElementName = @"MatlabErrorDiagramParameter";

        /// <summary>
        /// Gets the XML element name used to store <see cref="MatlabErrorDiagramParameter"/>.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, MatlabNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creates new <see cref="MatlabErrorDiagramParameter"/> in read state for deserialization from persistence stream. 
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        [XmlParserFactoryMethod(ElementName, MatlabNamespaceSchema.ParsableNamespaceName)]
        public static MatlabErrorDiagramParameter Create(IElementCreateInfo elementCreateInfo)
        {
            MatlabErrorDiagramParameter parameter = new MatlabErrorDiagramParameter();
            parameter.Init(elementCreateInfo);

            return parameter;
        }

        /// <summary>
        /// Creates new <see cref="MatlabErrorDiagramParameter"/> in write state for property pane and tests. 
        /// </summary>
        public static MatlabErrorDiagramParameter CreateForNew()
        {
            // ForNew gives a write-state element for use outside parsing.
            return Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Always set the data type as an error bundle.
        /// </summary>
        protected override void FixUpDataType(Element newOwner)
        {
            // The new owner and any earlier type are ignored. Every fix-up forces the error type,
            // so this parameter never keeps another type.
            DataType = PFTypes.Error;
        }

        /// <summary>
        /// Gets whether this is an Error diagram parameter.
        /// </summary>
        public override bool IsError
        {
            get
            {
                // This is always true for this class, so callers can tell the error parameter
                // apart from ordinary Matlab diagram parameters.
                return true;
            }
        }
    }
}
