/*
 * Source-model element for a plaintext code node. The XML factory method creates it, and
 * XmlElementName writes it back under the same name and namespace. Its language is fetched once
 * from the host and cached. For compilation it produces a PlaintextDfirNode holding the node's
 * text content.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.TextCode.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Dfir;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.TextCode.SourceModel
{
	/// <summary>
	/// Element created from Plaintext
	/// </summary>
	internal class PlaintextNode : TextCodeNode
	{
		private const string XmlNamespace = "http://www.vendor.example/TextCode.Editor";

		/// <summary>
		/// Starts null. The TextCodeLanguage getter fills it on first access.
		/// </summary>
		private PlaintextLanguage _language;

		internal const string PlaintextXmlNodeName = "PlaintextCodeNode";

		/// <inheritdoc />
		protected PlaintextNode()
		{
		}

		/// <summary>
		/// Factory method for creating a <see cref="PlaintextNode"/>.
		/// </summary>
		/// <param name="createInfo">The create info.</param>
		/// <returns>The new node.</returns>
		[XmlParserFactoryMethod(PlaintextXmlNodeName, XmlNamespace)]
		public static PlaintextNode CreatePlaintextNode(IElementCreateInfo createInfo)
		{
			var element = new PlaintextNode();
			// Init applies the create info before the element is handed back to the XML parser.
			element.Init(createInfo);
			return element;
		}

		/// <inheritdoc />
		public override XName XmlElementName
		{
			get
			{
				// Matches the factory attribute's name and namespace, so a saved element is read
				// back by CreatePlaintextNode.
				return XName.Get(PlaintextXmlNodeName, XmlNamespace);
			}
		}

		/// <inheritdoc />
		public override TextCodeLanguage TextCodeLanguage
		{
			// The first read asks the host for the shared PlaintextLanguage. Later reads reuse the
			// cached field.
			get { return _language ?? (_language = Host.GetSharedExportedValue<PlaintextLanguage>()); }
		}

		/// <inheritdoc />
		protected override Node CreateDfirNode(IEnumerable<VariableInfo> variableInfo, TextCodeParser parser)
		{
			// The Dfir node is created with a null parent.
			return new PlaintextDfirNode(null, variableInfo, TextCodeContent, parser);
		}
	}
}
