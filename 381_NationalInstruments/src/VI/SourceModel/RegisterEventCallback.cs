using NationalInstruments.Core;
using NationalInstruments.ComponentModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Runtime.CompilerServices;
using System;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A VI that represents the VI Register Event Callback display VI
    /// </summary>
    public sealed class RegisterEventCallback : VerticalGrowNode, IViewVerticalGrowNode
    {
        /// <summary>
        /// Initializes the node
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            Width = 40;
            Height = 40;
            if (info.ForParse)
            {
                // On parse the terminals come from the file, so layout waits until parsing is
                // complete and every terminal exists.
                info.FixupRegistrar.RegisterPostParseFixup(this, (parsedElement, services) =>
                {
                    ArrangeFixedTerminals();
                    // compute the initial number of chunks
                    VerticalChunkCount = (from terminal in RegisterEventSelectionTerminals
                                          select terminal).Count();

                    // Arrange the growable terminals if any of them has no hotspot yet
                    if ((from h in Terminals.Select(terminal => terminal.Hotspot).Skip(FixedTerminalCount)
                         where h.X.Equals(0) && h.Y.Equals(0)
                         select h).Any())
                    {
                        ArrangeGrowableTerminals();
                    }
                }
                    );
            }
            else
            {
                // A new node starts with one chunk, the minimum, growing toward the bottom.
                this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Bottom);
            }
        }

        private void ArrangeFixedTerminals()
        {
            _eventCallBackRefTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.List, 0);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.List, 1);
            // Output hotspots depend on Width, so they must be recomputed whenever Width changes.
            _eventCallbackRefOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.List, Width, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.List, Width, 1);
        }

        private void ArrangeGrowableTerminals()
        {
            float offsetForNextChunk = TerminalHotspots.ArrangeTerminals(this);
            
            // The footer height is added only in the list template, matching BottomMargin.
            Height = offsetForNextChunk + (Template == ViewElementTemplate.List ? ListViewFooterHeight : 0);
        }

        /// <summary>
        /// The xml element name
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, LVDtd.Constants.LVNamespaceUri);
            }
        }

        /// <summary>
        /// Factory method for a Register Event Callback Node.
        /// </summary>
        /// <returns>A Register Event Callback node</returns>
        [XmlParserFactoryMethod(ElementName, LVDtd.Constants.LVNamespaceUri)]
        public static RegisterEventCallback Create(IElementCreateInfo elementCreateInfo)
        {
            RegisterEventCallback registerEventCallback = new RegisterEventCallback();
            registerEventCallback.Init(elementCreateInfo);
            return registerEventCallback;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private RegisterEventCallback()
        {
            // The fixed terminals are added before any chunk, so they always occupy component
            // positions 0 to 3, which the index arithmetic below relies on.
            CreateFixedTerminals();
        }

        private void CreateFixedTerminals()
        {
            _eventCallBackRefTerminal = new NodeTerminal(Direction.In, EventDataTypes.DefaultEventRegistrationRefnum,
                EventCallbackReferenceInTerminalDescription, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.List, 0));
            _errorInTerminal = new NodeTerminal(Direction.In, PFTypes.Error, ErrorInTerminalDescription, 
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.List, 1));
            _eventCallbackRefOutTerminal = new NodeTerminal(Direction.Out, EventDataTypes.DefaultEventRegistrationRefnum,
                EventCallbackReferenceOutTerminalDescription, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.List, Width, 0));
            _errorOutTerminal = new NodeTerminal(Direction.Out, PFTypes.Error, ErrorOutTerminalDescription, 
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.List, Width, 1));
            _eventCallBackRefTerminal.Usage = TerminalUsage.Inline;
            _errorInTerminal.Usage = TerminalUsage.Cluster;
            AddComponent(_eventCallBackRefTerminal);
            AddComponent(_errorInTerminal);
            AddComponent(_eventCallbackRefOutTerminal);
            AddComponent(_errorOutTerminal);
        }

        /// <summary>
        /// The number of fixed terminals that this node has
        /// </summary>
        public override int FixedTerminalCount
        {
            get { return 4; }
        }

        /// <summary>
        /// The number of terminals in a single vertical chunk.
        /// </summary>
        public int TerminalsPerVerticalChunk
        {
            get { return 3; }
        }

        /// <summary>
        /// The minimum number of chunks that this node must have.
        /// </summary>
        public override int MinimumVerticalChunkCount { get { return 1; } }


        /// <summary>
        /// Create the terminals for the given vertical chunk index.
        /// </summary>
        /// <param name="chunkIndex">The index of the vertical chunk</param>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // These hotspots are provisional, 5, 10 and 15 down the left edge;
            // ArrangeGrowableTerminals repositions them later.
            float hotspotOffset = 5;
            List<WireableTerminal> chunkTerminals = new List<WireableTerminal>();     
            
            // The order here, event source, VI reference, user parameter, fixes the in-chunk
            // positions 0, 1 and 2 used by the index constants and help lookups.
            RegisterEventSelectionTerminal terminal = RegisterEventSelectionTerminal.CreateRegisterEventSelectionTerminal(Direction.In,
                PFTypes.Void, EventSourceReferenceTerminalDescription, new SMPoint(0, hotspotOffset));          
            RegisterEventCallbackNodeTerminal terminal2 = RegisterEventCallbackNodeTerminal.CreateRegisterEventCallbackNodeTerminal(Direction.In,
                PFTypes.Void, VIReferenceTerminalDescription, new SMPoint(0, 2 * hotspotOffset));
            RegisterEventCallbackNodeTerminal terminal3 = RegisterEventCallbackNodeTerminal.CreateRegisterEventCallbackNodeTerminal(Direction.In,
                PFTypes.Variant, UserParameterTerminalDescription, new SMPoint(0, 3 * hotspotOffset));
            
            terminal.Usage = TerminalUsage.Image;
            terminal2.Usage = TerminalUsage.Image;
            terminal3.Usage = TerminalUsage.Cluster;
            
            chunkTerminals.Add(terminal);
            chunkTerminals.Add(terminal2);
            chunkTerminals.Add(terminal3);
            
            return chunkTerminals;
        }

        /// <summary>
        /// Always returns <see langword="true"/>, since the size of a vertical chunk cannot be changed.
        /// </summary>
        public override bool UsesFixedSizeVerticalChunks
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// The margin above the first vertical chunk.
        /// </summary>
        public float TopMargin
        {
            // Above the first chunk, the standard template reserves 40 units, the same height as
            // the fixed icon.
            get { return Template == ViewElementTemplate.List ? ListViewHeaderHeight : 40; }
        }

        /// <summary>
        /// The margin below the last vertical chunk.
        /// </summary>
        public float BottomMargin
        {
            get { return Template == ViewElementTemplate.List ? ListViewFooterHeight : 0; }
        }

        /// <summary>
        /// The height of the vertical chunk
        /// </summary>
        public float ChunkHeight
        {
            // Three terminals per chunk: 45 units in the list template and 30 in the standard one.
            get { return TerminalsPerVerticalChunk * TerminalHeight; }
        }

        /// <summary>
        /// Gets the height of the given vertical chunk.
        /// </summary>
        public float GetVerticalChunkHeight(int chunkIndex)             
        {
            return ChunkHeight;
        }  
       
        /// <summary>
        /// Gets the offset of the top of the chunk, from the top of the node.
        /// </summary>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // Example in list template: chunk 2 starts at the header height plus 2 times 45.
            return TopMargin + ChunkHeight * chunkIndex;
        }    
            
        /// <summary>
        /// Gets the total height of the node given its chunk count.
        /// </summary>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Example in standard template with 3 chunks: 40 + 3 times 30 + 0 = 130.
            return TopMargin + chunkCount * ChunkHeight + BottomMargin;
        }
       

        /// <summary>
        /// The height of a single terminal in a chunk
        /// </summary>
        public float TerminalHeight
        {
            get { return Template == ViewElementTemplate.List ? 15 : 10; }
        }

        /// <summary>
        /// The vertical offset of the first terminal hotspot in a chunk from the top of the node
        /// </summary>
        public float TerminalHotspotVerticalOffset
        {
            get { return Template == ViewElementTemplate.List ? TerminalHotspots.LargeTerminalHotspotOffset : TerminalHotspots.SmallTerminalHotspotOffset; }
        }

        /// <summary>Returns 3, the number of node terminals in each vertical chunk.</summary>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return TerminalsPerVerticalChunk;
        }

        /// <summary>
        /// The event callback reference input node terminal.
        /// </summary>
        public NodeTerminal EventCallbackRefTerminal
        {
            get
            {
                // The stored index constants must match the order in CreateFixedTerminals: ref in
                // 0, error in 1, ref out 2, error out 3.
                return NodeTerminals.ElementAt(EventSourceRefInTerminalIndex);
            }
        }

        /// <summary>
        /// The event callback reference output terminal.
        /// </summary>
        public NodeTerminal EventCallbackRefOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(EventSourceRefOutTerminalIndex);
            }
        }

        /// <summary>
        /// The error input node terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(ErrorInTerminalIndex);
            }
        }

        /// <summary>
        ///  The error output node terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return NodeTerminals.ElementAt(ErrorOutTerminalIndex);
            }
        }

        /// <summary>
        ///  Gets the event source terminal in this node.
        /// </summary>
        /// <param name="chunkIndex">The chunk Index</param>
        public NodeTerminal GetEventSourceRefTerminal(int chunkIndex)
        {
            return NodeTerminals.ElementAt(GetInitialTerminalIndex(chunkIndex));
        }

        /// <summary>
        /// Gets the VI reference terminal in this node.
        /// </summary>
        /// <param name="chunkIndex">The chunk Index</param>
        public NodeTerminal GetVIReferenceTerminal(int chunkIndex)
        {
            // Example: chunk 1's VI reference terminal is at 4 + 1 times 3 + 1 = 8.
            return NodeTerminals.ElementAt(GetInitialTerminalIndex(chunkIndex) + IndexOfVIReferenceTerminalInChunk);
        }

        /// <summary>
        /// Gets the user parameter terminal in this node.
        /// </summary>
        /// <param name="chunkIndex">The chunk Index</param>
        public NodeTerminal GetUserParameterTerminal(int chunkIndex)
        {
            return NodeTerminals.ElementAt(GetInitialTerminalIndex(chunkIndex) + IndexOfUserParameterTerminalInChunk);
        }

        /// <summary>
        /// Tells whether a give terminal is VIReference terminal
        /// </summary>
        /// <param name="terminal">The terminal to be checked</param>
        public bool IsVIReferenceTerminal(NodeTerminal terminal)
        {
            int terminalIndex = NodeTerminals.IndexOf(terminal);
            // A terminal not on this node gives -1 and is rejected before the modulo; a fixed
            // terminal gives a negative remainder or a mismatched one.
            return terminalIndex != -1 && (terminalIndex - FixedTerminalCount) % TerminalsPerVerticalChunk == IndexOfVIReferenceTerminalInChunk;
        }

        /// <summary>
        /// Gets the chunk Index from the given terminal
        /// </summary>
        public int GetChunkIndexFromTerminal(NodeTerminal terminal)
        {
            int index = NodeTerminals.IndexOf(terminal);
            // Returns -1 for a terminal not on this node; for a fixed terminal integer division
            // toward zero gives 0 or a negative value, not a real chunk.
            return (index != -1) ? (index - FixedTerminalCount) / TerminalsPerVerticalChunk : -1;
        }

        /// <summary>
        /// The fixed Node terminals for this node.
        /// </summary>
        public IEnumerable<NodeTerminal> FixedTerminals
        {
            get { return NodeTerminals.Take(FixedTerminalCount); }
        }

        /// <summary>
        /// The register event selection terminals for this node.
        /// </summary>
        public IEnumerable<RegisterEventSelectionTerminal> RegisterEventSelectionTerminals
        {
            get { return this.Terminals.OfType<RegisterEventSelectionTerminal>(); }
        }

        /// <summary>
        /// The register event callback node terminals for this node.
        /// </summary>
        public IEnumerable<RegisterEventCallbackNodeTerminal> RegisterEventCallbackNodeTerminals
        {
            get { return this.GrowableTerminalsInVisualOrder().OfType<RegisterEventCallbackNodeTerminal>(); }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private int GetInitialTerminalIndex(int chunkIndex)
        {
            // Example: chunk 2 begins at 4 + 2 times 3 = 10.
            return FixedTerminalCount + chunkIndex * TerminalsPerVerticalChunk;
        }

        /// <summary>
        /// Ensures the view for the node
        /// </summary>
        /// <param name="hints">The hints for the ensure view</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            if (hints.HasTemplateHint())
            {
                // Width is set before arranging so the output hotspots use the new width; the
                // standard template is 40 wide and the list one 150.
                Width = Template == ViewElementTemplate.Standard ? 40 : 150;
                ArrangeFixedTerminals();
                ArrangeGrowableTerminals();
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds change can move the right edge, so output hotspots are recomputed from
                // Width.
                ArrangeFixedTerminals();
            }
        }

        /// <summary>
        /// The default view template to use for this element.
        /// </summary>
        protected override ViewElementTemplate DefaultTemplate
        {
            get { return ViewElementTemplate.List; }
        }

        /// <summary>
        /// Accepts the visitor which is vistor to this node.
        /// </summary>
        /// <param name="visitor">The visitor which is visiting this node</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                // The visitor's BaseCalling decides whether the base visit runs before or after
                // this node's visit; other visitors get only the base visit.
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                {
                    base.AcceptVisitor(viVisitor);
                }
                viVisitor.VisitRegisterEventCallback(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                {
                    base.AcceptVisitor(viVisitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The help key is the node's SpecificKind followed by a dot and the terminal
            // identifier.
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string terminalIdentifier = String.Empty;
            if (terminal == EventCallbackRefTerminal)
            {
                terminalIdentifier = EventCallbackReferenceInTerminalDescription;
            }
            else if (terminal == EventCallbackRefOutTerminal)
            {
                terminalIdentifier = EventCallbackReferenceOutTerminalDescription;
            }
            else if (terminal == ErrorInTerminal)
            {
                terminalIdentifier = ErrorInTerminalDescription;
            }
            else if (terminal == ErrorOutTerminal)
            {
                terminalIdentifier = ErrorOutTerminalDescription;
            }
            else
            {
                // Growable terminals are identified by their position within a chunk; an index
                // that matches no case leaves the identifier empty, so the key ends in a bare dot.
                int index = (this.Components.IndexOf(terminal) - FixedTerminalCount) % TerminalsPerVerticalChunk;
                switch (index)
                {
                    case 0:
                        terminalIdentifier = EventSourceReferenceTerminalDescription;
                        break;
                    case 1:
                        terminalIdentifier = VIReferenceTerminalDescription;
                        break;
                    case 2:
                        terminalIdentifier = UserParameterTerminalDescription;
                        break;
                }
            }
            return "." + terminalIdentifier;
        }

        /// <summary>
        /// Gets the list of components to generate for this node
        /// </summary>
        /// <param name="options">The option for generation</param>
        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // the node has both fixed and growable terminals
            return base.ComponentsForGenerate(options).Concat(GrowableTerminalsInVisualOrder());
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {

            // Position-based lookups below only make sense for terminals on this node.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException("This terminal does not belong this node");
            }
            string terminalDescription = string.Empty;
            int descriptionRundIndex = -1;
            if (terminal == EventCallbackRefTerminal)
            {
                terminalDescription = EventCallbackReferenceInTerminalDescription;
            }
            else if (terminal == EventCallbackRefOutTerminal)
            {
                terminalDescription = EventCallbackReferenceOutTerminalDescription;
            }
            else if (terminal == ErrorInTerminal)
            {
                terminalDescription = ErrorInTerminalDescription;
            }
            else if (terminal == ErrorOutTerminal)
            {
                terminalDescription = ErrorOutTerminalDescription;
            }
            else
            {
                // The in-chunk position picks the description, using the same 0, 1, 2 order as
                // CreateTerminalsForVerticalChunk.
                int index = (this.Components.IndexOf(terminal) - FixedTerminalCount) % TerminalsPerVerticalChunk;
                switch (index)
                {
                    case 0:
                        terminalDescription = EventSourceReferenceTerminalDescription;
                        break;
                    case 1:
                        terminalDescription = VIReferenceTerminalDescription;
                        break;
                    case 2:
                        terminalDescription = UserParameterTerminalDescription;
                        break;
                }
            }
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalDescription, descriptionRundIndex);
        }


        /// <summary>
        /// These strings serve as terminal names and help or documentation resource keys, so
        /// changing one changes both.
        /// </summary>
        private const string EventSourceReferenceTerminalDescription = "event source ref";
        private const string VIReferenceTerminalDescription = "vi reference";
        private const string UserParameterTerminalDescription = "user parameter";
        private const string EventCallbackReferenceInTerminalDescription = "event callback ref";
        private const string EventCallbackReferenceOutTerminalDescription = "event callback ref out";
        private const string ErrorInTerminalDescription = "error in";
        private const string ErrorOutTerminalDescription = "error out";

        private const int EventSourceRefInTerminalIndex = 0;
        private const int ErrorInTerminalIndex = 1;
        private const int EventSourceRefOutTerminalIndex = 2;
        private const int ErrorOutTerminalIndex = 3;
        private const int IndexOfVIReferenceTerminalInChunk = 1;
        private const int IndexOfUserParameterTerminalInChunk = 2;
        /// <summary>
        /// The xml element name for this node.
        /// </summary>
        public new const string ElementName = "RegisterEventCallback";
        private NodeTerminal _eventCallBackRefTerminal;
        private NodeTerminal _errorInTerminal;
        private NodeTerminal _errorOutTerminal;
        private NodeTerminal _eventCallbackRefOutTerminal;
    }
}
