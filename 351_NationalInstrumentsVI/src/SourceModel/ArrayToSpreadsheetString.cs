using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.CommonModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a ArrayToSpreadsheetString primitive in the VI source model.
    /// </summary>
    public class ArrayToSpreadsheetString : Node, IDfirBuilderNodeProvider
    {
        #region Creation / Initialization / Disposal

        /// <summary>
        /// Create a new ArrayToSpreadsheetString primitive node.
        /// </summary>
        /// <param name="elementCreateInfo">The create info bundle for the element.</param>
        /// <returns>A new ArrayToSpreadsheetString primitive node.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ArrayToSpreadsheetString Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ArrayToSpreadsheetString();
            node.Initialize(elementCreateInfo);
            return node;
        }

        private ArrayToSpreadsheetString()
        {
            NodeTerminal termStrOut = new NodeTerminal(Direction.Output, SolvaNia.String, "spreadsheet string");
            NodeTerminal termDelimIn = new NodeTerminal(Direction.Input, SolvaNia.String, "delimiter");
            NodeTerminal termArrayIn = new NodeTerminal(Direction.Input, SolvaNia.DoubleArray2D, "array");
            NodeTerminal termFormatStringIn = new NodeTerminal(Direction.Input, SolvaNia.String, "format string");
            
            // The order here fixes the indices used by the accessors: output at 0, then delimiter,
            // array and format string.
            _terminals = ReadOnlyList.Create(termStrOut, termDelimIn, termArrayIn, termFormatStringIn);

            // A new node starts in icon geometry until a template hint arrives.
            SetIconViewGeometry();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the spreadsheet string output.
        /// </summary>
        public NodeTerminal StringOutTerminal
        {
            get
            {
                return _terminals[0];
            }
        }

        /// <summary>
        /// Gets the delimiter input.
        /// </summary>
        public NodeTerminal DelimiterTerminal
        {
            get
            {
                return _terminals[1];
            }
        }

        /// <summary>
        /// Gets the array input.
        /// </summary>
        public NodeTerminal ArrayInTerminal
        {
            get
            {
                return _terminals[2];
            }
        }

        /// <summary>
        /// Gets the format string input.
        /// </summary>
        public NodeTerminal FormatStringTerminal
        {
            get
            {
                return _terminals[3];
            }
        }

        /// <summary>
        /// Gets the components.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <summary>
        /// Gets the XML element name for a primitive.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Defines the PropertySymbol for the ArrayToSpreadsheetString NodeTerminals Property
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<ArrayToSpreadsheetString>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        #region Helpers

        /// <summary>
        /// Ensures a valid view geometry for an ArrayToSpreadsheetString primitive
        /// </summary>
        /// <param name="hints">Hints to control the geometry update</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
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
                // A bounds change alone only re-places the list view outputs.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // This icon is 40 × 40 so that three inputs fit on its left edge.
            this.Bounds = new SMRect(Left, Top, 40, 40);

            var terms = _terminals.OfType<NodeTerminal>().ToArray();

            // The output sits at the top right, level with the format string input.
            terms[0].Hotspot = new Core.SMPoint(40, 5);
            // Going down the left edge, the inputs are format string at 5, array at 15 and
            // delimiter at 25, which is the reverse of their list order.
            terms[1].Hotspot = new Core.SMPoint(0, 25);
            terms[2].Hotspot = new Core.SMPoint(0, 15);
            terms[3].Hotspot = new Core.SMPoint(0, 5);

        }
        #endregion

        #region Primitive Behaviors
        /// <summary>
        /// The primitive is being built for SuperPrimitives.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node is built the same way for every instance, so the terminal info and
            // helper are not used.
            return ArrayToSpreadsheetStringPrimitive.Create(null);
        }
        #endregion Primitive Behaviors

        #region Private Members

        private readonly IReadOnlyList<NodeTerminal> _terminals;

        /// <summary>
        /// ArrayToSpreadsheetString primitive name
        /// </summary>
        private const string ElementName = "ArrayToSpreadsheetString";

        #endregion            
    }
}
