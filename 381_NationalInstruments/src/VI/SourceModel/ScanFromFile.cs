using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.ComponentModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Scan From File node.
    /// </summary>
    public class ScanFromFile : VerticalGrowNode, IViewVerticalGrowNode
    {
        #region Constant definitions
        private const string InputFileTerminalIdentifier = "inputFile";

        private const string FormatStringTerminalIdentifier = "formatString";

        private const string ErrorInTerminalIdentifier = "errIn";

        private const string FileOutTerminalIdentifier = "fileOut";

        private const string ErrorOutTerminalIdentifier = "errOut";

        private const string DefaultTerminalDesc = "default (0 dbl)";

        private const string OutputTerminalDesc = "output";

        /// <summary>
        /// These counts match the first three inputs and two outputs added in the constructor; the
        /// chunk terminals come after them.
        /// </summary>
        private const Int32 FixedInputTerminalCount = 3;

        private const Int32 FixedOutputTerminalCount = 2;
        #endregion

        /// <summary>
        /// The name of the element type. This is the name that is found in the XML file.
        /// </summary>
        private const string ElementName = "ScanFromFile";

        /// <summary>
        /// The representation of the class in XML.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Create a new instance that can be used as XML parser/factory method
        /// </summary>
        /// <param name="elementCreateInfo">The element information passed by the parser.</param>
        /// <returns>A new instance.</returns>
        [XmlParserFactoryMethod("ScanFromFile", "http://www.ni.com/LabVIEW.VI")]
        public static ScanFromFile Create(IElementCreateInfo elementCreateInfo)
        {
            ScanFromFile instance = new ScanFromFile();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <summary>
        ///  Constructor of the class.
        /// </summary>
        protected ScanFromFile()
        {
            // Set size.
            Width = 40;

            // Settings default terminal point position for icon view
            AddComponent(new NodeTerminal(Direction.Input, 
                                            PFTypes.String, 
                                            FormatStringTerminalIdentifier, 
                                            TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.IconView, 1)));
            // Terminals are added format string first, then input file, so the index properties
            // below map 0 to format string and 1 to input file.
            AddComponent(new NodeTerminal(Direction.Input, 
                                            PFTypes.Path, 
                                            InputFileTerminalIdentifier, 
                                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.IconView, 0)));
            AddComponent(new NodeTerminal(Direction.Input,
                                            PFTypes.Error, 
                                            ErrorInTerminalIdentifier, 
                                            TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.IconView, 2)));
            AddComponent(new NodeTerminal(Direction.Output, 
                                            PFTypes.Path, 
                                            FileOutTerminalIdentifier, 
                                            TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.IconView, Width, 0)));
            AddComponent(new NodeTerminal(Direction.Output, 
                                            PFTypes.Error, 
                                            ErrorOutTerminalIdentifier, 
                                            TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.IconView, Width, 2)));

            // Setting terminal usages
            InputFileTerminal.Usage = TerminalUsage.TunnelOptional;
            FormatStringTerminal.Usage = TerminalUsage.TunnelOptional;
            ErrorInTerminal.Usage = TerminalUsage.TunnelOptional;

            //initialize with one chunk
            this.SetVerticalChunkCount(1, GrowNodeResizeDirection.MoveBottom);

            // Previously somewhere around 100 methods update the node. But if one is missing you are in trouble.
            // So let the method decide about the size. The method can have the old size, another size or this size.
            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Gets the format string input.
        /// </summary>
        public Terminal FormatStringTerminal => NodeTerminals.ElementAt(0);

        /// <summary>
        /// Gets the input file input.
        /// </summary>
        public Terminal InputFileTerminal => NodeTerminals.ElementAt(1);

        /// <summary>
        /// Gets the error in input.
        /// </summary>
        public Terminal ErrorInTerminal => NodeTerminals.ElementAt(2);

        /// <summary>
        /// Gets the file out output.
        /// </summary>
        public Terminal FileOutTerminal => NodeTerminals.ElementAt(3);

        /// <summary>
        /// Gets the error out output.
        /// </summary>
        public Terminal ErrorOutTerminal => NodeTerminals.ElementAt(4);

        /// <summary>
        /// Get default terminals.
        /// </summary>
        public IEnumerable<Terminal> ElementDefaultTerminals => InputTerminals.Skip(FixedInputTerminalCount);

        /// <summary>
        /// Get output terminals.
        /// </summary>
        public IEnumerable<Terminal> ElementOutputTerminals => OutputTerminals.Skip(FixedOutputTerminalCount);

        /// <summary>
        /// Gets a unique identifier for the default Name terminal for the specified chunk number.
        /// Used for persistence only.
        /// </summary>
        /// <param name="chunkNumber">The chunk number.</param>
        /// <returns>A unique identifier for the default terminal.</returns>
        public string GetDefaultTerminalIdentifier(int chunkNumber)
        {
            // Each identifier method passes the terminal's in-chunk index, so a chunk's default input and
            // its output get different identifiers.
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunkNumber, 0);
        }

        /// <summary>
        /// Gets a unique identifier for the Value output terminal for the specified chunk number.
        /// Used for persistence only.
        /// </summary>
        /// <param name="chunkNumber">The chunk number.</param>
        /// <returns>A unique identifier for the Value output.</returns>
        public string GetOutputTerminalIdentifier(int chunkNumber)
        {
            return VerticalGrowNodeExtensions.CreateTerminalIdentifierStringInVerticalChunk(chunkNumber, 1);
        }



        /// <summary>
        /// Gets the documentation for a terminal
        /// </summary>
        /// <param name="terminal">The terminal</param>
        /// <returns>Static documentation for the given terminal, or null if none is found.</returns>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            // Only this node's own terminals are looked up, because the index arithmetic below
            // relies on this node's component list.
            if (terminal.Owner != this) { throw new InvalidOperationException(); }

            string resourceId;
            int chunk = -1;
            if (terminal == InputFileTerminal)
            {
                resourceId = "input file";
            }
            else if (terminal == FormatStringTerminal)
            {
                resourceId = "format string";
            }
            else if (terminal == ErrorInTerminal)
            {
                resourceId = "error in";
            }
            else if (terminal == FileOutTerminal)
            {
                resourceId = "file out";
            }
            else if (terminal == ErrorOutTerminal)
            {
                resourceId = "error out";
            }
            else
            {
                // Chunk terminals come in pairs after the five fixed ones, so the chunk number
                // starts at 1. For example, component 7 gives termIndex 2 and chunk 2.
                var termIndex = Components.IndexOf(terminal) - FixedTerminalCount;
                chunk = 1 + (termIndex / 2);

                // The {0} placeholder is filled in with the chunk number by the lookup helper.
                resourceId = terminal.Direction == Direction.Input ? "default value {0}" : "output {0}";
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(this, resourceId, chunk);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string type = null;
            if (terminal == InputFileTerminal)
            {
                type = "input file";
            }
            else if (terminal == FormatStringTerminal)
            {
                type = "format string";
            }
            else if (terminal == ErrorInTerminal)
            {
                type = "error in";
            }
            else if (terminal == FileOutTerminal)
            {
                type = "file out";
            }
            else if (terminal == ErrorOutTerminal)
            {
                type = "error out";
            }
            else
            {
                type = terminal.Direction == Direction.Input ? "default value" : OutputTerminalDesc;
            }

            // The leading dot turns this into a suffix that is joined to SpecificKind, as in
            // "<kind>.file out".
            return '.' + type;
        }

        /// <summary>
        /// Gets the specific kind of a terminal.
        /// </summary>
        /// <param name="terminal">The terminal</param>
        /// <returns>A string specifying the terminal's kind.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return SpecificKind + TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// Arranges the Node in a list formation if in ListView.
        /// Just sets the size and the terminals to their proper positions.
        /// Doing almost the same as base implementation, but here we check for bounds hint as well.
        /// </summary>
        /// <param name="hints">specify what changed in the frontPanel</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            //Set the Terminal hotspot and node size depending on the viewModel
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)//Icon view 
                {
                    // The icon width must match the 40 set in the constructor, because the output
                    // hotspots are placed from Width.
                    Width = 40;

                    FormatStringTerminal.Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.IconView, 1);
                    InputFileTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.IconView, 0);
                    ErrorInTerminal.Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.IconView, 2);
                    FileOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.IconView, Width, 0);
                    ErrorOutTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.IconView, Width, 2);
                }
                else
                {
                    // Width is set before the output hotspots are made, because their x position
                    // is computed from it.
                    Width = 150;// to hold the strings, I chose this width from testing

                    FormatStringTerminal.Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 1);
                    InputFileTerminal.Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 0);
                    ErrorInTerminal.Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(ListViewHeaderHeight, 2);
                    FileOutTerminal.Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 0);
                    ErrorOutTerminal.Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(Width, ListViewHeaderHeight, 2);
                }
                // The height is the result of arranging the terminals plus the footer, which is 0
                // outside list view.
                Height = TerminalHotspots.ArrangeTerminals(this) + BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                // Unlike the template branch, a bounds-only change moves only the outputs and
                // leaves the width and height as they are.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Accepts the given visitor and calls the appropriate <see cref="VisitorBase{T}"/> 
        /// method for this element.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor typedVisitor = visitor as IVirtualInstrumentVisitor;
            if (typedVisitor != null)
            {
                // The visitor chooses whether the base visit runs before or after
                // VisitScanFromFile; any other value skips the base visit.
                if (typedVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                {
                    base.AcceptVisitor(visitor);
                }
                typedVisitor.VisitScanFromFile(this);
                if (typedVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI visitors only get the base behaviour.
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Gets the space above the first vertical chunk.
        /// </summary>
        public float TopMargin
        {
            get
            {
                if (Template != ViewElementTemplate.List)
                {
                    // The top margin leaves three terminal rows for the fixed terminals, so the
                    // chunks begin below them. In icon view that is 30, and in list view it is the
                    // header height plus 45.
                    return 3 * TerminalHeight;
                }
                return ListViewHeaderHeight + 3 * TerminalHeight;
            }
        }

        /// <summary>
        /// Gets the space below the last vertical chunk.
        /// </summary>
        public float BottomMargin
        {
            get
            {
                if (Template != ViewElementTemplate.List)
                {
                    return 0;
                }
                return ListViewFooterHeight;
            }
        }

        /// <summary>
        /// Gets the height of a vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        /// <returns>The chunk height.</returns>
        public float GetVerticalChunkHeight(int chunkIndex)
        {
            return TerminalHeight;
        }

        /// <summary>
        /// Gets the vertical offset of a chunk.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        /// <returns>The offset of the chunk.</returns>
        public float OffsetForVerticalChunk(int chunkIndex)
        {
            // For example, in icon view with a chunk height of 10, chunk 2 starts at 30 + 2*10 =
            // 50.
            return TopMargin + chunkIndex * this.GetFixedSizeVerticalChunkHeight();
        }

        /// <summary>
        /// Gets the node height for a number of vertical chunks.
        /// </summary>
        /// <param name="chunkCount">The chunk count.</param>
        /// <returns>The node height.</returns>
        public float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // For example, one chunk in icon view gives 30 + 10 + 0 = 40.
            return TopMargin + chunkCount * this.GetFixedSizeVerticalChunkHeight() + BottomMargin;
        }

        /// <summary>
        /// Gets the height of a terminal.
        /// </summary>
        public float TerminalHeight => Template == ViewElementTemplate.List ? 15 : 10;

        /// <summary>
        /// Gets the vertical offset of the terminal hotspots.
        /// </summary>
        public float TerminalHotspotVerticalOffset => TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.IconView);

        /// <summary>
        /// Creates the terminals of a vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        /// <returns>The terminals of the chunk.</returns>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            // Each chunk adds a double default input and a double output, in that order; the
            // pairing in CreateDocumentationForTerminal relies on this order.
            return new List<WireableTerminal>
            {
                new NodeTerminal(Direction.Input, PFTypes.Double, DefaultTerminalDesc, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.IconView, 0)),
                new NodeTerminal(Direction.Output, PFTypes.Double, OutputTerminalDesc, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.IconView, Width, 0))
            };
        }

        /// <summary>
        /// Gets the number of terminals that are not part of a vertical chunk.
        /// </summary>
        public override int FixedTerminalCount => 5;

        /// <summary>
        /// Gets the minimum number of vertical chunks.
        /// </summary>
        public override int MinimumVerticalChunkCount => 1;

        /// <summary>
        /// Gets the number of terminals in a vertical chunk.
        /// </summary>
        /// <param name="chunkIndex">The chunk index.</param>
        /// <returns>The number of terminals.</returns>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            // This must agree with the two terminals returned by CreateTerminalsForVerticalChunk.
            return 2;
        }

        /// <summary>
        /// This is the property symbol for the Vertical Chunk Count property
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<ScanFromFile>(1);

        /// <summary>
        /// This is the property symbol for the Node Terminals property
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeReadOnlyVariableNodeTerminalsProperty<ScanFromFile>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);
    }
}
