using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A node that indexes an input array with a set of indices that are resolved at run time.
    /// </summary>
    /// <remarks>
    ///     To create an element node with the ability to grow vertically we need to
    ///     implement two interfaces: <see cref="IVerticalGrowNode" /> and
    ///     <see cref="IViewVerticalGrowNode">IGrowViewNode.</see>
    /// </remarks>
    [ExportOverloadInformation("NI:IndexArray")]
    public class ArrayIndex : VerticalGrowNode, IViewVerticalGrowNode, IRankAdaptiveNode
    {
        private int _rank;
        const string ElementName = "ArrayIndex";
        const string IndexTerminalDescription = "index";
        const string ElementTerminalDescription = "element";

        /// <summary>
        /// Gets top level XML element that represents the node.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Creates a ArrayIndex from the given factory information.
        /// </summary>
        /// <param name="elementCreateInfo">The factory information for the polymorphic element to be created.</param>
        /// <returns>A ArrayIndex with the specified properties set.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ArrayIndex Create(IElementCreateInfo elementCreateInfo)
        {
            var arrayIndex = new ArrayIndex();
            arrayIndex.Initialize(elementCreateInfo);
            return arrayIndex;
        }

        /// <summary>
        /// Initializes a new instance of the .NET Framework class, <see cref="ArrayIndex"/>.
        /// </summary>
        protected ArrayIndex()
        {
            // The array input is the only fixed terminal, matching FixedTerminalCount of 1. Every
            // chunk terminal is counted from index 1.
            AddComponent(new NodeTerminal(Direction.Input, SolvaNia.DoubleArray1D, "array"));
            // The rank has to be set before the chunk count, because creating chunk 0 reads Rank
            // to decide how many index inputs to make.
            _rank = 1;
            // This starts the node with one chunk of one index input and one element output, so
            // the terminal count is 3.
            VerticalGrowNodeExtensions.SetVerticalChunkCount(this, 1, GrowNodeResizeDirection.Auto);
            SetIconViewGeometry();
        }

        /// <summary>
        /// Sets up the view geometry of the node
        /// </summary>
        private void SetIconViewGeometry()
        {
            Width = 40;
            NodeTerminals.First().Hotspot = TerminalHotspots.Input1;
            Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Leading);
        }

        /// <summary>
        /// Gets the input terminal for the array to be indexed.
        /// </summary>
        public NodeTerminal ArrayInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(0);
            }
        }

        private static string GetIndexTerminalIdentifier(int chunk, int terminalIndex)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, terminalIndex);
        }

        /// <summary>
        /// Gets a terminal for an index in the specified chunk.
        /// </summary>
        /// <param name="chunk">Chunk for the desired Index terminal.</param>
        /// <param name="dimension">Dimension for the desired Index terminal.</param>
        /// <returns>NodeTerminal that relates to this chunk and dimension.</returns>
        public NodeTerminal GetIndexTerminal(int chunk, int dimension)
        {
            // Chunk layout is Rank index inputs followed by one output. The position of an input
            // is 1 + chunk*(Rank+1) + dimension. For example, with Rank 2, chunk 1, dimension 1,
            // the position is 1 + 3 + 1 = 5.
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));

            int chunkNumberOfTerminals = Rank + 1;
            return NodeTerminals.ElementAt(FixedTerminalCount + chunk * chunkNumberOfTerminals + dimension);
        }

        /// <summary>
        /// Gets a terminal for the output element in the given chunk
        /// </summary>
        /// <param name="chunk"> Chunk for the desired output terminal</param>
        /// <returns>NodeTerminal corresponding to the given chunk.</returns>
        public NodeTerminal GetElementOutTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));

            int chunkNumberOfTerminals = Rank + 1;
            // The output is the last terminal in its chunk, just after the Rank index inputs. With
            // Rank 2, the output of chunk 1 sits at 1 + 3 + 2 = 6.
            int chunkOffset = Rank;

            return NodeTerminals.ElementAt(FixedTerminalCount + chunk * chunkNumberOfTerminals + chunkOffset);
        }

        /// <summary>
        /// Find out which rank index a terminal is associated with
        /// </summary>
        /// <param name="elementTerminal">Must be one of the index input terminals</param>
        /// <returns>The rank index the terminal is associated with. 0 for the first index terminal</returns>
        private int GetRankIndex(Terminal elementTerminal)
        {
            Verifier.Verify(ArrayInTerminal != elementTerminal, ExceptionGenerator.ArgumentOutOfRange, nameof(elementTerminal));
            // The modulo uses the fixed chunk size of Rank+1, so the output terminal would map to
            // Rank. Callers must pass only index inputs.
            return (elementTerminal.Index - FixedTerminalCount) % this.GetNumberOfTerminalsForFixedSizeVerticalChunk();
        }

        #region IElement Overrides

        /// <summary>
        /// Basic tooltip/help documentation, which essentially adds chunk specific
        /// information on top of what the base Node gives parameters and return values.
        /// </summary>
        /// <param name="terminal">Terminal to generate tooltip for</param>
        /// <returns>Tooltip for this terminal on this node</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Documentation is built from this node's own layout, so a terminal from another node
            // would produce a wrong position.
            if(terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string resourceName ;
            int substitution = -1;

            if (terminal == ArrayInTerminal)
            {
                resourceName = "array";
            }
            else
            {
                // With rank 1 each chunk holds a single index and a single element, so the generic
                // names are used. Higher ranks name each index by its dimension, and the output
                // becomes a subarray.
                if (Rank == 1)
                {
                    resourceName = ((terminal.Direction == Direction.Input) ? IndexTerminalDescription : ElementTerminalDescription);
                }
                else
                {
                    if (terminal.Direction == Direction.Input)
                    {
                        // This is the position inside the chunk, from 0 to Rank-1 for inputs. With
                        // Rank 3, terminal 6 gives (6-1)%4 = 1.
                        var indexArrayRankNames = ArrayDocumentationHelpers.HandleCommonNamedIndexConversion((Components.IndexOf(terminal) - FixedTerminalCount) % (Rank + 1), Rank);
                        resourceName = indexArrayRankNames.ResourceName;
                        substitution = indexArrayRankNames.TerminalSubstitution;
                    }
                    else
                    {
                        resourceName = "subarray";
                    }
                }
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, substitution);
        }

        /// <summary>
        /// Given a terminal, create the help identifier that should be used when
        /// looking up documentation via the SpecificKind property.
        /// </summary>
        /// <param name="terminal">Terminal in question.</param>
        /// <returns>Suffix to display.</returns>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            if (terminal == ArrayInTerminal)
            {
                return ".array";
            }

            return (terminal.Direction == Direction.Input) ? ".index" : ".element";
        }

        /// <summary>
        /// Gets the terminal specific kind used for help look-up.
        /// </summary>
        /// <param name="terminal">The terminal</param>
        /// <returns>Help-relevant string that identifies the kind of this terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Accepts a visitor
        /// </summary>
        /// <param name="visitor">The visitor to accept</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A VI-aware visitor gets the typed callback. Any other visitor falls back to the base
            // traversal.
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitArrayIndex(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #endregion

        #region IView Overrides

        /// <summary>
        /// Call this method to ensure the element's views are built size or otherwise have all information as necessary.
        /// </summary>
        /// <param name="hints">Hints to be passed to this method.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    Width = 150;
                    NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight);
                    // The list view adds BottomMargin for the footer. The icon layout skips it
                    // because BottomMargin is 0 there.
                    Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Leading) + BottomMargin;
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        #endregion

        #region variability

        /// <summary>
        /// The caller must already have stored newRank, because GetElementOutTerminal below uses
        /// Rank to find outputs. Chunks still have the old size of oldRank+1 while the loop runs.
        /// </summary>
        private bool AdaptTerminalsToRank(int oldRank, int newRank)
        {
            int chunkSize = oldRank + 1;
            var chunkCount = VerticalChunkCount;
            var addedElements = newRank - oldRank;

            bool add = true;
            // Growing inserts after the existing index inputs of each chunk, at offset oldRank.
            // Shrinking removes the trailing inputs, starting at offset newRank.
            int modifyOffset = oldRank;
            if (addedElements < 0)
            {
                add = false;
                modifyOffset = oldRank + addedElements;
            }

            // Chunks are visited last to first so that inserting or removing in a later chunk
            // never shifts the positions computed for earlier chunks, which still use the old
            // chunk size.
            for (int chunk = chunkCount - 1; chunk >= 0; chunk--)
            {
                if (add)
                {
                    for (int i = 0; i < addedElements; i++)
                    {
                        int indexOfAdd = FixedTerminalCount + chunkSize * chunk + modifyOffset + i;

                        // New inputs get identifiers for dimensions oldRank onward. For example,
                        // going from rank 1 to 3 in chunk 0 adds the dimension 1 and 2 identifiers
                        // at positions 2 and 3.
                        var terminal = new NodeTerminal(Direction.Input, SolvaNia.Int32, GetIndexTerminalIdentifier(chunk, oldRank + i));
                        InsertTerminal(indexOfAdd, terminal);
                    }
                }
                else
                {
                    var indexStart = FixedTerminalCount + chunkSize * chunk + modifyOffset;
                    for (int i = 0; i < Math.Abs(addedElements); i++)
                    {
                        // Each removal shifts the next terminal into indexStart, so the same
                        // position is removed repeatedly.
                        RemoveComponent(Terminals.ElementAt(indexStart));
                    }
                }
            }

            TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Leading);

            // Outputs are renamed after every insert and remove so that each chunk's output
            // identifier again matches its chunk number.
            for (int i = 0; i < chunkCount; i++)
            {
                this.GetElementOutTerminal(i).TerminalIdentifier = CreateOutputTerminalIDString(i);
            }

            this.RecalculateNodeHeight();
            return true;
        }

        private string CreateOutputTerminalIDString(int chunk)
        {
            // The invariant culture keeps identifiers such as "c0out" and "c2out" the same in
            // every locale, because they end up in saved files.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "c{0}out", chunk);
        }

        #endregion

        #region Rank Property

        /// <summary>
        /// Rank of the array input to be indexed.
        /// Each chunk of the node has input terminals equal to the rank.
        /// </summary>
        public int Rank
        {
            get => _rank;
            set
            {
                var newValue = value;
                var prevValue = _rank;
                if (newValue != prevValue)
                {
                    // The field is set before terminals adapt because AdaptTerminalsToRank reads
                    // Rank. Undo restores only the field through the callback. Terminal changes
                    // are expected to be undone by their own transaction items.
                    _rank = newValue;
                    TransactionRecruiter.EnlistPropertyItem(this, "Rank", prevValue, newValue, (r, _) => { _rank = r; }, TransactionHints.Semantic);
                    AdaptTerminalsToRank(prevValue, newValue);
                }
            }
        }

        #endregion

        #region Growable View Of Terminals Properties

        /// <summary>
        /// Determines the beginning of the terminal list.
        /// </summary>
        public override float TopMargin
        {
            get
            {
                if (Template != ViewElementTemplate.List)
                {
                    // The icon leaves two terminal heights above the chunks, so with 10-pixel
                    // terminals it is 20. The list view adds its header height before the single
                    // terminal height.
                    return 2 * TerminalHeight;
                }
                else
                {
                    return ListViewHeaderHeight + TerminalHeight;
                }
            }
        }

        /// <summary>
        /// Determines the end of the terminal list.
        /// </summary>
        public override float BottomMargin
        {
            get
            {
                if (Template != ViewElementTemplate.List)
                {
                    return 0;
                }
                else
                {
                    return ListViewFooterHeight;
                }
            }
        }

        /// <summary>
        /// Calculate the height of a vertical chunk
        /// </summary>
        /// <param name="chunkIndex">The index of the chunk to calculate the height of</param>
        /// <returns>The height of the given vertical chunk</returns>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            // Only the index inputs count toward height. With Rank 3 in the list view it is 15*3 =
            // 45. The output shares a row with an input.
            return TerminalHeight * Rank;
        }

        /// <summary>
        /// Calculates the vertical offset of the given chunk.
        /// </summary>
        /// <param name="chunkIndex">The chunk index</param>
        /// <returns> The offset of the vertical chunk </returns>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <summary>
        /// Calculates the height of this node, given a number of chunks.
        /// </summary>
        /// <param name="chunkCount">The chunk count</param>
        /// <returns>The height of this node</returns>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <summary>
        /// Gets the height of each Terminal.
        /// </summary>
        public override float TerminalHeight
        {
            get { return Template == ViewElementTemplate.List ? 15 : 10; }
        }


        /// <summary>
        /// Gets the offset in height of the hotspot relative to the beginning
        /// of the terminal. For example, the hotspot is 8 pixels below the top border
        /// of the Terminal, then this Property would return 8.
        /// </summary>
        public override float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Large); }
        }

        /// <summary>
        /// IGrowNode method. Gets the terminal identifier for a given terminal in a given chunk
        /// With a new index. Use to be used when growing the element.
        /// </summary>
        /// <param name="terminal">The first index </param>
        /// <param name="chunkIndex">Chunk Index corresponding to the first terminal in the input list</param>
        /// <param name="newTerminalIndex">The new index for the terminal</param>
        /// <returns>ID corresponding to the specified terminal, for the new chunk and index specified.</returns>
        public override string GetTerminalIdentifierForVerticalChunk(Terminal terminal, int chunkIndex, int newTerminalIndex)
        {
            if (terminal.Direction == Direction.Input)
            {
                // Inputs get per-chunk, per-position identifiers, while an output gets only its
                // chunk identifier. This matches the names AdaptTerminalsToRank assigns.
                return GetIndexTerminalIdentifier(chunkIndex, newTerminalIndex);
            }
            else
            {
                return CreateOutputTerminalIDString(chunkIndex);
            }
        }

        /// <summary>
        /// Creates a chunk of terminals.
        /// </summary>
        /// <param name="chunkIndex">The 0-based index of the chunk being created.</param>
        /// <returns>The new list of terminals for the specified chunk.</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            List<WireableTerminal> terminals = new List<WireableTerminal>();

            const TerminalSize TermSize = TerminalSize.Large;

            for (uint i = 0; i < Rank; i++)
            {
                // Hotspot rows are 1-based, so index i goes on row i+1.
                terminals.Add(new NodeTerminal(Direction.Input, SolvaNia.Int32, IndexTerminalDescription, TerminalHotspots.CreateInputTerminalHotspot(TermSize, i + 1)));
            }

            // The output is placed on row Rank at the right edge, level with the last index input.
            // Its Double type is only the initial type.
            terminals.Add(new NodeTerminal(Direction.Output, SolvaNia.Double, ElementTerminalDescription, TerminalHotspots.CreateOutputTerminalHotspot(TermSize, Width, (uint)Rank)));
            return terminals;
        }

        /// <summary>
        /// Gets the number of terminals that are normally fixed for the node
        /// (ie. don't grow when resizing the node), and will be created by default
        /// when a base Node has its terminals created. (ie. they are not created
        /// because of growing/shrinking the node.)
        /// </summary>
        public override int FixedTerminalCount => 1;

        /// <summary>
        /// Determines the minimum number of chunks.
        /// </summary>
        public override int MinimumVerticalChunkCount => 1;

        /// <summary>
        /// Returns the number of terminals in the specified chunk.
        /// </summary>
        /// <param name="chunkIndex">The index of the chunk for which to determine the number of terminals.</param>
        /// <returns>The number of terminals in the specified chunk.</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // This must stay equal to the layout that GetIndexTerminal, GetElementOutTerminal and
            // AdaptTerminalsToRank assume.
            return Rank + 1;
        }

        #endregion

        #region Property Symbols

        /// <summary>
        /// Symbol for property VerticalChunkCountProperty used to create the PropertyDescriptor.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            VerticalGrowNode.ExposeVerticalChunkCountProperty<ArrayIndex>(1);

        /// <summary>
        /// Symbol for RankProperty used to create the PropertyDescriptor.
        /// </summary>
        public static readonly PropertySymbol RankPropertySymbol =
            Element.ExposeStaticProperty("Rank", (ArrayIndex obj) => obj.Rank, (obj, value) => { obj.Rank = (int)value; }, PropertySerializers.IntegerSerializer, 1);

        /// <summary>
        /// Symbol for property NodeTerminalsPropertySymbol used to create the PropertyDescriptor.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            ExposeReadOnlyVariableNodeTerminalsProperty<ArrayIndex>(
                PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
        #endregion

    }
}
