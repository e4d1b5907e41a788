/*
 * Models a border node inside an in-place element structure that reads elements out of one array.
 * A single fixed input terminal carries the array. It is followed by repeated vertical chunks, and
 * each chunk holds Rank Int32 index inputs and one element output. Because the terminal list is
 * kept in that flat order, GetIndexTerminal, GetElementOutTerminal and AdaptTerminalsToRank all
 * compute positions as 1 + chunk*(Rank+1) + offset. Rank, chunk count and the paired
 * ArrayIndexReplaceWritePoser are enlisted in transactions when changed, and rank and chunk count
 * are pushed to or checked against that write poser. Outer terminals are aliased on the owning
 * structure and inner ones on its nested diagram, while node height is derived from margins,
 * terminal height and chunk count, which differ between the icon view template and others.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Defines a node for reading from an array in an in-place element structure. It accepts a variable number of indices
    /// and exactly one array.
    /// </summary>
    public class ArrayIndexReplaceReadPoser : NationalInstruments.SourceModel.Tunnel, IViewVerticalGrowNode, IReadPoser, IRankAdaptiveNode
    {
        #region PropertySymbols

        /// <summary>
        /// Dynamic property that specifies the number of vertical chunks.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountSymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<ArrayIndexReplaceReadPoser>(1);

        /// <summary>
        /// Dynamic property that specifies the node's rank.
        /// </summary>
        public static readonly PropertySymbol RankPropertySymbol = Element.ExposeStaticProperty<ArrayIndexReplaceReadPoser>(
            "Rank",
            obj => obj.Rank,
            (obj, value) => obj.Rank = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        /// <summary>
        /// Dynamic property that specifies the node's Terminals.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Element.ExposeStaticProperty<ArrayIndexReplaceReadPoser>(
            "Terminals",
            element => element.BorderNodeTerminals,
            (element, value) => { } /* wiring action does nothing */,
            PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer,
            Enumerable.Empty<WireableTerminal>());

        /// <summary>
        /// Dynamic property that specifies the node's WritePoser.
        /// </summary>
        public static readonly PropertySymbol WritePoserPropertySymbol = Element.ExposeStaticProperty<ArrayIndexReplaceReadPoser>(
            "WritePoser",
            obj => obj.WritePoser,
            (obj, value) => obj.WritePoser = (ArrayIndexReplaceWritePoser)value,
            PropertySerializers.NonObservingIdentifierReferenceSerializer,
            null);

        #endregion

        #region XML

        /// <summary>
        /// One name feeds both XmlElementName and the parser factory attribute, so saved elements
        /// and the parser registration stay matched.
        /// </summary>
        private const string ElementName = "InPlaceElementStructure.ArrayIndexReplaceReadPoser";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc/>
        public override string SpecificKind => DomainName + ":InPlaceElementStructure.ArrayIndex";

        /// <summary>
        /// Parser entry point: builds the node through the private constructor, initializes it
        /// against the new owner, then requests a single chunk.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static new ArrayIndexReplaceReadPoser Create(IElementCreateInfo elementCreateInfo)
        {
            ArrayIndexReplaceReadPoser result = new ArrayIndexReplaceReadPoser();
            result.Initialize(elementCreateInfo);
            // Initialize has already requested one chunk; this repeats the same request after
            // initialization has fully finished.
            result.SetVerticalChunkCount(1, GrowNodeResizeDirection.Normal);
            return result;
        }

        #region Constructor

        /// <summary>
        /// Construct a new ArrayIndexReplaceReadPoser.
        /// </summary>
        private ArrayIndexReplaceReadPoser()
        {
            // The node always docks on the inside border; EnsureViewWork reasserts this on every
            // view pass.
            Docking = BorderNodeDocking.Inside;
            // Starts at rank 1, the same default RankPropertySymbol declares, so a fresh node has
            // one index input per chunk.
            _rank = 1;
        }
        #endregion

        /// <inheritdoc/>
        public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
        {
            // The documentation name is the short role returned by TerminalName: array, index or
            // element.
            return
                new Documentation()
                    {
                        Name = TerminalName(terminal)
                    };
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // The array input is created first so it sits at position 0, the single fixed terminal
            // that every chunk offset is counted after.
            BorderNodeTerminal primaryTunnelTerminal = MakePrimaryOuterTerminal((InPlaceElementStructure)info.NewOwner);
            primaryTunnelTerminal.DataType = SolvaNia.DoubleArray1D;
            primaryTunnelTerminal.TerminalIdentifier = "array";
            primaryTunnelTerminal.Direction = Direction.Input;
            // Registration with the structure happens only when there is an owner; the primary
            // terminal is configured either way.
            if (info.NewOwner != null)
            {
                ((InPlaceElementStructure)info.NewOwner).AddBorderNode(this);
            }

            // The chunk-count field still holds its default of zero here, so this asks for the
            // minimum single chunk.
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Normal);

            SetIconViewGeometry();
        }

        /// <summary>
        /// Set the size and terminal location for the dormant scripting mode node
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Width 40 matches DefaultSize; the array terminal takes the first input hotspot, and
            // the height is whatever laying the terminals out from the bottom returns.
            Width = 40f;
            BorderNodeTerminals.First().Hotspot = TerminalHotspots.Input1;
            Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Bottom);
        }

        #endregion

        #region Rank

        /// <summary>
        /// Number of index inputs in each chunk; each chunk then holds Rank + 1 terminals.
        /// </summary>
        private int _rank;
        public int Rank
        {
            get { return _rank; }
            set
            {
                // The field is updated before the terminals adapt, so the lookups inside
                // AdaptTerminalsToRank see the new rank while the old one arrives as a parameter.
                int oldRank = _rank;
                int newRank = value;

                if (newRank != oldRank)
                {
                    _rank = newRank;

                    // Enlisted with the old and new rank and a lambda that writes the field back
                    // directly.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Rank), oldRank, newRank, (r, _) => _rank = r);

                    AdaptTerminalsToRank(oldRank, newRank);

                    // Pushes the new rank to the paired write poser; the equality test above makes
                    // a repeat of the same value a no-op.
                    if (WritePoser != null)
                    {
                        // sync rank to be the same as the pose
                        WritePoser.Rank = _rank;
                    }
                }
            }
        }

        /// <summary>
        /// Reshapes every chunk from oldRank to newRank index inputs while keeping each chunk's
        /// element output last. Positions use the old chunk width oldRank+1, which stays valid
        /// because chunks are walked from last to first, so an edit in a later chunk never shifts
        /// an earlier one.
        /// </summary>
        private bool AdaptTerminalsToRank(int oldRank, int newRank)
        {
            int indexAndOutputTerminalPerChunk = oldRank + 1;
            // The chunk count itself is unchanged by a rank change; only the terminals inside each
            // chunk are added or removed.
            int chunkCount = VerticalChunkCount;
            int numberOfTerminalsToAddOrRemove = newRank - oldRank;
            bool addingTerminals = true;
            int firstIndexToRemove = oldRank;

            // When shrinking, removal starts at position newRank inside each chunk, just past the
            // index inputs that remain.
            if (numberOfTerminalsToAddOrRemove < 0)
            {
                addingTerminals = false;
                firstIndexToRemove = oldRank + numberOfTerminalsToAddOrRemove;
            }

            // add (or remove) terminals at the end of each chunk, to maintain the c#out terminal at the end
            for (int currChunk = chunkCount - 1; currChunk >= 0; currChunk--)
            {
                if (addingTerminals)
                {
                    // Example growing rank 1 to 2 with two chunks, [array, c0 index, c0 out, c1
                    // index, c1 out]: chunk 1 inserts at 1+2*1+1=4, before its output, then chunk
                    // 0 inserts at 1+0+1=2, leaving two indices before each output.
                    for (int addCount = 0; addCount < numberOfTerminalsToAddOrRemove; addCount++)
                    {
                        int indexToPlaceNewTerminal = FixedTerminalCount + indexAndOutputTerminalPerChunk * currChunk + firstIndexToRemove + addCount;
                        // New index inputs are Int32 outer inputs whose identifiers continue
                        // numbering from the old rank within their chunk.
                        BorderNodeTerminal indexTerminal =
                            new BorderNodeTerminal { Direction = Direction.Input, DataType = SolvaNia.Int32, TerminalIdentifier = GetIndexTerminalIdentifier(currChunk, oldRank + addCount), Role = BorderNodeTerminalRole.Outer };
                        InsertComponentOfType(indexToPlaceNewTerminal, indexTerminal);
                        // Each new index input is also aliased on the owning structure right after
                        // insertion.
                        Structure.AddTerminalAlias(indexTerminal);
                    }
                }
                else
                {
                    // Removal keeps targeting one position because each RemoveComponent shifts the
                    // next terminal into it; for rank 2 to 1 that position is 1+3*c+1, removed
                    // once per chunk.
                    int indexToDelete = FixedTerminalCount + indexAndOutputTerminalPerChunk * currChunk + firstIndexToRemove;
                    for (int delCount = 0; delCount < Math.Abs(numberOfTerminalsToAddOrRemove); delCount++)
                    {
                        RemoveComponent(Terminals.ElementAt(indexToDelete));
                    }
                }
            }

            // Hotspots are laid out again after the terminal list has changed.
            ArrangeTerminals();

            // Output identifiers are rewritten for every chunk as c0out, c1out and so on.
            for (int currChunk = 0; currChunk < chunkCount; currChunk++)
            {
                GetElementOutTerminal(currChunk).TerminalIdentifier = CreateOutputTerminalIDString(currChunk);
            }

            (this as IViewVerticalGrowNode).RecalculateNodeHeight();
            // Always returns true; the Rank setter ignores the result.
            return true;
        }

        private static string GetIndexTerminalIdentifier(int chunk, int terminalIndex)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, terminalIndex);
        }

        private string CreateOutputTerminalIDString(int chunk)
        {
            // Chunk 2 yields c2out; the invariant culture keeps the identifier independent of the
            // current locale.
            return string.Format(CultureInfo.InvariantCulture, "c{0}out", chunk);
        }

        public BorderNodeTerminal GetIndexTerminal(int chunk, int dimension)
        {
            // Both arguments are range-checked against the current chunk count and rank before
            // indexing into the terminal list.
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));
            Verifier.Verify(dimension, dimension >= 0 && dimension < this.Rank, ExceptionGenerator.ArgumentOutOfRange, nameof(dimension));

            // Example: Rank 2, chunk 1, dimension 0 gives 1 + 1*3 + 0 = 4.
            int indexAndOutputTerminalPerChunk = Rank + 1;
            return this.BorderNodeTerminals.ElementAt(FixedTerminalCount + chunk * indexAndOutputTerminalPerChunk + dimension);
        }

        public BorderNodeTerminal GetElementOutTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));

            int indexAndOutputTerminalPerChunk = Rank + 1;
            // The output sits after the Rank index inputs, so Rank 2, chunk 1 gives 1 + 1*3 + 2 =
            // 6.
            int arrayOutAddr = Rank;
            return this.BorderNodeTerminals.ElementAt(FixedTerminalCount + chunk * indexAndOutputTerminalPerChunk + arrayOutAddr);
        }

        #endregion

        #region IVerticalGrowNode

        private int _verticalChunkCount;

        public virtual int VerticalChunkCount
        {
            get { return _verticalChunkCount; }
            set
            {
                // This setter only records the value with the transaction and changes no terminals
                // itself.
                if (_verticalChunkCount != value)
                {
                    int oldChunkCount = _verticalChunkCount;
                    _verticalChunkCount = value;

                    // The restore lambda writes only the backing field.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(VerticalChunkCount), oldChunkCount, _verticalChunkCount, (c, _) => _verticalChunkCount = c);
                }
            }
        }

        /// <inheritdoc/>
        public IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Builds one chunk's terminals in layout order, first the index inputs and then the
            // element output, matching GetNumberOfTerminalsInVerticalChunk; they are returned
            // rather than inserted here.
            List<WireableTerminal> terminalsAdded = new List<WireableTerminal>();
            #region  index

            for (int i = 0; i < Rank; i++)
            {
                // One Input index terminal per dimension, so a rank-2 node gets two per chunk.
                var terminal = MakeOuterTerminal(GetIndexTerminalIdentifier(VerticalChunkCount, i));
                terminal.Direction = Direction.Input;
                terminalsAdded.Add(terminal);
            }

            #endregion

            #region element out
            BorderNodeTerminal outtelement = MakeInnerTerminal(CreateOutputTerminalIDString(VerticalChunkCount), string.Empty);
            outtelement.Direction = Direction.Output;
            terminalsAdded.Add(outtelement);
            #endregion

            // Hotspots are rearranged before the new list is handed back.
            this.ArrangeTerminals();
            return terminalsAdded;
        }

        /// <inheritdoc/>
        public int FixedTerminalCount => 1;  /* array */

        /// <inheritdoc/>
        public int MinimumVerticalChunkCount => 1;  //there must always be at least one set of io terminals

        /// <inheritdoc/>
        public int MaximumVerticalChunkCount => 10000;

        /// <inheritdoc/>
        public int GetNumberOfTerminalsInVerticalChunk(int chunkIndex) => Rank + 1; /* index per dimension + element output */
        #endregion

        #region WritePoser

        /// <summary>
        /// Paired write side of this node, persisted through WritePoserPropertySymbol as an
        /// identifier reference.
        /// </summary>
        private ArrayIndexReplaceWritePoser _writePoser;
        /// <summary>
        /// The array index replace write poser associated with this read poser
        /// </summary>
        public ArrayIndexReplaceWritePoser WritePoser
        {
            get { return _writePoser; }
            set
            {
                // Unlike Rank, the transaction is enlisted before the field changes, passing the
                // old poser explicitly.
                if (_writePoser != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(WritePoser), _writePoser, value, (val, _) => _writePoser = val);
                    _writePoser = value;
                }
            }
        }

        /// <summary>
        /// The interface setter casts, so assigning another IWritePoser type throws
        /// InvalidCastException, while null passes through.
        /// </summary>
        IWritePoser IReadPoser.WritePoser { get => this.WritePoser; set => this.WritePoser = (ArrayIndexReplaceWritePoser)value; }

        /// <inheritdoc/>
        public override BorderNodeMultiplicity Multiplicity => BorderNodeMultiplicity.One;

        /// <inheritdoc/>
        public override bool CanTrimCompositeWireJoint => false;

        /// <inheritdoc/>
        public override bool RemoveOnDisconnected => false;

        /// <inheritdoc/>
        public override bool TerminalIdentifiersMatchAliasParent => false;

        /// <inheritdoc/>
        public InPlaceElementStructure InPlaceElementStructure
        {
            get
            {
                // Null when the owner is not an in-place element structure; EnsureView and
                // CheckModel test for that case.
                return this.Structure as InPlaceElementStructure;
            }
        }

        /// <inheritdoc/>
        public override SMSize DefaultSize => new SMSize(40f, NodeHeightForVerticalChunkCount(VerticalChunkCount));

        /// <inheritdoc/>
        public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            EnsureViewWork(hints, oldBoundsMinusNewBounds);
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // EnsureTerminals reads InPlaceElementStructure without a null test, so it runs only
            // when the owner is one.
            EnsureViewWork(hints, new RectDifference());
            if (InPlaceElementStructure != null)
            {
                EnsureTerminals();
            }
        }

        /// <inheritdoc/>
        protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
        {
            base.OnOwnerChangedFromNewTransaction(oldOwner);

            // Moving under a SimpleStructure re-associates the node; any other owner, including
            // none, deletes the paired write poser through OnDeleted.
            if (Owner is SimpleStructure ss)
            {
                ss.AssociateBorderNodeWithSimpleStructure(this);
            }
            else
            {
                OnDeleted();
            }
        }

        /// <inheritdoc/>
        protected override void OnComponentInserted(Element component)
        {
            base.OnComponentInserted(component);

            // Only terminals are aliased; other inserted components need no further handling.
            var borderNodeTerminal = component as BorderNodeTerminal;
            if (borderNodeTerminal == null)
            {
                return;
            }

            switch (borderNodeTerminal.Role)
            {
                // Outer terminals join the structure and inner ones its nested diagram; without an
                // in-place structure owner, the null-conditional skips both.
                case BorderNodeTerminalRole.Outer:
                    this.InPlaceElementStructure?.AddTerminalAlias(borderNodeTerminal);
                    break;
                case BorderNodeTerminalRole.Inner:
                    this.InPlaceElementStructure?.NestedDiagram.AddTerminalAlias(borderNodeTerminal);
                    break;
            }
        }

        private void OnDeleted()
        {
            // Deleting through this path also deletes the write poser so the pair is removed
            // together.
            if (WritePoser != null)
            {
                WritePoser.Delete();
            }
        }

        private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
        {
            // Docking is forced inside again before any geometry work.
            Docking = BorderNodeDocking.Inside;

            // Grows the structure when the node's bottom edge reaches its height: Top 20, Height
            // 55 and structure height 70 give 75 plus the bottom border thickness.
            if ((Structure != null) && (Structure.Height <= Height + Top))
            {
                Structure.Height = Height + Top + Structure.OuterBorderThickness.Bottom;
            }
            // Layout then continues in the base directional ensure-view with the caller's bounds
            // delta, or an empty delta when called from EnsureView.
            base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
        }

        /// <inheritdoc/>
        protected override void ArrangeTerminals() => TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Bottom);

        /// <summary>
        /// Ensures terminals are part of the node's structures
        /// </summary>
        public void EnsureTerminals()
        {
            // Re-registers the array terminal on the structure and every inner terminal on its
            // nested diagram, then restores the icon-view geometry.
            InPlaceElementStructure.AddTerminalAlias(this.PrimaryOuterTerminal);
            foreach (var innerTerminal in this.InnerTerminals)
            {
                InPlaceElementStructure.NestedDiagram.AddTerminalAlias(innerTerminal);
            }
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "We dont need to check arguments.")]
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that handle VI elements get the dedicated callback; any other visitor goes
            // through the base class.
            if (visitor is IVirtualInstrumentVisitor vivisitor)
            {
                vivisitor.VisitArrayIndexReplaceReadPoser(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override bool CheckModel(ValidationContext context)
        {
            // A missing write node fails the assertion, and the full-verify check below is then
            // skipped.
            context.Assert(InPlaceElementStructure != null, "no owning in-place element structure!");
            context.Assert(WritePoser != null, "no matching write poser");
            if (context.State == ValidationState.FullVerify && WritePoser != null)
            {
                // Under full verification, both posers must have the same number of chunks.
                context.Assert(VerticalChunkCount == WritePoser.VerticalChunkCount);
            }
            return base.CheckModel(context);
        }

        /// <summary>
        /// FrontPanel-specific method for getting a terminal to which to wire.
        /// </summary>
        /// <param name="diagramPathEndToStart">Enumeration of every diagram from
        /// the diagram that initiated the wiring, up to the root-most diagram.</param>
        /// <param name="nearPoint">The location in diagram space near which to return a
        /// wireable terminal.</param>
        /// <returns>
        /// The best terminal to wire to.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "We dont need to check arguments.")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "No good way to decompose this code.")]
        public override BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<NationalInstruments.SourceModel.Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
        {
            // The base choice serves only to pick which diagram, outer or nested, the wire is on.
            BorderNodeTerminal startingPoint = base.GetPreferredWireableTerminal(diagramPathEndToStart, nearPoint);
            if (startingPoint == null)
            {
                return null;
            }

            NationalInstruments.SourceModel.Diagram preferredDiagram = startingPoint.Diagram;
            // nearPoint is converted into the chosen diagram's coordinates so that distances
            // compare like with like.
            DiagramPoint point = nearPoint.TransformTo(preferredDiagram);

            // Among this node's terminals on that diagram, the one whose hotspot lies closest to
            // the point wins.
            return (from t in this.BorderNodeTerminals
                    where t.Diagram == preferredDiagram
                    orderby ModelGeometryHelpers.Distance(point.Point, t.HotspotDiagramPoint.Point)
                    select t).First();
        }

        /// <summary>
        /// The top margin above the first chunk.
        /// </summary>
        public float TopMargin => Template == ViewElementTemplate.IconView
                                                              ? 30f + TerminalHeight
                                                              : 2 * TerminalHeight;

        /// <summary>
        /// The bottom margin below the last chunk.
        /// </summary>
        public float BottomMargin => Template == ViewElementTemplate.IconView
                                                              ? 10
                                                              : 0;

        /// <inheritdoc />
        public float GetVerticalChunkHeight(int chunkIndex) => TerminalHeight * Rank;

        /// <inheritdoc />
        public float OffsetForVerticalChunk(int chunkIndex) => TopMargin + chunkIndex * ((IViewVerticalGrowNode)this).GetFixedSizeVerticalChunkHeight();

        /// <inheritdoc />
        public float NodeHeightForVerticalChunkCount(int chunkCount) => TopMargin + chunkCount * ((IViewVerticalGrowNode)this).GetFixedSizeVerticalChunkHeight() + BottomMargin;

        /// <inheritdoc />
        public virtual float NodeHeightForResize(int chunkCountDelta, GrowNodeResizeDirection direction) => NodeHeightForVerticalChunkCount(VerticalChunkCount + chunkCountDelta);

        /// <summary>
        /// Terminal height.
        /// </summary>
        public float TerminalHeight => Template == ViewElementTemplate.IconView
                                                            ? 15
                                                            : 10;

        /// <summary>
        /// Offset from the top of each chunk to the first hotspot.
        /// </summary>
        public float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);

        /// <inheritdoc />
        public void OnTerminalsReordered(IEnumerable<WireableTerminal> reorderedTerminals, int movedToIndex)
        {
        }

        /// <inheritdoc />
        public bool InsertVerticalChunk(int chunkIndex) => VerticalGrowNode.InsertVerticalChunk(this, chunkIndex);

        /// <inheritdoc />
        public bool DeleteVerticalChunk(int chunkIndex) => VerticalGrowNode.DeleteVerticalChunk(this, chunkIndex);

        /// <inheritdoc />
        public bool UsesFixedSizeVerticalChunks => true;

        /// <inheritdoc />
        public string GetTerminalIdentifierForVerticalChunk(NationalInstruments.SourceModel.Terminal terminal, int chunkIndex, int newTerminalIndex)
        {
            // Inputs within a chunk are index terminals named by chunk and position; the only
            // output is the element, named in the c{chunk}out form.
            if (terminal.Direction == Direction.Input)
            {
                // index
                return GetIndexTerminalIdentifier(chunkIndex, newTerminalIndex);
            }
            else
            {
                //element out
                return CreateOutputTerminalIDString(chunkIndex);
            }
        }

        /// <inheritdoc/>
        public int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
        {
            // With a write poser, the count never drops below the chunks it must keep for wired
            // terminals: desired 1 with 3 required gives 3.
            if (this.WritePoser != null)
            {
                return Math.Max(this.WritePoser.GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(direction), desiredChunkCount);
            }
            else
            {
                // Without a paired write poser, any requested count is accepted here.
                return desiredChunkCount;
            }
        }

        /// <inheritdoc/>
        public override SMSize MinimumSize
        {
            get
            {
                SMSize s = base.MinimumSize;
                // Minimum height is the height for a single chunk, since MinimumVerticalChunkCount
                // is 1.
                s.Height = NodeHeightForVerticalChunkCount(MinimumVerticalChunkCount);
                return s;
            }
        }

        /// <inheritdoc />
        public override void TransferProperties(NationalInstruments.SourceModel.Content destination, PropertyTransferOptions options)
        {
            base.TransferProperties(destination, options);

            // Copies the chunk count onto any grow-node destination so its chunk layout matches
            // this one.
            if (destination is IVerticalGrowNode asGrowNode)
            {
                asGrowNode.SetVerticalChunkCount(this.VerticalChunkCount, GrowNodeResizeDirection.Normal);
            }
        }
        #endregion

        #region IViewElementTerminalMethods

        private static string TerminalName(NationalInstruments.SourceModel.Terminal terminal)
        {
            // Relies on the array terminal being at index 0; every other input is an index and
            // every output an element.
            return terminal.Index == 0 ? "array" :
                   terminal.Direction == Direction.Input ? "index" : "element";
        }

        /// <inheritdoc/>
        [SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods", Justification = "API was already reviewed. This overload is added for convenience.")]
        public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
        {
            // An index terminal, for example, yields SpecificKind followed by ".index".
            return SpecificKind + "." + TerminalName(terminal);
        }
        #endregion
    }
}
