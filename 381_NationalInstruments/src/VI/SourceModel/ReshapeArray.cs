using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// The underlying model object for a Reshape Array node, which takes an array input value and 1 or multiple dimension size values to produce an output array value.
    /// </summary>
    public class ReshapeArray : VerticalGrowNode, IViewVerticalGrowNode
    {
        // Terminals
        const string InputArrayTerminalIdentifier = "inArray";
        const string OutputArrayTerminalIdentifier = "outArray";

        // Terminal labels
        const string DimensionSizeTerminalDesc = "dimension size";

        const string ElementName = "ReshapeArray";

        /// <summary>
        /// The XML element name for this functional element
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// XML parser constructor method
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ReshapeArray.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ReshapeArray Create(IElementCreateInfo elementCreateInfo)
        {
            var ret = new ReshapeArray();
            ret.Init(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected ReshapeArray()
        {
            // Temporary hard width for visuals.
            Width = 40;

            // Load input array terminal
            AddComponent(new NodeTerminal(
                Direction.Input,
                PFTypes.DoubleArray1D,
                InputArrayTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Default)));

            // Load output array terminal
            AddComponent(new NodeTerminal(
                Direction.Output,
                PFTypes.DoubleArray1D,
                OutputArrayTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Default, Width)));

            // Load 1 output terminal as default.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.BottomRight);
            // The height is recalculated once the default chunk exists, so the node covers its
            // single dimension size row.
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Gets the input array terminal (index 0)
        /// </summary>
        /// <returns>The proper terminal</returns>
        public Terminal GetInputArrayTerminal()
        {
            return Terminals.ElementAt(0);
        }
        /// <summary>
        /// Gets the output array terminal (index 1)
        /// </summary>
        /// <returns>The proper terminal</returns>
        public Terminal GetOutputArrayTerminal()
        {
            return Terminals.ElementAt(1);
        }

        /// <summary>
        /// Gets the dimension size terminal for the specified dimension
        /// </summary>
        /// <param name="dimension">Chunk number to return</param>
        /// <returns></returns>
        public Terminal GetDimensionSizeTerminal(int dimension)
        {
            // Each chunk holds exactly one dimension size terminal, so the dimension number is
            // also the chunk number.
            Verifier.Verify(dimension, dimension >= 0 && dimension < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            // Dimension 0 is terminal 2, right after the input and output array terminals.
            return Terminals.ElementAt(FixedTerminalCount + dimension);
        }

        /// <summary>
        /// Utility method to get the dimensionSize terminals
        /// </summary>
        /// <param name="chunk">Chunk number index</param>
        /// <returns></returns>
        public static string GetDimensionSizeTerminalName(int chunk)
        {
            // The position inside the chunk is always 0, because a chunk holds only one terminal.
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
        }

        /// <summary>
        /// This method queries this element for the documentation of the passed-in terminal.
        /// </summary>
        /// <remarks>The <see cref="IHelpDescriptionProvider.HelpIdentifierFor(Terminal)"/> will have already been called and returned null for this element, now you need to
        /// generate the proper documentation.
        /// As of LabVIEW 2011, there is no default implementation for this routine. If this element doesn't return documentation, the smart controls will not provide any help.</remarks>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }
            string resourceName;

            if (GetInputArrayTerminal() == terminal)
            {
                resourceName = "array";
            }
            else if (GetOutputArrayTerminal() == terminal)
            {
                resourceName = "output array";
            }
            else
            {
                // Any terminal that is neither array terminal is a dimension size input.
                resourceName = DimensionSizeTerminalDesc;
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string helpIdentifierPostFix;
            // at help id retrieval time, ListView prefix has already been removed
            if (terminal == GetInputArrayTerminal())
            {
                helpIdentifierPostFix = ".array";
            }
            else if (terminal == GetOutputArrayTerminal())
            {
                helpIdentifierPostFix = ".output array";
            }
            else
            {
                helpIdentifierPostFix = ".dimension size";
            }

            return helpIdentifierPostFix;
        }
        /// <summary>
        /// Overriden. See base for details.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Presentation lifecycle event called right before the node renders itself.
        /// </summary>
        /// <param name="hints"></param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.IconOrConnectorPane)
                {
                    // This restores the icon width and hotspots, undoing the 150 list view layout.
                    Width = 40;
                    Terminals.ElementAt(0).Hotspot = TerminalHotspots.Input1;
                    Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Default, Width);
                }
                else
                {
                    // Relayout for full list view.
                    Width = 150;
                    Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight);
                    Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                }

                // Both layouts share this arrangement step. Only the list view adds a footer
                // margin.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.TerminalCenter) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Overriden. See base for details.
        /// </summary>
        /// <param name="visitor"></param>        
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                // Base visiting runs either before or after this node's own visit, as the visitor
                // asks.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitReshapeArray(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.After)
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
        /// Top margin. Includes space reserved for the element icon, terminals
        /// of the vertical chunks, and/or space reserved for a rotation glyph.
        /// </summary>
        public float TopMargin
        {
            get
            {
                if (this.Template != ViewElementTemplate.FullListView)
                {
                    return 2 * TerminalHeight;
                }
                else
                {
                    return this.ListViewHeaderHeight + TerminalHeight;
                }
            }
        }

        /// <summary>
        /// Bottom margin. Normally zero, but if the contents extend past the
        /// end of the node (e.g. for list view inputs), the margin must be
        /// positive. This value is dependent on the view mode.
        /// </summary>
        public float BottomMargin
        {
            get
            {
                if (this.Template == ViewElementTemplate.FullListView)
                {
                    return this.ListViewFooterHeight;
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// Gets the height of a vertical chunk at the given index
        /// </summary>
        /// <param name="chunkIndex">Index of intended buffered chunk</param>
        /// <returns>Height of the chunk at the given index</returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Each chunk is a single terminal row, 10 in the default view and 15 in the list view.
            return TerminalHeight;
        }

        /// <summary>
        /// Gets the offset relative to the top of this node container at which a chunk of buffered fixed tunnels should be positioned within a grow node.  
        /// </summary>
        /// <param name="chunkIndex">The index of the buffered fixed tunnel chunk you want the y-offset for.</param>
        /// <returns>The requested y-offset.</returns>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // In the default view chunk 3 sits at 20 + 3 * 10 = 50, assuming the fixed chunk
            // height matches this layout.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <summary>
        /// Computes the height of a node in its "collapsed" state, optionally showing a certain number of buffered fixed tunnel chunks.  Because the definition of "collapsed" is unique for every class of node (and not necessarily trivial to compute), any node implementing the IVerticalGrowNode interface must also directly implement this method.
        /// </summary>
        /// <param name="chunkCount">The number of chunks you would like to be shown in the collapsed view.</param>
        /// <returns>The "collapsed" height of this node with the given number of chunks.</returns>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // In the default view, two chunks give 20 + 2 * 10 + 0 = 40.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <summary>
        /// Terminal height. Normally 10, but in list view presentation this is 15.
        /// </summary>
        public float TerminalHeight
        {
            get
            {
                return (this.Template == ViewElementTemplate.FullListView) ? 15 : 10;
            }
        }


        /// <summary>
        /// This offset must be added to vertical chunk maps to account for the vertical offset of fixed size hotspots from the top of its chunk.
        /// </summary>
        public float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Default);
            }
        }

        /// <summary>
        /// Create a list of buffered fixed tunnel terminals specific to this node for the given vertical chunk index.
        /// </summary>
        /// <param name="chunkIndex">Relative location of the requested chunk of fixed tunnels you would like to be created.</param>
        /// <returns>An IEnumerable&lt;WireableTerminal&gt; containing the newly-created fixed tunnels.</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Every chunk gets one Int32 dimension size input. Its hotspot is later repositioned
            // by the terminal arrangement.
            return
            new List<WireableTerminal>
            {
                new NodeTerminal(
                    Direction.Input,
                    PFTypes.Int32,
                    DimensionSizeTerminalDesc,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Default))
            };
        }

        /// <summary>
        /// Abstract method overridden from IVerticalGrowNode. See base for details.
        /// </summary>
        public override int FixedTerminalCount => 2; //input and output

        /// <summary>
        /// Property for the minimum number of chunks whole chunks that must be present (after the fixed chunk).  We always require at least one.
        /// </summary>
        public override int MinimumVerticalChunkCount => 1;

        /// <summary>
        /// Gets the number of terminals in the specified chunk.
        /// </summary>
        /// <param name="chunkIndex">The index for the chunk in question.</param>
        /// <returns>The count of terminals contained within the specified chunk.</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Each chunk always holds exactly one dimension size terminal.
            return 1;
        }

        /// <summary>
        /// Mutability (once) property symbol for the item's dynamic value.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<ReshapeArray>(1);
       
        /// <summary>
        /// Mutability (once) property symbol for the terminals collection.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<ReshapeArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
    }
}
