/*
 * Gives the MATLAB diagram parameter its own XML element name and keeps its data type in step with
 * an owning MatlabParameter. Create builds and initializes the instance. Init then copies the
 * owner's data type straight away for new elements. When parsing, it defers the copy to a
 * post-parse fixup registered with the parser.
 */
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Diagram parameter for <see cref="MatlabDefinition"/>
    /// </summary>
    public class MatlabDiagramParameter : SharedLibraryDiagramParameter
    {
        private const string ElementName = "MatlabDiagramParameter";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, MatlabNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Create an <see cref="MatlabDiagramParameter"/>
        /// </summary>
        /// <param name="elementCreateInfo">Create information.</param>
        [XmlParserFactoryMethod(MatlabDiagramParameter.ElementName, MatlabNamespaceSchema.ParsableNamespaceName)]
        public static MatlabDiagramParameter Create(IElementCreateInfo elementCreateInfo)
        {
            var repository = new MatlabDiagramParameter();
            repository.Init(elementCreateInfo);
            return repository;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // While parsing, the owner and its data type may not be loaded yet, so the copy waits
            // for the fixup registrar.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, FixUpDataType);
            }
            else
            {
                FixUpDataType();
            }
        }
        
        /// <summary>
        /// Static adapter matching the fixup callback signature. It casts the element back and runs
        /// the instance fixup.
        /// </summary>
        private static void FixUpDataType(Element element, IElementServices services)
        {
            ((MatlabDiagramParameter)element).FixUpDataType();
        }
        
        private void FixUpDataType()
        {
            // If there is no owner, or the owner is not a MatlabParameter, DataType is left
            // unchanged.
            if (Owner is MatlabParameter parameter)
            {
                DataType = parameter.DataType;
            }
        }
    }
}
