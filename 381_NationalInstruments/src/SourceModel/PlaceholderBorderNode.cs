using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Collections;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DfirBuilder;

namespace NationalInstruments.SourceModel
{
 	/// <summary>
	/// Data model for a <see cref="BorderNode"/> for a <see cref="UnknownNode"/>
	/// </summary>
	public class PlaceholderBorderNode : PlaceholderTunnel, IDfirBuilderBorderNodeProvider
	{
		private const string PlaceholderBorderNodeElement = "PlaceholderBorderNode";

		/// <summary>
		/// Default c-ctor
		/// </summary>
		public PlaceholderBorderNode() : base()
		{
			// Neutral defaults for a newly built node; Create fills them in afterwards from
			// serialized data through Init.
			OriginalNodeName = string.Empty;
			Description = string.Empty;
			NestedDiagramCount = 0;
			Direction = Direction.Right;
			InnerTerminalsPerDiagramCount = 0;
			OuterTerminalsCount = 0;
		}

		/// <inheritdoc/>
		public override XName XmlElementName
		{
			get { return XName.Get(PlaceholderBorderNodeElement, XmlNamespaces.LabVIEW_VI); }
		}

		/// <inheritdoc />
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			// Terminals have no names of their own here, so the identifier serves as name,
			// instance name and description.
			return new Documentation
			{
				Name = terminal.TerminalIdentifier,
				InstanceName = terminal.TerminalIdentifier,
				Description = terminal.TerminalIdentifier
			};
		}


		/// <summary>
		/// Creates a <see cref="PlaceholderBorderNode"/> for serialization purposes.
		/// </summary>
		/// <param name="elementCreateInfo">The information necessary to create the <see cref="PlaceholderBorderNode"/>.</param>
		/// <returns>The created <see cref="PlaceholderBorderNode"/>.</returns>
		[XmlParserFactoryMethod(PlaceholderBorderNodeElement, XmlNamespaces.LabVIEW_VI)]
		public static PlaceholderBorderNode Create(IElementCreateInfo elementCreateInfo)
		{
			var result = new PlaceholderBorderNode();
			result.Init(elementCreateInfo);
			return result;
		}

		/// <summary>
		/// Builds a BorderNode to represent this model and it's terminals.
		/// </summary>
		/// <param name="terminalInfo">Required information from the SM terminals for well-formedness checks.</param>
		/// <returns>The new BorderNode.</returns>
		public Dfir.BorderNode BuildDfirBorderNode(PluginNodeTerminalInfo terminalInfo)
		{
			// An alias relationship is built as a tunnel and always takes the Left direction;
			// otherwise the first outer terminal decides, and having no outer terminals throws.
			bool isTunnel = Relationship == BorderNodeRelationship.Alias;
			var direction = isTunnel  ? Direction.Left : OuterTerminals.First().Direction;
			return Dfir.PlaceholderBorderNode.Create(null, terminalInfo, OriginalNodeName, Description, VIDfirBuilder.TranslateDirection(direction), OuterTerminalsCount, InnerTerminalsPerDiagramCount, isTunnel);
		}

		/// <inheritdoc />
		public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.One;

		/// <inheritdoc />
		public override bool TerminalIdentifiersMatchAliasParent => false;

		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			base.EnsureView(hints);
			ArrangeTerminals();
		}

		/// <inheritdoc />
		public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
		{
			// The base directional update runs only when the node sits on a structure; terminals
			// are rearranged either way.
			if (Structure != null)
			{
				base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
			}
			ArrangeTerminals();
		}
	}
}
