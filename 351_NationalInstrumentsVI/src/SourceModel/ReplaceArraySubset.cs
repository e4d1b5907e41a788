using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implements the Replace Array Subset F(x)
    /// </summary>
    [ExportOverloadInformation("NI:ReplaceArraySubset")]
    public class ReplaceArraySubset : VerticalGrowNode, IRankAdaptiveNode
    {
        private const string InputArrayTerminalIdentifier = "inArray";
        private const string OutputArrayTerminalIdentifier = "outArray";
        private const string IndexTerminalDescription = "index";
        private const string ElementTerminalDescription = "new element/subarray";
        private const string ElementName = "ReplaceArraySubset";
        
        /// <summary>
        /// The xml element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }
        
        /// <summary>
        /// XML factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ReplaceArraySubset Create(IElementCreateInfo elementCreateInfo)
        {
            var obj = new ReplaceArraySubset();
            obj.Initialize(elementCreateInfo);
            return obj;
        }
        
        /// <summary>
        /// This symbol defines the VerticalChunkCount property for the ReplaceArraySubset element.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<ReplaceArraySubset>(1);
        
        /// <summary>
        /// This symbol defines the Rank property for the ReplaceArraySubset element.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol RankPropertySymbol = Element.ExposeStaticProperty<ReplaceArraySubset>("Rank",
                (obj) => obj.Rank,
                (obj, value) => obj.Rank = (int)value
        , PropertySerializers.IntegerSerializer, 1);
        
        /// <summary>
        /// This symbol defines the NodeTerminals property for the ReplaceArraySubset element.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<ReplaceArraySubset>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
        
        /// <summary>
        /// Protected constructor that sets up reasonable defaults for the element.
        /// </summary>
        protected ReplaceArraySubset()
        {             
            // Input array at index 0 and output array at index 1 must be added before any chunk;
            // the terminal accessors and FixedTerminalCount = 2 depend on that order.
            this.AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.DoubleArray1D, InputArrayTerminalIdentifier));
            this.AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.DoubleArray1D, OutputArrayTerminalIdentifier));
            
            // The rank is set on the field, not through Rank, so no transaction is recorded and
            // AdaptTerminalsToRank does not run before any chunk exists.
            this._rank = 1;
            // The chunk created here takes its terminal count from Rank, so _rank must be set
            // first.
            VerticalGrowNodeExtensions.SetVerticalChunkCount(this, 1, GrowNodeResizeDirection.Down);

            this.SetIconViewGeometry();
        }
        
        private void SetIconViewGeometry()
        {
            Width = 40;
            // Geometry depends on the terminals existing, so this is called only after they are
            // added.
            NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.Input1;
            NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, 0);
            Height = TerminalHotspots.ArrangeTerminals(this);
        }
        
        /// <summary>
        /// Provides access to the input array terminal.
        /// </summary>
        public NodeTerminal ArrayInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(0);
            }
        }
        
        /// <summary>
        /// Provides access to the output array terminal.
        /// </summary>
        public NodeTerminal ArrayOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(1);
            }
        }
        
        /// <summary>
        /// This returns the index terminal for the chunk and dimension.
        /// </summary>
        public NodeTerminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < this.Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            // A chunk holds Rank index terminals followed by one element terminal, so with Rank 2,
            // chunk 1 dimension 0 is at 2 + 1 * 3 + 0 = 5.
            int numTerminalsPerChunk = Rank + 1;  // rank+1 because we include the element, which is easier for accessor code

            return NodeTerminals.ElementAt(FixedTerminalCount + chunk * numTerminalsPerChunk + dimension);
        }
        
        /// <summary>
        /// This returns the element in terminal for the specified chunk.
        /// </summary>
        public NodeTerminal GetElementInTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            
            int numTerminalsPerChunk = Rank + 1;  // rank+1 because we include the element, which is easier for accessor code
            // The element terminal comes after all index terminals in its chunk, so its offset
            // equals Rank.
            int chunkOffset = Rank;

            return NodeTerminals.ElementAt(FixedTerminalCount + chunk * numTerminalsPerChunk + chunkOffset);
        }

        private static string GetIndexTerminalIdentifier(int chunk, int dimension)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, dimension);        
        }

        private int GetRankIndex(Terminal elementTerminal)
        {
            Verifier.Verify(!ReferenceEquals(ArrayInTerminal, elementTerminal) && elementTerminal.Direction == NationalInstruments.SourceModel.Direction.Input, ExceptionGenerator.ArgumentOutOfRange, "elementTerminal");
            // Gives the position within a chunk; with two fixed terminals and Rank 2, terminal
            // index 7 yields (7 - 2) % 3 = 2, the element slot.
            return (elementTerminal.Index - FixedTerminalCount) % this.GetNumberOfTerminalsForFixedSizeVerticalChunk();
        }
        
        /// <summary>
        /// Creates the documentation for the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to use to look up the documentation.</param>
        /// <returns>The loaded documentation, if a documentation string is associated with the indrinsic function at that index.  Null otherwise.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (!ReferenceEquals(terminal.Owner, this))
            {
                throw new InvalidOperationException();
            }

            string terminalDescription;
            // Stays -1 unless a named index terminal needs a substitution in its documentation
            // text.
            int subIndex = -1;

            if (ReferenceEquals(ArrayInTerminal, terminal))
            {
                terminalDescription = "array";
            }
            else if (terminal.Direction == NationalInstruments.SourceModel.Direction.Output)
            {
                terminalDescription = "output array";
            }
            else  // must be an indexer or element terminal
            {
                if (Rank == 1)
                {
                    // With Rank 1 each chunk is [index, element], so even relative positions are
                    // indices and odd are elements.
                    terminalDescription = (this.Components.IndexOf(terminal) - FixedTerminalCount) % 2 == 0 ? "index" : "new element/subarray";
                }
                else
                {
                    // With Rank 3, relative positions 0–2 are indices and 3 is the element.
                    int relativeIndex = (this.Components.IndexOf(terminal) - FixedTerminalCount) % (Rank + 1);

                    if (relativeIndex == Rank)
                    {
                        terminalDescription = "new element/subarray";
                    }
                    else
                    {
                        // Index terminals for higher ranks get dimension-specific names rather
                        // than the generic "index".
                        var commonPair = ArrayDocumentationHelpers.HandleCommonNamedIndexConversion(relativeIndex, Rank);
                        terminalDescription = commonPair.ResourceName;
                        subIndex = commonPair.TerminalSubstitution;
                    }
                }
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalDescription, subIndex);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string pathComponent; 

            if (terminal == ArrayInTerminal)  // an array terminal
            {
                pathComponent = "array";
            }
            else if (terminal.Direction == NationalInstruments.SourceModel.Direction.Output)
            {
                pathComponent = "output array";
            }
            else if (Rank == 1)
            {
                pathComponent = ((this.Components.IndexOf(terminal) - FixedTerminalCount) % 2 == 0 ? "index" : "new element/subarray");
            }
            else
            {
                // Unlike the documentation, help paths use the generic "index" for every
                // dimension.
                if ((this.Components.IndexOf(terminal) - FixedTerminalCount) % (Rank + 1) == Rank)
                    pathComponent = "new element/subarray";
                else
                    pathComponent = "index";
            }

            return "." + pathComponent;
        }
        
        /// <summary>
        /// Get the help reference associated with a terminal
        /// </summary>
        /// <param name="terminal">Terminal for which the reference string is required. </param>
        /// <returns>The reference string for the specified terminal</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }
        
        /// <summary>
        /// Ensures that the instrinsic function appearance is consistent for a particular viewpoint.
        /// </summary>
        /// <param name="hints">What in the appearance needs to be updated.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Icon-view geometry is shared with the constructor so both produce the same
                    // layout.
                    SetIconViewGeometry();
                }
                else
                {
                    Width = 150;
                    NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight);
                    NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                    // BottomMargin is added because ArrangeTerminals returns only the height the
                    // terminals occupy.
                    Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Distributed) + BottomMargin;
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }
        
        /// <summary>
        /// Accept a Visitor and call back to it.
        /// </summary>
        /// <param name="visitor">The visitor to call back.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var dataFlowVisitor = visitor as IVirtualInstrumentVisitor;
            if (dataFlowVisitor != null)
            {
                dataFlowVisitor.VisitReplaceArraySubset(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }
        
        private int _rank;

        private bool AdaptTerminalsToRank(int oldRank, int newRank)
        {
            // Offsets are computed against the old layout because terminals are changed chunk by
            // chunk in place.
            int numTerminalsPerChunk = oldRank + 1;
            int numChunks = VerticalChunkCount;
            int rankMod = newRank - oldRank;
            bool increment = true;
           
            // New index terminals are inserted right after the existing ones, before the element
            // terminal, at relative position oldRank.
            int ourFirstDimensionIndex = oldRank;

            if (rankMod < 0)
            {
                increment = false;
                // When lowering rank, removal starts at newRank, so the trailing index terminals
                // go and the element terminal remains last.
                ourFirstDimensionIndex = oldRank + rankMod;     // there will be an offset in this case, has to subtract out 
            }

            // Chunks are processed from last to first so inserts or removals in a later chunk
            // never shift earlier chunks' offsets.
            for (var chunk = numChunks - 1; chunk >= 0; chunk--)
            {
                if (increment)
                {
                    // increment rank one step at a time, add on the necessary index inputs
                    for (int i = 0; i < rankMod; ++i)
                    {
                        // With two fixed terminals, old rank 1 and chunk 1, the first new index
                        // goes at 2 + 2 * 1 + 1 + 0 = 5.
                        int terminalOffset = FixedTerminalCount + numTerminalsPerChunk * chunk + ourFirstDimensionIndex + i;
                        var inputTerminal = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Int32, GetIndexTerminalIdentifier(chunk, oldRank + i), TerminalHotspots.Input1);
                        this.InsertTerminal(terminalOffset, inputTerminal);
                    }
                }
                else
                {
                    // decrement rank one step at a time, dropping those terminals and everything wired there from the right
                    int terminalOffset = FixedTerminalCount + numTerminalsPerChunk * chunk + ourFirstDimensionIndex;
                    for (int i = 0; i < Math.Abs(rankMod); ++i)
                    {
                        // The same offset is removed repeatedly because each removal shifts the
                        // following terminals left.
                        this.RemoveComponent(this.NodeTerminals.ElementAt(terminalOffset)); // all terminals on right drop from vi automatically             
                    }
                }
            }
             
            // rearrange terminals so they are spaced evenly
            TerminalHotspots.ArrangeTerminals(this);
           
            // the "new" identifiers are based on dimension, so they all need updating, since data type knowledge got invalidated
            // also, this catches cases of surviving identifiers, where old String terminal names are on the right and new numeric terminal names are on the left
            for (var chunk = 0; chunk < numChunks; chunk++)
            {
                // Runs after the new rank is stored, so GetElementInTerminal uses the new
                // per-chunk size.
                this.GetElementInTerminal(chunk).TerminalIdentifier = CreateNewElementTerminalIDString(chunk);
            }
      
            this.RecalculateNodeHeight();
            return true;
        }

        /// <summary>
        /// The Rank property.
        /// </summary>
        public int Rank
        {
            get
            {
                return _rank;
            }
            set 
            {
                // Setting the same rank is a no-op, so no transaction is recorded and terminals
                // stay unchanged.
                if(value != _rank)
                {
                    var oldValue = _rank;
                    _rank = value;
                    
                    // The undo setter only restores the field; terminal insertions and removals
                    // are recorded by their own operations.
                    this.TransactionRecruiter.EnlistPropertyItem<int>(
                        element: this,
                        propertyName: "Rank",
                        oldValue: oldValue, 
                        newValue: value,
                        setter: (newItem, callbackReason) => this._rank = newItem,
                        hints: TransactionHints.Semantic);
                    
                    // Runs after _rank changes because the terminal accessors used inside read the
                    // new Rank.
                    AdaptTerminalsToRank(oldValue, value);
                }
            }
        }

        #pragma warning disable 1591
        
        public override float TopMargin
        {
            get
            {
                if (Template != ViewElementTemplate.ListView)
                {
                    // Icon view reserves two rows at the top for the input and output array
                    // terminals.
                    return TerminalHeight * 2.0f;
                }
                else 
                {
                    return ListViewHeaderHeight + TerminalHeight;
                }
            }            
        }      

        public override float BottomMargin
        {
            get
            {
                if (this.Template != ViewElementTemplate.ListView)
                {
                    return 0.0f;
                }

                return this.ListViewFooterHeight;
            }
        }
        
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            // One row per index terminal plus one for the element: Rank 2 in icon view gives 3 *
            // 10 = 30.
            return (Rank + 1) * TerminalHeight;
        }

        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // In icon view with Rank 1 and one chunk: 20 + 1 * 20 + 0 = 40.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }
  
        public override float TerminalHeight
        {
            get
            {
                return this.Template == ViewElementTemplate.ListView ? 15 : 10;
            }
        }
        
        public override float TerminalHotspotVerticalOffset
        {
            get 
            { 
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Large); 
            }
        }
        
        private string CreateNewElementTerminalIDString(int chunk)
        {
            // The element identifier depends only on the chunk, for example "c2new", and is
            // culture-invariant so saved files match across locales.
            return string.Format(CultureInfo.InvariantCulture, "c{0}new", chunk);        
        }

        public override string GetTerminalIdentifierForVerticalChunk(Terminal terminal, int chunkIndex, int newTerminalIndex)
        {
            // in the scalar rank=1 case, the element terminal is situated between the two index terminals
            if (Rank == 1)
            {
                // With Rank 1 each chunk alternates index, element, so even positions are index
                // terminals.
                if (newTerminalIndex % 2 == 0)
                {
                    return GetIndexTerminalIdentifier(chunkIndex, newTerminalIndex);
                }
                else
                {
                    return CreateNewElementTerminalIDString(chunkIndex);
                }
            }
            else
            {
                // Otherwise the last slot of each Rank + 1 group is the element.
                if ((newTerminalIndex % (Rank + 1)) == Rank)
                {
                    return CreateNewElementTerminalIDString(chunkIndex);
                }
                else
                {
                    return GetIndexTerminalIdentifier(chunkIndex, newTerminalIndex);
                }
            }
        }
             
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            var terminals = new List<WireableTerminal>();

            int rankChunk = Rank;
            float terminalSpacing = 10;
            
            // index terminals
            for (int i = 0; i < rankChunk; ++i)
            {
                // Index hotspots are centred in rows 10 units apart: with Rank 2 they sit at 5 and
                // 15.
                terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Int32, IndexTerminalDescription, new SMPoint(0, (i + .5f) * terminalSpacing)));
            }
 
            // element/subarray Terminal
            terminals.Add(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.Double, ElementTerminalDescription, new SMPoint(0, (rankChunk + .5f) * 10)));

            return terminals;
        }

        public override int FixedTerminalCount { get { return 2; } }  // input and output arrays... 
        public override int MinimumVerticalChunkCount { get { return 1; } }
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Must equal the Rank + 1 stride used by the index and element accessors.
            return Rank + 1;
        }
        #pragma warning restore 1591
    }
}
