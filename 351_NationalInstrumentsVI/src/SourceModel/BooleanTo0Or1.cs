/*
 * Declares a primitive that turns one Boolean input into an Int16 output. Terminals are built in
 * the constructor in a fixed order: output first, input second. The accessors, Components and the
 * icon geometry all rely on those positions. EnsureView switches between a fixed 30x10 icon layout
 * and the base list-view arrangement.
 */
namespace NationalInstruments.VI.SourceModel
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;
	using Core;
	using NationalInstruments.SourceModel;
	using NationalInstruments.SourceModel.Persistence;
    using DataTypes = NationalInstruments.DataTypes;

    /// <summary>
    /// Represents a BooleanTo0Or1 primitive.
    /// </summary>
    public class BooleanTo0Or1 : Primitive
	{
		#region Default Element
		private const string ElementName    = "BooleanTo0Or1";
		/// <summary>
		/// Index 0 is always the output and index 1 the input. OutputTerminal, InputTerminal and
		/// SetIconViewGeometry read them by these positions, so the order must not change.
		/// </summary>
		private readonly IReadOnlyList<NodeTerminal> _terminals;
        private BooleanTo0Or1()
        {
            NodeTerminal outputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, DataTypes.SolvaNia.Int16, "0, 1");
            NodeTerminal inputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, DataTypes.SolvaNia.Boolean, "Boolean");

            // Creating the output before the input fixes the index order the rest of the class
            // depends on.
            _terminals = ReadOnlyList.Create(outputTerminal, inputTerminal);

            // Gives a new node its icon size and hotspots before any parsing or view hints arrive.
            SetIconViewGeometry();
        }
        /// <summary>
        /// Output terminal for the 0 or 1 value.
        /// </summary>
        public NodeTerminal OutputTerminal => _terminals[0];

        /// <summary>
        /// Input Terminal for the Boolean value.
        /// </summary>
        public NodeTerminal InputTerminal => _terminals[1];

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Parser for BooleanTo0Or1.
        /// </summary>
        /// <param name="elementCreateInfo">ElementCreateInfo.</param>
        /// <returns>Element's instance that has been parsed.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
		public static BooleanTo0Or1 Create(IElementCreateInfo elementCreateInfo)
		{
			// The terminals exist before Initialize runs, so parsed state is applied to an already
			// complete node.
			var newInstance = new BooleanTo0Or1();
			newInstance.Initialize(elementCreateInfo);
			return newInstance;		
		}

		/// <inheritdoc/>
		public override void AcceptVisitor(IElementVisitor visitor)
		{
			if (visitor is IVirtualInstrumentVisitor vivisitor)
				vivisitor.VisitBooleanTo0Or1(this);
			else
				base.AcceptVisitor(visitor);
		}
		#endregion
        
		/// <inheritdoc />
		public override void EnsureView(EnsureViewHints hints)
		{
			// A template change rebuilds the whole layout. A bounds change with no template change
			// only re-arranges the outputs.
			if (hints.HasTemplateHint())
			{
				if (Template == ViewElementTemplate.Icon)
					SetIconViewGeometry();
				else
					ArrangeListView();
			}
			else if (hints.HasBoundsHint())
				ArrangeListViewOutputs();
		}

        private void SetIconViewGeometry()
        {
            // Keeps the current Left and Top and only forces the icon size to 30 by 10.
            Bounds = new SMRect(Left, Top, 30f, 10f);
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at x=30, the input near the left at x=3, and both
            // sit at y=5, half of the height of 10.
            terminals[0].Hotspot = new SMPoint(30f, 5f);
            terminals[1].Hotspot = new SMPoint(3f, 5f);
        }

    }
}
