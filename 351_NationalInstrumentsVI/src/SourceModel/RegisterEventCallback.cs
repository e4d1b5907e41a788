/*
 * Models a diagram node that can grow vertically. It has four fixed terminals: reference in and
 * out, and error in and out. It also has any number of chunks, and each chunk holds three inputs:
 * an event source, a VI reference and a user parameter. The index helpers find a terminal's chunk
 * and role by arithmetic on list position, so they assume the four fixed terminals come first and
 * each chunk's three terminals follow in creation order. Margins, terminal height and chunk height
 * depend on the view template, and EnsureView re-lays out terminals when the template or bounds
 * change. After parsing, a fixup restores fixed hotspots, derives the chunk count from the
 * selection terminals and re-lays out chunks when needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.VI.Resources;
using NationalInstruments.Restricted;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A node that registers the panel or callback VI to receive the specified events.
    /// </summary>
    public sealed class RegisterEventCallback : VerticalGrowNode
    {
        /// <summary>
        /// These identifiers name the terminals, and they also serve as the lookup keys in
        /// TerminalHelpIdentifier and CreateDocumentationForTerminal, so changing one changes both
        /// the terminal name and its help lookup.
        /// </summary>
        private const string EventSourceReferenceTerminalDescription = "event source ref";      // NON-LOCALIZABLE
        private const string VIReferenceTerminalDescription = "vi reference";                   // NON-LOCALIZABLE
        private const string UserParameterTerminalDescription = "user parameter";               // NON-LOCALIZABLE
        private const string EventCallbackReferenceInTerminalDescription = "event callback ref";// NON-LOCALIZABLE
        private const string EventCallbackReferenceOutTerminalDescription = "event callback ref out";// NON-LOCALIZABLE
        private const string ErrorInTerminalDescription = "error in";                           // NON-LOCALIZABLE
        private const string ErrorOutTerminalDescription = "error out";                         // NON-LOCALIZABLE
        /// <summary>
        /// These are positions inside a chunk: 0 is the event source, 1 the VI reference and 2 the
        /// user parameter. They must match the order in which CreateTerminalsForVerticalChunk adds
        /// the terminals.
        /// </summary>
        private const int IndexOfVIReferenceTerminalInChunk = 1;
        private const int IndexOfUserParameterTerminalInChunk = 2;

        /// <summary>
        /// This hides the base constant, and it supplies both the XML element name and the parser
        /// factory registration key.
        /// </summary>
        internal new const string ElementName = "RegisterEventCallback"; // NON-LOCALIZABLE

        /// <summary>
        /// These fields are assigned once in the constructor through CreateFixedTerminals, and they
        /// back the public terminal properties and the identity checks in the help and
        /// documentation lookups.
        /// </summary>
        private NodeTerminal _referenceInTerminal;
        private NodeTerminal _errorInTerminal;
        private NodeTerminal _errorOutTerminal;
        private NodeTerminal _referenceOutTerminal;

        /// <summary>
        /// A parsed node registers its layout work as a post-parse fixup, because its chunk
        /// terminals exist only after the file has been read. A new node starts with a single
        /// chunk.
        /// </summary>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            Width = 40f;
            Height = 40f;

            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, (
                    Element parsedElement,
                    IElementServices services) =>
                {
                    // Fixed hotspots are recomputed from the current Width, because the output
                    // terminals sit on the right edge.
                    ArrangeFixedTerminals();

                    // register event vi node has no way in the file to specify number of chunk
                    VerticalChunkCount = RegisterEventSelectionTerminals.Count();

                    // when a RegisterEvent node from an old version of LabVIEW is parsed, all chunk terminals are at the same point
                    // ( 0, 0). In this case, we must "arrange" these terminals.
                    if (Terminals.Skip(FixedTerminalCount).Select(terminal => terminal.Hotspot).Any(h => h.X.Equals(0) && h.Y.Equals(0)))
                    {
                        ArrangeGrowableTerminals();
                    }
                });
            }
            else
            {
                // One chunk matches MinimumVerticalChunkCount, and the node grows downward from
                // there.
                this.SetVerticalChunkCount(1, GrowNodeResizeDirection.Down);
            }
        }

        /// <summary>
        /// The inputs go on rows 0 and 1 of the left edge and the outputs on rows 0 and 1 at x =
        /// Width. This must run again whenever Width changes, which is why EnsureView calls it.
        /// </summary>
        private void ArrangeFixedTerminals()
        {
            _referenceInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0);
            _errorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1);

            _referenceOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0);
            _errorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1);
        }

        private void ArrangeGrowableTerminals()
        {
            // ArrangeTerminals returns the vertical offset reached after the last terminal, and
            // the List template adds its footer to that. In the default template the height is
            // exactly that offset.
            var verticalOffset = TerminalHotspots.ArrangeTerminals(this, TerminalVerticalPlacement.Center);
            Height = verticalOffset + (Template == ViewElementTemplate.List ? ListViewFooterHeight : 0);
        }

        /// <summary>
        /// Gets the XML name value.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creates a new instance from XML.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RegisterEventCallback Create(IElementCreateInfo elementCreateInfo)
        {
            // The private constructor has already created the fixed terminals, so Initialize and
            // any parse fixup can use them.
            RegisterEventCallback node = new();
            node.Initialize(elementCreateInfo);
            return node;
        }

        private RegisterEventCallback()
        {
            CreateFixedTerminals();
        }

        private void CreateFixedTerminals()
        {
            // These hotspots use Width as it stands at construction, and ArrangeFixedTerminals
            // recomputes them once the size is set.
            _referenceInTerminal = new NodeTerminal(Direction.Input, EventDataTypes.DefaultEventRegistrationReference, EventCallbackReferenceInTerminalDescription, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0));
            _errorInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Error, ErrorInTerminalDescription, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1));
            _referenceOutTerminal = new NodeTerminal(Direction.Output, EventDataTypes.DefaultEventRegistrationReference, EventCallbackReferenceOutTerminalDescription, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0));
            _errorOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Error, ErrorOutTerminalDescription, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1));

            // Only the two inputs are given a usage, with the reference as data and the error
            // input as the error channel.
            _referenceInTerminal.Usage = TerminalUsage.InputData;
            _errorInTerminal.Usage = TerminalUsage.Error;

            // The order in which components are added sets indices 0 to 3, and FixedTerminals and
            // the chunk index arithmetic depend on that order.
            AddComponent(_referenceInTerminal);
            AddComponent(_errorInTerminal);

            AddComponent(_referenceOutTerminal);
            AddComponent(_errorOutTerminal);
        }

        /// <summary>
        /// Gets the number of fixed terminals.
        /// </summary>
        public override int FixedTerminalCount
        {
            // This must equal the number of terminals added in CreateFixedTerminals, because every
            // chunk offset is computed from it.
            get { return 4; }
        }

        /// <summary>
        /// Gets the number of vertical chunk terminals, fixed and non-fixed.
        /// </summary>
        public int TerminalsPerVerticalChunk
        {
            // This must equal the number of terminals returned by CreateTerminalsForVerticalChunk.
            // Rows, heights and index arithmetic all depend on it.
            get { return 3; }
        }

        /// <summary>
        /// Gets the minimum number of chunks along the grow axis. The term chunk is in
        /// respect to the VIEW space and not to the conceptual space of the node.
        /// </summary>
        public override int MinimumVerticalChunkCount
        {
            get { return 1; }
        }

        /// <summary>
        /// Creates the terminals necessary to represent the vertical chunks at a particular index.
        /// </summary>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // chunkIndex is not used here, so every chunk gets the same starting hotspots at y =
            // 5, 10 and 15 before any layout runs.
            const float spacing = 5;

            var result = new List<WireableTerminal>();

            // The event source and VI reference start as Void types, and the user parameter is
            // typed as a Variant.
            RegisterEventSelectionTerminal eventSourceTerminal = RegisterEventSelectionTerminal.CreateRegisterEventSelectionTerminal(Direction.Input, SolvaNia.Void, EventSourceReferenceTerminalDescription, new SMPoint(0, spacing));
            RegisterEventCallbackNodeTerminal viReferenceTerminal = RegisterEventCallbackNodeTerminal.CreateRegisterEventCallbackNodeTerminal(Direction.Input, SolvaNia.Void, VIReferenceTerminalDescription, new SMPoint(0, 2 * spacing));
            RegisterEventCallbackNodeTerminal userParameterTerminal = RegisterEventCallbackNodeTerminal.CreateRegisterEventCallbackNodeTerminal(Direction.Input, SolvaNia.Variant, UserParameterTerminalDescription, new SMPoint(0, 3 * spacing));

            /* The SourceModel should know that ‘event source terminal’ can only be connected to a scalar constant (or nothing).*/
            eventSourceTerminal.Usage = TerminalUsage.Configuration;

            /* The SourceModel should know that ‘vi reference  terminal’ can only be connected to a scalar constant, control, or nothing */
            viReferenceTerminal.Usage = TerminalUsage.Configuration;

            userParameterTerminal.Usage = TerminalUsage.InputData;

            // The order in which terminals are added sets their roles: 0 is the event source, 1
            // the VI reference and 2 the user parameter, which the IndexOf constants and the help
            // switches rely on.
            result.Add(eventSourceTerminal);
            result.Add(viReferenceTerminal);
            result.Add(userParameterTerminal);

            return result;
        }

        public override bool UsesFixedSizeVerticalChunks => true;

        public override float TopMargin
        {
            // In the default template, chunks start 40 units below the top of the node.
            get { return Template == ViewElementTemplate.List ? ListViewHeaderHeight : 40; }
        }

        public override float BottomMargin
        {
            get { return Template == ViewElementTemplate.List ? ListViewFooterHeight : 0; }
        }

        public float ChunkHeight
        {
            // In the List template this is 3 × 15 = 45, and in the default template it is 3 × 10 =
            // 30.
            get { return TerminalsPerVerticalChunk * TerminalHeight; }
        }

        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            return this.ChunkHeight;
        }

        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Example in the default template: chunk 2 starts at 40 + 30 × 2 = 100.
            return TopMargin + ChunkHeight * chunkIndex;
        }

        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Example in the default template: two chunks give 40 + 2 × 30 + 0 = 100.
            return TopMargin + chunkCount * ChunkHeight + BottomMargin;
        }

        public override float TerminalHeight
        {
            get { return Template == ViewElementTemplate.List ? 15 : 10; }
        }

        public override float TerminalHotspotVerticalOffset
        {
            get { return Template == ViewElementTemplate.List ? TerminalHotspots.LargeTerminalHotspotOffset : TerminalHotspots.SmallTerminalHotspotOffset; }
        }

        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return TerminalsPerVerticalChunk;
        }

        /// <summary>
        /// Gets a reference to the <see cref="NationalInstruments.VI.SourceModel.RegisterEventCallback"/>'s reference input <see cref="NationalInstruments.SourceModel.NodeTerminal"/>.
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get { return _referenceInTerminal; }
        }

        /// <summary>
        /// Gets a reference to the <see cref="NationalInstruments.VI.SourceModel.RegisterEventCallback"/>'s reference output <see cref="NationalInstruments.SourceModel.NodeTerminal"/>.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal
        {
            get { return _referenceOutTerminal; }
        }

        /// <summary>
        /// Gets a reference to the <see cref="NationalInstruments.VI.SourceModel.RegisterEventCallback"/>'s error in terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal
        {
            get { return _errorInTerminal; }
        }

        /// <summary>
        /// Gets a reference to the <see cref="NationalInstruments.VI.SourceModel.RegisterEventCallback"/>'s error out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal
        {
            get { return _errorOutTerminal; }
        }

        public NodeTerminal GetEventSourceTerminal(int chunk)
        {
            // Example: for chunk 1 the start index is 4 + 1 × 3 = 7, so 7 is the event source, 8
            // the VI reference and 9 the user parameter. ElementAt throws
            // ArgumentOutOfRangeException for a chunk that does not exist.
            return NodeTerminals.ElementAt(GetInitialTerminalIndex(chunk));
        }

        public NodeTerminal GetVIReferenceTerminal(int chunk)
        {
            return NodeTerminals.ElementAt(GetInitialTerminalIndex(chunk) + IndexOfVIReferenceTerminalInChunk);
        }

        public NodeTerminal GetUserParameterTerminal(int chunk)
        {
            return NodeTerminals.ElementAt(GetInitialTerminalIndex(chunk) + IndexOfUserParameterTerminalInChunk);
        }

        public bool IsVIReferenceTerminal(NodeTerminal terminal)
        {
            // Example: index 8 gives (8 − 4) % 3 = 1, which is true. Fixed terminals at indices 0
            // to 3 give −1, 0, −2 and −1, because a C# remainder keeps the dividend's sign, so
            // they never match.
            int index = NodeTerminals.IndexOf(terminal);
            return (index != -1 && (index - FixedTerminalCount) % TerminalsPerVerticalChunk == IndexOfVIReferenceTerminalInChunk);
        }

        public int GetChunkIndexFromTerminal(NodeTerminal terminal)
        {
            int index = NodeTerminals.IndexOf(terminal);
            // Example: index 9 gives (9 − 4) / 3 = 1. A terminal that is not on the node returns
            // −1.
            return index != -1 ? (index - FixedTerminalCount) / TerminalsPerVerticalChunk : index;
        }

        /// <summary>
        /// Gets an <see cref="System.Collections.Generic.IEnumerable{NationalInstruments.SourceModel.NodeTerminal}"/>
        /// of the fixed <see cref="NodeTerminal"/>s.
        /// </summary>
        public IEnumerable<NodeTerminal> FixedTerminals
        {
            // These are the first four node terminals, which relies on the order in which
            // CreateFixedTerminals adds them.
            get { return NodeTerminals.Take(FixedTerminalCount); }
        }

        /// <summary>
        /// Gets an <see cref="System.Collections.Generic.IEnumerable{RegisterEventSelectionTerminal}"/> of all the
        /// <see cref="RegisterEventSelectionTerminal"/>s on this instance.
        /// </summary>
        public IEnumerable<RegisterEventSelectionTerminal> RegisterEventSelectionTerminals
        {
            // There is one selection terminal per chunk, so the post-parse fixup counts them to
            // restore VerticalChunkCount.
            get { return Terminals.OfType<RegisterEventSelectionTerminal>(); }
        }

        /// <summary>
        /// Gets an <see cref="System.Collections.Generic.IEnumerable{RegisterEventCallbackNodeTerminal}"/> of all the
        /// <see cref="RegisterEventCallbackNodeTerminal"/>s on this instance.
        /// </summary>
        public IEnumerable<RegisterEventCallbackNodeTerminal> RegisterEventCallbackNodeTerminals
        {
            // This includes both the VI reference and user parameter terminals of each chunk, in
            // visual order.
            get { return this.GrowableTerminalsInVisualOrder().OfType<RegisterEventCallbackNodeTerminal>(); }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private int GetInitialTerminalIndex(int chunkIndex)
        {
            // This is the index of a chunk's first terminal, the event source. Example: chunk 0
            // starts at 4.
            return FixedTerminalCount + chunkIndex * TerminalsPerVerticalChunk;
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change sets the width to 40 for the default template or 150 otherwise,
            // and then re-lays out everything, because right-edge hotspots follow Width and
            // terminal heights follow the template. A bounds change only moves the fixed
            // terminals.
            base.EnsureView(hints);

            if (hints.HasTemplateHint())
            {
                Width = (Template == ViewElementTemplate.Default) ? 40 : 150;

                ArrangeFixedTerminals();
                ArrangeGrowableTerminals();
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeFixedTerminals();
            }
        }

        protected override ViewElementTemplate DefaultTemplate
        {
            // Nodes therefore start in the List template unless another template is chosen.
            get { return ViewElementTemplate.List; }
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // VI-aware visitors get a dedicated callback, and every other visitor falls back to
            // the base handling.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                viVisitor.VisitRegisterEventCallback(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The result is SpecificKind followed by a dot and the terminal's role identifier.
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            var identifier = string.Empty;
            if (terminal == ReferenceInTerminal)
            {
                identifier = EventCallbackReferenceInTerminalDescription;
            }
            else if (terminal == ReferenceOutTerminal)
            {
                identifier = EventCallbackReferenceOutTerminalDescription;
            }
            else if (terminal == ErrorInTerminal)
            {
                identifier = ErrorInTerminalDescription;
            }
            else if (terminal == ErrorOutTerminal)
            {
                identifier = ErrorOutTerminalDescription;
            }
            else
            {
                // This uses Components.IndexOf, so it assumes the same ordering as NodeTerminals.
                // A terminal that is not found gives (−1 − 4) % 3 = −2, which matches no case, so
                // the result is just ".".
                switch ((Components.IndexOf(terminal) - FixedTerminalCount) % TerminalsPerVerticalChunk)
                {
                    case 0: // EventSourceTerminal
                        identifier = EventSourceReferenceTerminalDescription;
                        break;
                    case 1: // ViReferenceTerminal
                        identifier = VIReferenceTerminalDescription;
                        break;
                    case 2: // UserParameterTerminal
                        identifier = UserParameterTerminalDescription;
                        break;
                }
            }

            return '.' + identifier;
        }

        public override IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            // The growable terminals are appended in visual order after the base components.
            return base.ComponentsForGenerate(options).Concat(this.GrowableTerminalsInVisualOrder());
        }

        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // A terminal owned by another node causes an InvalidOperationException before any
            // lookup.
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException("This terminal does not belong this node"); // NON-LOCALIZABLE
            }

            var terminalIdentifier = "";
            // iconIndex stays −1 on every path through this method.
            var iconIndex = -1;

            if (terminal == ReferenceInTerminal)
            {
                terminalIdentifier = EventCallbackReferenceInTerminalDescription;
            }
            else if (terminal == ReferenceOutTerminal)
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
                switch ((Components.IndexOf(terminal) - FixedTerminalCount) % TerminalsPerVerticalChunk)
                {
                    case 0: // EventSourceTerminal
                        terminalIdentifier = EventSourceReferenceTerminalDescription;
                        break;
                    case 1: // ViReferenceTerminal
                        terminalIdentifier = VIReferenceTerminalDescription;
                        break;
                    case 2: // UserParameterTerminal
                        terminalIdentifier = UserParameterTerminalDescription;
                        break;
                }
            }

            // The role identifier chosen above becomes the resource lookup key.
            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, terminalIdentifier, iconIndex);
        }
    }
}
