using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.InPlaceElementStructure;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A grow node that is used for the index multislot read functions.
    /// </summary>
    public class ArrayIndexReplaceReadPoser : Tunnel, IViewVerticalGrowNode, IReadPoser, IRankAdaptiveNode
    {
        #region Constructors

        private ArrayIndexReplaceReadPoser()
        {
            Docking = BorderNodeDocking.Left;
            _rank = 1;
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            return new Documentation() { Name = TerminalName(terminal) };
        }

        /// <summary>
        /// Any terminal at index 0 is named "array", whatever its direction. Every other input is
        /// an index, and every other output is an element.
        /// </summary>
        private static string TerminalName(Terminal terminal)
        {
            // Note that this depends on the array terminal always being at terminal index 0
            if (terminal.Index == 0)
            {
                return "array";
            }
            else if (terminal.Direction == Direction.Input)
            {
                return "index";
            }
            else
            {
                return "element";
            }
        }

        /// <summary>
        /// Initializes the node, creating the array terminal and adding the node to its owning structure.
        /// </summary>
        /// <param name="info">Create info for this node.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Terminals are created and the node is added to the structure only when an owner is
            // given. The node is sized to one chunk in either case.
            if (info.NewOwner != null)
            {
                var structure = (InPlaceElementStructure)info.NewOwner;
                Terminal arrayTerminal = MakePrimaryOuterTerminal(structure);
                // A new node starts out indexing a 1D array of doubles, which matches the initial
                // rank of 1.
                arrayTerminal.DataType = PFTypes.DoubleArray1D;
                arrayTerminal.TerminalIdentifier = "array";
                arrayTerminal.Direction = Direction.Input;
                structure.AddBorderNode(this);
            }

            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.DownRight);
            SetIconViewGeometry();
        }

        #endregion

        #region FILE IO

        /// <summary>
        /// Create from parsing
        /// </summary>
        /// <param name="elementCreateInfo">Create info for this node.</param>
        /// <returns>A new ArrayIndexReplaceReadPoser</returns>
        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ArrayIndexReplaceReadPoser Create(IElementCreateInfo elementCreateInfo)
        {
            
            var result = new ArrayIndexReplaceReadPoser();
            result.Init(elementCreateInfo);
            // Sets the chunk count to 1 again after Init, so a node created here always starts
            // with exactly one chunk.
            result.SetVerticalChunkCount(1, GrowNodeResizeDirection.DownRight);
            return result;
        }

        private IdContainer _idContainer = new IdContainer();

        /// <summary>
        /// Temporary storage for the Write Poser's ID, so that the element can be reconstructed later.
        /// </summary>
        /// <remarks>
        /// This temporary storage is required, because the Element's constructor cannot associate with the corresponing WritePoser (which might not be created yet.)
        /// It can only be resolved later, after OnOwnerChangedFromNewTransaction.
        /// If the ID is already resolved, the Content will be dropped in by that time.
        /// </remarks>
        public IdContainer WritePoserIdentifierFromParse
        {
            get
            {
                return _idContainer;
            }

            set
            {
                _idContainer = value;
            }
        }

        #endregion

        #region Static initialization

        /// <summary>The DynamicProperty for VerticalChunkCount</summary>
        public static readonly PropertySymbol VerticalChunkCountSymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<ArrayIndexReplaceReadPoser>(1);

        /// <summary>The DynamicProperty for VerticalChunkCountWithoutCreatingTerminals</summary>
        public static readonly PropertySymbol VerticalChunkCountWithoutCreatingTerminalsProperty = VerticalGrowNode.ExposeVerticalChunkCountWithoutCreatingTerminalsProperty<ArrayIndexReplaceReadPoser>();

        /// <summary>The DynamicProperty for Rank</summary>
        public static readonly PropertySymbol RankPropertySymbol
            = Element.ExposeStaticProperty<ArrayIndexReplaceReadPoser>(
                "Rank",
                obj => obj.Rank,
                (obj, value) => obj.Rank = (int)value,
                PropertySerializers.IntegerSerializer, 1);

        /// <summary>The DynamicProperty for the terminals of this node.</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol
            = Element.ExposeStaticProperty<ArrayIndexReplaceReadPoser>(
                "Terminals",
                element => ((BorderNode)element).BorderNodeTerminals,
                (element,  value) => { },
                PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer, Enumerable.Empty<WireableTerminal>());

        /// <summary>Identifier</summary>
        public static readonly PropertySymbol WritePoserPropertySymbol
            = Element.ExposeStaticProperty<ArrayIndexReplaceReadPoser>(
                "WritePoser",
                obj =>
                {
                    // Before saving, the stored ID is refreshed from the live write node so that
                    // the saved value matches the current pairing.
                    if (obj.WritePoser != null)
                    {
                        obj.WritePoserIdentifierFromParse.Identifier = obj.WritePoser.Identifier;
                    }

                    return obj.WritePoserIdentifierFromParse;
                },
                (obj, value) =>
                {
                    var idContainer = (IdContainer)value;
                    // A null value clears the ID to the empty ID but keeps the existing container
                    // object. A non-null value replaces the container.
                    if (idContainer == null)
                    {
                        obj.WritePoserIdentifierFromParse.Identifier = ContentId.EmptyId;
                    }
                    else
                    {
                        obj.WritePoserIdentifierFromParse = idContainer;
                    }

                    // If the write node is already linked, it takes the loaded ID right away.
                    // Otherwise the ID waits in the container until the pair is resolved.
                    if (obj.WritePoser != null)
                    {
                        obj.WritePoser.SetIdentifier(obj.WritePoserIdentifierFromParse.Identifier);
                    }
                }, PropertySerializers.IdContainerSerializer, null);

        /// <summary>Content ID of a potentially resolved IArrayIndexReplaceWritePoser</summary>
        public static readonly PropertySymbol ArrayIndexReplaceWritePoserPropertySymbol
            = Element.ExposeStaticPropertyForLinkedContextPropagation<ArrayIndexReplaceReadPoser>(
            "ArrayIndexReplaceWritePoser",
            obj => obj.WritePoser,
            (obj, value) => obj.WritePoser = (ArrayIndexReplaceWritePoser)value,
            PropertySerializers.NonObservingIdentifierReferenceSerializer /* must stay so, cannot be an observing reference, because this causes the Accessor to DependOnChange(this Element). This would make the LaunchVIContributor stuff crash on big vis. */);
        #endregion

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        private const string ElementName = "InPlaceElementStructure.ArrayIndexReplaceReadPoser";

        public override string SpecificKind
        {
            get { return this.DomainName + ":InPlaceElementStructure.ArrayIndex"; }
        }

        #region IRankAdaptiveNode and IViewVerticalGrowNode

        private int _rank;
        /// <summary>The rank of the terminal for residual dimensions.</summary>
        public int Rank
        {
            get
            {
                return _rank;
            }

            set
            {
                // The field is set before the change is enlisted with the transaction, and
                // terminals are adapted only after that. A value equal to the current rank does
                // nothing: no undo entry, no terminal change and no write node update.
                var nextRank = value;
                var currentRank = _rank;
                if (nextRank != currentRank)
                {
                    _rank = nextRank;
                    TransactionRecruiter.EnlistPropertyItem(this, "Rank", currentRank, nextRank, (r, _) => _rank = r, TransactionHints.Semantic);
                    AdaptTerminalsToRank(currentRank, nextRank);

                    // Update the write node as well, if applicable.
                    if (WritePoser != null)
                    {
                        // Keeps the paired write node at the same rank. This is only reached when
                        // the rank actually changed.
                        WritePoser.Rank = _rank;
                    }
                }
            }
        }

        /// <summary>
        /// Changes the index terminals of every chunk to match a new rank. Each chunk holds Rank
        /// index inputs followed by one element output, all after the single array terminal. Added
        /// terminals go at the end of the index run, just before the element output, and removed
        /// terminals are taken from that same end.
        /// </summary>
        private bool AdaptTerminalsToRank(int oldRank, int newRank)
        {
            // Compute the number of new terminals that should be added, positive for adding terminals to the right, negative for deleting terminals from the right.
            // Also define the position of added/deleted terminals in the node to be inserted - add them at the right, which in this case is the rank.
            // meta index because index in terminals (all over the place) not only within one chunk.
            var oldTerminalsPerChunkWithoutElement = ((oldRank + 1));
            var chunks = VerticalChunkCount;
            var numTerminalsToAdd = newRank - oldRank;
            bool add = true;
            int insertPosWithinChunk = oldRank;
            if (numTerminalsToAdd < 0)
            {
                add = false;
                insertPosWithinChunk = oldRank + numTerminalsToAdd;
            }

            // Chunks are handled from last to first so that inserting or removing terminals in a
            // later chunk never moves the positions of earlier chunks, which are still computed
            // from the old per-chunk size. For example, with rank 1 to 3 and two chunks, chunk 1
            // gets new terminals at positions 4 and 5, and then chunk 0 gets them at 2 and 3.
            for (var chunk = chunks -1; chunk >= 0; chunk--)
            {
                if (add)
                {
                    for (var i = 0; i < numTerminalsToAdd; i++)
                    {
                        // The position uses the old chunk stride (oldRank + 1) because this chunk
                        // and every chunk before it still have the old layout. Going from rank 1
                        // to rank 2 in chunk 1 gives 1 + 2*1 + 1 + 0 = 4.
                        var insertPos = FixedTerminalCount + oldTerminalsPerChunkWithoutElement * chunk + insertPosWithinChunk + i;
                        var oldTerminalCount = oldRank + i;
                        var indexTerminal = new BorderNodeTerminal { Direction = Direction.Input, DataType = PFTypes.Int32, TerminalIdentifier = GetIndexTerminalIdentifier(chunk, oldTerminalCount), Role = BorderNodeTerminalRole.TerminalAlias };
                        InsertComponentOfType(insertPos, indexTerminal);
                        Structure.AddTerminalAlias(indexTerminal);
                    }
                }
                else
                {
                    // For removal, the position stays fixed and the same index is removed
                    // repeatedly, since each removal shifts the next terminal into that slot.
                    // Going from rank 3 to rank 1 in chunk 1 gives 1 + 4*1 + 1 = 6, and the
                    // terminal at index 6 is removed twice.
                    var insertPos = FixedTerminalCount + oldTerminalsPerChunkWithoutElement * chunk + insertPosWithinChunk;
                    for (var i = 0; i < Math.Abs(numTerminalsToAdd); i++)
                    {
                        RemoveComponent(Terminals.ElementAt(insertPos));
                    }
                }
            }

            ArrangeTerminals();

            // Element outputs are renamed after the layout change so that each one carries the
            // "c{chunk}out" identifier of its own chunk.
            for (var i = 0; i < chunks; i++)
            {
                GetElementTerminal(i).TerminalIdentifier = CreateOutputTerminalIDString(i);
            }

            this.RecalculateNodeHeight();

            return true;
        }

        /// <summary>
        /// Create the terminal identifier string for an input index terminal with a certain index within a certain chunk.
        /// </summary>
        /// <param name="chunk">In the chunk.</param>
        /// <param name="terminalIndex">Which index terminal indexing a dimension, in said dimension, 0 being the first terminal after the array input.</param>
        /// <returns>The terminal identifier string.</returns>
        public static string GetIndexTerminalIdentifier(int chunk, int terminalIndex)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, terminalIndex);
        }

        private string CreateOutputTerminalIDString(int chunk)
        {
            // The invariant culture keeps identifiers the same on every locale. Chunk 2 gives
            // "c2out".
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, "c{0}out", chunk);
        }

        /// <summary>
        /// Get the index terminal of a certain chunk of diensions, specified by asking for a certain dimen
        /// </summary>
        /// <param name="chunk">in which chunk</param>
        /// <param name="dimension">which dimension</param>
        /// <returns>the terminal controlling said dimension, 0 being the closest terminal to the node</returns>
        public Terminal GetIndexTerminal(int chunk, int dimension)
        {
            // Callers must pass a chunk in [0, VerticalChunkCount) and a dimension in [0, Rank).
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");

            var terminalsPerChunk = Rank + 1;
            
            // The array terminal is at index 0, and after it each chunk has Rank + 1 terminals.
            // With rank 2, chunk 1, dimension 1 this gives 1 + 1*3 + 1 = 5.
            return Terminals.ElementAt(FixedTerminalCount + (chunk * terminalsPerChunk) + dimension);
        }

        /// <summary>
        /// Get the terminal identifier string of the element outputterminals of a certain chunk
        /// </summary>
        /// <param name="chunk">chunk</param>
        /// <returns>terminal identifier string</returns>
        public string GetElementTerminalIdentifier(int chunk)
        {
            return CreateOutputTerminalIDString(chunk);
        }

        /// <summary>
        /// Get the terminal for an element access of a certain chunk
        /// </summary>
        /// <param name="chunk">in which chunk</param>
        /// <returns>the terminal for an element access of that chunk</returns>
        public BorderNodeTerminal GetElementTerminal(int chunk)
        {            
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");

            // The element output is the last terminal of its chunk, so its offset within the chunk
            // equals Rank. With rank 2, chunk 1 this gives 1 + 3 + 2 = 6.
            var terminalsPerChunk = Rank + 1;
            var indexInChunk = Rank;

            return BorderNodeTerminals.ElementAt(FixedTerminalCount + (chunk * terminalsPerChunk) + indexInChunk);
        }

        /// <summary>
        /// Returns/Sets the VerticalChunkCount property of this node.
        /// </summary>
        public virtual int VerticalChunkCount
        {
            get
            {
                return _verticalChunkCount;
            }

            set
            {
                // Only changes are enlisted with the transaction, so undo restores the previous
                // count.
                if (_verticalChunkCount != value)
                {
                    var oldValue = _verticalChunkCount;

                    _verticalChunkCount = value;

                    TransactionRecruiter.EnlistPropertyItem(this, "VerticalChunkCount", oldValue, _verticalChunkCount, (c, _) => _verticalChunkCount = c, TransactionHints.Semantic);
                }
            }
        }

        private int _verticalChunkCount;

        /// <summary>
        /// This method is used by doubleclickcommands and copy/pasting to actually create missing terminals.
        /// </summary>
        /// <param name="chunkIndex">The chunk index of the chunk we want to fill in.</param>
        /// <returns>A list of the newly created wireable terminal.</returns>
        public IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Builds Rank index inputs and one element output for a new chunk. Their identifiers
            // come from the current VerticalChunkCount.
            var result = new List<WireableTerminal>();
            for (var i = 0; i < Rank; i++)
            {
                var indexTerminal = MakeOuterTerminal(GetIndexTerminalIdentifier(VerticalChunkCount, i), string.Empty);
                indexTerminal.Direction = Direction.Input;
                result.Add(indexTerminal);
            }

            var outElementTerminal = MakeInnerTerminal(GetElementTerminalIdentifier(VerticalChunkCount), string.Empty);
            outElementTerminal.Direction = Direction.Output;
            result.Add(outElementTerminal);

            ArrangeTerminals();
            return result;
        }

        /// <summary>
        /// This method will be used when terminals need to be inserted.  It is not used for the initial terminals, it will only be used when the vertical chunk terminal layout has
        /// already been completed.
        /// </summary>
        /// <param name="terminalsToAdd">The terminals to add.</param>
        /// <param name="startingTerminalIndex">The terminal index where we start inserting terminals.  The remaining terminals will will at the end of the inserted terminal list.</param>
        public void InsertTerminals(IEnumerable<WireableTerminal> terminalsToAdd, int startingTerminalIndex)
        {
            int insertIndex = startingTerminalIndex;
            foreach (var terminal in terminalsToAdd)
            {
                var borderNodeTerminal = (BorderNodeTerminal)terminal;
                InsertWireableTerminal(insertIndex, terminal);
                insertIndex++;
            }
        }
        #endregion

        #region property declarations

        /// <summary>
        /// Gets the number of fixed (single instance) output terminals.  Fixed terminals will be present in every type of
        /// vertical unit.
        /// </summary>
        public int FixedTerminalCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Specifies the smallest number of vertical chunks of terminals this terminal unit must be resized to.
        /// </summary>
        public int MinimumVerticalChunkCount
        {
            get { return 1; }
        }

        /// <summary>
        /// This method returns the number of terminals in one vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The index of the chunk in question.</param>
        /// <returns>The number of terminals in that chunk.</returns>
        public int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Each chunk has one index terminal per dimension plus the element output. Rank 3
            // gives 4.
            return Rank + 1;
        }
        #endregion

        #region Write poser

        /// <summary>
        /// The matching write poser
        /// </summary>
        public ArrayIndexReplaceWritePoser WritePoser
        {
            get
            {
                return _writePoser;
            }

            set
            {
                // The comparison is by reference. Assigning the same write node again creates no
                // undo entry.
                if (!ReferenceEquals(_writePoser, value))
                {
                    TransactionRecruiter.EnlistPropertyItem(this, "WritePoser", _writePoser, value, (val, _) => _writePoser = val, TransactionHints.Semantic);
                    _writePoser = value;
                }
            }
        }

        IWritePoser IReadPoser.WritePoser
        {
            get
            {
                return this.WritePoser;
            }

            set
            {
                // The cast throws if the value given is not an ArrayIndexReplaceWritePoser.
                this.WritePoser = (ArrayIndexReplaceWritePoser)value;
            }
        }

        private ArrayIndexReplaceWritePoser _writePoser;
        #endregion

        /// <summary>
        /// Indicates whether this node allows 0:N wire branching, N:1 wire branching, terminal aliases or mixed multiplicity
        /// </summary>
        public override BorderNodeMultiplicity Multiplicity
        {
            get { return BorderNodeMultiplicity.OneToZeroOrOneToManyWireable; }
        }

        /// <summary>
        /// This node should never get its joint automatically trimmed.
        /// </summary>
        public override bool CanTrimCompositeWireJoint
        {
            get { return false; }
        }

        /// <summary>
        /// This node should never be removed if it becomes disconnected.
        /// </summary>
        public override bool RemoveOnDisconnected
        {
            get { return false; }
        }

        /// <summary>
        /// The terminals inner terminal identifiers
        /// do not need to match the alias parent identifiers.
        /// </summary>
        public override bool TerminalIdentifiersMatchAliasParent
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the in-place element structure to which this element belongs.
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure
        {
            get { return this.Structure as InPlaceElementStructure; }
        }

        /// <summary>
        /// Gets the default size of the node.  This is a hard coded size when no wires are connected.
        /// </summary>
        public override NationalInstruments.Core.SMSize DefaultSize
        {
            // The width is fixed at 40, and the height follows the current chunk count.
            get { return new NationalInstruments.Core.SMSize(40, NodeHeightForVerticalChunkCount(VerticalChunkCount)); }
        }

        /// <summary>
        /// Used to update the border nodes position within the structure.
        /// </summary>
        /// <param name="hints">The hints for how to update the view.</param>
        /// <param name="oldBoundsMinusNewBounds">The resize operation being performed.</param>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// Used to update the border nodes position within the structure.
        /// </summary>
        /// <param name="hints">The hints for how to update the view.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            EnsureViewWork(hints, new RectDifference());
            if (InPlaceElementStructure != null)
            {
                EnsureTerminals();
            }
        }

        /// <summary>
        /// This method is called when the owner has changed.
        /// This means that since this node exists, it must be currently associated with an in-place element structure
        /// so if there is no owner, we need to delete ourselves.
        /// </summary>
        /// <param name="oldOwner">The previous owner.</param>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);
            var structure = Owner as SimpleStructure;
            // This node has no meaning without its structure. Losing a SimpleStructure owner
            // removes the paired write node as well.
            if (structure == null)
            {
                // Deletes only the write node. This node itself is left for the caller to handle.
                OnDeleted();

                return;
            }

            structure.AssociateBorderNodeWithSimpleStructure(this);
        }

        /// <summary>
        /// When a component is inserted we need to add alias terminals to the diagram that owns the new node.
        /// </summary>
        /// <param name="component">The inserted component.</param>
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);
            var terminal = component as BorderNodeTerminal;
            if (terminal == null)
            {
                return;
            }

            // Index terminals become aliases on the structure's outer diagram, while reverse
            // tunnel terminals become aliases on the nested diagram. Terminals with other roles
            // get no alias.
            switch (terminal.Role)
            {
                case BorderNodeTerminalRole.TerminalAlias:
                    {
                        var structure = InPlaceElementStructure;
                        if (structure != null)
                        {
                            structure.AddTerminalAlias(terminal);
                        }

                        break;
                    }

                case BorderNodeTerminalRole.ReverseTunnel:
                    {
                        var structure = InPlaceElementStructure;
                        if (structure != null)
                        {
                            structure.NestedDiagram.AddTerminalAlias(terminal);
                        }

                        break;
                    }
            }
        }

        private void OnDeleted()
        {
            if (WritePoser != null)
            {
                WritePoser.Delete();
            }
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // Force the docking to remain left.
            this.Docking = BorderNodeDocking.Left;

            // Check for owner here because this gets called during deletion and structure becomes null
            if ((Structure != null) && (Structure.Height <= this.Height + this.Top))
            {
                Structure.Height = this.Height + this.Top + this.Structure.OuterBorderThickness.Bottom;
            }

            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
        }

        /// <summary>
        /// Arrange terminals on this border node 
        /// </summary>
        protected override void ArrangeTerminals()
        {
            // This makes sure that the terminals are put in the right place upon loading.
            TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.TopLeftAligned);
        }

        /// <summary>
        /// This method will ensure all terminals are in the correct location.
        /// </summary>
        public void EnsureTerminals()
        {
            // This dereferences the owning structure without a check, so it expects the node to be
            // inside an in-place element structure.
            InPlaceElementStructure.AddTerminalAlias(this.PrimaryOuterTerminal);
            foreach (var terminal in InnerTerminals)
            {
                InPlaceElementStructure.NestedDiagram.AddTerminalAlias(terminal);
            }
            SetIconViewGeometry();
        }

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that are not VI visitors get only the base visit. VI visitors get the base
            // visit either before or after the specific visit, depending on their BaseCalling
            // setting.
            if (!(visitor is IVirtualInstrumentVisitor customVisitor))
            {
                base.AcceptVisitor(visitor);

                return;
            }

            if (customVisitor.BaseCalling == ElementVisitorBaseCalling.BeginningOfVisitor)
            {
                base.AcceptVisitor(visitor);
            }

            customVisitor.VisitArrayIndexReplaceReadPoser(this);

            if (customVisitor.BaseCalling == ElementVisitorBaseCalling.TailEnd)
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Check the model
        /// </summary>
        /// <param name="context">The ValidationContext.</param>
        /// <returns>The result of the base model check.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            context.Assert(this.InPlaceElementStructure != null, "no owning in-place element structure!");
            context.Assert(WritePoser != null, "no matching write poser");
            // Chunk counts of the read and write nodes are compared only in the CheckModel state,
            // and only after the asserts above.
            if (context.State == ValidationState.CheckModel && WritePoser != null)
            {
                context.Assert(VerticalChunkCount == WritePoser.VerticalChunkCount);
            }
            return base.CheckModel(context);
        }

        /// <inheritdoc/>
        /// <remarks>Return the terminal nearest <paramref name="nearPoint" /> in the diagram of the terminal preferred by the base implementation.</remarks>
        public override BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
        {
            var nonInnerTerminal = base.GetPreferredWireableTerminal(diagramPathEndToStart, nearPoint);
            if (nonInnerTerminal == null)
            {
                return null;
            }
            
            // nonInnerTerminal is generally the sameish terminal as the one to the inside so get that.
            var preferredDiagram = nonInnerTerminal.Diagram;
            var transformedPoint = nearPoint.TransformTo(preferredDiagram);
            return this.BorderNodeTerminals.Where(t => t.Diagram == preferredDiagram).OrderBy(t => transformedPoint.Point.Distance(t.HotspotDiagramPoint.Point)).First();
        }

        #region DynamicVerticalGrowNodeSupport Layout

        /// <summary>
        /// Gets the distance from the top of the node to the first vertical chunk.
        /// </summary>
        public float TopMargin
        {
            get
            {
                // In icon view the margin is 2 * 10 = 20. In list view it is 30 + 15 = 45.
                if (this.Template != ViewElementTemplate.List)
                {
                    return 2 * TerminalHeight;
                }

                return 30 + TerminalHeight;
            }
        }

        /// <summary>
        /// Gets the distance from the last vertical chunk to the bottom of the node.
        /// </summary>
        public float BottomMargin
        {
            get { return this.Template == ViewElementTemplate.List ? 10 : 0; }
        }

        /// <summary>
        /// Gets the height of the vertical chunk at the specified index.
        /// </summary>
        /// <param name="chunkIndex">The index of the vertical chunk on this node whose height is being requested.</param>
        /// <returns>The height of the vertical chunk at the specified index.</returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // The height scales with the index terminals only. In list view with rank 2 it is 15 *
            // 2 = 30.
            return TerminalHeight * Rank;
        }

        /// <summary>
        /// Gets the height offset of the vertical chunk at the specified index.  This is the distance in scaled DiagramSpace
        /// from the node's top (or bottom) and the top (or bottom) of the vertical chunk at the specified index.
        /// </summary>
        /// <param name="chunkIndex">The index of the vertical chunk on this node whose height offset is bing requested.</param>
        /// <returns>The height offset of the vertical chunk at the specified index.</returns>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <summary>
        /// Computes the node's height given a number of vertical chunks.  The height is usually a function of the height and number of the vertical chunks on the node.
        /// </summary>
        /// <param name="chunkCount">The number of vertical chunks on this node.</param>
        /// <returns>The height of the node.</returns>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // The total height is the top margin, plus the fixed height of each chunk, plus the
            // bottom margin, which is 10 in list view and 0 otherwise.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <summary>
        /// Gets the height of a single terminal.
        /// </summary>
        public float TerminalHeight
        {
            get { return this.Template == ViewElementTemplate.List ? 15 : 10; }
        }

        /// <summary>
        /// Gets the offset in Y from the top or bottom of a terminal's hotspot.  The hotspots are generally spaced vertically by a distance
        /// that has both the height of the hotspot and the height of the space between the hotspots.  This means that the terminal hotspots are likely
        /// not centered on a terminal's hotspot's height.  This member gives the offset away from that height's centerline.
        /// </summary>
        /// <remarks>
        /// If we have terminal hotspots spaced 10 pixels vertically with a height of 5 pixels and we are arranging left hotspots,
        /// the hotspot heights would be the center of each terminal hotspot. If we want to place a second terminal on the same
        /// diagram point ( nodeBounds.Location + terminalHotspot.PrimaryTerminal.HotspotOffset ), we would need to offset from the terminal hotspot point
        /// by 2 pixels ( (10 - 5) / 2 ).
        /// </remarks>
        public float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Standard);
            }
        }

        /// <summary>
        /// Lets the transaction recruiter know the terminals were re-ordered.
        /// </summary>
        /// <param name="reorderedTerminals">The terminals in the new order.</param>
        /// <param name="movedToIndex">The index terminal that was moved to.</param>
        public void OnTerminalsReordered(IEnumerable<NodeTerminal> reorderedTerminals, int movedToIndex)
        {
            // Reordering needs no bookkeeping here.
            return;
        }

        /// <summary>
        /// True if this node supports fixed size vertical chunks.  This will always be true.  Nodes that do not have fixed size vertical chunks should
        /// support visual vertical chunk autogrow.
        /// </summary>
        public bool UsesFixedSizeVerticalChunks
        {
            get { return true; }
        }

        /// <summary>
        /// Gets the terminal identifier for a terminal when it is moved to another vertical chunk.  It is assumed that this node contains same number of terminals per vertical chunk.
        /// </summary>
        /// <param name="terminal">The terminal to create a terminal ID for.</param>
        /// <param name="chunkIndex">The index of the vertical chunk this terminal is being moved to.</param>
        /// <param name="newTerminalIndex">The index of this terminal in the vertical chunk it is being moved to.</param>
        /// <returns>The new terminal identifier string.</returns>
        public string GetTerminalIdentifierForVerticalChunk(Terminal terminal, int chunkIndex, int newTerminalIndex)
        {
            // Inputs are index terminals and take the per-chunk index identifier. Outputs take the
            // chunk's element identifier, which ignores newTerminalIndex.
            if (terminal.Direction == Direction.Input)
            {
                return GetIndexTerminalIdentifier(chunkIndex, newTerminalIndex);
            }
            return CreateOutputTerminalIDString(chunkIndex);
        }

        /// <summary>
        /// This will take the given number of vertical chunks and resize them so that none of the internal terminals are left dangling after
        /// the resize operation.
        /// </summary>
        /// <param name="desiredChunkCount">The number of chunks the user wants to resize to.</param>
        /// <param name="direction">The direction the oparation was done. Right and Down means the operation was a right or down resize operation.
        /// Left and Up means the operation was a left or up resize operation.</param>
        /// <returns>The number of virtual chunks to resize to.</returns>
        public int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            if (WritePoser != null)
            {
                // The count never drops below the number of chunks the write node must keep
                // because of wired terminals. Without a write node the requested count is used
                // unchanged.
                return Math.Max(WritePoser.GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(direction), desiredChunkCount);
            }
            return desiredChunkCount;
        }

        /// <summary>
        /// Sets the node geometry, which includes size and location.
        /// </summary>
        private void SetIconViewGeometry()
        {
            Width = 40;
            // The array terminal, which is always the first terminal, is pinned to the first input
            // hotspot before the others are arranged. The node height is then the height of that
            // arrangement.
            this.BorderNodeTerminals.First().Hotspot = TerminalHotspots.Input1;
            Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.TopLeftAligned);
        }

        /// <summary>
        /// Gets the minimum size for this terminal.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                var bounds = base.MinimumSize;
                // The minimum height is the height of one chunk, using the current rank and view
                // template.
                bounds.Height = NodeHeightForVerticalChunkCount(MinimumVerticalChunkCount);

                return bounds;
            }
        }
        #endregion

        /// <summary>
        /// Transfers DynamicProperties from one content to another. If the destination content does not have the dynamic property the value is ignored.
        /// </summary>
        /// <param name="destination">destination Content</param>
        /// <param name="options">Options of which DynamicProperties are affected</param>
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);

            var growNode = destination as IVerticalGrowNode;
            if (growNode != null)
            {
                // The chunk count is copied to the destination so that its terminal layout matches
                // this node.
                growNode.SetVerticalChunkCount(VerticalChunkCount, GrowNodeResizeDirection.DownRight);
            }
        }

        /// <summary>
        /// Gets the specific type to which a given terminal correspond.
        /// </summary>
        /// <remarks>We append "." and the terminal's name ("array", "index" or "element") at the end of the <see cref="SpecificKind" />.</remarks>
        /// <param name="terminal">Terminal whose specific kind is requested.</param>
        /// <returns>Specific kind corresponding to <paramref name="terminal" />.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + "." + TerminalName(terminal);
        }
    }
}
