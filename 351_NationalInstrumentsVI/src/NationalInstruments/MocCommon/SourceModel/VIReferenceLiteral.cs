/*
 * Models a literal node that holds a reference to a VI and is stored in XML under the
 * VIReferenceLiteral element name. Create is the parser entry point, and it starts each literal
 * with the generic VI reference type. The literal's documentation comes from one of two resource
 * entries, chosen by whether the current type is a strictly typed VI reference.
 */
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Class representing a VI Reference literal node.
    /// </summary>
    public class VIReferenceLiteral : Literal
    {
        private const string ElementName = "VIReferenceLiteral";
        private readonly string _genericVIReferenceConstantResourceName = "VIReferenceLiteral_Generic";
        private readonly string _strictlyTypedVIReferenceConstantResourceName = "VIReferenceLiteral_StrictlyTyped";

        [XmlParserFactoryMethod(ElementName, "http://www.acme.example/MocCommon")]
        public static VIReferenceLiteral Create(IElementCreateInfo elementCreateInfo)
        {
            // The type is assigned before Initialize, so the literal already has a VI reference
            // type while it is being initialized.
            var element = new VIReferenceLiteral { DataType = DfirTypes.VIReference };
            element.Initialize(elementCreateInfo);
            return element;
        }

        /// <see cref="Element.XmlElementName"/>
        public override XName XmlElementName
        {
            // This returns the same element name and namespace as the parser attribute on Create,
            // so a saved literal is read back through Create.
            get { return XName.Get(ElementName, "http://www.acme.example/MocCommon"); }
        }

        /// <summary>
        /// True iff the value stored in the literal is a strictly-typed VI reference.
        /// </summary>
        public bool IsStrictVIReferenceLiteral
        {
            get
            {
                // The result follows the current DataType, so it can change whenever DataType is
                // changed after creation.
                return NationalInstruments.VI.VITypes.IsStrictVIReference(DataType);
            }
        }

        /// <summary>
        /// Creates the documentation.
        /// </summary>
        /// <returns>The documentation of the element.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            IDocumentation documentation = ResourceBasedDocumentation.Retrieve(Host, this,
                IsStrictVIReferenceLiteral ? _strictlyTypedVIReferenceConstantResourceName : _genericVIReferenceConstantResourceName);
            // The documentation from the resource is then augmented from the literal's label.
            return AugmentFromLabel(documentation);
        }
    }
}
