using System.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
	/// Placeholder for an unsupported VI scripting command.
	/// This node matches (and is described by) the PlaceholderBorderNode element in VIXml.
	/// </summary>
	public class PlaceholderBorderNode : PlaceholderTunnel, NationalInstruments.Compiler.IDfirBuilderBorderNodeProvider 
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public PlaceholderBorderNode() : base()
		{
			// Every persisted property starts at the same default as in the base tunnel, so a node
			// built without a create info saves the same values a parsed one would.
			OriginalNodeName = string.Empty;
			Description = string.Empty;
			NestedDiagramCount = 0;
			Direction = default(NationalInstruments.SourceModel.Direction);
			InnerTerminalsPerDiagramCount = 0;
			OuterTerminalsCount = 0;
		}

		/// <summary>
		/// Gets the element name of this SourceModel element to use during serialization.
		/// </summary>
		public override System.Xml.Linq.XName XmlElementName
		{
			get
			{
				return System.Xml.Linq.XName.Get("PlaceholderBorderNode", "http://www.ni.com/LabVIEW.VI");
			}
		}

		/// <inheritdoc />
		public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
		{
			return new Documentation {Name = terminal.TerminalIdentifier, InstanceName = terminal.TerminalIdentifier, Description = terminal.TerminalIdentifier};
		}

		/// <summary>
		/// Creates a new PlaceholderBorderNode and initializes it from the element create info.
		/// Do not use this method to create new instances of PlaceholderBorderNode. Instead, call the constructor and set individual properties.
		/// </summary>
		/// <param name="elementCreateInfo">Element create info to use to initialize the new PlaceholderBorderNode.</param>
		/// <returns>A new instance of PlaceholderBorderNode.</returns>
		[NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethodAttribute("PlaceholderBorderNode", "http://www.ni.com/LabVIEW.VI")]
		public static PlaceholderBorderNode Create(IElementCreateInfo elementCreateInfo)
		{
			var result = new PlaceholderBorderNode();
			result.Initialize(elementCreateInfo);

			return result;
		}

		/// <inheritdoc />
		public NationalInstruments.Dfir.BorderNode BuildDfirBorderNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
		{
			// A ParentNode relationship only arises when the first terminal has the Sibling role;
			// that case is compiled as an input whose direction is Output.
			var isInput = Relationship == BorderNodeRelationship.ParentNode;
			// Otherwise the direction comes from the first outer terminal, so a node with no outer
			// terminals throws here.
			var direction = isInput ? NationalInstruments.SourceModel.Direction.Output : OuterTerminals.First().
				Direction;
			// Unlike the tunnel, no NestedDiagramCount is passed to the border node builder.
			return NationalInstruments.Dfir.PlaceholderBorderNode.Create(null, terminalInfo.TerminalInfos, OriginalNodeName,
				Description, direction, OuterTerminalsCount,
				InnerTerminalsPerDiagramCount, isInput);
		}
		/// <summary>
		/// Gets the border node's multiplicity.
		/// </summary>
		public override NationalInstruments.SourceModel.BorderNodeMultiplicity Multiplicity
		{
			get
			{
				// Always one per diagram, whatever the owner, unlike the tunnel, which only does
				// this on a SequenceStructure.
				return NationalInstruments.SourceModel.BorderNodeMultiplicity.OnePerDiagram;
			}
		}

		/// <inheritdoc />
		public override bool TerminalIdentifiersMatchAliasParent
		{
			get
			{
				return false;
			}
		}

		/// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            ArrangeTerminals();
        }

        /// <inheritdoc />
        public override void EnsureViewDirectional(EnsureViewHints hints, Core.RectDifference oldBoundsMinusNewBounds)
        {
            // Base directional layout only runs when the node sits on a structure; terminals are
            // rearranged in either case.
            if (Structure != null)
            {
                base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            }
            ArrangeTerminals();
        }
    }
}
