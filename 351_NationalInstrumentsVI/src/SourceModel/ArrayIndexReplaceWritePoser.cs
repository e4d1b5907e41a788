using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Shell;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using Direction = NationalInstruments.SourceModel.Direction;
using Diagram = NationalInstruments.SourceModel.Diagram;

namespace NationalInstruments.VI.SourceModel
{
/// <summary>In-place element structure additional node that replaces elements of an array.</summary>
public class ArrayIndexReplaceWritePoser : NationalInstruments.SourceModel.Tunnel, IViewVerticalGrowNode, IWritePoser, IRankAdaptiveNode
{
    /// <summary>Symbol for VerticalChunkCount</summary>
    /// <value>VerticalChunkCount symbol</value>
    public static readonly PropertySymbol VerticalChunkCountSymbol =
        VerticalGrowNode.ExposeVerticalChunkCountProperty<ArrayIndexReplaceWritePoser>(initialChunkCount: 1);
    
    /// <summary>Property Symbol for terminals collection of this diagram element.</summary>
    /// <value>PropertySymbol for diagram terminals of this diagram element.</value>
    public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeStaticProperty<ArrayIndexReplaceWritePoser>(
            "Terminals",
            (element) => element.BorderNodeTerminals,
            (element, value) => { },
            PropertySerializers.BorderNodeTerminalsAllVariableReferenceSerializer,
            defaultValue: Enumerable.Empty<WireableTerminal>());
    
    /// <summary>Rank symbol</summary>
    /// <value>Rank symbol</value>
    public static readonly PropertySymbol RankPropertySymbol = ExposeStaticProperty<ArrayIndexReplaceWritePoser>(
            "Rank",
            obj => obj.Rank,
            (obj, value) => obj.Rank = (int)value,
            PropertySerializers.IntegerSerializer,
            defaultValue: 1);
    
    private const string ElementName = "InPlaceElementStructure.ArrayIndexReplaceWritePoser";
    private const string NamespaceName = "http://www.ni.com/LabVIEW.VI";
    private ArrayIndexReplaceWritePoser() :
        base()
    {
        Docking = BorderNodeDocking.RightOrBottom;
        _rank = 1;
    }
    
    public override System.Xml.Linq.XName XmlElementName
    {
        get
        {
            return XName.Get(ElementName, NamespaceName);
        }
    }
    
    [XmlParserFactoryMethod(ElementName, NamespaceName)]
    public static ArrayIndexReplaceWritePoser Create(IElementCreateInfo elementCreateInfo)
    {
        ArrayIndexReplaceWritePoser newNode = new ArrayIndexReplaceWritePoser();
        newNode.Initialize(elementCreateInfo);
        // Sets the chunk count again after Initialize so that a node created from XML starts with
        // at least one chunk.
        newNode.SetVerticalChunkCount(1, GrowNodeResizeDirection.GrowAtEnd);
        return newNode;
    }
    
    public override IDocumentation CreateDocumentationForTerminal(NationalInstruments.SourceModel.Terminal terminal)
    {
        return new Documentation { Name = TerminalName(terminal) };
    }
    
    protected override void Initialize(IElementCreateInfo info)
    {
        base.Initialize(info);
        
        // initialized to one chunk
        var arrayInTerminal = MakePrimaryOuterTerminal((InPlaceElementStructure)info.NewOwner);
        // The array terminal defaults to a 1D double array and points outward as the written-back
        // result.
        arrayInTerminal.DataType = SolvaNia.DoubleArray1D;
        arrayInTerminal.TerminalIdentifier = "array";
        arrayInTerminal.Direction = Direction.Output;
        
        // A null owner is allowed, and in that case the node is not registered on any structure.
        if (info.NewOwner != null)
            ((InPlaceElementStructure)info.NewOwner).AddBorderNode(this);
        
        this.SetVerticalChunkCount(1, GrowNodeResizeDirection.GrowAtEnd);
        
        SetIconViewGeometry();
    }
    
    private void SetIconViewGeometry()
    {
        Width = 40;
        
        var arrayInTerminal = this.BorderNodeTerminals.First();
        arrayInTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width);
        Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.AlignToTop);
    }
    
    private int _rank;
    /// <summary>Rank indicates the rank of the multi-dimensional array to replace from the array.</summary>
    public int Rank
    {
        get
        {
            return _rank;
        }
        set
        {
            var newRank = value;
            var oldRank = _rank;
            if (newRank != oldRank)
            {
                // The field is assigned before the terminals are adapted because the
                // GetElementInTerminal lookups inside AdaptTerminalsToRank compute positions from
                // the new Rank.
                _rank = newRank;
                // The undo action only restores the field. Terminals added or removed by
                // AdaptTerminalsToRank are components and are undone on their own.
                TransactionRecruiter.EnlistPropertyItem(this, "Rank", oldRank, newRank, (r, _) => _rank = r, TransactionHints.Semantic);
                
                AdaptTerminalsToRank(oldRank, newRank);
                // The paired read poser is kept at the same rank so both sides of the structure
                // expose matching index terminals.
                if (ReadPoser != null)
                    ReadPoser.Rank = _rank;
            }
        }
    }
    
    private bool AdaptTerminalsToRank(int oldRank, int newRank)
    {
        // Each chunk holds oldRank index terminals followed by one element-in terminal, so with
        // rank 2 a chunk spans 3 terminals and chunk 1 starts at 1 + 3 = 4.
        var chunkSize = oldRank + 1;
        var chunks = VerticalChunkCount;
        
        var rankDelta = newRank - oldRank;
        bool isIncrement = true;
        int terminalInsertionOffset = oldRank;
        if (rankDelta < 0)
        {
            // we're removing terminals, start at the offset and remove.
            isIncrement = false;
            // A decrease removes from the tail of each chunk's index run. Going from rank 3 to 1
            // gives an offset of 1, which keeps the first index terminal and drops the next two.
            terminalInsertionOffset = oldRank + rankDelta;
        }
        
        // We have to create them in the reverse order since we insert new terminals before existing dynamic terminal of EIPS.
        // If we don't, the TerminalIdentifier of the inserted terminal will be considered as incompatible with the old TerminalIdentifier of the EIPS and throw an exception.
        // This was discovered when adding multiple input terminals of ArrayIndexReplaceWritePoser and EIPS at the same time. // DE16167
        for (int chunk = chunks - 1; chunk >= 0; chunk --)
        {
            // this function is called before changing the actual number of chunks
            // because we need to be able to identify which io to remove
            if (isIncrement)
            {
                // insert some new terminals
                for (int ix = 0; ix < rankDelta; ix++)
                {
                    // Index example: oldRank 2, rankDelta 1, chunk 1 gives 1 + 3*1 + 2 + 0 = 6.
                    // That is the slot just before the chunk's element-in terminal, so the
                    // element-in terminal stays last.
                    var index = FixedTerminalCount + (chunkSize * chunk) + terminalInsertionOffset + ix;
                    var newIndexInput = new BorderNodeTerminal { 
                        Direction = Direction.Output,
                        DataType = SolvaNia.Int32,
                        TerminalIdentifier =
                            GetIndexTerminalIdentifier(chunk, oldRank + ix), 
                        Role = BorderNodeTerminalRole.OuterOnly
                    };
                    // New index terminals are OuterOnly and get aliased on the owning structure.
                    // That keeps them consistent with what OnComponentInserted does for the same
                    // role.
                    InsertComponentOfType<BorderNodeTerminal>(index, newIndexInput);
                    Structure.AddTerminalAlias(newIndexInput);
                }
            }
            else
            {
                // remove some terminals
                var startIndex = FixedTerminalCount + (chunkSize * chunk) + terminalInsertionOffset;
                // Every removal uses the same startIndex because removing a terminal shifts the
                // later ones down into that slot.
                for (int ix = 0; ix < Math.Abs(rankDelta); ix++)
                {
                    RemoveComponent(Terminals.ElementAt(startIndex));
                }
            }
        }
        
        // At this point the chunk layout uses the new rank, so the positional lookups in
        // GetElementInTerminal now see Rank + 1 terminals per chunk.
        ArrangeTerminals();
        
        // update terminal IDs
        for (int chunk = 0; chunk < chunks; chunk ++)
        {
            // This sets the element-in identifiers again after the terminals are inserted or
            // removed, so they stay in the "c{chunk}in" form at their new positions.
            GetElementInTerminal(chunk).TerminalIdentifier = CreateInputTerminalIDString(chunk);
        }
        
        this.RecalculateNodeHeight();
        
        return true;
    }
    
    private ArrayIndexReplaceReadPoser _readPoser;
    public ArrayIndexReplaceReadPoser ReadPoser
    {
        get
        {
            return _readPoser;
        }
        set
        {
            if (_readPoser != value)
            {
                TransactionRecruiter.EnlistPropertyItem(this, "ReadPoser", _readPoser, value, (val, _) => _readPoser = val, TransactionHints.Semantic);
                _readPoser = value;
            }
        }
    }
    IReadPoser IWritePoser.ReadPoser
    {
        get
        {
            return ReadPoser;
        }
        set
        {
            ReadPoser = (ArrayIndexReplaceReadPoser)value;
        }
    }
    
    public override BorderNodeMultiplicity Multiplicity { get { return BorderNodeMultiplicity.MultipleOutputOnly; } }
    
    static private  string GetIndexTerminalIdentifier(int chunk, int terminalIndex)
    {
        return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, terminalIndex);
    }
    
    private string CreateInputTerminalIDString(int chunk)
    {
        return string.Format(System.Globalization.CultureInfo.InvariantCulture, "c{0}in", chunk);
    }
    
    /// <summary>
    /// Gets the index terminal for the specified chunk and dimension.
    /// </summary>
    /// <param name="chunk">The chunk.</param>
    /// <param name="dimension">The dimension.</param>
    /// <returns>The index terminal for the specified chunk and dimension.</returns>
    public BorderNodeTerminal GetIndexTerminal(int chunk, int dimension)
    {
        // Terminal layout: one fixed array terminal, then per chunk Rank index terminals and one
        // element-in terminal. With Rank 2, chunk 1, dimension 0 the result is index 1 + 1*3 + 0 =
        // 4.
        Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
        Verifier.Verify(dimension, dimension >= 0 && dimension < Rank, ExceptionGenerator.ArgumentOutOfRange, "dimension");
        
        var elementCount = Rank + 1;
        return BorderNodeTerminals.ElementAt(FixedTerminalCount + chunk * elementCount + dimension);
    }
    
    /// <summary>
    /// Gets the element in terminal for the specified chunk.
    /// </summary>
    /// <param name="chunk">The chunk.</param>
    /// <returns>The element in terminal for the specified chunk.</returns>
    public BorderNodeTerminal GetElementInTerminal(int chunk)
    {
        Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
        
        var elementCount = Rank + 1;
        // The element-in terminal is the last one in its chunk, at offset Rank. With Rank 2, chunk
        // 0 gives index 1 + 0 + 2 = 3.
        var offsetFromChunk = Rank;
        // last element is the element in terminal
        return BorderNodeTerminals.ElementAt(FixedTerminalCount + chunk * elementCount + offsetFromChunk);
    }
    
    private int _verticalChunkCount;
    /// <summary>
    /// Gets or sets the number of vertical chunks of this grow node.
    /// </summary>
    /// <value>The number of vertical chunks of this grow node.</value>
    public virtual int VerticalChunkCount
    {
        get
        {
            return _verticalChunkCount;
        }
        set
        {
            if (_verticalChunkCount != value)
            {
                var oldValue = _verticalChunkCount;
                _verticalChunkCount = value;
                TransactionRecruiter.EnlistPropertyItem(this, "VerticalChunkCount", oldValue, _verticalChunkCount,
                    (c, _) => _verticalChunkCount = c, TransactionHints.Semantic);
            }
        }
    }
    
    public IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
    {
        var rg = new List<WireableTerminal>();
        // Create index terminal first
        for (int ix = 0; ix < Rank; ix++)
        {
            // Identifiers use VerticalChunkCount rather than chunkIndex, which names the new
            // terminals after the next chunk at the end. The growth helper can rename them through
            // GetTerminalIdentifierForVerticalChunk.
            var terminalID = GetIndexTerminalIdentifier(VerticalChunkCount, ix);
            var indexInput = MakeOuterTerminal(terminalID, terminalID);
            indexInput.Direction = Direction.Output;
            rg.Add(indexInput);
        }
        
        // Create arrayIn terminal last
        var indexStr = CreateInputTerminalIDString(VerticalChunkCount);
        // The element-in terminal sits on the nested diagram and takes the new element to write,
        // while the index terminals sit outside.
        var arrayIn = MakeInnerTerminal(indexStr, indexStr);
        arrayIn.Direction = Direction.Input;
        rg.Add(arrayIn);
        
        return rg;
    }
    
    /// <summary>
    /// Returns 1.
    /// </summary>
    /// <value>1</value>
    public int FixedTerminalCount { get { return 1; } }
    
    /// <summary>
    /// Returns 1.
    /// </summary>
    public int MinimumVerticalChunkCount { get { return 1; } }
    
    /// <summary>
    /// Returns 10,000
    /// </summary>
    public int MaximumVerticalChunkCount { get { return 10000; } }
    
    public int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
    {
        return Rank + 1; // rank for the index, 1 for the input array we are replacing values in.	
    }
    
    /// <summary>
    /// Whether CompositeWireJoints attached to this Tunnel can be trimmed. (DE11890)
    /// </summary>
    public override bool CanTrimCompositeWireJoint
    {
        get { return false; }
    }
    
    /// <summary>
    /// Returns false indicating that tunnels of this kind do not automatically remove themselves when they become 
    /// disconnected.
    /// </summary>
    public override bool RemoveOnDisconnected
    {
        get { return false; }
    }
    
    /// <summary>
    /// Returns false indicating that ID of ArrayIndexReplaceWritePoser terminals are always independent from the parent EIPS.
    /// </summary>
    public override bool TerminalIdentifiersMatchAliasParent
    { 
        get { return false; }
    }
    
    /// <summary>
    /// Return the owning in place element structure
    /// </summary>
    public InPlaceElementStructure InPlaceElementStructure
    {
        get { return Structure as InPlaceElementStructure; }
    }
    
    /// <summary>
    /// Minimum width and height.
    /// </summary>
    /// <value>The minimum size.</value>
    public override SMSize DefaultSize
    {
        get
        {
            return new SMSize(40.0F, NodeHeightForVerticalChunkCount(VerticalChunkCount));
        }
    }
    
    /// <summary>
    /// EnsureView
    /// </summary>
    public override void EnsureViewDirectional(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
    {
        EnsureViewWork(hints, oldBoundsMinusNewBounds);
    }
    
    /// <summary>
    /// EnsureView.
    /// </summary>
    /// <param name="hints">EnsureViewHints.</param>
    public override void EnsureView(EnsureViewHints hints)
    {
        EnsureViewWork(hints, new RectDifference());
        if (InPlaceElementStructure != null)
            EnsureTerminals();
    }
    
    /// <summary>
    /// EnsureViewWork
    /// </summary>
    private void EnsureViewWork(EnsureViewHints hints, RectDifference oldBoundsMinusNewBounds)
    {
        // If we are deserializing make sure we know our elements structure
        // and can wire up to it.
        if (Structure == null)
            return;
        
        // Docking is reapplied on every view pass so that the node keeps to the right or bottom
        // edge after a load or a move.
        Docking = BorderNodeDocking.RightOrBottom;
        
        // The structure is grown when the node's bottom would reach or pass its border, so the
        // node stays inside the structure.
        if (Structure.Height <= Height + Top)
            Structure.Height = Height + Top + Structure.OuterBorderThickness.Bottom;//DE10624
        
        base.EnsureViewDirectional(hints, oldBoundsMinusNewBounds);
        // The read poser's top is aligned to this node so the two sides line up.
        if (ReadPoser != null)
            ReadPoser.Top = this.Top; // Make sure both top sides line up to prevent visual glitch - DE11533
        
    }
    
    /// <summary>
    /// Arrange terminals around the node.
    /// </summary>
    protected override void ArrangeTerminals()
    {
        TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.AlignToTop);
    }
    
    /// <summary>
    /// Ensure TerminalAlias.
    /// </summary>
    public void EnsureTerminals()
    {
        // Aliases are registered again here because terminals loaded from XML do not pass through
        // the alias setup done during Initialize.
        InPlaceElementStructure.AddTerminalAlias(PrimaryOuterTerminal);
        
        foreach (var inner in InnerTerminals)
        {
            InPlaceElementStructure.NestedDiagram.AddTerminalAlias(inner);
        }
        // DE11510
        SetIconViewGeometry();
    }
    
    /// <summary>
    /// Called by serialization framework after construction.
    /// </summary>
    /// <param name="oldOwner">Old owner of this model element.</param>
    protected override void OnOwnerChangedFromNewTransaction(Element oldOwner)
    {
        base.OnOwnerChangedFromNewTransaction(oldOwner);
        
        SimpleStructure newOwner = Owner as SimpleStructure;
        
        // When the owner is not a SimpleStructure, the node is treated as deleted and the paired
        // read poser is removed with it.
        if (newOwner == null)
        {
            OnDeleted();
        }
        else
        {
            newOwner.AssociateBorderNodeWithSimpleStructure(this);
        }
    }
    
    protected override void OnComponentInserted(Element component)
    {
        base.OnComponentInserted(component);
        // Let the filter do the state management of the terminal role
        BorderNodeTerminal t = component as BorderNodeTerminal;
        if (t == null) return;
        
        switch (t.Role)
        {
            case BorderNodeTerminalRole.OuterOnly:
                if (InPlaceElementStructure != null)
                    InPlaceElementStructure.AddTerminalAlias(t);
                break;
            case BorderNodeTerminalRole.InnerOnly:
                if (InPlaceElementStructure != null)
                    InPlaceElementStructure.NestedDiagram.AddTerminalAlias(t);
                break;
        }
    }
    
    /// <summary>
    /// Remove the associated read poser when ArrayIndexReplaceWritePoser is deleted
    /// </summary>
    private void OnDeleted()
    {
        if (ReadPoser != null)
            ReadPoser.Delete();
    }
    
    /// <summary>
    /// Allows a visitor to pattern-match various types of Element
    /// using the Visitor Pattern
    /// </summary>
    /// <param name="visitor">visitor to be called</param>
    public override void AcceptVisitor(IElementVisitor visitor)
    {
        IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
        if (virtualInstrumentVisitor != null)
        {
            virtualInstrumentVisitor.VisitArrayIndexReplaceWritePoser(this);
            return;
        }
        
        base.AcceptVisitor(visitor);
    }
    
    /// <summary>
    /// Called to check the semantic model. Always call the base insts of this function.
    /// </summary>
    /// <param name="context">Context that holds the details of the validation.</param>
    public override bool CheckModel(ValidationContext context)
    {
        context.Assert(InPlaceElementStructure != null, "no owning in-place element structure!");
        context.Assert(ReadPoser != null, "no matching write poser");
        
        if (context.State == ValidationState.Consistent && ReadPoser != null)
        {
            // A write poser and its read poser must always have the same number of chunks once the
            // model is consistent.
            context.Assert(this.VerticalChunkCount == ReadPoser.VerticalChunkCount);
        }
        
        return base.CheckModel(context);
    }
    
    public override BorderNodeTerminal GetPreferredWireableTerminal(IEnumerable<NationalInstruments.SourceModel.Diagram> diagramPathEndToStart, DiagramPoint nearPoint)
    {
        // Find our preferred diagram.
        BorderNodeTerminal borderNodeTerminal = base.GetPreferredWireableTerminal(diagramPathEndToStart, nearPoint);
        if (borderNodeTerminal == null)
            return null;
        
        Diagram preferredDiagram = borderNodeTerminal.Diagram;
        
        // Transform our point to the preferred diagram.
        DiagramPoint point = nearPoint.TransformTo(preferredDiagram);
        // return the wireable terminal closest to the passed in drop point
        return this.BorderNodeTerminals
            .Where(terminal => terminal.Diagram == preferredDiagram)
            .OrderBy(terminal => ModelGeometryHelpers.Distance(point.Point, terminal.HotspotDiagramPoint.Point))
            .First();
    }
    
    public float TopMargin
    {
        get
        {
            if (Template == ViewElementTemplate.ListView)
                return 30 + TerminalHeight;
            else
                return 2 * TerminalHeight;
        }
    }
    
    public float BottomMargin
    {
        get
        {
            return Template == ViewElementTemplate.ListView ? 10 : 0;
        }
    }
    
    public float GetVerticalChunkHeight(int chunkIndex)
    {
        // Chunk height grows with rank: one terminal row per index. In icon view with rank 3 that
        // is 10 * 3 = 30.
        return TerminalHeight * Rank;
    }
    
    public float OffsetForVerticalChunk(int chunkIndex)
    {
        return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
    }
    
    public float NodeHeightForVerticalChunkCount(int chunkCount)
    {
        // Example: icon view, 2 chunks, fixed chunk height 20 gives 2*10 + 2*20 + 0 = 60.
        return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
    }
    
    public virtual float NodeHeightForResize(int chunkCountDelta, GrowNodeResizeDirection direction)
    {
        return NodeHeightForVerticalChunkCount(VerticalChunkCount + chunkCountDelta);
    }
    
    public float TerminalHeight
    {
        get
        {
            return Template == ViewElementTemplate.ListView ? 15 : 10;
        }
    }
    
    public float TerminalHotspotVerticalOffset { get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small); } }
    
    public void OnTerminalsReordered(IEnumerable<WireableTerminal> reorderedTerminals, int movedToIndex)
    {
        // Nothing to do.
    }
    
    public bool InsertVerticalChunk(int chunkIndex)
    {
        return VerticalGrowNode.InsertVerticalChunk<ArrayIndexReplaceWritePoser>(this, chunkIndex);
    }
    
    public bool DeleteVerticalChunk(int chunkIndex)
    {
        return VerticalGrowNode.DeleteVerticalChunk<ArrayIndexReplaceWritePoser>(this, chunkIndex);
    }
    
    public bool UsesFixedSizeVerticalChunks
    {
        get { return true; }
    }
    
    public string GetTerminalIdentifierForVerticalChunk(NationalInstruments.SourceModel.Terminal terminal, int chunkIndex, int newTerminalIndex)
    {
        // Output terminals are the index terminals and input terminals are element-in terminals,
        // so direction alone decides which identifier scheme applies.
        if (terminal.Direction == Direction.Output)
        {
            return GetIndexTerminalIdentifier(chunkIndex, newTerminalIndex);
        }
        else
        {
            return CreateInputTerminalIDString(chunkIndex);
        }
    }
    
    public int CoerceVerticalChunkCount(int desiredChunkCount, GrowNodeResizeDirection direction)
    {
        if (ReadPoser != null)
            return Math.Max(ReadPoser.GetVerticalChunksThatMustRemainBecauseOfWiredTerminals(direction), desiredChunkCount);
        else
            return desiredChunkCount;
    }
    
    /// <summary>Minimum size.</summary>
    public override SMSize MinimumSize
    {
        get
        {
            var oldSize = base.MinimumSize;
            oldSize.Height = NodeHeightForVerticalChunkCount(MinimumVerticalChunkCount);
            return oldSize;
        }
    }
    
    public override void TransferProperties(Content destination, PropertyTransferOptions options)
    {
        base.TransferProperties(destination, options);
        
        IVerticalGrowNode destinationNode = destination as IVerticalGrowNode;
        if (destinationNode != null)
        {
            destinationNode.SetVerticalChunkCount(VerticalChunkCount, GrowNodeResizeDirection.GrowAtEnd);
        }
    }
    
    private static string TerminalName(NationalInstruments.SourceModel.Terminal terminal)
    {
        // Index 0 is always the fixed array terminal. The other inputs are element-in terminals
        // and the other outputs are index terminals.
        if (terminal.Index == 0)
            return "array";
        else if (terminal.IsInput())
            return "new element";
        else
            return "index";
    }
    
    public override string TerminalSpecificKind(NationalInstruments.SourceModel.Terminal terminal)
    {
        return this.SpecificKind + "." + TerminalName(terminal);
    }
    
    public override string SpecificKind { get { return DomainName + ":InPlaceElementStructure.ReplaceElements"; } }
}
}
