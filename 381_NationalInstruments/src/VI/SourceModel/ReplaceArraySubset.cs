using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Takes an array input value, an element value, and 1 or multiple index values to produce an output array value.
    /// </summary>
    /// <summary>
    /// The underlying model object for a Replace Array Subset node, which takes an array input value, an element value, and 1 or multiple index values to produce an output array value.
    /// </summary>
    [ExportOverloadInformation("NI:ReplaceArraySubset")]
    public class ReplaceArraySubset : VerticalGrowNode, IViewVerticalGrowNode, IRankAdaptiveNode
    {
        // Terminals
        const string InputArrayTerminalIdentifier = "inArray";
        const string OutputArrayTerminalIdentifier = "outArray";

        // Terminal labels
        const string IndexTerminalDesc = "index";
        const string ElementTerminalDesc = "new element/subarray";

        private int _rank;

        /// <summary>
        /// The XML element name of this node
        /// </summary>
        public const string ElementName = "ReplaceArraySubset";

        /// <summary>
        /// The XML element name for this functional element
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
                                
        /// <summary>
        /// XML parser constructor method
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ReplaceArraySubset.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ReplaceArraySubset Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after the constructor has already built the default terminals, so loading
            // works on an existing layout.
            var ret = new ReplaceArraySubset();
            ret.Init(elementCreateInfo);
            return ret;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        protected ReplaceArraySubset()
        {
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, InputArrayTerminalIdentifier));
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, OutputArrayTerminalIdentifier));
            // This must match the single default index terminal in the chunk created next, because
            // the chunk terminal count reads Rank.
            _rank = 1;
            
            // Load 1 index terminal and 1 element terminal as default.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.BottomRight);
            SetIconViewGeometry();
        }

        const float ReplaceArraySubsetDesignSizeHeight = 40;

        private void SetIconViewGeometry()
        {
            // The icon view uses a fixed square width taken from the design height constant.
            Width = ReplaceArraySubsetDesignSizeHeight;
            // Terminals 0 and 1 are always the input and output arrays, because FixedTerminalCount
            // puts them ahead of every chunk.
            NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.Input1;        
            NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Default, Width);
            Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.TerminalCenter);        
        }

        /// <summary>
        /// Get input array terminal
        /// </summary>
        /// <returns></returns>
        public Terminal GetInputArrayTerminal()
        {
            return NodeTerminals.ElementAt(0);
        }

        /// <summary>
        /// Get output array terminal
        /// </summary>
        /// <returns></returns>
        public Terminal GetOutputArrayTerminal()
        {
            return NodeTerminals.ElementAt(1);
        }
        
        /// <summary>
        /// Gets the index terminal for the specified chunk and dimension
        /// </summary>
        /// <param name="chunk">Chunk of terminals</param>
        /// <param name="dimension">Dimension of chunk</param>
        /// <returns></returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            // Each chunk holds Rank index terminals followed by one element terminal, after the
            // two fixed array terminals. With Rank 2, chunk 1, dimension 1, the terminal sits at 2
            // + 1 * 3 + 1 = 6.
            int chunkLen = Rank + 1;
            return NodeTerminals.ElementAt(FixedTerminalCount + chunk * chunkLen + dimension);
        }
        /// <summary>
        /// Gets the element terminal for the specified chunk
        /// </summary>
        /// <param name="chunk"></param>
        /// <returns></returns>
        public Terminal GetElementTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            int chunkLen = Rank + 1;
            // The element terminal is the last one in its chunk, so its offset equals Rank. With
            // Rank 2, chunk 0, it sits at 2 + 0 + 2 = 4.
            int elementTermOffset = Rank;
            return NodeTerminals.ElementAt(FixedTerminalCount + chunk * chunkLen + elementTermOffset);
        }

        /// <summary>
        /// Gets the string needed to find the terminal that represents the desired index input.
        /// </summary>
        /// <param name="chunk">Chunk number index</param>
        /// <param name="dimension">Index for the desired dimension index</param>
        /// <returns></returns>
        public static string GetIndexTerminalIdentifier(int chunk, int dimension)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, dimension);
        }

        /// <summary>
        /// Gets the string needed to find the terminal that represents the desired element input.
        /// </summary>
        /// <param name="chunk">Chunk number index</param>
        /// <returns></returns>
        public string GetElementTerminalIdentifier(int chunk)
        {
            return CreateNewElementTerminalIDString(chunk);
        }

        int GetRankIndex(Terminal elementTerminal)
        {
            Verifier.Verify(GetInputArrayTerminal() != elementTerminal && elementTerminal.Direction == Direction.Input, ExceptionGenerator.ArgumentOutOfRange, "elementTerminal");
            // The result is the position of the terminal inside its chunk, counted from the first
            // terminal after the two fixed ones. The check above rejects only the input array
            // terminal and any output terminal.
            return (elementTerminal.Index - FixedTerminalCount) % this.GetNumberOfTerminalsForFixedSizeVerticalChunk();
        }
        
        /// <summary>
        /// This method queries this element for the documentation of the passed-in terminal.
        /// </summary>
        /// <remarks>The <see cref="IHelpDescriptionProvider.HelpIdentifierFor(Terminal)"/> will have already been called and returned null for this element, now you need to
        /// generate the proper documentation.
        /// As of LabVIEW 2011, there is no default implementation for this routine. If this element doesn't return documentation, the smart controls will not provide any help.</remarks>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Documentation is built from this node's own terminal layout, so a terminal owned by
            // another element is rejected.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string resourceName;
            // This stays -1 unless a multi-dimension index terminal supplies a substitution
            // argument below.
            int argToSubstitute = -1;

            if (GetInputArrayTerminal() == terminal)
            {
                resourceName = "array";
            }
            else if (terminal.Direction == Direction.Output)
            {
                resourceName = "output array";
            }
            else if (Rank == 1)
            {
                // With Rank 1, every chunk is one index terminal followed by one element terminal,
                // so even offsets are indexes and odd offsets are elements.
                resourceName = ((Components.IndexOf(terminal) - FixedTerminalCount) % 2 == 0) ? IndexTerminalDesc : ElementTerminalDesc;
            }
            else
            {
                // Find the Rank/Position/etc that the terminal was created for
                int dimensionIndex = (Components.IndexOf(terminal) - FixedTerminalCount) % (Rank + 1);

                if (dimensionIndex == Rank)
                {
                    // Version for element input
                    resourceName = ElementTerminalDesc;
                }
                else
                {
                    var arrayDocumentationIndexPair = ArrayDocumentationHelpers.HandleCommonNamedIndexConversion(dimensionIndex, Rank);
                    resourceName = arrayDocumentationIndexPair.ResourceName;
                    argToSubstitute = arrayDocumentationIndexPair.TerminalSubstitution;
                }
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, argToSubstitute);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {

            string lastElemToUse; // at help id retrieval time, ListView prefix has already been removed
            if (terminal == GetInputArrayTerminal())
            {
                lastElemToUse = "array";
            }
            else if (terminal.Direction == Direction.Output)
            {
                lastElemToUse = "output array";
            }
            else if (Rank == 1)
            {
                // This uses the same even and odd rule as the Rank 1 branch of the documentation
                // lookup. Keep the two methods in step so that help ids and help text name the
                // same terminal.
                lastElemToUse = ((Components.IndexOf(terminal) - FixedTerminalCount) % 2 == 0) ? IndexTerminalDesc : ElementTerminalDesc;
            }
            else
            {
                // Fetch the dimension/position/rank/etc of this terminal.
                lastElemToUse = ((Components.IndexOf(terminal) - FixedTerminalCount) % (Rank + 1)) == Rank ? ElementTerminalDesc : IndexTerminalDesc;
            }

            return "." + lastElemToUse;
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
                // The icon view returns early and skips the list view footer margin that the other
                // layout adds.
                if (this.Template == ViewElementTemplate.IconOrConnectorPane)
                {
                    SetIconViewGeometry();
                    return;
                }

                // This is the fixed list view width, and the output hotspot below is placed
                // against it.
                Width = 150;

                NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight);
                NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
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
                // asks, or only through the base when the visitor is not a VI visitor.
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitReplaceArraySubset(this);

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

        bool AdaptTerminalsToRank(int oldRank, int newRank)
        {
            // Chunk positions are computed from the layout before any change. Walking chunks from
            // last to first means inserts and removals in a later chunk never shift the start of
            // an earlier chunk that has not been handled yet.
            var chunkLen = oldRank + 1; // including the element term
            var chunks = VerticalChunkCount;
            var delta = newRank - oldRank;
            var incrementMode = true;

            // if the newRank < oldRank
            var termIndex = oldRank;
            if (delta < 0)
            {
                incrementMode = false;
                // When shrinking, removal starts right after the first newRank index terminals,
                // which drops the highest dimensions. For example, going from 3 to 1 removes the
                // terminals at chunk offsets 1 and 2.
                termIndex = oldRank + delta;
            }

            // Do terminal inc/decrement per chunk
            for (var chunkIndex = chunks - 1; chunkIndex >= 0; chunkIndex--)
            {
                if (incrementMode)
                {
                    // Terminals added
                    for (var i = 0; i < delta; i++)
                    {
                        // New index terminals go after the existing ones and before the element
                        // terminal, so the element terminal stays last in the chunk.
                        var location = FixedTerminalCount + chunkLen * chunkIndex + termIndex + i;
                        var newTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32,
                            // The (oldRank + i) below are z-indexes, so they are 0-based
                            GetIndexTerminalIdentifier(chunkIndex, oldRank + i),
                            TerminalHotspots.Input1);
                        InsertTerminal(location, newTerminal);
                    }
                }
                else
                {
                    // Terminals removed
                    var location = FixedTerminalCount + chunkLen * chunkIndex + termIndex;
                    for (var i = 0; i < Math.Abs(delta); i++)
                    {
                        // Each removal shifts the following terminals down by one, so the same
                        // location is removed |delta| times.
                        RemoveComponent(NodeTerminals.ElementAt(location));
                    }
                }
            }

            // Fix the terminal hotspot offsets
            TerminalHotspots.ArrangeTerminals(this);

            // Fix terminal IDs, and return
            for (int i = 0; i < chunks; i++)
            {
                // Element terminal ids are reassigned per chunk after the layout changes. Each
                // lookup here uses the new Rank, which the setter has already stored.
                GetElementTerminal(i).TerminalIdentifier = CreateNewElementTerminalIDString(i);
            }            

            this.RecalculateNodeHeight();

            return true;
        }

        /// <summary>
        /// The rank (# dimension) of the array whose subset is replaced
        /// </summary>
        public int Rank
        {
            get
            {
                return _rank;
            }

            set
            {
                int oldValue = _rank;
                int newValue = value;

                // Setting the same value again does nothing, so no transaction is recorded and the
                // terminals are left as they are.
                if (newValue != _rank)
                {
                    // The field must be updated before the terminals are adapted, because the
                    // chunk lookups used there read Rank. The undo callback restores only the
                    // field and does not rebuild terminals.
                    _rank = newValue;

                    // enlist the node in a transaction for the modification
                    this.TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Rank",
                        oldValue,
                        newValue,
                        (r, _) => _rank = r,
                        TransactionHints.Semantic);

                    AdaptTerminalsToRank(oldValue, newValue);
                }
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
            // One row per index terminal plus one for the element, so Rank 2 in the default view
            // gives 3 * 10 = 30.
            return (Rank + 1) * TerminalHeight;
        }

        /// <summary>
        /// Gets the offset relative to the top of this node container at which a chunk of buffered fixed tunnels should be positioned within a grow node.  
        /// </summary>
        /// <param name="chunkIndex">The index of the buffered fixed tunnel chunk you want the y-offset for.</param>
        /// <returns>The requested y-offset.</returns>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunk 2 in the default view with Rank 1 is offset by 20 + 2 * 20 = 60, assuming the
            // fixed chunk height matches this layout.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <summary>
        /// Computes the height of a node in its "collapsed" state, optionally showing a certain number of buffered fixed tunnel chunks.  Because the definition of "collapsed" is unique for every class of node (and not necessarily trivial to compute), any node implementing the IVerticalGrowNode interface must also directly implement this method.
        /// </summary>
        /// <param name="chunkCount">The number of chunks you would like to be shown in the collapsed view.</param>
        /// <returns>The "collapsed" height of this node with the given number of chunks.</returns>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // In the default view, Rank 1 with two chunks gives 20 + 2 * 20 + 0 = 60.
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
        /// Create a string representation of a new element terminal
        /// </summary>
        /// <param name="chunk"></param>
        /// <returns></returns>
        private string CreateNewElementTerminalIDString(int chunk)
        {
            return string.Format(CultureInfo.InvariantCulture, "c{0}new", chunk);
        }

        /// <summary>
        /// IElementOrViewElement interface method.
        /// </summary>
        /// <param name="terminal"></param>
        /// <param name="chunkIndex"></param>
        /// <param name="newTerminalIndex"></param>
        /// <returns></returns>
        public override string GetTerminalIdentifierForVerticalChunk(Terminal terminal, int chunkIndex, int newTerminalIndex)
        {
            if (Rank == 1)
            {
                // With Rank 1, each chunk alternates index and element terminals, so odd positions
                // are elements.
                if (newTerminalIndex % 2 == 0)
                {
                    return ReplaceArraySubset.GetIndexTerminalIdentifier(chunkIndex, newTerminalIndex);
                }
                else
                {
                    return CreateNewElementTerminalIDString(chunkIndex);
                }
            }
            else
            {
                // Within a chunk, a position equal to Rank marks the element terminal, and every
                // other position is an index.
                if (newTerminalIndex % (Rank + 1) == Rank)
                {
                    return CreateNewElementTerminalIDString(chunkIndex);
                }
                else
                {
                    return ReplaceArraySubset.GetIndexTerminalIdentifier(chunkIndex, newTerminalIndex);
                }
            }
        }


        /// <summary>
        /// Create a list of buffered fixed tunnel terminals specific to this node for the given vertical chunk index.
        /// </summary>
        /// <param name="chunkIndex">Relative location of the requested chunk of fixed tunnels you would like to be created.</param>
        /// <returns>An IEnumerable&lt;WireableTerminal&gt; containing the newly-created fixed tunnels.</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            var terminalList = new List<WireableTerminal>();
            var rank = Rank;
            // Hotspot offsets here use the default 10 unit row in every view. The list view height
            // of 15 is not applied at this point.
            float terminalHeight = 10;
            
            // Create index terminals
            // There is one index terminal for every rank of the array, plus one for the new element
            for (int i = 0; i < rank; i++)
            {
                // Each index terminal is placed at the middle of its own row, for example at 5, 15
                // and 25.
                terminalList.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, IndexTerminalDesc, new SMPoint(0, (i + 0.5f) * terminalHeight)));
            }

            // There is an extra terminal for the new element
            terminalList.Add(new NodeTerminal(Direction.Input, PFTypes.Double, ElementTerminalDesc, new SMPoint(0, (rank + 0.5f) * terminalHeight)));
            
            return terminalList;
        }

        /// <summary>
        /// Abstract method overridden from IVerticalGrowNode. See base for details.
        /// </summary>
        public override int FixedTerminalCount => 2; //Array and output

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
            // The count follows the current Rank, so it changes whenever Rank does.
            return Rank + 1; // One terminal per rank, and one for the replacement terminal
        }

        /// <summary>
        /// Mutability (once) property symbol for the item's dynamic value.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<ReplaceArraySubset>(1);

        /// <summary>
        /// Mutability (once) property symbol for the rank property.
        /// </summary>
        public static readonly PropertySymbol RankPropertySymbol = ExposeStaticProperty<ReplaceArraySubset>(
            "Rank",
            obj => obj.Rank,
            (obj, value) => obj.Rank = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        /// <summary>
        /// Mutability (once) property symbol for the terminals collection.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<ReplaceArraySubset>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
    }
}
