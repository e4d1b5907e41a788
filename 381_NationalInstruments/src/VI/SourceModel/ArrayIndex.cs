using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using System.Collections;

using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Slots;
using NationalInstruments.VI.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Drawing;
using NationalInstruments.VI.SourceModel.Drawing.Controls;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments;
using NationalInstruments.Utility;
using NationalInstruments.Restricted;
using NationalInstruments.VI.SourceModel.Serializers.SlotSerializers;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// ArrayIndex element
    /// </summary>
    [ExportOverloadInformation("NI:IndexArray")]
    public class ArrayIndex : VerticalGrowNode, IViewVerticalGrowNode, IRankAdaptiveNode
    {
        /// <summary>
        /// ArrayIndex vertical chunk count property symbol
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<ArrayIndex>(1);

        /// <summary>
        /// ArrayIndex rank property symbol
        /// </summary>
        public static readonly PropertySymbol RankPropertySymbol = ExposeStaticProperty<ArrayIndex>
        (
            "Rank",
            obj => obj.Rank,
            (obj, value) => obj.Rank = (int)value,
            PropertySerializers.IntegerSerializer, 1
        );

        /// <summary>
        /// ArrayIndex node terminals property symbol
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<ArrayIndex>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
        #region XML parsing and creation

        const string InputArrayTerminalIdentifier = "array";

        /// <summary>
        /// Gets the ElementName for this type
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, VIModelNamespaces.VINamespace); }
        }

        [XmlParserFactoryMethodAttribute(ElementName, VIModelNamespaces.VINamespace)]
        /// <summary>
        /// Creates a new ArrayIndex
        /// </summary>
        /// <param name="elementCreateInfo">The element create information</param>
        static public ArrayIndex Create(IElementCreateInfo elementCreateInfo)
        {
            ArrayIndex arrayIndex = new ArrayIndex();
            arrayIndex.Init(elementCreateInfo);
            return arrayIndex;
        }

        /// <summary>
        /// Constructor for serialization
        /// </summary>
        protected ArrayIndex()
        {
            // Create 1 terminal to create the 1 chunk
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, InputArrayTerminalIdentifier));
            _rank = 1;
            SetVerticalChunkCount(1, GrowNodeResizeDirection.Right);
            SetIconViewGeometry();
        }

        void SetIconViewGeometry()
        {
            this.Width = 40f;

            NodeTerminals.First().Hotspot = TerminalHotspots.Input1;
            this.Height = TerminalHotspots.ArrangeTerminals(this);
        }

        #endregion

        private int _rank;
        const string IndexTerminalDesc = "index";
        const string ElementTerminalDesc = "element";

        /// <summary>
        /// Gets the terminalIdentified for the input array terminal...there is only one
        /// </summary>
        /// <returns></returns>
        public static string GetInputArrayTerminalIdentifier()
        {
            return InputArrayTerminalIdentifier;
        }

        /// <summary>
        /// Gets the input array terminal
        /// </summary>
        /// <returns></returns>
        public Terminal GetInputArrayTerminal()
        {
            return this.Terminals.ElementAt(0);
        }

        /// <summary>
        /// Gets the terminalIdentifier string for the given indexTerminalNumber and chunkNo
        /// </summary>
        /// <param name="chunk"></param>
        /// <param name="terminalIndex"></param>
        public static string GetIndexTerminalIdentifier(int chunk, int terminalIndex)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, terminalIndex);
        }

        /// <summary>
        /// Gets the index terminal for the given indexTerminalNumber and chunkNo
        /// </summary>
        /// <param name="chunk"></param>
        /// <param name="dimension"></param>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            // Terminal layout is the one array input, then per chunk Rank index inputs followed by
            // one element output, so each chunk holds Rank + 1 terminals.
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < this.Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            int numOfTerminalsPerChunk = this.Rank + 1;

            // the offset up to the current chunk plus the dimension specified offset
            int terminalIndex = this.FixedTerminalCount + (chunk * numOfTerminalsPerChunk) + dimension;

            return this.Terminals.ElementAt(terminalIndex);
        }

        /// <summary>
        /// Gets the terminalIdentifier for the element terminal of the specified chunk
        /// </summary>
        /// <param name="chunk"></param>
        /// <returns></returns>
        public string GetElementTerminalIdentifier(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            return this.CreateOutputTerminalIDString(chunk);
        }

        /// <summary>
        /// Gets the element terminal for the specified chunk
        /// </summary>
        /// <param name="chunk"></param>
        /// <returns></returns>
        public NodeTerminal GetElementTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            int numOfTerminalsPerChunk = this.Rank + 1;

            // the offset up to the current chunk plus the output element terminal specified offset
            int terminalIndex = this.FixedTerminalCount + (chunk * numOfTerminalsPerChunk) + this.Rank;

            return this.NodeTerminals.ElementAt(terminalIndex);
        }

        private int GetRankIndex(Terminal elementTerminal)
        {
            // Only the array input lies outside the chunks, so every other terminal gets a
            // position within its chunk from the modulo.
            Verifier.Verify(this.GetInputArrayTerminal() != elementTerminal, ExceptionGenerator.ArgumentOutOfRange, "elementTerminal");

            // Gives the terminal's position inside its chunk: 0..Rank-1 for index inputs and Rank
            // for the element output; with Rank 2, terminal 5 gives (5 - 1) % 3 = 1.
            return (elementTerminal.Index - this.FixedTerminalCount) % this.GetNumberOfTerminalsForFixedSizeVerticalChunk();
        }
        /// <summary>
        /// helper function to determine terminal help identifiers
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal.Owner != this)
                throw new InvalidOperationException();

            string terminalResourceName;
            // -1 is passed through when no dimension substitution applies.
            int index = -1;

            if (terminal == GetInputArrayTerminal())
            {
                terminalResourceName = InputArrayTerminalIdentifier;
            }
            else
            {
                // if rank is 1 we use a different resource
                if (this.Rank == 1)
                {
                    // With one dimension each chunk has a single index input and a single element
                    // output, so direction alone picks the resource.
                    terminalResourceName = terminal.Direction == Direction.Input ? IndexTerminalDesc : ElementTerminalDesc;
                }
                else
                {
                    if (terminal.Direction == Direction.Input)
                    {
                        // We have quite a few tricky requirements on index terminal
                        // documentation.  Consolidating into one API call makes it
                        // clearer that they're all working
                         
                        var indexDoc =
                             ArrayDocumentationHelpers.HandleCommonNamedIndexConversion(
                                  (this.Components.IndexOf(terminal) - this.FixedTerminalCount) % (this.Rank + 1),
                                  this.Rank);
                        terminalResourceName = indexDoc.ResourceName;
                        index = indexDoc.TerminalSubstitution;
                    }
                    else
                    {
                        // Above rank 1, the output of a chunk is a subarray rather than a single
                        // element.
                        terminalResourceName = "subarray";
                    }
                }
            }
            // Because terminalResourceName can be unloaded during palette reloads, we still
            // need to load item data with this API.
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalResourceName, index);
        }

        string TerminalHelpIdentifier(Terminal terminal)
        {
            if (terminal == GetInputArrayTerminal())
                return ".array";

            if (terminal.Direction == Direction.Input)
            {
                return ".index";
            }

            return ".element";
        }

        /// <summary>
        /// Gets the specific kind of the terminal.
        /// </summary>
        /// <param name="terminal">The terminal.</param>
        /// <returns>
        /// The specific kind of the element.
        /// </returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }



        /// <summary>
        /// Double dispatcher, make sure that all the child objects are visited
        /// when the visitor visits this node.
        /// </summary>
        /// <param name="visitor">Element visitor</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor vivisitor = visitor as IVirtualInstrumentVisitor;
            if (vivisitor != null)
            {
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                {
                    base.AcceptVisitor(vivisitor);
                }
                vivisitor.VisitArrayIndex(this);
                if (vivisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                {
                    base.AcceptVisitor(vivisitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Question model as to whether it has default view geometry, and reset its view geometry if not.
        /// </summary>
        /// <param name="hints">ensure view hints.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole geometry, while a bounds change only rearranges
            // the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.IconView)
                {
                    this.SetIconViewGeometry();
                }
                else
                {
                    this.Width = 150;
                    // In list view the array input sits just below the header instead of on the
                    // icon's left edge.
                    this.NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    this.Height = TerminalHotspots.ArrangeTerminals(this) + this.BottomMargin;
                }
            }
            else
            {
                if (hints.HasBoundsHint())
                {
                    ArrangeListViewOutputs();
                }
            }
        }

        /// <summary>
        /// Inserts or removes index inputs in every chunk so each chunk again holds newRank + 1
        /// terminals, then renames the element outputs.
        /// </summary>
        bool AdaptTerminalsToRank(int oldRank, int newRank)
        {
            // Offsets use the old chunk size because terminals of earlier chunks have not been
            // touched yet.
            int numOfTerminalsPerChunk = oldRank + 1;
            int numberOfChunks = VerticalChunkCount;

            int difference = newRank - oldRank;
            bool isIncreasingTerminals = true;
            int startingPoint = oldRank;
            // difference < 0 means we want to reduce # of terminals
            if (difference < 0)
            {
                isIncreasingTerminals = false;
                // When shrinking, removal starts at index newRank, so the highest dimensions are
                // dropped and the element output then slides into place.
                startingPoint = oldRank + difference;
            }

            // Chunks are walked from last to first so that inserting or removing terminals in a
            // chunk never shifts the positions of the chunks still to be processed.
            for (int chunkIndex = numberOfChunks - 1; chunkIndex >= 0; chunkIndex--)
            {
                if (isIncreasingTerminals)
                {
                    for (int termIndex = 0; termIndex < difference; termIndex++)
                    {
                        // New index inputs go right after the existing ones, just before the
                        // chunk's element output; with oldRank 1, newRank 3, chunk 0 they land at
                        // 2 and 3.
                        int addPt = this.FixedTerminalCount + (chunkIndex * numOfTerminalsPerChunk) + startingPoint + termIndex;
                        NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, GetIndexTerminalIdentifier(chunkIndex, oldRank + termIndex));

                        InsertTerminal(addPt, terminal);
                    }
                }
                else
                {
                    int removePt = this.FixedTerminalCount + chunkIndex * numOfTerminalsPerChunk + startingPoint;
                    for (int termIndex = 0; termIndex < Math.Abs(difference); termIndex++)
                    {
                        // Each removal shifts the following terminals down, so removing at the
                        // same position repeatedly deletes consecutive terminals.
                        RemoveComponent(this.Terminals.ElementAt(removePt));
                    }
                }
            }

            TerminalHotspots.ArrangeTerminals(this);

            // have to reset all the output element terminal ids since they are offset by the array size
            for (int termIndex = 0; termIndex < numberOfChunks; termIndex++)
            {
                // Element outputs are named only by chunk number, so this is done after all
                // terminals are in their final positions and GetElementTerminal already uses the
                // new Rank.
                GetElementTerminal(termIndex).TerminalIdentifier = CreateOutputTerminalIDString(termIndex);
            }
            this.RecalculateNodeHeight();

            return true;
        }

        #region Chunk Variability methods

        /// <summary>
        /// Outputs the terminalIdentifier string for the element terminal of the specified chunk in the form: "c{chunkno}out"
        /// </summary>
        /// <param name="chunk">the specified chunk</param>
        private string CreateOutputTerminalIDString(int chunk)
        {
            // Gives for example "c0out", "c1out"; invariant culture keeps identifiers stable
            // across locales.
            return string.Format(CultureInfo.InvariantCulture, "c{0}out", chunk);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get/sets the rank of the instrinsic node.
        /// </summary>
        public int Rank
        {
            get
            {
                return _rank;
            }

            set
            {
                int newValue = value;
                int oldValue = _rank;
                if (newValue != oldValue)
                {
                    // The field is set before enlisting so the transaction records old and new
                    // values, and undo restores only the field through the lambda.
                    _rank = newValue;
                    this.TransactionRecruiter.EnlistPropertyItem(this, "Rank", oldValue, newValue,
                        (r, _) => _rank = r,
                        TransactionHints.Semantic);

                    // Terminals are adapted only when the rank actually changes; setting the same
                    // rank is a no-op.
                    AdaptTerminalsToRank(oldValue, newValue);
                }
            }
        }

        /// <summary>
        /// Gets the top margin in chunk shape is for the element.
        /// </summary>
        public float TopMargin
        {
            get
            {
                if (this.Template == ViewElementTemplate.IconView)
                {
                    // In icon view the top two terminal heights are reserved, which leaves room
                    // for the array input above the first chunk.
                    return 2 * this.TerminalHeight;
                }

                return ListViewHeaderHeight + this.TerminalHeight;
            }
        }

        /// <summary>
        /// Gets the bottom margin in chunk shape is for the element.
        /// </summary>
        public float BottomMargin
        {
            get
            {
                if (this.Template == ViewElementTemplate.IconView)
                {
                    return 0;
                }

                return ListViewFooterHeight;
            }
        }

        /// <summary>
        /// Retrieve the vertical height of the given chunk
        /// </summary>
        /// <param name="chunkIndex">vertical chunk index</param>
        /// <returns></returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Assuming uniform chunks.
            return this.TerminalHeight * this.Rank;
        }

        /// <summary>
        /// Gets the top offset of the specified vertical chunk
        /// </summary>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // With icon view, Rank 2 and a chunk height of 20, chunk 1 starts at 20 + 20 = 40.
            return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }
        #endregion

        #region IViewVerticalGrowNode Implementation

        /// <summary>
        /// The height of the node according to some number of chunks
        /// </summary>
        /// <param name="chunkCount">the specified chunk count</param>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            return this.TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + this.BottomMargin;
        }

        /// <summary>
        /// Gets the height of an individual terminal.
        /// </summary>
        public float TerminalHeight
        {
            get
            {
                return (this.Template == ViewElementTemplate.IconView) ? 10 : 15;
            }
        }

        /// <summary>
        /// Gets the offset from the top of the terminal's shape to the vertical hotspot.
        /// </summary>
        public float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Default);
            }
        }

        #endregion

        #region VerticalGrowNode Overrides and New Members

        /// <summary>
        /// Gets the appropriate terminal identifier string to use when making new terminals for the specified chunk
        /// </summary>
        public override string GetTerminalIdentifierForVerticalChunk(Terminal terminal, int chunkIndex, int newTerminalIndex)
        {
            if (terminal.Direction == Direction.Input)
            {
                // Index inputs are named by chunk and position, while the single output uses the
                // chunk-only "c{n}out" form.
                return GetIndexTerminalIdentifier(chunkIndex, newTerminalIndex);
            }

            return this.CreateOutputTerminalIDString(chunkIndex);
        }

        /// <summary>
        /// Creates the corresponding terminal's for the specified chunk
        /// </summary>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            List<WireableTerminal> terminals = new List<WireableTerminal>();
            // Hotspots start at slot 1 because slot 0 in the icon is taken by the array input.
            for (uint i = 0; i < this.Rank; i++)
            {
                terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, IndexTerminalDesc, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Default, i + 1)));
            }

            // The element output is placed at slot Rank, level with the last index input of the
            // chunk.
            terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Double, ElementTerminalDesc, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Default, this.Width, (uint)this.Rank)));

            return terminals;
        }

        /// <summary>
        /// Gets the number of terminals that exist on the node outside of the grow chunk - that is, terminals at the
        /// beginning and end of the node.
        /// </summary>
        public override int FixedTerminalCount
        {
            // the array input term
            get { return 1; }
        }

        /// <summary>
        /// minimum of 1 chunk
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets the number of terminals in a specific vertical chunk.  The normal case
        /// is that all chunks have the same number of terminals.  If an override is
        /// created that allows chunks to have different numbers of terminals, overriding
        /// HasFixedSizeVerticalChunks is required to ensure that incorrect cached data
        /// is not used.
        /// </summary>
        /// <param name="chunkIndex"></param>
        /// <returns></returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // indexArray has (rank + 1) terminals per chunk, rank index inputs and 1 subarray element output
            return this.Rank + 1;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// The XML element name for this type
        /// </summary>
        public const string ElementName = "ArrayIndex";

        #endregion
    }
}
