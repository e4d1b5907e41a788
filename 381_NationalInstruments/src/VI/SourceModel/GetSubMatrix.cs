/*
 * Models a node that takes a two-dimensional double array and produces a submatrix, with four
 * Int32 inputs for the row and column limits, laid out on a 40 by 50 icon. Create constructs the
 * node and then calls Init; the constructor has already applied the icon geometry. EnsureView
 * re-lays the node out on template or bounds changes. BuildDfirNode maps the node to a primitive
 * for compilation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Dfir;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A model that represents a GetSubMatrix node in the SourceModel.
    /// </summary>
    public class GetSubMatrix : Node, IDfirBuilderNodeProvider
    {
        #region PropertySymbols
        /// <summary>
        /// Property symbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeFixedNodeTerminalsProperty<GetSubMatrix>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        /// <summary>
        /// Element Name
        /// </summary>
        public const string ElementName = "GetSubMatrix";

        /// <summary>
        /// SetIconViewGeometry relies on this order, because terminals[i] is Item i. Inserting or
        /// moving an entry shifts every hotspot assignment that follows it.
        /// </summary>
        private readonly SixItemEnumerable<Element> _terminals = new SixItemEnumerable<Element>
        {
            Item0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "matrix"),
            Item1 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray2D, "submatrix"),
            Item2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "row 1"),
            Item3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "row N"),
            Item4 = new NodeTerminal(Direction.Input, PFTypes.Int32, "column 1"),
            Item5 = new NodeTerminal(Direction.Input, PFTypes.Int32, "column N")
        };

        /// <summary>
        /// Constructor for GetSubMatrix model
        /// </summary>
        protected GetSubMatrix() : base()
        {
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components 
        { 
            get 
            {
                 return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // Matches the name and namespace in the XmlParserFactoryMethod attribute on
                // Create, so saving and loading use the same element.
                return XName.Get(GetSubMatrix.ElementName, VINamespaces.ViXmlNamespace);
            }
        }

        /// <summary>
        /// The parser factory method used when loading from XML.
        /// </summary>
        /// <param name="elementCreateInfo">Information about the source model element being created.</param>
        /// <returns>The newly created GetSubMatrix node.</returns>
        [XmlParserFactoryMethod(ElementName, VINamespaces.ViXmlNamespace)]
        public static GetSubMatrix Create(IElementCreateInfo elementCreateInfo)
        {
            GetSubMatrix model = new GetSubMatrix();
            model.Init(elementCreateInfo);
            return model;
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint wins over a bounds hint. If neither hint is present, nothing is
            // rearranged.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change rearranges only the outputs, in either template.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The position is kept from Left and Top; only the size changes.
            Bounds = new SMRect(Left, Top, 40, 50);
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The inputs sit on the left edge at x 0, spaced 10 apart from y 5: matrix at 5, row 1
            // at 15, row N at 25, column 1 at 35 and column N at 45. The last one is 5 inside the
            // height of 50.
            terminals[0].Hotspot = new SMPoint(0, 5);
            // The submatrix output is at the middle of the right edge, x 40 and y 25, which is
            // half of 50.
            terminals[1].Hotspot = new SMPoint(40, 25);
            terminals[2].Hotspot = new SMPoint(0, 15);
            terminals[3].Hotspot = new SMPoint(0, 25);
            terminals[4].Hotspot = new SMPoint(0, 35);
            terminals[5].Hotspot = new SMPoint(0, 45);
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Both terminalInfo and helper are ignored here, and the primitive is created from a
            // null argument alone.
            return GetSubMatrixPrimitive.Create(null);
        }
    }
}
