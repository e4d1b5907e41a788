/*
 * Defines two growable diagram nodes for file input and output, plus a helper that maps between
 * FileIODataType and ValriTor values. FormatIntoFile and ScanFromFile each add five fixed
 * terminals in their constructors and then one vertical chunk of variable terminals.
 * FormatIntoFile adds one input per chunk, and ScanFromFile adds an input-output pair per chunk.
 * Their named terminal properties, help lookups and view layout all find the fixed terminals by
 * position, so the constructor's add order must hold. Both nodes compute their height from
 * TopMargin, a fixed chunk height and BottomMargin, and each of these changes between the Standard
 * and ListView templates. FileSourceModelUtility uses one table for lookups in both directions.
 */
namespace NationalInstruments.VI.SourceModel
{
    using NationalInstruments.CommonModel;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.Restricted.VI.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Node with a path input, a format string on top and error in, passing a path and error out,
    /// plus one growable Double input per vertical chunk. The constructor adds the terminals in
    /// this order: path in, format string, error in, path out, error out. Positions 0 to 4 below
    /// depend on that order.
    /// </summary>
    public class FormatIntoFile : VerticalGrowNode, IViewVerticalGrowNode, IViewElement, IVerticalGrowNode, IGrowNode
    {
        /// <summary>
        /// Identifiers for the five fixed terminals. Every variable input shares
        /// InputTerminalDescription, so the variable inputs differ only by position.
        /// </summary>
        private const string ReferenceInTerminalIdentifier = "inputFile";
        private const string FormatStringTerminalIdentifier = "formatString";
        private const string ErrorInTerminalIdentifier = "errIn";
        private const string ReferenceOutTerminalIdentifier = "outputFile";
        private const string ErrorOutTerminalIdentifier = "errOut";
        private const string InputTerminalDescription = "input";
        private const string ElementName = "FormatIntoFile";
        /// <summary>
        /// Exposes the vertical chunk count as a property of this node type, passing 1. This is the
        /// same count the constructor sets and the MinimumVerticalChunkCount allows.
        /// </summary>
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<FormatIntoFile>(1);

        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<FormatIntoFile>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        /// <summary>
        /// The name and namespace must stay equal to the ones given in the factory attribute on
        /// Create, so that saved elements and parsed elements agree.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }


        /// <summary>
        /// Parser entry point. The protected constructor first builds the fixed terminals and one
        /// chunk, and only then does Initialize receive the create info, so initialization runs
        /// with the terminals already present.
        /// </summary>
        [XmlParserFactoryMethodAttribute("FormatIntoFile", "http://www.ni.com/LabVIEW.VI")]
        public static FormatIntoFile Create(IElementCreateInfo elementCreateInfo)
        {
            FormatIntoFile region = new FormatIntoFile();
            region.Initialize(elementCreateInfo);
            return region;
        }

        /// <summary>
        /// Width is set first because the two output hotspots below are placed from this.Width.
        /// Setting it after them would anchor the outputs at the old width.
        /// </summary>
        protected FormatIntoFile()
        {
            this.Width = 40;

            // The path input takes input slot 0, the format string takes top slot 1 and error in
            // takes input slot 2. The two outputs mirror slots 0 and 2 on the right edge at Width.
            this.AddComponent(new NodeTerminal(
                Direction.Input,
                SolvaNia.Path,
                ReferenceInTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumYQuarter, 0)));

            this.AddComponent(new NodeTerminal(
                Direction.Input,
                SolvaNia.String,
                FormatStringTerminalIdentifier,
                TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.MediumYQuarter, 1)));

            this.AddComponent(new NodeTerminal(
                Direction.Input,
                SolvaNia.Error,
                ErrorInTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumYQuarter, 2)));

            this.AddComponent(new NodeTerminal(
                Direction.Output,
                SolvaNia.Path,
                ReferenceOutTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumYQuarter, this.Width, 0)));

            this.AddComponent(new NodeTerminal(
                Direction.Output,
                SolvaNia.Error,
                ErrorOutTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumYQuarter, this.Width, 2)));

            // The chunk count is set before RecalculateNodeHeight, so the height is computed for
            // one chunk.
            this.SetVerticalChunkCount(1);

            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Fixed terminals are read by position in NodeTerminals, so each property returns the
        /// right terminal only while the constructor's add order is kept.
        /// </summary>
        public NodeTerminal ReferenceInTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(0);
            }
        }

        public NodeTerminal FormatStringTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(1);
            }
        }

        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(2);
            }
        }

        public NodeTerminal ReferenceOutTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(3);
            }
        }

        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(4);
            }
        }

        /// <summary>
        /// Variable inputs are every terminal after the first FixedTerminalCount (5), in chunk
        /// order. With one terminal per chunk, three chunks give three terminals here.
        /// </summary>
        public IEnumerable<NodeTerminal> ValueInTerminals
        {
            get
            {
                return this.NodeTerminals.Skip(this.FixedTerminalCount);
            }
        }

        /// <summary>
        /// Builds help for one of this node's own terminals, and a terminal owned by any other node
        /// throws InvalidOperationException. Fixed terminals pass a plain resource name with index
        /// -1. Variable inputs pass "input {0}" with a 1-based number.
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            var terminalKind = "input {0}";
            var terminalIndex = -1;

            if (terminal == this.ReferenceInTerminal)
            {
                terminalKind = "input file";
            }
            else if (terminal == this.FormatStringTerminal)
            {
                terminalKind = "format string";
            }
            else if (terminal == this.ErrorInTerminal)
            {
                terminalKind = "error in";
            }
            else if (terminal == this.ReferenceOutTerminal)
            {
                terminalKind = "output file";
            }
            else if (terminal == this.ErrorOutTerminal)
            {
                terminalKind = "error out";
            }
            else
            {
                // Counts positions among the variable terminals, starting from the Components slot
                // after the fixed terminals. When the fixed terminals fill the first five slots,
                // the first chunk's input at slot 5 gives index 0, terminalIndex 1 and so "input
                // 1".
                var index = Components.IndexOf(terminal) - FixedTerminalCount;

                terminalIndex = 1 + index;
                terminalKind = "input {0}";
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(
                this,
                terminalKind,
                terminalIndex);
        }

        /// <summary>
        /// Builds the dotted suffix for TerminalSpecificKind. All variable inputs share ".input",
        /// unlike the numbered names that CreateDocumentationForTerminal produces.
        /// </summary>
        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string terminalKind;

            if (terminal == this.ReferenceInTerminal)
            {
                terminalKind = "input file";
            }
            else if (terminal == this.FormatStringTerminal)
            {
                terminalKind = "format string";
            }
            else if (terminal == this.ErrorInTerminal)
            {
                terminalKind = "error in";
            }
            else if (terminal == this.ReferenceOutTerminal)
            {
                terminalKind = "output file";
            }
            else if (terminal == this.ErrorOutTerminal)
            {
                terminalKind = "error out";
            }
            else
            {
                terminalKind = FormatIntoFile.InputTerminalDescription;
            }

            return "." + terminalKind;
        }

        /// <summary>
        /// Appends the suffix to the node's SpecificKind, for example SpecificKind followed by
        /// ".error in" for the error input.
        /// </summary>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            return this.SpecificKind + this.TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// A template hint with the Standard template rebuilds the constructor layout at width 40
        /// and lets ArrangeTerminals set the height. Any other template uses the list view
        /// arrangement. A bounds hint alone only rearranges the list view outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Standard)
                {
                    // Width is restored before the output hotspots are rebuilt from it. Array
                    // positions 0 to 4 follow the constructor order and reuse its slots.
                    this.Width = 40;
                    var terminals = this.NodeTerminals.ToArray();

                    terminals[0].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumYQuarter, 0);
                    terminals[1].Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.MediumYQuarter, 1);
                    terminals[2].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumYQuarter, 2);
                    terminals[3].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumYQuarter, this.Width, 0);
                    terminals[4].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumYQuarter, this.Width, 2);
                    // The height from ArrangeTerminals replaces the earlier height without adding
                    // BottomMargin, which is 0 outside list view anyway.
                    this.Height = TerminalHotspots.ArrangeTerminals(this);
                }
                else
                {
                    this.ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// A visitor that implements IVirtualInstrumentVisitor gets the node-specific
        /// VisitFormatIntoFile callback, and the base visit is skipped. Any other visitor falls
        /// through to the base implementation.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var customVisitor = visitor as IVirtualInstrumentVisitor;
            if (customVisitor != null)
            {
                customVisitor.VisitFormatIntoFile(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Outside list view, the space above the first chunk is three terminal rows, 3 × 10 = 30.
        /// List view uses CalculateTopMarginForListView instead.
        /// </summary>
        public override float TopMargin
        {
            get
            {
                if (this.Template != ViewElementTemplate.ListView)
                {
                    return 3 * TerminalHeight;
                }
                else
                {
                    return this.CalculateTopMarginForListView();
                }
            }
        }

        /// <summary>
        /// Only the list view reserves a footer below the chunks.
        /// </summary>
        public override float BottomMargin
        {
            get
            {
                if (this.Template != ViewElementTemplate.ListView)
                {
                    return 0;
                }
                else
                {
                    return this.ListViewFooterHeight;
                }
            }
        }

        /// <summary>
        /// Gets the height of the specified <paramref name="chunkIndex"/>.
        /// </summary>
        /// <param name="chunkIndex">
        /// The chunk index of a vertical chunk to query for the height.
        /// </param>
        /// <returns>
        /// The height of the specified chunk.
        /// </returns>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            // Every chunk is one terminal row high whatever its index: 10 in the standard template
            // and 15 in list view.
            return this.TerminalHeight;
        }

        /// <summary>
        /// Gets the local vertical offset of the specified <paramref name="chunkIndex"/>.
        /// </summary>
        /// <param name="chunkIndex">
        /// The chunk index of a vertical chunk to query for the offset.
        /// </param>
        /// <returns>
        /// The offset to the top of the specified chunk.
        /// </returns>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // Offsets grow linearly from TopMargin. With TopMargin 30 and a fixed chunk height h,
            // chunk 0 starts at 30 and chunk 2 at 30 + 2h.
            return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <summary>
        /// Gets the optimal height of this node when using the specified number of chunks.
        /// The implementation assumes that chunk heights are fixed.
        /// </summary>
        /// <param name="chunkCount">The number of vertical chunks.</param>
        /// <returns>The optimal height of this node.</returns>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // Height is top margin plus the chunk rows plus bottom margin. In the standard
            // template with three chunks this is 30 + 3h + 0.
            return this.TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + this.BottomMargin;
        }

        /// <summary>
        /// Gets a value indicating the height of each vertical chunk.
        /// </summary>
        public override float TerminalHeight
        {
            get
            {
                // List view uses taller rows (15) than the standard template (10), so TopMargin
                // and every chunk offset scale with the template.
                var vi = 15;
                var standard = 10;
                return this.Template == ViewElementTemplate.ListView ? vi : standard;
            }
        }

        public override float TerminalHotspotVerticalOffset
        {
            get
            {
                // Uses the same MediumYQuarter size as every fixed terminal hotspot the
                // constructor creates.
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.MediumYQuarter);
            }
        }

        /// <summary>
        /// Each new chunk gets one Double input named "input" at the Input1 hotspot, whatever
        /// chunkIndex is. The number of terminals built here must match
        /// GetNumberOfTerminalsInVerticalChunk.
        /// </summary>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            return new List<WireableTerminal>
            {
                new NodeTerminal(
                    Direction.Input,
                    SolvaNia.Double,
                    FormatIntoFile.InputTerminalDescription,
                    TerminalHotspots.Input1),
            };
        }

        /// <summary>
        /// Counts the terminals that come before the first chunk. ValueInTerminals skips this many,
        /// and CreateDocumentationForTerminal subtracts it when numbering inputs.
        /// </summary>
        public override int FixedTerminalCount
        {
            get
            {
                return 5;
            }
        }

        /// <summary>
        /// Gets the minimum number of <see cref="WireableTerminal"/> chunks that can be visible.
        /// </summary>
        /// <value>
        /// The minimum number of <see cref="WireableTerminal"/> chunks that must be visible.
        /// </value>
        public override int MinimumVerticalChunkCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// One terminal per chunk: the single input that CreateTerminalsForVerticalChunk builds.
        /// </summary>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 1;
        }
    }

    /// <summary>
    /// Node with a path input, a format string on top and error in, passing the file path and error
    /// out, plus one pair per chunk: a Double default input and a Double output. Unlike
    /// FormatIntoFile, the format string is terminal 0 and the path input is terminal 1.
    /// </summary>
    public class ScanFromFile : VerticalGrowNode, IViewVerticalGrowNode, IViewElement, IVerticalGrowNode, IGrowNode
    {
        private const string ReferenceInTerminalIdentifier = "inputFile";
        private const string FormatStringTerminalIdentifier = "formatString";
        private const string ErrorInTerminalIdentifier = "errIn";
        private const string ReferenceOutTerminalIdentifier = "fileOut";
        private const string ErrorOutTerminalIdentifier = "errOut";
        /// <summary>
        /// Labels for each chunk's pair of terminals. Every chunk reuses the same two labels, so
        /// pairs differ only by position.
        /// </summary>
        private const string DefaultTerminalDescription = "default (0 dbl)";
        private const string OutputTerminalDescription = "output";
        /// <summary>
        /// Counts of fixed inputs and fixed outputs. They are used to skip past the fixed terminals
        /// in InputTerminals and OutputTerminals, and their sum is FixedTerminalCount, 5.
        /// </summary>
        private const int FixedInputTerminalCount = 3;
        private const int FixedOutputTerminalCount = 2;
        private const string ElementName = "ScanFromFile";
        public static readonly PropertySymbol VerticalChunkCountPropertySymbol = ExposeVerticalChunkCountProperty<ScanFromFile>(1);

        public static readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeReadOnlyVariableNodeTerminalsProperty<ScanFromFile>(PropertySerializers.NodeTerminalsConnectedVariableReferenceSerializer);

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Parser entry point matching XmlElementName. Initialize runs after the constructor has
        /// added the fixed terminals and the first chunk.
        /// </summary>
        [XmlParserFactoryMethodAttribute("ScanFromFile", "http://www.ni.com/LabVIEW.VI")]
        public static ScanFromFile Create(IElementCreateInfo elementCreateInfo)
        {
            ScanFromFile region = new ScanFromFile();
            region.Initialize(elementCreateInfo);
            return region;
        }

        /// <summary>
        /// Width comes first because the output hotspots are computed from it.
        /// </summary>
        protected ScanFromFile()
        {
            this.Width = 40;

            // Added first, so the format string is NodeTerminals position 0 even though it sits at
            // top slot 1. The path input at position 1 takes input slot 0.
            this.AddComponent(new NodeTerminal(
                Direction.Input,
                SolvaNia.String,
                FormatStringTerminalIdentifier,
                TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.MediumYQuarter, 1)));

            this.AddComponent(new NodeTerminal(
                Direction.Input,
                SolvaNia.Path,
                ReferenceInTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumYQuarter, 0)));

            this.AddComponent(new NodeTerminal(
                Direction.Input,
                SolvaNia.Error,
                ErrorInTerminalIdentifier,
                TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumYQuarter, 2)));

            this.AddComponent(new NodeTerminal(
                Direction.Output,
                SolvaNia.Path,
                ReferenceOutTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumYQuarter, this.Width, 0)));

            this.AddComponent(new NodeTerminal(
                Direction.Output,
                SolvaNia.Error,
                ErrorOutTerminalIdentifier,
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumYQuarter, this.Width, 2)));

            // Marks the three fixed inputs with TerminalUsage.Reference. The named properties used
            // here resolve by position, so these lines must follow the AddComponent calls.
            this.ReferenceInTerminal.Usage = TerminalUsage.Reference;
            this.FormatStringTerminal.Usage = TerminalUsage.Reference;
            this.ErrorInTerminal.Usage = TerminalUsage.Reference;

            // The chunk count is set before RecalculateNodeHeight, so the computed height includes
            // one chunk.
            this.SetVerticalChunkCount(1);

            this.RecalculateNodeHeight();
        }

        /// <summary>
        /// Positions 0 and 1 are the reverse of FormatIntoFile's order: the format string comes
        /// first, then the path input.
        /// </summary>
        public NodeTerminal FormatStringTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(0);
            }
        }

        public NodeTerminal ReferenceInTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(1);
            }
        }

        public NodeTerminal ErrorInTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(2);
            }
        }

        public NodeTerminal ReferenceOutTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(3);
            }
        }

        public NodeTerminal ErrorOutTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(4);
            }
        }

        /// <summary>
        /// Chunk inputs are the entries of InputTerminals after the three fixed inputs, one per
        /// chunk. Cast expects each to be a NodeTerminal, which is how
        /// CreateTerminalsForVerticalChunk creates them.
        /// </summary>
        public IEnumerable<NodeTerminal> DefaultValueTerminals
        {
            get
            {
                return this.InputTerminals.Skip(FixedInputTerminalCount).Cast<NodeTerminal>();
            }
        }

        /// <summary>
        /// Chunk outputs are the entries of OutputTerminals after the two fixed outputs, one per
        /// chunk in chunk order.
        /// </summary>
        public IEnumerable<NodeTerminal> ValueOutTerminals
        {
            get
            {
                return this.OutputTerminals.Skip(FixedOutputTerminalCount).Cast<NodeTerminal>();
            }
        }

        /// <summary>
        /// Builds help only for this node's own terminals, and any other terminal throws. Fixed
        /// terminals pass index -1. Each chunk's input and output share one 1-based number, shown
        /// as "default value {0}" or "output {0}" depending on direction.
        /// </summary>
        public override IDocumentation CreateDocumentationForTerminal(Terminal terminal)
        {
            if (terminal.Owner != this)
            {
                throw new InvalidOperationException();
            }

            var terminalKind = "default value {0}";
            var terminalIndex = -1;

            if (terminal == this.ReferenceInTerminal)
            {
                terminalKind = "input file";
            }
            else if (terminal == this.FormatStringTerminal)
            {
                terminalKind = "format string";
            }
            else if (terminal == this.ErrorInTerminal)
            {
                terminalKind = "error in";
            }
            else if (terminal == this.ReferenceOutTerminal)
            {
                terminalKind = "file out";
            }
            else if (terminal == this.ErrorOutTerminal)
            {
                terminalKind = "error out";
            }
            else
            {
                // Chunk terminals come in pairs, so halving the offset gives the chunk. When the
                // fixed terminals fill the first five slots, slots 5 and 6 give offsets 0 and 1,
                // both terminalIndex 1. Slots 7 and 8 give terminalIndex 2.
                var index = Components.IndexOf(terminal) - FixedTerminalCount;

                terminalIndex = 1 + ((index) / 2);
                terminalKind = terminal.Direction == Direction.Input ? "default value {0}" : "output {0}";
            }

            return ArrayDocumentationHelpers.CommonLookupFromResourceName(
                this,
                terminalKind,
                terminalIndex);
        }

        private string TerminalHelpIdentifier(Terminal terminal)
        {
            string terminalKind;

            if (terminal == this.ReferenceInTerminal)
            {
                terminalKind = "input file";
            }
            else if (terminal == this.FormatStringTerminal)
            {
                terminalKind = "format string";
            }
            else if (terminal == this.ErrorInTerminal)
            {
                terminalKind = "error in";
            }
            else if (terminal == this.ReferenceOutTerminal)
            {
                terminalKind = "file out";
            }
            else if (terminal == this.ErrorOutTerminal)
            {
                terminalKind = "error out";
            }
            else
            {
                // Each variable terminal gets ".default value" or ".output" depending on its
                // direction, with no chunk number.
                terminalKind = terminal.Direction == Direction.Input ? "default value" : OutputTerminalDescription;
            }

            return "." + terminalKind;
        }

        public override string TerminalSpecificKind(Terminal terminal)
        {
            return this.SpecificKind + this.TerminalHelpIdentifier(terminal);
        }

        /// <summary>
        /// A template hint repositions the five fixed terminals by NodeTerminals position for
        /// either template, then sets the height to ArrangeTerminals plus BottomMargin. A bounds
        /// hint alone only rearranges the list view outputs.
        /// </summary>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Standard)
                {
                    // Standard template: restores the constructor's width and slots, with position
                    // 0, the format string, on top slot 1.
                    this.Width = 40;
                    this.NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.MediumYQuarter, 1);
                    this.NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumYQuarter, 0);
                    this.NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumYQuarter, 2);
                    this.NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumYQuarter, this.Width, 0);
                    this.NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumYQuarter, this.Width, 2);
                }
                else
                {
                    // List view: widens the body to 150 and places all five fixed terminals below
                    // the header at the same slot numbers. The outputs are anchored at the new
                    // width.
                    this.Width = 150;
                    this.NodeTerminals.ElementAt(0).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 1);
                    this.NodeTerminals.ElementAt(1).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 0);
                    this.NodeTerminals.ElementAt(2).Hotspot = TerminalHotspots.CreateListViewInputTerminalHotspot(this.ListViewHeaderHeight, 2);
                    this.NodeTerminals.ElementAt(3).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(this.Width, this.ListViewHeaderHeight, 0);
                    this.NodeTerminals.ElementAt(4).Hotspot = TerminalHotspots.CreateListViewOutputTerminalHotspot(this.Width, this.ListViewHeaderHeight, 2);
                }

                // BottomMargin is 0 in the standard template and the footer height in list view,
                // so only list view adds extra height here.
                this.Height = TerminalHotspots.ArrangeTerminals(this) + this.BottomMargin;
            }
            else if (hints.HasBoundsHint())
            {
                this.ArrangeListViewOutputs();
            }
        }

        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor customVisitor = visitor as IVirtualInstrumentVisitor;
            if (customVisitor != null)
            {
                customVisitor.VisitScanFromFile(this);
                return;
            }

            base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// The standard template reserves three rows of 10, which is 30. List view reserves the
        /// header plus three rows of 15, which is the header height plus 45.
        /// </summary>
        public override float TopMargin
        {
            get
            {
                if (this.Template != ViewElementTemplate.ListView)
                {
                    return 3 * TerminalHeight;
                }
                else
                {
                    return this.ListViewHeaderHeight + (3 * TerminalHeight);
                }
            }
        }

        public override float BottomMargin
        {
            get
            {
                if (this.Template != ViewElementTemplate.ListView)
                {
                    return 0;
                }
                else
                {
                    return this.ListViewFooterHeight;
                }
            }
        }

        /// <summary>
        /// Gets the height of the specified <paramref name="chunkIndex"/>.
        /// </summary>
        /// <param name="chunkIndex">
        /// The chunk index of a vertical chunk to query for the height.
        /// </param>
        /// <returns>
        /// The height of the specified chunk.
        /// </returns>
        public override float GetVerticalChunkHeight(int chunkIndex)
        {
            // One terminal row per chunk whatever the index, even though each chunk holds two
            // terminals.
            return this.TerminalHeight;
        }

        /// <summary>
        /// Gets the local vertical offset of the specified <paramref name="chunkIndex"/>.
        /// </summary>
        /// <param name="chunkIndex">
        /// The chunk index of a vertical chunk to query for the offset.
        /// </param>
        /// <returns>
        /// The offset to the top of the specified chunk.
        /// </returns>
        public override float OffsetForVerticalChunk(int chunkIndex)
        {
            // With a fixed chunk height h, chunk 1 starts at TopMargin + h, which in the standard
            // template is 30 + h.
            return this.TopMargin + (chunkIndex * this.GetFixedSizeVerticalChunkHeight());
        }

        /// <summary>
        /// Gets the optimal height of this node when using the specified number of chunks.
        /// The implementation assumes that chunk heights are fixed.
        /// </summary>
        /// <param name="chunkCount">The number of vertical chunks.</param>
        /// <returns>The optimal height of this node.</returns>
        public override float NodeHeightForVerticalChunkCount(int chunkCount)
        {
            // In the standard template, two chunks give 30 + 2h + 0. List view adds the header
            // through TopMargin and the footer through BottomMargin.
            return this.TopMargin + (chunkCount * this.GetFixedSizeVerticalChunkHeight()) + this.BottomMargin;
        }

        /// <summary>
        /// Gets a value indicating the height of each vertical chunk.
        /// </summary>
        public override float TerminalHeight
        {
            get
            {
                var vi = 15;
                var standard = 10;
                // Same row heights as FormatIntoFile: 15 in list view and 10 otherwise.
                return this.Template == ViewElementTemplate.ListView ? vi : standard;
            }
        }

        public override float TerminalHotspotVerticalOffset
        {
            get
            {
                return TerminalHotspots.HotspotVerticalOffsetForTerminalSize(TerminalSize.MediumYQuarter);
            }
        }

        /// <summary>
        /// Each chunk adds a Double input and a Double output at slot 0 on their own sides,
        /// whatever chunkIndex is. The halving in CreateDocumentationForTerminal relies on this
        /// two-per-chunk pairing.
        /// </summary>
        public override IList<WireableTerminal> CreateTerminalsForVerticalChunk(int chunkIndex)
        {
            return new List<WireableTerminal>
            {
                new NodeTerminal(
                    Direction.Input,
                    SolvaNia.Double,
                    DefaultTerminalDescription,
                    TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.MediumYQuarter, 0)),
                new NodeTerminal(
                    Direction.Output,
                    SolvaNia.Double,
                    OutputTerminalDescription,
                    TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.MediumYQuarter, this.Width, 0))
            };
        }

        /// <summary>
        /// Totals 5 (3 inputs plus 2 outputs). CreateDocumentationForTerminal subtracts this from a
        /// terminal's Components position before pairing chunk terminals.
        /// </summary>
        public override int FixedTerminalCount
        {
            get
            {
                return FixedInputTerminalCount + FixedOutputTerminalCount;
            }
        }

        /// <summary>
        /// Gets the minimum number of <see cref="WireableTerminal"/> chunks that can be visible.
        /// </summary>
        /// <value>
        /// The minimum number of <see cref="WireableTerminal"/> chunks that must be visible.
        /// </value>
        public override int MinimumVerticalChunkCount
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// Two terminals per chunk, matching the input and output built in
        /// CreateTerminalsForVerticalChunk.
        /// </summary>
        public override int GetNumberOfTerminalsInVerticalChunk(int chunkIndex)
        {
            return 2;
        }
    }

    /// <summary>
    /// Converts between FileIODataType values and ValriTor values, using one table for both
    /// directions.
    /// </summary>
    public static class FileSourceModelUtility
    {
        /// <summary>
        /// Builds a new dictionary on every call, so each conversion in either direction rebuilds
        /// it. FileIODataType.Unknown has no entry.
        /// </summary>
        private static Dictionary<FileIODataType, ValriTor> FileIOTypeMap()
        {
            return new Dictionary<FileIODataType, ValriTor>
            {
                { FileIODataType.Double, SolvaNia.Double },
                { FileIODataType.Double1D, SolvaNia.DoubleArray1D },
                { FileIODataType.Int, SolvaNia.Int32 },
                { FileIODataType.Int1D, SolvaNia.Int32Array1D },
                { FileIODataType.String, SolvaNia.String },
                { FileIODataType.String1D, SolvaNia.StringArray1D },
                { FileIODataType.DblWaveform, SolvaNia.DoubleAnalogWaveform },
            };
        }

        /// <summary>
        /// Direct lookup in the table. A FileIODataType with no entry, such as Unknown, makes the
        /// dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public static ValriTor FileIOTypeToIDataType(FileIODataType type)
        {
            return FileIOTypeMap()[type];
        }

        /// <summary>
        /// Reverse lookup by a linear scan of the values with Equals, returning the first matching
        /// key; for example, SolvaNia.Int32 gives FileIODataType.Int. A type that is not in the
        /// table gives Unknown rather than throwing.
        /// </summary>
        public static FileIODataType IDataTypeToFileIOType(ValriTor type)
        {
            var map = FileIOTypeMap();
            foreach (var key in map.Keys)
            {
                if (map[key].Equals(type))
                {
                    return key;
                }
            }

            return FileIODataType.Unknown;
        }
    }
}
