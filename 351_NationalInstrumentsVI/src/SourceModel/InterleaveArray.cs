using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Implements the Interleave Array F(x)
    /// </summary>
    public class InterleaveArray : VerticalGrowNode
    {
        /// <summary>
        /// outArray output terminal identifier
        /// </summary>
        public const string OutputArrayTerminalIdentifier = "outArray";
        private const string InputArrayTerminalDescription = "array";
        private const string ElementName = "InterleaveArray";
        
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
        public static InterleaveArray Create(IElementCreateInfo elementCreateInfo)
        {
            var obj = new InterleaveArray();
            obj.Initialize(elementCreateInfo);
            return obj;
        }
        
        /// <summary>
        /// This symbol defines the VerticalChunkCount property for the InterleaveArray element.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol VerticalChunkCountPropertySymbol = VerticalGrowNode.ExposeVerticalChunkCountProperty<InterleaveArray>(2);
        
        /// <summary>
        /// This symbol defines the NodeTerminals property for the InterleaveArray element.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<InterleaveArray>(PropertySerializers.NodeTerminalsAllVariableReferenceSerializer);
        
        /// <summary>
        /// Protected constructor that sets up reasonable defaults for the element.
        /// </summary>
        protected InterleaveArray()
        {
            // Icon-view width; the output hotspot below is computed from it, so Width must be set
            // before the terminal is created.
            this.Width = 40F;
            
            // The output terminal is added before any chunk so it stays at index 0, which
            // ArrayOutTerminal and FixedTerminalCount rely on.
            this.AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, SolvaNia.DoubleArray1D, OutputArrayTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, 1)));
            // Starts with two input chunks, matching MinimumVerticalChunkCount, so a new node
            // always has at least two arrays to interleave.
            VerticalGrowNodeExtensions.SetVerticalChunkCount(this, 2, GrowNodeResizeDirection.Down);

            // Height depends on the chunk count just set, so it is recalculated only after the
            // chunks exist.
            VerticalGrowNodeExtensions.RecalculateNodeHeight(this);
        }
        
        /// <summary>
        /// Provides access to the output array terminal.
        /// </summary>
        public NodeTerminal ArrayOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(0);
            }
        }
        
        /// <summary>
        /// Provides access to the input array terminal.
        /// </summary>
        public NodeTerminal GetArrayInTerminal(int chunk)
        {
            // Valid chunks run from 0 to VerticalChunkCount - 1; anything else throws
            // ArgumentOutOfRange instead of reading a terminal past the end.
            Verifier.Verify(chunk, chunk >= 0 && chunk < this.VerticalChunkCount, ExceptionGenerator.ArgumentOutOfRange, "chunk");
            // Input terminals follow the single fixed output terminal, one per chunk, so chunk 2
            // is at index 1 + 2 = 3.
            return this.NodeTerminals.ElementAt(FixedTerminalCount + chunk);
        }
        
        /// <summary>
        /// Creates the documentation for the given terminal.
        /// </summary>
        /// <param name="terminal">The terminal to use to look up the documentation.</param>
        /// <returns>The loaded documentation, if a documentation string is associated with the instrinsic function at that index.  Null otherwise.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Documentation is only produced for this node's own terminals; a terminal from
            // another node throws.
            if (!ReferenceEquals(terminal.Owner, this))
            {
                throw new InvalidOperationException();
            }

            // Every input is an array terminal, so direction alone picks the description; the only
            // output is the interleaved array.
            var terminalDescription = terminal.Direction == NationalInstruments.SourceModel.Direction.Input ? InputArrayTerminalDescription : "interleaved array";
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalDescription);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            // Direction is enough here because every input terminal on this node is an array
            // input.
            if (terminal.Direction == NationalInstruments.SourceModel.Direction.Input)  // an array terminal
            {
                return ".array";
            }
            else
            {
                return ".interleaved array";
            }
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
                    Width = 40;
                    // The output hotspot is rebuilt from the new width so it stays on the right
                    // edge in icon view.
                    Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Large, Width, 1);
                }
                else
                {                    
                    Width = 150;
                    // In list view the output sits under the header, so its hotspot depends on
                    // ListViewHeaderHeight.
                    Terminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight);
                }
                
                // BottomMargin is added because ArrangeTerminals returns only the height the
                // terminals occupy.
                Height = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Distributed) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change without a template change only needs outputs realigned to the
                // new width.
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
                dataFlowVisitor.VisitInterleaveArray(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }
        #pragma warning disable 1591
    
        public override float TopMargin
        {
            get
            {
                // Icon view reserves one terminal row at the top for the output; list view also
                // reserves the header.
                if (this.Template != ViewElementTemplate.ListView)
                {
                    return TerminalHeight;
                }

                return ListViewHeaderHeight + TerminalHeight;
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
            return TerminalHeight;
        }

        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Chunks are evenly spaced, so with TopMargin 10 and chunk height 10, chunk 2 starts
            // at 30.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // In icon view with two chunks: 10 + 2 * 10 + 0 = 30.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        public override float TerminalHeight
        {
            get
            {

                // List-view rows are taller than icon-view rows, so every height derived from this
                // changes with the template.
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
        
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            return new List<WireableTerminal>()
            {
                new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, SolvaNia.DoubleArray1D, InputArrayTerminalDescription, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Large))
            };
        }
        
        /// <summary>
        /// Only the output terminal is fixed; all inputs belong to chunks.
        /// </summary>
        public override int FixedTerminalCount { get { return 1; } }
        public override int MinimumVerticalChunkCount { get{ return 2; } }

        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // Each chunk holds exactly one array input, matching CreateTerminalsForVerticalChunk.
            return 1;
        }

        #pragma warning restore 1591
    }
}
