using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This VI node scans a string for a token based on the selected formatting rules.
    /// Using this VI node, you can scan a string for string tokens.
    /// A string token is a contiguous sequence of non-delimiter characters delimited either by delimiter characters or the beginning and end of the string.
    /// This VI node can also recognize special strings and single characters as tokens.
    /// Operators are strings and characters that are treated as tokens even when no delimiters surround them.
    /// When this VI node scans for an operator token within a token delimited by delimiter characters,
    /// this VI node breaks the token into a sequence of tokens,
    /// creating a separate token for the operator or operator sequence and creating separate tokens for the characters on either side of the operator or operator sequence.
    /// When this VI node finds an operator shorter than another operator at the same point,
    /// this VI node compares the next character in the input string with the following characters of each operator to find the longest matching operator.
    /// Refer to operators for more information about how this VI node manages operators so you can choose the most appropriate delimiters and operators for your application.
    /// </summary>
    public class ScanStringForTokens : NationalInstruments.SourceModel.Node
    {
        private NationalInstruments.SourceModel.OwnerComponentCollection _components;

        private const string TokenIndexTerminalIdentifier = "token index";

        private const string TokenStringTerminalIdentifier = "token string";

        private const string OffsetOutTerminalIdentifier = "offset past token";

        private const string StringOutTerminalIdentifier = "string out";

        private const string UseCacheTerminalIdentifier = "use cache";

        private const string AllowEmptyTokensTerminalIdentifier = "allow empty tokens";

        private const string DelimitersTerminalIdentifier = "delimiters";

        private const string OperatorsTerminalIdentifier = "operators";

        private const string OffsetInTerminalIdentifier = "offset";

        private const string StringInTerminalIdentifier = "input string";

        private const string ElementName = "ScanStringForTokens";

        public override IEnumerable<NationalInstruments.SourceModel.Element> Components
        {
            get
            {
                // The collection is created on first access and then reused. The terminals added
                // in the constructor are stored in it.
                return _components ?? (_components = new NationalInstruments.SourceModel.OwnerComponentCollection(this));
            }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ScanStringForTokens.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        [XmlParserFactoryMethod(ScanStringForTokens.ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ScanStringForTokens Create(IElementCreateInfo elementCreateInfo)
        {
            ScanStringForTokens element = new ScanStringForTokens();
            element.Initialize(elementCreateInfo);
            return element;
        }

        protected ScanStringForTokens()
        {
            // Bounds must be set before the terminals are added, because the hotspot helpers below
            // read Width and Height from it.
            this.Bounds = new SMRect(this.Left, this.Top, 40f, 40f);
            // The order of these AddComponent calls fixes each terminal's position in
            // NodeTerminals. The ElementAt accessors and the terminals[i] assignments in
            // EnsureView depend on that order, so reordering or inserting here changes which
            // terminal every property returns.
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, SolvaNia.Int32, TokenIndexTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3u)));
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, SolvaNia.String, TokenStringTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2u)));
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, SolvaNia.Int32, OffsetOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1u)));
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, SolvaNia.String, StringOutTerminalIdentifier, TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0u)));
            // The use cache input sits on the bottom edge and allow empty tokens on the top edge,
            // each at slot 1. The other inputs run down the left side.
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.Boolean, UseCacheTerminalIdentifier, TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1u, Height)));
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.Boolean, AllowEmptyTokensTerminalIdentifier, TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1u)));
            // Left-side inputs are numbered 3 to 0 and right-side outputs 3 to 0. Each side's four
            // terminals take distinct slots, and the first-added terminal on a side gets slot 3.
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.StringArray1D, DelimitersTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3u)));
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.StringArray1D, OperatorsTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2u)));
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.Int32, OffsetInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1u)));
            this.AddComponent(new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, SolvaNia.String, StringInTerminalIdentifier, TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0u)));
        }

        public NationalInstruments.SourceModel.NodeTerminal TokenIndexTerminal
        {
            get
            {
                // Index 0 is the first terminal added in the constructor. Indices 0 to 9 follow
                // the AddComponent order exactly.
                return this.NodeTerminals.ElementAt(0);
            }
        }

        public NationalInstruments.SourceModel.NodeTerminal TokenStringTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(1);
            }
        }

        public NationalInstruments.SourceModel.NodeTerminal OffsetOutTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(2);
            }
        }

        public NationalInstruments.SourceModel.NodeTerminal StringOutTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(3);
            }
        }

        public NationalInstruments.SourceModel.NodeTerminal UseCacheTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(4);
            }
        }

        public NationalInstruments.SourceModel.NodeTerminal AllowEmptyTokensTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(5);
            }
        }

        public NationalInstruments.SourceModel.NodeTerminal DelimitersTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(6);
            }
        }

        public NationalInstruments.SourceModel.NodeTerminal OperatorsTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(7);
            }
        }

        public NationalInstruments.SourceModel.NodeTerminal OffsetInTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(8);
            }
        }

        public NationalInstruments.SourceModel.NodeTerminal StringInTerminal
        {
            get
            {
                return this.NodeTerminals.ElementAt(9);
            }
        }

        public override void EnsureView(NationalInstruments.SourceModel.EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout. A bounds-only change re-arranges just
            // the list view outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    // This repeats the constructor's size and hotspots so the icon looks the same
                    // after switching back from list view. Any change to the constructor layout
                    // must be made here too.
                    this.Bounds = new SMRect(this.Left, this.Top, 40.0, 40.0);
                    // ToArray snapshots the terminals in the order they were added, so
                    // terminals[i] matches ElementAt(i) in the accessors above.
                    var terminals = this.NodeTerminals.ToArray();
                    terminals[0].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 3u);
                    terminals[1].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 2u);
                    terminals[2].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 1u);
                    terminals[3].Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Small, Width, 0u);
                    terminals[4].Hotspot = TerminalHotspots.CreateBottomTerminalHotspot(TerminalSize.Small, 1u, Height);
                    terminals[5].Hotspot = TerminalHotspots.CreateTopTerminalHotspot(TerminalSize.Small, 1u);
                    terminals[6].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 3u);
                    terminals[7].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 2u);
                    terminals[8].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 1u);
                    terminals[9].Hotspot = TerminalHotspots.CreateInputTerminalHotspot(TerminalSize.Small, 0u);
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
        /// Accepts a source model visitor.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(NationalInstruments.SourceModel.IElementVisitor visitor)
        {
            // Only a VI-aware visitor gets the node-specific callback. Any other visitor falls
            // back to the base dispatch.
            var vivisitor = visitor as IVirtualInstrumentVisitor;

            if (vivisitor != null)
            {
                vivisitor.VisitScanStringForTokens(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// The terminal set is fixed, so it is exposed as a fixed node-terminals property with the
        /// connected-reference serializer.
        /// </summary>
        public static readonly NationalInstruments.DynamicProperties.PropertySymbol
            NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<ScanStringForTokens>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
