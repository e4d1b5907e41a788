using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Write-half of a Replace Array Subset poser built from array, index and element terminals.
    /// </summary>
    public class ArrayIndexReplaceWritePoser : Tunnel, IViewVerticalGrowNode, IWritePoser, IRankAdaptiveNode
    {
        #region Overrides

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc />
        public override string SpecificKind => $"{DomainName}:InPlaceElementStructure.ReplaceElements";

        #endregion


        #region feature-specific things that should hang off this class
        private const string ElementName = "InPlaceElementStructure.ArrayIndexReplaceWritePoser";
        private int _rank;
        private ArrayIndexReplaceReadPoser _readPoser;

        /// <summary>
        /// Returns the vertical chunk count of this poser.
        /// </summary>
        /// <remarks>
        /// Vertical chunks of "real" terminal children of this BorderNode. This count shouldn't include
        /// the Nth chunk created automatically when an in-place element structure grows its last chunk,
        /// because that chunk hasn't actually been added to the structure yet.
        /// </remarks>
        private int _verticalChunkCount;

        /// <summary>
        /// Create a new instance of <see cref="ArrayIndexReplaceWritePoser"/>.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ArrayIndexReplaceWritePoser Create(IElementCreateInfo elementCreateInfo)
        {
            var newBorderNode = new ArrayIndexReplaceWritePoser();
            newBorderNode.Init(elementCreateInfo);

            // Start with enough chunks to provide the *minimum* number of ways
            // that valid in-place element structures can use this poser.
            newBorderNode.SetVerticalChunkCount(1);
            return newBorderNode;
        }

        private ArrayIndexReplaceWritePoser()
        {
            // The write side is always docked at the bottom. EnsureViewWork enforces this again on
            // every view pass.
            Docking = BorderNodeDocking.Bottom;
            // The starting rank of 1 matches the default value of RankPropertySymbol.
            _rank = 1;
        }


        /// <summary>
        /// Create the BorderNode's documentation for a terminal.
        /// </summary>
        /// <param name="terminal"></param>
        /// <returns></returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return new Documentation { Name = TerminalName(terminal) };
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Init individual instances of ArrayIndexReplaceWritePoser.
            if (info.NewOwner != null)
            {
                // The primary outer terminal is the output array, and it starts as a 1D double
                // array until wiring changes its type.
                var outputArrayTerminal = MakePrimaryOuterTerminal((InPlaceElementStructure)info.NewOwner);
                outputArrayTerminal.DataType = PFTypes.DoubleArray1D;
                outputArrayTerminal.TerminalIdentifier = "array";
                outputArrayTerminal.Direction = Direction.Output;

                ((InPlaceElementStructure)info.NewOwner).AddBorderNode(this);
            }

            // This runs whether or not there is an owner, so every instance starts with the
            // minimum of one chunk.
            this.SetVerticalChunkCount(1);

            SetIconViewGeometry();
        }

        void SetIconViewGeometry()
        {
            this.Width = 40;
            // The array terminal's hotspot sits on the right edge at the node's 40 pixel width, at
            // the top.
            BorderNodeTerminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Standard, Width, 0);
            this.Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Standard);

        }

        #region Deleted SimpleStructure Terminals=>BorderNode Passthrough

        /// <summary>
        /// The rank of the array input and output.
        /// </summary>
        public int Rank
        {
            get { return _rank; }
            set
            {
                var val = value;
                // The equality check keeps the rank from being pushed back and forth without end
                // when the paired read poser sets this rank in return.
                if (val != _rank)
                {
                    var oldRank = _rank;
                    _rank = val;

                    // The undo action restores only the field. The terminal changes made below are
                    // undone through their own component insertions and removals.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Rank), oldRank, val,
                        (r, _) => _rank = r);

                    // This runs after _rank is updated, so any code that reads Rank during the
                    // adaptation already sees the new value.
                    AdaptTerminalsToRank(oldRank, val);

                    // The paired read poser is kept at the same rank so both sides have matching
                    // index terminals.
                    if (ReadPoser != null)
                    {
                        ReadPoser.Rank = _rank;
                    }
                }
            }
        }

        /// <summary>
        /// Adapts the poser to a new rank. Terminals are modified as needed.
        /// </summary>
        /// <param name="oldRank">old rank</param>
        /// <param name="newRank">new rank</param>
        /// <returns></returns>
        private bool AdaptTerminalsToRank(int oldRank, int newRank)
        {
            // The offsets here use the old layout of oldRank index terminals plus one element
            // terminal per chunk, because the terminals have not been changed yet.
            var terminalsPerChunk = oldRank + 1;
            var count = VerticalChunkCount;
            var diff = newRank - oldRank;
            var addingTerminals = true;
            var chunkTargetTerminalIdx = oldRank;
            // if we're shrinking, recalc our diff and call it removing.
            if (diff < 0)
            {
                addingTerminals = false;
                // When shrinking, the target is the first index terminal past the new rank, and
                // the loop below removes |diff| terminals from there.
                chunkTargetTerminalIdx = oldRank + diff;
            }

            // Splice the terminals containing the constant array inputs from each chunk and insert the right ones

            // We iterate backwards through the chunks because we never add the inbetween terminals
            // we only splice the element input terminals, which follow the constant inputs at terminal/chunk end.
            for (var curChunk = count - 1; curChunk >= 0; curChunk--)
            {
                if (addingTerminals)
                {
                    for (var diffIdx = 0; diffIdx < diff; diffIdx++)
                    {
                        // Add in the new ones at the targetIdx
                        var insertIdx = FixedTerminalCount + terminalsPerChunk * curChunk + chunkTargetTerminalIdx + diffIdx;
                        var newTerminal = new BorderNodeTerminal()
                        {
                            Direction = Direction.Output,
                            DataType = PFTypes.Int32,
                            TerminalIdentifier =
                                GetIndexTerminalIdentifier(curChunk, oldRank + diffIdx),
                            Role = BorderNodeTerminalRole.Value
                        };
                        InsertComponentOfType(insertIdx,newTerminal);
                        Structure.AddTerminalAlias(newTerminal);
                    }
                }
                else
                {
                    var terminalIdx = FixedTerminalCount + (terminalsPerChunk * curChunk) + chunkTargetTerminalIdx;
                    for (var diffIdx = 0; diffIdx < Math.Abs(diff); diffIdx++)
                    {
                        // Removing always at the same index works because each removal shifts the
                        // following terminals down. For example, rank 3 to 1 in chunk 0 removes
                        // twice at index 1 + 0 + 1 = 2, dropping the third and then the second
                        // index terminal.
                        RemoveComponent(this.Terminals.ElementAt(terminalIdx));
                    }
                }
            }

            // Now we have to arrange the terminals
            this.ArrangeTerminals();

            // Fixup the element inputs
            for (var i = 0; i < count; i++)
            {
                // Element terminal identifiers are rebuilt after the splice so each one is again
                // "c{chunk}in" for its chunk position.
                this.GetElementTerminal(i).TerminalIdentifier = CreateInputTerminalIDString(i);
            }

            this.RecalculateNodeHeight();
            return true;
        }

        #endregion

        /// <summary>
        /// A reference to the <see cref="ArrayIndexReplaceReadPoser"/> that owns this poser.
        /// </summary>
        /// <remarks>This is set by OwnedElement</remarks>
        public ArrayIndexReplaceReadPoser ReadPoser
        {
            get { return _readPoser; }
            set
            {
                if (_readPoser != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(ReadPoser), _readPoser, value,
                        (val, _) => _readPoser = val);
                    _readPoser = value;
                }
            }
        }

        /// <inheritdoc />
        IReadPoser IWritePoser.ReadPoser
        {
            get { return ReadPoser; }
            set { ReadPoser = (ArrayIndexReplaceReadPoser) value; }
        }

        #endregion

        #region Then clean up what's left

        /// <summary>
        /// Gets whether the BorderNode is a singleton, or if it can exist as a multiple instance.
        /// </summary>
        public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.Singleton;

        /// <summary>
        /// Get the terminal identifier for the specified chunk and terminal within that chunk.
        /// </summary>
        /// <param name="chunk">Dimension index</param>
        /// <param name="terminalIndex">terminal index in the view</param>
        /// <returns>The terminal identifier at the specified location. </returns>
        public static string GetIndexTerminalIdentifier(int chunk, int terminalIndex)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, terminalIndex);
        }

        string CreateInputTerminalIDString(int chunk)
        {
            return string.Format(CultureInfo.InvariantCulture, "c{0}in", chunk);
        }

        /// <summary>
        /// Gets the specific index terminal in a specific chunk
        /// </summary>
        /// <param name="chunk">Dimension index</param>
        /// <param name="dimension">terminal index in the view</param>
        /// <returns>Terminal at the specific chunk and dimension</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));
            var terminalsPerChunk = Rank + 1;
            // The terminal list is laid out as the array terminal first, then for each chunk Rank
            // index terminals followed by one element terminal. For example, with Rank 2, chunk 1,
            // dimension 1 is at 1 + 1*3 + 1 = 5.
            return this.Terminals.ElementAt(this.FixedTerminalCount + (chunk * terminalsPerChunk) + dimension);
        }

        /// <summary>
        /// Gets the terminal identifier for the element terminal in a specified chunk
        /// </summary>
        /// <param name="chunk"></param>
        /// <returns>Terminal identifier</returns>
        public string GetElementTerminalIdentifier(int chunk)
        {
            return CreateInputTerminalIDString(chunk);
        }

        /// <summary>
        /// Gets element terminal in a specified chunk
        /// </summary>
        /// <param name="chunk"></param>
        /// <returns>Element terminal</returns>
        public BorderNodeTerminal GetElementTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            var terminalsPerChunk = Rank + 1;
            var terminalIndex = Rank;
            // The element terminal is the last terminal of its chunk. For example, with Rank 2 and
            // chunk 1 it is at 1 + 3 + 2 = 6.
            return this.BorderNodeTerminals.ElementAt(this.FixedTerminalCount + (chunk * terminalsPerChunk) + terminalIndex);
        }

        #endregion

        #region IVerticalGrowNode implementation

        /// <summary>
        ///  Gets or sets the vertical chunk count of this poser. 
        /// </summary>
        /// <remarks> Vertical chunks of "real" terminal children of this BorderNode. This count shouldn't include
        /// the Nth chunk created automatically when an in-place element structure grows its last chunk,
        /// because that chunk hasn't actually been added to the structure yet.
        /// </remarks>
        public virtual int VerticalChunkCount
        {
            get => _verticalChunkCount;
            set
            {
                // This setter only records the count and its undo. It never adds or removes
                // terminals; terminals come from CreateTerminalsForVerticalChunk and
                // InsertTerminals.
                if (_verticalChunkCount != value)
                {
                    var oldChunkCount = _verticalChunkCount;
                    _verticalChunkCount = value;

                    //enlist the change
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VerticalChunkCount),
                        oldChunkCount,
                        _verticalChunkCount,
                        (chunk, _) => this._verticalChunkCount = chunk);
                }
            }
        }

        /// <inheritdoc />
        public IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            List<WireableTerminal> terminals = new List<WireableTerminal>();
            string terminalNameString;
            BorderNodeTerminal userFacingTerminal;
            for (int terminalIndex = 0; terminalIndex < Rank; terminalIndex++)
            {
                // Identifiers are built from the current VerticalChunkCount, so they number the
                // new chunk as the next one after the existing chunks.
                terminalNameString = GetIndexTerminalIdentifier(VerticalChunkCount,terminalIndex);
                var indexTerminal = MakeOuterTerminal(terminalNameString, terminalNameString, aliasParent: null);
                indexTerminal.Direction = Direction.Output;
                terminals.Add(indexTerminal);
            }

            terminalNameString = GetElementTerminalIdentifier(VerticalChunkCount);
            userFacingTerminal = MakeInnerTerminal(terminalNameString, terminalNameString, aliasParent: null);
            // The element terminal is an inner terminal taking data from inside the structure,
            // while the index terminals are outer outputs.
            userFacingTerminal.Direction = Direction.Input;
            terminals.Add(userFacingTerminal);

            return terminals;
        }

        /// <summary>
        /// Inserts the terminals into their correct place in the chain.
        /// </summary>
        /// <param name="terminalsToAdd">The list of terminals to add in</param>
        /// <param name="startingTerminalIndex">This is the first terminal in the terminalsToAdd group</param>
        public void InsertTerminals(IEnumerable<WireableTerminal> terminalsToAdd, int startingTerminalIndex)
        {
            var currentTerminalIndex = startingTerminalIndex;
            foreach (var terminal in terminalsToAdd)
            {
                var borderNodeTerminal = (BorderNodeTerminal)terminal;
                // Terminals are inserted one after another from the starting index, so the order
                // of terminalsToAdd becomes their order in the chunk.
                InsertWireableTerminal(currentTerminalIndex, terminal);
                currentTerminalIndex++;

            }
        }

        /// <summary>
        /// The number of fixed terminals in the terminal list. Fixed terminals are all outside of
        /// vertical chunks.
        /// </summary>
        public int FixedTerminalCount => 1;

        /// <summary>
        /// The minimum vertical chunk count.
        /// </summary>
        public int MinimumVerticalChunkCount => 1;

        /// <summary>
        /// Gets the number of terminals in a particular chunk.
        /// </summary>
        /// <param name="chunkIndex">Chunk index. A chunkIndex equal to CurrentChunkCount represents
        /// one additional chunk.</param>
        public int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // The target for every chunk is one terminal for each dimension plus the element terminal.
            return this.Rank + 1;
        }
        #endregion

        #region SimpleStructure.BorderNode passthrough
        /// <inheritdoc />
        public override bool CanTrimCompositeWireJoint => false;

        /// <inheritdoc />
        public override bool RemoveOnDisconnected => false;

        /// <inheritdoc />
        public override bool TerminalIdentifiersMatchAliasParent => false;

        /// <summary>
        /// Gets the parent structure of this node
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure => this.Structure as InPlaceElementStructure;

        /// <inheritdoc />
        public override SMSize DefaultSize => new SMSize(40,NodeHeightForVerticalChunkCount(VerticalChunkCount));

        /// <inheritdoc />
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints,oldBoundsMinusNewBounds);
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints);
            // Aliases are registered after the view work so the structure and nested diagram see
            // the current terminals.
            if (this.InPlaceElementStructure != null)
            {
                EnsureTerminals();
            }
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds = new RectDifference())
        {
            if (this.Structure == null)
                return;

            Docking = BorderNodeDocking.Bottom;

            // The structure is stretched whenever this bottom-docked node reaches or passes its
            // lower edge, so the node stays inside the structure's border.
            if (this.Structure != null && Structure.Height <= Height + Top)
            {
                Structure.Height = Height + Top + Structure.OuterBorderThickness.Bottom;
            }

            // Ensure all children are placed relative to my owner
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
            //now my sibling read poser
            if (this.ReadPoser != null)
            {
                // The read poser is kept on the same top as this node so that rows on both sides
                // line up.
                this.ReadPoser.Top = Top;
            }
        }

        /// <inheritdoc />
        protected override void ArrangeTerminals()
        {
            TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Standard);
        }


        /// <summary>
        /// After the structure and BorderNode have both been made, hook terminals into structures. 
        /// </summary>
        public void EnsureTerminals()
        {
            // Add publicly visible terminals to Structure's TerminalAliases list.
            this.InPlaceElementStructure.AddTerminalAlias(PrimaryOuterTerminal);
            // Inner terminals are aliased on the nested diagram, which is where they are wired
            // from inside the structure.
            foreach (var term in InnerTerminals)
            {
                this.InPlaceElementStructure.NestedDiagram.AddTerminalAlias(term);
            }
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            // The owner can be a structure that is not a SimpleStructure, or it can be null, for
            // example when the node is removed.
            var ss = Owner as SimpleStructure;

            if (ss != null)
            {
                ss.AssociateBorderNodeWithSimpleStructure(this);
            }
            else
            {
                // Once the owner is no longer a SimpleStructure, this poser is treated as deleted,
                // and its paired read poser is deleted with it.
                OnDeleted();
            }
        }

        /// <inheritdoc />
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            var bnt = component as BorderNodeTerminal;
            if (bnt == null)
                return;
            switch (bnt.Role)
            {
                // Value terminals are aliased on the structure itself, and Context terminals are
                // aliased on its nested diagram. Terminals with any other role get no alias here.
                case BorderNodeTerminalRole.Value:
                    if (this.InPlaceElementStructure != null)
                        this.InPlaceElementStructure.AddTerminalAlias(bnt);
                    break;
                case BorderNodeTerminalRole.Context:
                    if (this.InPlaceElementStructure != null)
                        this.InPlaceElementStructure.NestedDiagram.AddTerminalAlias(bnt);
                    break;
            }
        }

        void OnDeleted()
        {
            if (ReadPoser != null)
            {
                ReadPoser.Delete();
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var vdv = visitor as IVirtualInstrumentVisitor;
            if (vdv != null)
            {
                // The visitor's BaseCalling setting decides whether the base visit runs before or
                // after this node is visited. Non-VI visitors get only the base visit.
                if (vdv.BaseCalling == ElementVisitorBaseCalling.BeforeVisitingThisItem)
                {
                    base.AcceptVisitor(visitor);
                }

                vdv.VisitArrayIndexReplaceWritePoser(this);

                if (vdv.BaseCalling == ElementVisitorBaseCalling.AfterVisitingThisItem)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(InPlaceElementStructure != null, "no owning in-place element structure!");
            context.Assert(this.ReadPoser != null, "no matching write poser");
            if (context.State == ValidationState.Final && this.ReadPoser != null)
            {
                // In the final validation state both halves must agree on the row count, since
                // each row of the write side pairs with a row of the read side.
                context.Assert(this.VerticalChunkCount == this.ReadPoser.VerticalChunkCount);
            }
            return base.CheckModel(context);
        }

        /// <summary>
        /// Get the wireable terminal preferred by this node: the terminal on the preferred diagram
        /// whose hotspot is nearest to the given point.
        /// </summary>
        /// <param name="diagramPathEndToStart"></param>
        /// <param name="nearPoint"></param>
        /// <returns></returns>
        public override BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<Diagram> diagramPathEndToStart,
            DiagramPoint nearPoint)
        {
            var prefTerminal = base.GetPreferredWireableTerminal(diagramPathEndToStart, nearPoint);
            if (prefTerminal == null)
            {
                return null;
            }
            var preferredDiagram = prefTerminal.Diagram;
            var point = nearPoint.TransformTo(preferredDiagram);
            // Only terminals on the same diagram as the base result are considered, and the
            // nearest hotspot wins. The base result itself belongs to that set.
            return this.BorderNodeTerminals.Where(t => t.Diagram == preferredDiagram)
                .OrderBy(t => point.Point.Distance(t.HotspotDiagramPoint.Point)).First();
        }
        #endregion

        #region IViewVerticalGrowNode implementation

        /// <summary>
        /// The top empty space margin in pixels.
        /// </summary>
        public float TopMargin
        {
            get
            {
                // Icon-view and skinny are the cases that have the diagram disable to indicate the BN is shut off
                return (Template == ViewElementTemplate.DiagramDisableView)? 30 + TerminalHeight : 2*TerminalHeight;
            }
        }

        /// <summary>
        /// The bottom empty space margin in pixels.
        /// </summary>
        public float BottomMargin => Template == ViewElementTemplate.DiagramDisableView ? 10 : 0;

        /// <summary>
        /// Gets the height of a specific chunk, unscaled. Does not include margins.
        /// </summary>
        /// <param name="chunkIndex">Zero-based chunk index</param>
        /// <returns>The height, unscaled, of the specified chunk</returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // This includes only the index terminals (Rank * TerminalHeight), not the element
            // terminal, and no margins.
            return this.TerminalHeight * this.Rank;
        }

        /// <summary>
        /// Gets the vertical chunk's offset.
        /// </summary>
        /// <param name="chunkIndex">Chunk index. A chunk index equal to CurrentChunkCount represents one
        /// additional chunk.</param>
        /// <returns>The vertical offset, including margin, of the specified chunk from the top of
        /// the node.
        /// </returns>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <summary>
        /// Gets the node height for a specific desired chunk count.
        /// </summary>
        /// <param name="chunkCount">Desired chunk count</param>
        /// <returns>The node height in pixels, including margins.</returns>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // For example, outside DiagramDisableView, 3 chunks of fixed height h give 20 + 3h +
            // 0.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <summary>
        /// The height of a single terminal in the input/output list.
        /// </summary>
        public float TerminalHeight => Template == ViewElementTemplate.DiagramDisableView ? 15 : 10;

        /// <summary>
        /// Vertical offset of the hotspot from the terminal's top.
        /// </summary>
        public float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Standard);

        /// <summary>
        /// Called when terminals have been reordered. It is the responsibility of the
        /// view element to adjust hotspots accordingly.
        /// </summary>
        /// <param name="reorderedTerminals">A list of terminals, in the order they originally appeared.</param>
        /// <param name="movedToIndex">The index to which the terminal(s) were moved.</param>
        public void OnTerminalsReordered(IEnumerable<NodeTerminal> reorderedTerminals, int movedToIndex)
        {
           //do nothing
        }

        /// <summary>
        /// If the BorderNode uses fixed size vertical chunks (returns true).
        /// </summary>
        public bool UsesFixedSizeVerticalChunks => true;

        /// <summary>
        /// Get the terminal identifier for a specified terminal, chunk index and position.
        /// </summary>
        /// <param name="terminal">The NodeTerminal for which to retrieve a terminal identifier</param>
        /// <param name="chunkIndex">The vertical chunk index</param>
        /// <param name="newTerminalIndex">The index of the terminal after reordering</param>
        /// <returns>A new terminal identifier for the given terminal</returns>
        public string GetTerminalIdentifierForVerticalChunk(Terminal terminal, int chunkIndex, int newTerminalIndex)
        {
            if (terminal.Direction == Direction.Output)
            {
                // Output terminals are index terminals and are renamed by their position. The
                // input is the chunk's single element terminal and keeps the "c{chunk}in" form.
                return GetIndexTerminalIdentifier(chunkIndex,newTerminalIndex);
            }
            return CreateInputTerminalIDString(chunkIndex);
        }

        /// <summary>
        /// Ask the implementer to adjust the vertical chunk count to fit model constraints.
        /// The node will grow/shrink to the multiple of TerminalHeight closest to the parameter.
        /// </summary>
        /// <param name="desiredChunkCount">desired chunk count</param>
        /// <param name="direction">extremity to which the resize cause change in size.</param>
        /// <returns>new chunk height, constraint size based on host algorithm.</returns>
        public int CoerceVerticalChunkCount(int desiredChunkCount,
            GrowNodeResizeDirection direction)
        {
            if (ReadPoser != null)
            {
                // The count is never coerced below the number of chunks the read poser must keep
                // because they have wired terminals.
                return Math.Max(ReadPoser.GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(direction),
                    desiredChunkCount);
            }

            return desiredChunkCount;
        }

        /// <inheritdoc />
        public override SMSize MinimumSize
        {
            get
            {
                var minSize = base.MinimumSize;
                // The minimum height is the height of MinimumVerticalChunkCount chunks, which is
                // one chunk plus the margins.
                minSize.Height = this.NodeHeightForVerticalChunkCount(this.MinimumVerticalChunkCount);
                return minSize;
            }
        }

        /// <inheritdoc />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            // do the basic transfer
            base.TransferProperties(destination, options);

            var vgn = destination as IVerticalGrowNode;
            if (vgn != null)
            {
                // set the chunk count on the destination
                vgn.SetVerticalChunkCount(this.VerticalChunkCount);
            }
        }
        #endregion

        #region private members

        static string TerminalName(Terminal terminal)
        {
            // Index 0 is always the outer array terminal. Every other input is a new-element
            // terminal, and the remaining outputs are index terminals.
            if (terminal.Index == 0)
                return "array";
            if (terminal.IsInput())
                return "new element";

            return "index";
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + @"." + TerminalName(terminal);
        }

        #endregion

        #region properties
        #region Poser properties


        /// <summary>
        /// Definition of Observable <see cref="ReadPoser"/> Property.
        /// </summary>
        public static readonly PropertySymbol ArrayIndexReplaceReadPoserPropertySymbol =
            Element.ExposeStaticPropertyForLinkedContextPropagation<ArrayIndexReplaceWritePoser>(
                nameof(ArrayIndexReplaceReadPoser),
                element => element.ReadPoser,
                (element, value) => element.ReadPoser = (ArrayIndexReplaceReadPoser) value,
                PropertySerializers.NonObservingIdentifierReferenceSerializer);
        #endregion


        #region PassThrough properties

        /// <summary>
        /// Definition of Observable Property.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountSymbol =
            VerticalGrowNode.ExposeVerticalChunkCountProperty<ArrayIndexReplaceWritePoser>(1);
        /// <summary>
        /// Definition of Observable Property.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountWithoutCreatingTerminalsProperty =
            VerticalGrowNode.ExposeVerticalChunkCountWithoutCreatingTerminalsProperty<ArrayIndexReplaceWritePoser>();
        /// <summary>
        /// Definition of Observable Terminals Property.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol =
            Element.ExposeStaticProperty<ArrayIndexReplaceWritePoser>("Terminals",
                element => element.BorderNodeTerminals,
                (element, value) =>
                {
                    // Setting Terminals is ignored.
                },
                PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer,
                defaultValue: Enumerable.Empty<WireableTerminal>());

        /// <summary>
        /// Definition of Observable Property.
        /// </summary>
        public static readonly PropertySymbol RankPropertySymbol =
            Element.ExposeStaticProperty<ArrayIndexReplaceWritePoser>(nameof(Rank),
                obj => (int) obj.Rank,
                (obj, value) => obj.Rank = (int) value,
                PropertySerializers.IntegerSerializer, 1);
        #endregion
        #endregion
    }
}
