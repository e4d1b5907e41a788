using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
	/// <summary>
	/// Represents a reference to a VI in a Block Diagram.
	/// </summary>
	public class VIReferenceLiteral : Literal
	{
		/// <summary>
		/// These resource names are picked by CreateDocumentation according to whether the
		/// reference is strictly typed.
		/// </summary>
		private readonly string _genericVIReferenceConstantResourceName = LocalizationHelpers.NotLocalized("VIReferenceLiteral_Generic");
		private readonly string _strictlyTypedVIReferenceConstantResourceName = LocalizationHelpers.NotLocalized("VIReferenceLiteral_StrictlyTyped");
		
		private const string ElementName = "VIReferenceLiteral";
		/// <summary>
		/// Creates a <see cref="VIReferenceLiteral"/> from serialized data.
		/// </summary>
		/// <param name="elementCreateInfo">Information used to create the element.</param>
		/// <returns>The created <see cref="VIReferenceLiteral"/>.</returns>
		[XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
		public static VIReferenceLiteral Create(IElementCreateInfo elementCreateInfo)
		{
			// The data type is set before Init, so the generic VI refnum type is the starting
			// point and IsStrictVIReferenceLiteral reads false until a strict type is assigned.
			VIReferenceLiteral literal = new VIReferenceLiteral { DataType = DfirTypes.VIRefnum };
			literal.Init(elementCreateInfo);

			return literal;
		}

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
		}

		///<summary>
		/// Gets if this <see cref="VIReferenceLiteral"/> references a strictly typed VI.
		///</summary>
		public bool IsStrictVIReferenceLiteral
		{
			// Selects which of the two documentation resources describes this constant.
			get { return PFTypes.IsStrictVIRefnum(DataType); }
		}

		/// <inheritdoc cref="Element.CreateDocumentation()" />
		protected override IDocumentation CreateDocumentation()
		{
			var doc = StaticDocumentation.Retrieve(this, IsStrictVIReferenceLiteral ? _strictlyTypedVIReferenceConstantResourceName : _genericVIReferenceConstantResourceName);
			return AugmentFromLabel(doc);
		}
	}
}
