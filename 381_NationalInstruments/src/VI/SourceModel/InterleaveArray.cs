/*
 * Models an interleave node with one output array terminal followed by a growable list of input
 * array terminals, one per vertical chunk and never fewer than two. The single fixed terminal
 * holds position 0, so input n sits at position 1 + n, and documentation and help suffixes depend
 * only on a terminal's direction. EnsureView places the output for the icon or list template. The
 * margin and height members tell the vertical grow layout where the input chunks begin and how
 * tall the node is.
 */
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.Support;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataManagement;
using NationalInstruments.VI;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a node that will interleave an arbitrary number of arrays along a given dimension.
    /// </summary>
    public class InterleaveArray : VerticalGrowNode, IViewVerticalGrowNode
    {
        /// <summary>
        /// Identifier of the only fixed terminal, the output at position 0.
        /// </summary>
        public const string OutputArrayTerminalIdentifier = "outArray";
        /// <summary>
        /// Serves as the identifier of each input array terminal built for a chunk and as its
        /// documentation resource name.
        /// </summary>
        private const string InputArrayTerminalDesc = "array";

        #region XML support methods
        private const string ElementName = "InterleaveArray";

        /// <summary>
        /// Gets the element's XML name.
        /// </summary>
        /// <value>
        /// The XML name of the <see cref="Element"/> in its Xml parent.
        /// </value>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, ViSerializationConstants.ViNamespace); }
        }

        /// <summary>
        /// Creates a new InterleaveArray
        /// </summary>
        /// <returns>A new InterleaveArray</returns>
        [XmlParserFactoryMethod(ElementName, ViSerializationConstants.ViNamespace)]
        public static InterleaveArray Create(IElementCreateInfo elementCreateInfo)
        {
            // Init configures the element from the create info after the constructor has built the
            // output terminal and the two default inputs.
            var insertIntoArray = new InterleaveArray();
            insertIntoArray.Init(elementCreateInfo);
            return insertIntoArray;
        }
        #endregion

        /// <summary>
        /// Creates a new InterleaveArray
        /// </summary>
        protected InterleaveArray()
        {
            Width = 40;
            // The output is added before any chunk so it takes position 0; in the icon it sits on
            // the right edge in output row 1.
            AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Output,
                                          PFTypes.DoubleArray1D,
                                          OutputArrayTerminalIdentifier,
                                          TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal,
                                                                                       Width, 1)));

            // Two chunks give the minimum two input arrays at positions 1 and 2, and the height is
            // then recomputed.
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.Grow);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Returns the output array terminal.
        /// </summary>
        /// <returns>The terminal</returns>
        public Terminal GetOutputArrayTerminal()
        {
            // Chunks are appended after the fixed terminal, so the output stays at position 0.
            return Terminals.ElementAt(0);
        }

        /// <summary>
        /// Returns an input array terminal.
        /// </summary>
        /// <returns>The terminal</returns>
        public Terminal GetInputArrayTerminal(int arrayNum)
        {
            // arrayNum runs from 0 to VerticalChunkCount - 1 and maps to position 1 + arrayNum, so
            // the third input is at position 3.
            Verifier.Verify(arrayNum, (arrayNum >= 0) && arrayNum < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "arrayNum");
            return Terminals.ElementAt(FixedTerminalCount + arrayNum);
        }

        /// <summary>
        /// Converts a 0-based chunk index into a terminal name
        /// </summary>
        /// <returns>The terminal name</returns>
        public static string GetInputArrayTerminalName(int chunk)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            // Every input is an array and the only output is the interleaved result, so the
            // direction alone picks the resource name.
            var resourceName = terminal.Direction == Direction.Input
                                   ? InputArrayTerminalDesc
                                   : "interleaved array";
                
            return
                ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName);
        }

        /// <summary>
        /// Builds the help suffix appended to SpecificKind, again chosen by direction alone.
        /// </summary>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string helpIdentifierSuffix;
            if (terminal.Direction == Direction.Input)
            {
                helpIdentifierSuffix = ".array";
            }
            else
            {
                helpIdentifierSuffix = ".interleaved array";
            }
            return helpIdentifierSuffix;
        }

        /// <summary>
        /// Returns the mater terminal kind, with the added qualification of the specified terminal's specific kind.
        /// </summary>
        /// <param name="terminal">The terminal</param>
        /// <returns>The terminal kind</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Stimulates a node to EnsureView its (new) template.
        /// </summary>
        /// <param name="hints">The hint</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint resets the width and output hotspot: 40 wide with the output in row
            // 1 for the icon, or 150 wide on the first list row for the list. The height then
            // comes from ArrangeTerminals plus the list footer. A bounds hint only rearranges the
            // list outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    this.Width = 40f;
                    this.Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, this.Width, 1);
                }
                else
                {
                    this.Width = 150f;
                    this.Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(this.Width, this.ListViewHeaderHeight, 0);
                }

                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Normal) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that handle VI nodes get VisitInterleaveArray, with the base traversal run
            // before or after it as BaseCalling asks; any other visitor gets only the base
            // traversal.
            if (visitor is IVirtualInstrumentVisitor visitor2)
            {
                if (visitor2.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                visitor2.VisitInterleaveArray(this);

                if (visitor2.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Expose the VerticalChunkCount as static property to be persisted
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            VerticalGrowNode.ExposeVerticalChunkCountProperty<InterleaveArray>(2);

        /// <summary>
        /// Expose NodeTerminals as static property to be persisted
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<InterleaveArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);

        /// <inheritdoc/>
        public float TopMargin
        {
            get
            {
                // Inputs start one row down: 10 in the icon, or the header plus 15 in the list.
                return (this.Template != ViewElementTemplate.List)
                           ? (TerminalHeight)
                           : this.ListViewHeaderHeight + (TerminalHeight);
            }
        }

        /// <inheritdoc/>
        public float BottomMargin
        {
            get
            {
                // Only the list template has a footer.
                return this.Template != ViewElementTemplate.List ? 0 : this.ListViewFooterHeight;
            }
        }

        /// <inheritdoc/>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            return this.TerminalHeight;
        }

        /// <inheritdoc/>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // Input n starts at TopMargin plus n fixed chunk heights; in the icon, input 2 starts
            // at 10 plus two chunk heights.
            return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <inheritdoc/>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // With the default two chunks in the icon, this is 10 plus two chunk heights plus 0.
            return this.TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + this.BottomMargin;
        }

        /// <inheritdoc/>
        public float TerminalHeight
        {
            // List rows are 15 tall and icon rows are 10, and both margins and chunk heights scale
            // with this value.
            get { return (this.Template == ViewElementTemplate.List) ? 15 : 10; }
        }

        /// <inheritdoc/>
        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal); }
        }

        /// <inheritdoc/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each chunk holds one input of type 1D Double array, identified by
            // InputArrayTerminalDesc, whatever chunkIndex is.
            return new List<WireableTerminal>
                          {
                              new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, InputArrayTerminalDesc, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, 0)),
                          };
        }

        /// <inheritdoc/>
        public override int FixedTerminalCount
        {
            get
            {
                // Only the output terminal comes before the chunks.
                return 1;
            }
        }

        /// <inheritdoc/>
        public override int MinimumVerticalChunkCount
        {
            // Keeps at least two input arrays, so the node cannot shrink below two chunks.
            get { return 2; }
        }

        /// <inheritdoc/>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Matches CreateTerminalsForVerticalChunk, which builds exactly one terminal per
            // chunk.
            return 1;
        }
    }
}
