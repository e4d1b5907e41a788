using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.VI.Dfir;
using System.Linq;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a ReshapeArray expand node in the source model
    /// </summary>
    public class ReshapeArray : VerticalGrowNode
    {
        #region Element properties

        /// <summary>
        /// Gets the XML element name
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Create a new ReshapeArray node.
        /// </summary>
        /// <param name="elementCreateInfo">The create info bundle for the element.</param>
        /// <returns>A new ReshapeArray node.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ReshapeArray Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new ReshapeArray();
            node.Initialize(elementCreateInfo);
            return node;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ReshapeArray"/> class.
        /// </summary>
        protected ReshapeArray()
        {
            // The output hotspot below is placed at the right edge, so Width must be set before
            // the terminals are created.
            this.Width = 40;

            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, InputArrayTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Compact, 0)));
            AddComponent(new NodeTerminal(Direction.Output, SolvaNia.DoubleArray1D, OutputArrayTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Compact, Width, 0)));
            // Setting the chunk count creates the first dimension size terminal after the two
            // fixed array terminals, keeping the index order the terminal accessors depend on.
            this.SetVerticalChunkCount(1);
            // The height depends on the chunk count just set, so it is recalculated afterwards.
            this.RecalculateNodeHeight();
        }

        #endregion

        #region Visitor
        /// <summary>
        /// Accepts an IVirtualInstrumentVisitor.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                virtualInstrumentVisitor.VisitReshapeArray(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }
        #endregion

        #region Terminals
        /// <summary>
        /// Gets the array in terminal.
        /// </summary>
        public NodeTerminal ArrayInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt<NodeTerminal>(0);
            }
        }

        /// <summary>
        /// Gets the array out terminal.
        /// </summary>
        public NodeTerminal ArrayOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt<NodeTerminal>(1); 
            }
        }

        /// <summary>
        /// Returns the input terminal for a given dimension
        /// </summary>
        /// <param name="dimension">The dimension for which to return the input terminal.</param>
        /// <returns>NodeTerminal</returns>
        public NodeTerminal GetDimensionSizeTerminal(int dimension)
        {
            // Valid dimensions run from zero to one less than the chunk count, and each chunk
            // holds exactly one terminal, so dimension 2 maps to terminal index 4 after the two
            // fixed array terminals.
            Verifier.Verify(dimension, dimension >= 0 && dimension < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));
            // This relies on the fixed array terminals always occupying indices 0 and 1, ahead of
            // every chunk terminal.
            return NodeTerminals.ElementAt(FixedTerminalCount + dimension);
        }

        /// <summary>
        /// Creates a tooltip for a terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>The documentation.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Documentation is built only for this node's own terminals, so a terminal from
            // another node is rejected rather than being described as a dimension size.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string resourceName;
            if (terminal == ArrayInTerminal)
            {
                resourceName = "array";
            }
            else if (terminal == ArrayOutTerminal)
            {
                resourceName = "output array";
            }
            else
            {
                // Every terminal other than the two array terminals is a dimension size input,
                // however many chunks the node has grown.
                resourceName = DimensionSizeTerminalDescription;
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            if (terminal == ArrayInTerminal)
            {
                return ".array";
            }

            if (terminal == ArrayOutTerminal)
            {
                return ".output array";
            }
            
            // The fallback covers all chunk terminals, matching the lookup used for tooltips.
            return ".dimension size";
        }

        /// <summary>
        /// Returns a terminal specific kind when the terminal needs a different SpecificKind than the Node.
        /// </summary>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The help kind is the node kind followed by the terminal suffix, such as ".dimension
            // size" for any chunk terminal.
            return this.SpecificKind + this.TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Gets a collection of terminals to be created by a vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The index of the vertical chunk.</param>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each chunk adds a single Int32 input, which keeps
            // GetNumberOfTerminalsInVerticalChunk at one for every chunk.
            return new List<WireableTerminal>
                {
                    new NodeTerminal(Direction.Input, SolvaNia.Int32, DimensionSizeTerminalDescription, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Compact, 0)),
                };
        }

        #endregion

        #region VerticalGrow
        /// <summary>
        /// Defines the PropertySymbol for the ReShapeArray VerticalChunk Property
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<ReshapeArray>(1);

        /// <summary>
        /// Defines the PropertySymbol for the ReShapeArray NodeTerminals Property
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<ReshapeArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);

        /// <summary>
        /// Determines the height of the terminal rectangle.
        /// </summary>
        public override float TerminalHeight => this.Template == ViewElementTemplate.ListView ? 15 : 10;

        /// <summary>
        /// Determine the height of the terminal hotspot
        /// </summary>
        public override float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Compact);

        /// <summary>
        /// Returns the vertical offset to the beginning of the current vertical chunk
        /// </summary>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // In icon view the top margin is two terminal heights, so chunk 1 starts at 20 + 1 ×
            // chunk height.
            return TopMargin + chunkIndex * VerticalGrowNodeExtensions.GetFixedSizeVerticalChunkHeight(this);
        }

        /// <summary>
        /// Calculates the node height for the variable chunk inbetween bottom and top chunks
        /// </summary>
        /// <returns>Node Height.</returns>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // In icon view, with no bottom margin, three chunks give 20 plus three times the chunk
            // height.
            return TopMargin + chunkCount * VerticalGrowNodeExtensions.GetFixedSizeVerticalChunkHeight(this) + this.BottomMargin;
        }

        /// <summary>
        /// Calculates the vertical chunk height
        /// </summary>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            return this.TerminalHeight;
        }

        /// <summary>
        /// Default minimum number of vertical chunks (exclusive fixed chunks)
        /// </summary>
        public override int MinimumVerticalChunkCount => 1;

        /// <summary>
        /// Default number of expected terminals in vertical chunk
        /// </summary>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }
        /// <summary>
        /// Returns the fixed chunk in this VariableChunk node
        /// </summary>
        public override int FixedTerminalCount => 2;

        /// <summary>
        /// Returns the top margin of this VariableChunk node
        /// </summary>
        public override float TopMargin
        {
            get
            {
                // The list view reserves its header plus one row for the array terminals, while
                // the icon view reserves two rows of 10, giving 20.
                return this.Template == ViewElementTemplate.ListView ? ListViewHeaderHeight + this.TerminalHeight : 2 * this.TerminalHeight;
            }
        }

        /// <summary>
        /// Returns the bottom margin of this VariableChunk node
        /// </summary>
        public override float BottomMargin => this.Template == ViewElementTemplate.ListView ? this.ListViewFooterHeight : 0;

        #endregion

        /// <summary>
        /// Ensures a valid view geometry for a ReshapeArray node
        /// </summary>
        /// <param name="hints">Hints to control the geometry update</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.IconView)
                {
                    // The icon view goes back to the compact width, and the output hotspot is
                    // recomputed from that width.
                    this.Width = 40;
                    Terminals.ElementAt(0).Hotspot = TerminalHotspots.Input1;
                    Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Compact, Width, 0);
                }
                else
                {
                    // The list view width is set before the output hotspot, since the hotspot
                    // takes its horizontal position from Width.
                    this.Width = 150;
                    Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 0);
                    Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(this.Width, this.ListViewHeaderHeight, 0);
                }

                // Arranging the terminals returns the height they occupy, and the list view footer
                // is added below them.
                this.Height = TerminalHotspots.ArrangeTerminals(this) + this.BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change alone re-places only the list view outputs, leaving the width
                // and the input hotspots as they are.
                this.ArrangeListViewOutputs();
            }
        }

        private const string InputArrayTerminalIdentifier = "inArray";
        private const string OutputArrayTerminalIdentifier = "outArray";
        private const string DimensionSizeTerminalDescription = "dimension size";
        private const string ElementName = "ReshapeArray";
    }
}
