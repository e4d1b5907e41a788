using NationalInstruments;

using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.CommonModel;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;


namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A class representing the Concatenate String node in LabVIEW. It is a Vertical Grow node which can have one or more input string terminals 
    /// and one single output string terminal.
    /// </summary>
    public class ConcatenateStrings : VerticalGrowNode, IViewVerticalGrowNode
    {
        private const string ConcatenatedStringTerminalIdentifier = "outString";
        private const string InputTerminalDescription = "string";
        private const string ElementName = "ConcatenateStrings";
        #region ---------------- Static PropertySymbols --------------------

        /// <summary>
        /// New nodes start with two input chunks.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<ConcatenateStrings>(2);
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<ConcatenateStrings>(NationalInstruments.SourceModel.Persistence.PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        #endregion

        #region  Xml Serialization
        /// <summary>
        /// The Xml Element name for this VI element. This is the element name in the xml representation.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ConcatenateStrings.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ConcatenateStrings Create(IElementCreateInfo elementCreateInfo)
        {
            ConcatenateStrings concatenateStrings = new ConcatenateStrings();
            concatenateStrings.Initialize(elementCreateInfo);
            return concatenateStrings;
        }
        #endregion

        /// <summary>
        /// Constructor of a ConcatenateStrings node.
        /// </summary>
        protected ConcatenateStrings()
        {
            Width = 40;
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.String, ConcatenateStrings.ConcatenatedStringTerminalIdentifier,
               TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width)));
            // The chunk count is set before RecalculateNodeHeight, because the height is derived
            // from the chunk count.
            this.SetVerticalChunkCount(2, GrowNodeResizeDirection.Auto); // Need to explicitly pass the direction here, as this chunk count is set before the node is attached to a transaction.
            this.RecalculateNodeHeight();
        }

        #region ConcatenateChunks terminal properties
        /// <summary>
        /// The terminal corresponding to the output of the concatenation
        /// </summary>
        public NodeTerminal StringOutTerminal
        {
            get
            {
                // The output terminal is always first, ahead of the growable inputs.
                return NodeTerminals.ElementAt(0);
            }
        }

        /// <summary>
        /// Returns the nth input given the chunk index. Note node terminals contains output terminals at zero index.
        /// </summary>
       
        public NodeTerminal GetStringInTerminal(int chunk)
        {
            // Throws ArgumentOutOfRange for a negative chunk or one at or past VerticalChunkCount.
            Verifier.Verify(chunk, chunk >= 0 && chunk < VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            // Skips the fixed output terminal; chunk 0 maps to terminal index 1.
            return NodeTerminals.ElementAt(this.FixedTerminalCount + chunk);
        }
        #endregion ConcatenateChunks terminal properties

        #region documentation

        /// <summary>
        /// Creates a IDocumentation object for a given terminal. Output terminals is like "concatenated string" and each 
        /// input terminal is like "Concatenate {0}." where {0} is the terminal index.
        /// </summary>
        /// <param name="terminal">The terminal, of which the IDocumentation is requested</param>
        /// <returns>The documentation object for a given terminal</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Only this node's own terminals can be documented.
            if (terminal.Owner != this)
                throw new InvalidOperationException();

            if (terminal.Direction == NationalInstruments.SourceModel.Direction.Input)
            {
                Documentation docs = new Documentation(NationalInstruments.Restricted.VI.SourceModel.ArrayDocumentationHelpers.CommonLookupFromResourceName(this, InputTerminalDescription));
                // Fills the index placeholder of the looked up name with the terminal index,
                // formatted with the invariant culture so names do not vary by locale.
                docs.Name = string.Format(System.Globalization.CultureInfo.InvariantCulture, docs.Name, terminal.Index);
                return docs;
            }
            else
            {
                return NationalInstruments.Restricted.VI.SourceModel.ArrayDocumentationHelpers.CommonLookupFromResourceName(this, "concatenated string");
            }
        }

        #endregion

        #region Element Concrete Implementation
        /// <summary>
        /// This element visits the IVirtualInstrumentVisitor.
        /// </summary>
        /// <param name="visitor"></param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                viVisitor.VisitConcatenateStrings(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #endregion Element Concrete Implementation

        /// <summary>
        /// Ensures this element has the right view representation and node terminals after construction or within a transaction.
        /// </summary>
        /// <param name="hints">Hints specifying the type of processing required.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // Width is set before the hotspot, since the output hotspot position is
                    // derived from Width.
                    Width = 40;
                    Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width);
                }
                else
                {
                    Width = 150;
                    Terminals.ElementAt(0).Hotspot =
                        TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                }
                // Terminals are arranged after the width and output hotspot are set; the height is
                // the arranged extent plus the bottom margin, which is zero in icon view.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.RightAlign) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Return the specific kind for help.
        /// </summary>
        /// <param name="terminal"></param>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Every input shares one help suffix, whatever its index.
            switch (terminal.Direction)
            {
                case NationalInstruments.SourceModel.Direction.Input: return ".input";
                default: return ".outString";
            }
        }

        /// <summary>
        /// Gets the SpecificKind to be used for the given Terminal.
        /// </summary>
        /// <param name="terminal">Terminal to get specific kind for</param>
        /// <returns>SpecificKind to use for the given Terminal</returns>
        /// <remarks>
        /// This method combines the SpecificKind for the containing Node with an identifier 
        /// that depends on the kind of Terminal. This ensures that the SpecificKind used for
        /// documentation around an element can be used for the Terminals of that element.
        /// </remarks>
        /// <overrides>Node.TerminalSpecificKind</overrides>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return this.SpecificKind + TerminalHelpIdentifier(terminal);
        }

        #region IViewVerticalGrowNode
        /// <summary>
        /// Gets the vertical offset at the top where the terminals are
        /// </summary>
        /// <remarks>
        /// This property specifies how inset from the top of the node the first terminal
        /// vertically is.
        /// </remarks>
        /// <overrides>VerticalGrowNode.TopMargin</overrides>
        public override float TopMargin
        {
            get
            {
                return Template == ViewElementTemplate.ListView ? ListViewHeaderHeight : 0;
            }
        }

        /// <summary>
        /// Gets the vertical offset at the bottom which is beyond the last terminal.
        /// </summary>
        /// <remarks>
        /// This property specifies how inset from the bottom of the node the last terminal
        /// vertically is.
        /// </remarks>
        /// <overrides>VerticalGrowNode.BottomMargin</overrides>
        public override float BottomMargin
        {
            get
            {
                return Template == ViewElementTemplate.ListView ? ListViewFooterHeight : 0;
            }
        }

        /// <summary>
        /// Height of each VerticalChunk
        /// </summary>
        /// <param name="chunkIndex"></param>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            return this.TerminalHeight;
        }

        /// <summary>
        /// Offset for the VerticalChunk
        /// </summary>
        /// <param name="chunkIndex"></param>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunks are stacked at a fixed pitch below the top margin; for example chunk 2 starts
            // at TopMargin plus twice the chunk height.
            return TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <summary>
        /// Returns the node height for the given chunkCount.
        /// </summary>
        /// <param name="chunkCount"></param>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // For example, in icon view with no margins and a 10 unit chunk, two chunks give a
            // height of 20.
            return TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + this.BottomMargin;
        }

        /// <summary>
        /// Height of a terminal within VerticalChunk.
        /// </summary>
        /// <overrides>VerticalGrowNodes.TerminalHeight</overrides>
        public override float TerminalHeight
        {
            get
            {
                // List view rows are taller than icon view rows, so the chunk height changes with
                // the template.
                return Template == ViewElementTemplate.ListView ? 15 : 10;
            }
        }

        /// <summary>
        /// terminalHotspotVerticalOffset
        /// </summary>
        /// <overrides>VerticalGrowNode.TerminalHotspotVerticalOffset</overrides>
        public override float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.Small);
            }
        }

        /// <summary>
        /// Creation of terminal for a VerticalChunk.
        /// </summary>
        /// <param name="chunkIndex"></param>
        /// <overrides>VerticalGrowNode.CreateTerminalsForVerticalChunk</overrides>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Every input chunk gets one string terminal with the same name; they differ only by
            // index.
            return new List<WireableTerminal> { new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.String, InputTerminalDescription, TerminalHotspots.Input1) };
        }

        /// <summary>
        /// Number of FixedSizeTerminals
        /// </summary>
        /// <overrides>VerticalGrowNode.FixedTerminalCount</overrides>
        public override int FixedTerminalCount
        {
            get
            {
                // Must match the single output added in the constructor, since GetStringInTerminal
                // offsets inputs by this count.
                return 1;
            }
        }

        /// <summary>
        /// Gets the minimum number of vertical chunks for this node.
        /// </summary>
        /// <overrides>VerticalGrowNode.MinimumVerticalChunkCount</overrides>
        public override int MinimumVerticalChunkCount
        {
            get
            {
                // At least one input is always kept, even when the node is shrunk.
                return 1;
            }
        }

        /// <summary>
        /// Gets the number of terminals in the specified vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">Index of the vertical chunk to get the number of terminals in</param>
        /// <returns>Number of terminals in the specified vertical chunk</returns>
        /// <remarks>
        /// Default implementation returns 1. If a derived element has multiple terminals per chunk, it should override this method.
        /// </remarks>
        /// <overrides>VerticalGrowNode.GetNumberOfTerminalsInVerticalChunk</overrides>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }
        #endregion IViewVerticalGrowNode
    }
}
