/*
 * Models an array-insertion node whose terminals keep a fixed order: the input array, the output
 * array, one Int32 index terminal per dimension, and then one element terminal per vertical chunk.
 * Rank sets how many index terminals exist. Changing Rank through its setter records the change in
 * the transaction and calls AdaptTerminalsToRank, which inserts or removes index terminals right
 * after the two array terminals and then repositions hotspots. FixedTerminalCount (2 + Rank) marks
 * where the growable element section begins, so the accessors, the documentation lookup and the
 * layout all derive positions from it. EnsureView and the margin and height members lay terminals
 * out differently for the icon and list templates.
 */
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataManagement;
using NationalInstruments.VI;
using NationalInstruments.Restricted.VI.SourceModel;
using System.Globalization;
using NationalInstruments.Support;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a node that inserts elements or subarrays into an array at the specified indexes.
    /// </summary>
    public class InsertIntoArray : VerticalGrowNode, IViewVerticalGrowNode, IRankAdaptiveNode
    {
        /// <summary>
        /// Identifiers of the two array terminals that the constructor adds first; they hold
        /// positions 0 and 1 of Terminals, which the accessors and EnsureView index directly.
        /// </summary>
        private const string InputArrayTerminalIdentifier = "inArray";
        private const string OutputArrayTerminalIdentifier = "outArray";
        /// <summary>
        /// Formatted with the invariant culture, so dimension 0 gives "index0" and dimension 2
        /// gives "index2".
        /// </summary>
        private const string IndexTerminalIdFormat = "index{0}";
        /// <summary>
        /// Serves both as the identifier of each element terminal built for a chunk and as the
        /// documentation resource name for those terminals.
        /// </summary>
        private const string ElementTerminalDesc = "new element/subarray";
        /// <summary>
        /// Count of the array terminals ahead of the index block, so the index terminal for
        /// dimension d sits at position d + 2.
        /// </summary>
        private const int NumberOfConstantHeaderTerminal = 2;

        /// <summary>
        /// Number of dimensions, equal to the number of index terminals; starts at 1 and changes
        /// through the Rank setter or the transaction's property setter.
        /// </summary>
        private int _rank;

        #region XML support methods
        private const string ElementName = "InsertIntoArray";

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
        /// Creates a new InsertIntoArray
        /// </summary>
        /// <returns>A new InsertIntoArray</returns>
        [XmlParserFactoryMethod(ElementName, ViSerializationConstants.ViNamespace)]
        public static InsertIntoArray Create(IElementCreateInfo elementCreateInfo)
        {
            // Init configures the element from the create info after the constructor has already
            // built the default rank-1 terminal set.
            var insertIntoArray = new InsertIntoArray();
            insertIntoArray.Init(elementCreateInfo);
            return insertIntoArray;
        }
        #endregion

        /// <summary>
        /// Creates a new InsertIntoArray
        /// </summary>
        protected InsertIntoArray()
        {
            // Rank-dependent members such as FixedTerminalCount and TopMargin read this field, so
            // it is set before the terminals and chunks are built.
            _rank = 1;
            Width = 40;
            // The order of AddComponent calls fixes positions: input array at 0, output array at
            // 1, and the first index terminal at 2.
            AddComponent(new NodeTerminal(Direction.Input,
                                          PFTypes.DoubleArray1D,
                                          InputArrayTerminalIdentifier,
                                          TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal,
                                                                                      0)));
            AddComponent(new NodeTerminal(Direction.Output,
                                          PFTypes.DoubleArray1D,
                                          OutputArrayTerminalIdentifier,
                                          TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal,
                                                                                       Width,
                                                                                       0)));

            // The first index terminal is placed two terminal heights below the top hotspot
            // offset, in the third row beneath the array terminals.
            AddComponent(new NodeTerminal(Direction.Input,
                                          PFTypes.Int32,
                                          GetIndexTerminalIdentifier(0),
                                          new SMPoint(0,
                                                      TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal) +
                                                      (TerminalHotspots.HeightForTerminalSize(TerminalSize.Normal)*NumberOfConstantHeaderTerminal))));

            // Builds the single element chunk after the fixed terminals, so for rank 1 the element
            // terminal lands at position 3; the height is then recomputed for that chunk count.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Grow);
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Returns the input array terminal.
        /// </summary>
        /// <returns>The terminal</returns>
        public Terminal GetInputArrayTerminal()
        {
            // AdaptTerminalsToRank only inserts or removes terminals at position 2 or later, so
            // positions 0 and 1 keep the two array terminals.
            return Terminals.ElementAt(0);
        }

        /// <summary>
        /// Returns the output array terminal.
        /// </summary>
        /// <returns>The terminal</returns>
        public Terminal GetOutputArrayTerminal()
        {
            return Terminals.ElementAt(1);
        }

        /// <summary>
        /// Returns the a terminal for an index
        /// </summary>
        /// <returns>The terminal</returns>
        public Terminal GetIndexTerminal(int dimension)
        {
            // Valid dimensions run from 0 to Rank - 1, and anything else raises an out-of-range
            // argument error; for example, dimension 1 maps to position 3.
            Verifier.Verify(dimension, (dimension >= 0) && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");
            return Terminals.ElementAt(dimension + NumberOfConstantHeaderTerminal);
        }

        /// <summary>
        /// Returns the terminal for a new element or subarray
        /// </summary>
        /// <returns>The terminal</returns>
        public Terminal GetElementTerminal(int chunk)
        {
            // Element terminals follow all fixed terminals, so with Rank 2 chunk 0 is at position
            // 4 and chunk 1 at position 5; chunk must be below VerticalChunkCount.
            Verifier.Verify(chunk, (chunk >= 0) && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            return Terminals.ElementAt(FixedTerminalCount + chunk);
        }

        /// <summary>
        /// Creates the an identifier for an index terminal
        /// </summary>
        /// <returns>An id</returns>
        public static string GetIndexTerminalIdentifier(int dimension)
        {
            return string.Format(CultureInfo.InvariantCulture, IndexTerminalIdFormat, dimension);
        }

        /// <summary>
        /// Converts a 0-based chunk index into a terminal name
        /// </summary>
        /// <returns>The terminal name</returns>
        public static string GetElementTerminalName(int chunk)
        {
            // Gives the identifier for in-chunk position 0, the only terminal each chunk holds.
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
        }

        /// <inheritdoc />
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Only terminals owned by this node can be documented; any other terminal throws.
            if(terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            string resourceName;
            // Stays -1 when no substitution applies, which covers the array terminals, the element
            // terminals and the single index of a rank-1 node.
            var substitution = -1;
            if (terminal == GetInputArrayTerminal())
            {
                resourceName = "array";
            }
            else if (terminal == GetOutputArrayTerminal())
            {
                resourceName = "output array";
            }
            else
            {
                // Subtracting the two array terminals turns a component position into a dimension
                // number, and values of Rank or above fall in the element section. With Rank 2,
                // position 3 gives 1 (an index) and position 4 gives 2 (an element).
                var index = ListHelper.IndexOf(Components, (Element) terminal) - NumberOfConstantHeaderTerminal;
                if (index >= Rank)
                {
                    resourceName = ElementTerminalDesc;
                }
                else
                {
                    // A one-dimensional node has one plain "index" entry, while higher ranks take
                    // a per-dimension name and substitution from the shared array helper.
                    if (Rank == 1)
                    {
                        resourceName = "index";
                    }
                    else
                    {
                        var pair = ArrayDocumentationHelpers.HandleCommonNamedIndexConversion(index, Rank);
                        resourceName = pair.ResourceName;
                        substitution = pair.TerminalSubstitution;
                    }
                }
            }

            return
                ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceName, substitution);
        }

        /// <summary>
        /// Maps a terminal to the help suffix appended to SpecificKind, using the same position
        /// rule as CreateDocumentationForTerminal but without a per-dimension split.
        /// </summary>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string helpIdentifierSuffix;
            if (terminal == GetInputArrayTerminal())
            {
                helpIdentifierSuffix = ".array";
            }
            else if (terminal == GetOutputArrayTerminal())
            {
                helpIdentifierSuffix = ".output array";
            }
            else
            {
                var index = ListHelper.IndexOf(Components, (Element)terminal) - NumberOfConstantHeaderTerminal;
                if (index < Rank)
                {
                   helpIdentifierSuffix = ".index";
                }
                else
                {
                    helpIdentifierSuffix = ".new element/subarray";
                }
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
            // A template hint rebuilds the fixed hotspots and the height for the current template;
            // a bounds hint only rearranges the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Icon layout is 40 wide, with the output on the right edge in row 0 and index
                    // i in input row 2 + i.
                    this.Width = 40f;
                    this.Terminals.ElementAt(0).Hotspot = TerminalHotspots.Input1;
                    this.Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, this.Width, 0);

                    for (int i = 0; i < this.Rank; ++i)
                    {
                        GetIndexTerminal(i).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Normal, 2 + (uint)i);
                    }
                }
                else
                {
                    // List layout is 150 wide, with both array terminals on the first list row and
                    // index i on row 1 + i below the header.
                    this.Width = 150f;
                    this.Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 0);
                    this.Terminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(this.Width, this.ListViewHeaderHeight, 0);

                    for (int i = 0; i < this.Rank; ++i)
                    {
                        GetIndexTerminal(i).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 1 + (uint)i);
                    }
                }

                // Only the fixed terminals get hotspots above; the height is the value
                // ArrangeTerminals returns plus BottomMargin, which is the list footer or 0 for
                // the icon.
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
            // Visitors that handle VI nodes get VisitInsertIntoArray, with the base traversal run
            // before or after it as BaseCalling asks; any other visitor gets only the base
            // traversal.
            if (visitor is IVirtualInstrumentVisitor visitor2)
            {
                if (visitor2.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(visitor);
                }

                visitor2.VisitInsertIntoArray(this);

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
        /// Called after _rank already holds newRank, so FixedTerminalCount and GetIndexTerminal
        /// reflect the new rank while terminals are added or removed at the end of the index block.
        /// </summary>
        private void AdaptTerminalsToRank(int oldRank, int newRank)
        {
            int delta = newRank - oldRank;
            bool increasingRank = delta > 0;

            // The new indexes are added to the constant portion, increasing and decreasing rank both add/subtract an index at the end of the constant portion
            var insertIndex = oldRank + NumberOfConstantHeaderTerminal;
            // For a decrease, delta is negative, so insertIndex becomes newRank + 2, the first
            // index terminal to remove; for rank 3 to 1 that is 5 + (-2) = 3.
            if (!increasingRank)
            {
                // Indexes are removed backwards and from the end of the constant portion. 
                insertIndex += delta;
            }
            
            if (increasingRank)
            {
                // For an increase, such as rank 1 to 3, terminals index1 and index2 are inserted
                // at positions 3 and 4, ahead of the element terminals.
                for (int i = 0; i < delta; ++i)
                {
                    var index = insertIndex + i;
                    var indexTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Int32, GetIndexTerminalIdentifier(oldRank + i), TerminalHotspots.Input1 );
                    this.InsertTerminal(index, indexTerminal);
                }
            }
            else
            {
                // Removing at the same position repeatedly works because later terminals shift
                // down; for rank 3 to 1 this removes index1 and index2 from positions 3 and 4.
                for (int i = 0; i < Math.Abs(delta); ++i)
                {
                    RemoveComponent(Terminals.ElementAt(insertIndex));
                }
            }

            // The icon template restacks each terminal from the last unchanged one onward into
            // 10-unit rows at (i + 0.5) * 10, keeping X, so position 3 lands at 35; other
            // templates redo the full template layout.
            if (Template == ViewElementTemplate.Icon)
            {
                for (var i = insertIndex-1; i < NodeTerminals.Count(); i++)
                {
                    var currentTerminal = NodeTerminals.ElementAt(i);
                    currentTerminal.Hotspot = new SMPoint(currentTerminal.Hotspot.X, (i + 0.5f) * 10);
                }
            }
            else
            {
                EnsureView(EnsureViewHints.Template);
            }

            // The height must follow TopMargin, which grows with Rank.
            this.RecalculateNodeHeight();
        }
        /// <summary>
        /// Gets or sets the number of items to index. If rank can be variably changed then an appropriate 
        /// index terminal is added or removed.
        /// </summary>
        public int Rank
        {
            get { return _rank; }
            set
            {
                var newRank = value;
                var oldRank = _rank;
                // Assigning an equal value does nothing: no transaction entry and no terminal
                // change.
                if (newRank != oldRank)
                {
                    // The field is updated before the transaction entry and the terminal update,
                    // and the setter given to the transaction writes only the field.
                    _rank = newRank;
                    TransactionRecruiter.EnlistPropertyItem(this, "Rank", oldRank, newRank,
                        new PropertySetter<int>((r, _) => _rank = r), TransactionHints.Semantic);

                    AdaptTerminalsToRank(oldRank, newRank);
                }
            }
        }
        /// <summary>
        /// Expose the VerticalChunkCount as static property to be persisted
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol =
            VerticalGrowNode.ExposeVerticalChunkCountProperty<InsertIntoArray>(1);

        /// <summary>
        /// Expose Rank as static property to be persisted
        /// </summary>
        public static readonly PropertySymbol RankPropertySymbol = Element.ExposeStaticProperty<InsertIntoArray>("Rank",
            obj => obj.Rank,
            (obj, value) => obj.Rank = (int)value,
            NationalInstruments.SourceModel.Persistence.PropertySerializers.IntegerSerializer, 1);

        /// <summary>
        /// Expose NodeTerminals as static property to be persisted
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<InsertIntoArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);


        /// <inheritdoc/>
        public float TopMargin
        {
            get
            {
                // Space above the first element chunk. The icon reserves Rank + 2 rows of 10,
                // which is 30 for rank 1; the list reserves the header plus Rank + 1 rows of 15,
                // which is the header plus 30 for rank 1.
                return (this.Template != ViewElementTemplate.List)
                ? (Rank + 2) * TerminalHeight
                : this.ListViewHeaderHeight + (Rank + 1) * TerminalHeight;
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
            // Chunk n starts TopMargin plus n fixed chunk heights down; in the icon with rank 1,
            // chunk 1 starts at 30 plus one chunk height.
            return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <inheritdoc/>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Sums the top margin, every chunk and the list footer, if there is one.
            return this.TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + this.BottomMargin;
        }

        /// <inheritdoc/>
        public float TerminalHeight
        {
            // List rows are 15 tall and icon rows are 10, and both TopMargin and the chunk heights
            // scale with this value.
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
            // Each chunk holds one Double input element terminal identified by
            // ElementTerminalDesc, whatever chunkIndex is.
            return new List<WireableTerminal>
                          {
            new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Double, ElementTerminalDesc, TerminalHotspots.Input1)
                          };
        }

        /// <inheritdoc/>
        public override int FixedTerminalCount
        {
            // Moves with Rank, so the element section always starts right after the last index
            // terminal; for Rank 2 that is position 4.
            get { return NumberOfConstantHeaderTerminal + Rank; }
        }

        /// <inheritdoc/>
        public override int MinimumVerticalChunkCount
        {
            // At least one element terminal is kept.
            get { return 1; }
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
