/* BuildClusterArray Node */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Build Cluster Array Node
    /// </summary>
    public class BuildClusterArray : VerticalGrowNode, IViewVerticalGrowNode
    {

        /// <summary>
        /// xml tag name for this element
        /// </summary>
        public override XName XmlElementName
        {
            // The same ElementName constant also keys the XmlParserFactoryMethod attribute on
            // Create, so an element written under this name is parsed back through that factory.
            get { return XName.Get(ElementName, VINAMESPACES.VI); }
        }


        #region Constructors
        
        /// <summary>
        /// Xml parse factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Common node create info</param>
        /// <returns>New instance of BuildClusterArray</returns>
        [XmlParserFactoryMethod(ElementName, VINAMESPACES.VI)]
        public static BuildClusterArray Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after the constructor, so the node already has its output terminal and its
            // first chunk when the create info is applied.
            var instance = new BuildClusterArray();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Constructor for new instances created directly
        /// </summary>
        protected BuildClusterArray()
        {
            // Width must be set before the output hotspot is built on the next line, because that
            // hotspot is computed from Width; 40 is also the width EnsureView restores for the
            // iconic template.
            Width = 40;
            // The output terminal is added before any chunk exists, which keeps it at index 0
            // ahead of every element input; FixedTerminalCount, ElementTerminals and the index 0
            // check in the documentation methods all depend on that position. Its type starts as
            // Void.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Void, CreatedArrayClusterTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width, 0)));
            // One chunk gives one element input, the same as MinimumVerticalChunkCount; the height
            // is then recalculated so the node covers that chunk.
            this.SetVerticalChunkCount(1);
            this.RecalculateNodeHeight();
        }

        #endregion

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only virtual-instrument visitors get the node-specific callback, and their
            // BaseCalling setting decides whether the base traversal runs before it or after it.
            IVirtualInstrumentVisitor buildsViVisitor = visitor as IVirtualInstrumentVisitor;
            if (buildsViVisitor != null)
            {
                if (buildsViVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                {
                    base.AcceptVisitor(visitor);
                }

                buildsViVisitor.VisitBuildClusterArray(this);

                // When BaseCalling is neither Pre nor Post, this visitor gets only the
                // node-specific callback and the base visit is skipped.
                if (buildsViVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Any other kind of visitor sees only the base behaviour.
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // ListView properties may have changed
            if (hints.HasTemplateHint())
            {
                // A template change switches between the iconic and list view layouts; width and
                // the output hotspot are reset first, because the terminal arrangement below is
                // computed from them.
                if (Template == ViewElementTemplate.Iconic)
                {
                    Width = 40;

                    // Focus the output terminal
                    Terminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width);
                }
                else
                {
                    // List view is drawn 150 wide, and its output hotspot is placed relative to
                    // the list view header rather than the node top.
                    Width = 150;

                    // Focus the output terminal
                    NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                }

                // The new height is where ArrangeTerminals finishes laying out the terminals from
                // the top, plus BottomMargin, which adds a footer only in list view.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.TopFlushWithNode) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change with no template change only repositions the list view outputs;
                // width and the output hotspot are not reset.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Element terminals
        /// </summary>
        public IEnumerable<Terminal> ElementTerminals
        {
            // Skipping FixedTerminalCount (1) drops the output terminal, leaving only the element
            // inputs.
            get { return Terminals.Skip(FixedTerminalCount); }
        }

        /// <summary>
        /// GetElementTerminalName
        /// </summary>
        /// <param name="chunk">chunk index</param>
        /// <returns>element terminal name</returns>
        public static string GetElementTerminalName(int chunk)
        {
            // Every chunk holds exactly one terminal, so a chunk's element input is always
            // terminal 0 within that chunk.
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
        }

        #region IVerticalGrowNode members
        /// <inheritdoc/>
        public override int FixedTerminalCount
        {
            get { return 1; }
        }

        /// <inheritdoc/>
        public override int MinimumVerticalChunkCount
        {
            get { return 1; }
        }

        /// <inheritdoc/>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // The chunk index is ignored: each chunk carries one element input.
            return 1;
        }

        /// <inheritdoc/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each new element input starts untyped (Void) at the standard first-input hotspot,
            // and nothing about it depends on the chunk index.
            WireableTerminal elementTerminal = new NodeTerminal(Direction.Input, PFTypes.Void, ElementTerminalDescription, loadHotspot: TerminalHotspots.Input1);
            return new List<WireableTerminal> { elementTerminal };
        }

        /// <summary>
        /// Returns the node-local y offset of the specified chunk.
        /// </summary>
        public float OffsetForVerticalChunk(int chunkIndex = 0)
        {
            // In the iconic template TopMargin is 20, so chunk 2 begins 20 plus twice the fixed
            // chunk height below the node top.
            return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <summary>
        /// Returns the correct node height for the specified chunk count.
        /// </summary>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Sums TopMargin, every chunk's height and BottomMargin; in the iconic template 3
            // chunks give 20 + 3 * 10 + 0 = 50.
            float height = this.TopMargin;
            for (int i = 0; i < chunkCount; i++)
            {
                height += GetVerticalChunkHeight(i);
            }

            height += this.BottomMargin;
            return height;
        }
        #endregion

        #region IViewVerticalGrowNode members
        
        /// <inheritdoc/>
        public float TerminalHeight
        {
            // List view rows are 15 high and iconic rows 10; TopMargin, the chunk height and so
            // the whole node height follow this value.
            get { return Template == ViewElementTemplate.ListView ? 15 : 10; }
        }

        /// <inheritdoc/>
        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal); }
        }

        /// <inheritdoc/>
        public float TopMargin
        {
            // Iconic leaves two terminal heights (20) above the first element, while list view
            // leaves the header plus one 15 high row.
            get { return Template != ViewElementTemplate.ListView ? TerminalHeight * 2 : ListViewHeaderHeight + TerminalHeight; }
        }

        /// <inheritdoc/>
        public float BottomMargin
        {
            // Only list view reserves a footer below the last row; iconic nodes end right after
            // the last chunk.
            get { return Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0; }
        }

        /// <inheritdoc/>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Chunk height does not vary with the index, so every element row has the same height.
            return TerminalHeight;
        }
        #endregion

        #region Documentation
        /// <inheritdoc/>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Index 0 is the output terminal, which keeps the base documentation; every other
            // index shares the single element entry.
            if (terminal.Index == 0)
            {
                return base.CreateDocumentationForTerminal(terminal);
            }
            else
            {
                var doc = new Documentation(StaticDocumentation.RetrieveForTerminal(this, this.GetResourceBaseName() + "_Element"));
                // The stored name is used as a format string and the terminal's index fills its
                // placeholder, so the terminal at index 3 gets 3 in its displayed name.
                doc.Name = string.Format(CultureInfo.InvariantCulture, doc.Name, terminal.Index);
                return doc;
            }
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // The returned suffix is appended to SpecificKind, giving for example SpecificKind +
            // ".element" for any input.
            return terminal.Index == 0 ? ".created cluster array" : ".element";
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The per-terminal kind is SpecificKind followed by the suffix chosen by terminal
            // index.
            string terminalAddition = TerminalHelpIdentifier(terminal);
            return SpecificKind + terminalAddition;
        }
        #endregion

        #region static and constant members

        /// <summary>
        /// "out" names the fixed output terminal, and "element" is the identifier given to every
        /// element input, whatever its chunk.
        /// </summary>
        private const string CreatedArrayClusterTerminalIdentifier = "out";
        private const string ElementTerminalDescription = "element";
        private const string ElementName = "BuildClusterArray";
        /// <summary>Exposes the vertical chunk count property.</summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<BuildClusterArray>(1);

        /// <summary>Exposes the NodeTerminals property without serializing it.</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<BuildClusterArray>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        #endregion    
    }

    /* BuildIndexAndBundleClusterArray Node */
    /// <summary>
    /// Build Index And Bundle Cluster Array Node
    /// </summary>
    public class BuildIndexAndBundleClusterArray : VerticalGrowNode, IViewVerticalGrowNode
    {
        /// <summary>
        /// xml tag name for this element
        /// </summary>
        public override XName XmlElementName
        {
            // As in the other nodes, this constant matches the parser factory attribute so saved
            // elements load through Create.
            get { return XName.Get(ElementName, VINAMESPACES.VI); }
        }

        #region Constructors

        /// <summary>
        /// Xml parse factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Common node create info</param>
        /// <returns>New instance of BuildIndexAndBundleClusterArray</returns>
        [XmlParserFactoryMethod(ElementName, VINAMESPACES.VI)]
        public static BuildIndexAndBundleClusterArray Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs after the constructor has added the output terminal and the first chunk.
            var instance = new BuildIndexAndBundleClusterArray();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        /// Constructor for new instances created directly
        /// </summary>
        protected BuildIndexAndBundleClusterArray()
        {
            // Width is set before the output hotspot is computed from it, matching the iconic
            // width EnsureView restores.
            Width = 40;
            // Added before any chunk, so the output terminal holds index 0 and every element input
            // follows it.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Void, OutputTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width, 0)));
            this.SetVerticalChunkCount(1);
            this.RecalculateNodeHeight();
        }

        #endregion

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Virtual-instrument visitors get their specific callback with the base visit placed
            // by BaseCalling; other visitors see only the base visit.
            IVirtualInstrumentVisitor buildsViVisitor = visitor as IVirtualInstrumentVisitor;
            if (buildsViVisitor != null)
            {
                if (buildsViVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                {
                    base.AcceptVisitor(visitor);
                }

                buildsViVisitor.VisitBuildIndexAndBundleClusterArray(this);

                if (buildsViVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // ListView properties may have changed
            if (hints.HasTemplateHint())
            {
                // Same layout switch as the plain cluster array node: 40 wide iconic, 150 wide
                // list view, then the height is rebuilt from the arranged terminals.
                if (Template == ViewElementTemplate.Iconic)
                {
                    Width = 40;

                    // Focus the output terminal
                    Terminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width);
                }
                else
                {
                    Width = 150;

                    // Focus the output terminal
                    NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                }

                // BottomMargin adds the list view footer; in iconic it is 0.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.TopFlushWithNode) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change repositions the list view outputs without touching width.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Element terminals
        /// </summary>
        public IEnumerable<Terminal> ElementTerminals
        {
            // Drops the single fixed output terminal, leaving the element inputs.
            get { return Terminals.Skip(FixedTerminalCount); }
        }

        /// <summary>
        /// GetElementTerminalName
        /// </summary>
        /// <param name="chunk">chunk index</param>
        /// <returns>element terminal name</returns>
        public static string GetElementTerminalName(int chunk)
        {
            // With one terminal per chunk, each chunk's element is terminal 0 of that chunk.
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunk, 0);
        }

        #region IVerticalGrowNode members
        /// <inheritdoc/>
        public override int FixedTerminalCount
        {
            get { return 1; }
        }

        /// <inheritdoc/>
        public override int MinimumVerticalChunkCount
        {
            get { return 1; }
        }

        /// <inheritdoc/>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }

        /// <inheritdoc/>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Every element input starts as Void at the standard first-input hotspot, independent
            // of the chunk index.
            WireableTerminal elementTerminal = new NodeTerminal(Direction.Input, PFTypes.Void, ElementTerminalIdentifier, loadHotspot: TerminalHotspots.Input1);
            return new List<WireableTerminal> { elementTerminal };
        }

        ///<summary>
        /// Returns the node-local y offset of the specified chunk.
        ///</summary>
        public float OffsetForVerticalChunk(int chunkIndex = 0)
        {
            // Iconic example: TopMargin is one terminal height here, so chunk 0 starts one row
            // below the node top.
            return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <summary>
        /// Returns the correct node height for the specified chunk count.
        /// </summary>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Height is TopMargin plus each chunk's row height plus BottomMargin, so every added
            // chunk grows the node by one TerminalHeight.
            float height = this.TopMargin;
            for (int i = 0; i < chunkCount; i++)
            {
                height += GetVerticalChunkHeight(i);
            }

            height += this.BottomMargin;
            return height;
        }
        #endregion

        #region IViewVerticalGrowNode members
        /// <inheritdoc/>
        public float TerminalHeight
        {
            // Iconic row height comes from the normal terminal size instead of a fixed 10; list
            // view rows are 15.
            get { return Template != ViewElementTemplate.ListView ? TerminalHotspots.HeightForTerminalSize(TerminalSize.Normal) : 15; }
        }

        /// <inheritdoc/>
        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Normal); }
        }

        /// <inheritdoc/>
        public float TopMargin
        {
            // Iconic leaves a single terminal height above the first element, half the gap the
            // plain cluster array node uses.
            get { return Template != ViewElementTemplate.ListView ? TerminalHeight : ListViewHeaderHeight + TerminalHeight; }
        }

        /// <inheritdoc/>
        public float BottomMargin
        {
            // The footer exists only in list view.
            get { return Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0; }
        }
        
        /// <inheritdoc/>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // All chunks share the same height regardless of index.
            return TerminalHeight;
        }
        #endregion

        #region Documentation
        /// <inheritdoc/>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // The output terminal at index 0 uses base documentation; all element inputs share one
            // "_Element" entry.
            if (terminal.Index == 0)
            {
                return base.CreateDocumentationForTerminal(terminal);
            }
            else
            {
                string elementIdentifier = this.GetResourceBaseName() +
                                           "_Element";
                var doc = new Documentation(StaticDocumentation.RetrieveForTerminal(this, elementIdentifier));
                // The terminal index fills the placeholder in the stored name, so each element
                // input shows its own number.
                doc.Name = String.Format(CultureInfo.InvariantCulture, doc.Name, terminal.Index);
                return doc;
            }
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Suffix for the per-terminal kind: index 0 gets ".created cluster array", any other
            // index ".element".
            return terminal.Index == 0 ? ".created cluster array" : ".element";
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            string terminalAddition = TerminalHelpIdentifier(terminal);
            return SpecificKind + terminalAddition;
        }
        
        #endregion

        #region static and constant members

        /// <summary>
        /// Every element input carries the same "element" identifier, whatever its chunk.
        /// </summary>
        private const string OutputTerminalIdentifier = "out";
        private const string ElementTerminalIdentifier = "element";
        private const string ElementName = "BuildIndexAndBundleClusterArray";
        /// <summary>Exposes the vertical chunk count property.</summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<BuildIndexAndBundleClusterArray>(1);

        /// <summary>Exposes the NodeTerminals property without serializing it.</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<BuildIndexAndBundleClusterArray>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        #endregion    
    }

    /* MergeErrors node */
    /// <summary>
    /// MergeErrors node
    /// </summary>
    public sealed class MergeErrors : VerticalGrowNode, IViewVerticalGrowNode
    {
        /// <summary>
        /// xml tag name for this element
        /// </summary>
        public override XName XmlElementName
        {
            // ElementName also keys the parser factory below, so saved MergeErrors elements load
            // through Create.
            get { return XName.Get(ElementName, VINAMESPACES.VI); }
        }

        /// <summary>
        /// Xml parse factory method.
        /// </summary>
        /// <param name="elementCreateInfo">Common node create info</param>
        /// <returns>New instance of MergeErrors</returns>
        [XmlParserFactoryMethod(ElementName, VINAMESPACES.VI)]
        public static MergeErrors Create(IElementCreateInfo elementCreateInfo)
        {
            // Init is applied after the private constructor has built the output and the two
            // starting inputs.
            var instance = new MergeErrors();
            instance.Init(elementCreateInfo);
            return instance;
        }

        #region Constructor
        
        /// <summary>
        /// The constructor is private and the class sealed, so the factory method is the only way
        /// to obtain an instance.
        /// </summary>
        private MergeErrors()
        {
            // The node starts as a 30 by 30 square, and Width must be set before the output
            // hotspot is computed from it.
            Width = 30;
            Height = 30;
            // Unlike the array nodes, the output is typed Error from the start, and adding it
            // first keeps it at index 0, which ErrorOutTerminal and ErrorInTerminals rely on.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width, 0)));
            // Two chunks give two error inputs, the minimum this node allows; with the output that
            // makes three terminals, so NumberOfInputs starts at 2.
            this.SetVerticalChunkCount(2);
            this.RecalculateNodeHeight();
        }

        #endregion

        /// <summary>
        /// Error out terminal
        /// </summary>
        public Terminal ErrorOutTerminal { get { return Terminals.First(); } }
        /// <summary>
        /// Error in terminals
        /// </summary>
        public IEnumerable<Terminal> ErrorInTerminals { get { return Terminals.Skip(1); } }
        /// <summary>
        /// Number of inputs
        /// </summary>
        public int NumberOfInputs { get { return Terminals.Count() - 1; } }

        #region Documentation

        /// <inheritdoc/>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {

            // The resource key depends only on direction: every input shares "<base>_error in" and
            // the output uses "<base>_error out", with no index in the name.
            string resourceAttribute = this.GetResourceBaseName() + "_";
            if (terminal.Direction == Direction.Input)
            {
                resourceAttribute += ErrorInTerminalBaseIndentifier;
            }
            else
            {
                resourceAttribute += ErrorOutTerminalIdentifier;
            }

            // get the documentation from the resource manager
            return StaticDocumentation.RetrieveForTerminal(this, resourceAttribute);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Direction, not index, picks the suffix, so every input gets ".error in" and the
            // output ".error out".
            return terminal.Direction == Direction.Input ? ".error in" : ".error out";
        }

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            string terminalAddition = TerminalHelpIdentifier(terminal);
            return SpecificKind + terminalAddition;
        }
        #endregion

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // ListView properties may have changed
            if (hints.HasTemplateHint())
            {
                // Bounds keeps the current position but resets both width and height to 30; the
                // height is recomputed from the arranged terminals afterwards anyway.
                if (Template == ViewElementTemplate.Iconic)
                {
                    Bounds = new SMRect(Left, Top, 30, 30);

                    // Focus the output terminal
                    Terminals.First().Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width);
                }
                else
                {
                    // List view is 150 wide with the output hotspot placed under the header.
                    Width = 150;

                    // Focus the output terminal
                    NodeTerminals.First().Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                }

                // Height follows the terminal arrangement plus the list view footer, which is 0 in
                // iconic.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.TopFlushWithNode) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change repositions the list view outputs and leaves width alone.
                ArrangeListViewOutputs();
            }
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Virtual-instrument visitors get VisitMergeErrors with the base visit before or after
            // it as BaseCalling says; a value other than Pre or Post skips the base visit.
            IVirtualInstrumentVisitor virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;
            if (virtualInstrumentVisitor != null)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Pre)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitMergeErrors(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.Post)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Any other visitor sees only the base behaviour.
                base.AcceptVisitor(visitor);
            }
        }

        #region IViewVerticalGrowNode members
        /// <inheritdoc/>
        public float TopMargin
        {
            // Iconic has no top margin, so the first error input sits at the node top; list view
            // reserves only the header above the rows.
            get { return Template != ViewElementTemplate.ListView ? 0 : ListViewHeaderHeight; }
        }

        /// <inheritdoc/>
        public float BottomMargin
        {
            // Only list view adds a footer below the last input.
            get { return Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0; }
        }
        

        ///<summary>
        /// Returns the height for the specified chunk.
        ///</summary>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            // Every chunk is one terminal height, 10 in iconic and 15 in list view.
            return TerminalHeight;
        }

        ///<summary>
        /// Returns the node-local y offset of the specified chunk.
        ///</summary>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // Offsets start right after TopMargin, so in iconic chunk 0 begins at the node top.
            return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <summary>
        /// Returns the correct node height for the specified chunk count.
        /// </summary>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Closed form of the height sum: in iconic, 2 chunks give 0 + 2 times the fixed chunk
            // height + 0.
            return TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + BottomMargin;
        }

        /// <inheritdoc/>
        public float TerminalHeight
        {
            // List view rows are 15 high and iconic rows 10.
            get { return Template == ViewElementTemplate.ListView ? 15 : 10; }
        }

        /// <inheritdoc/>
        public float TerminalHotspotVerticalOffset
        {
            get { return TerminalHotspots.SmallTerminalHotspotOffset; }
        }

        #endregion

        #region IVerticalGrowNode members

        /// <summary>
        /// Each added input is typed Error at the fixed point (0, 5) whatever the chunk index, and
        /// all inputs share the "error in" identifier.
        /// </summary>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            WireableTerminal errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, ErrorInTerminalBaseIndentifier,
                                                                new SMPoint(0, 5));
            return new List<WireableTerminal> { errorInTerminal };
        }

        /// <summary>
        /// Only the error out terminal is fixed, which is why NumberOfInputs and ErrorInTerminals
        /// subtract or skip exactly one.
        /// </summary>
        public override int FixedTerminalCount
        {
            get { return 1; }
        }

        public override int MinimumVerticalChunkCount
        {
            // At least two error inputs must remain, matching the count the constructor sets.
            get { return 2; }
        }

        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }

        #endregion


        #region static and constant members

        /// <summary>
        /// The identifiers double as resource key suffixes in CreateDocumentationForTerminal, so
        /// changing them also changes the documentation lookup.
        /// </summary>
        const string ElementName = "MergeErrors";
        const string ErrorInTerminalBaseIndentifier = "error in";
        const string ErrorOutTerminalIdentifier = "error out";

        /// <summary>Exposes the vertical chunk count property.</summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<MergeErrors>(2);

        /// <summary>Exposes the NodeTerminals property without serializing it.</summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<MergeErrors>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        #endregion
    }
}
