/*
 * Models a search-and-replace node as twelve fixed terminals plus one undoable Boolean setting,
 * IsRegularExpression. The private constructor fills _terminals in a set order. Every terminal
 * property, the icon layout and the override ids rely on that order, so each Add call's position
 * must match the index its property reads. Create builds the node and then applies the creation
 * info. EnsureView re-lays the terminals when the template or bounds change, and
 * TerminalSpecificKind gives six optional inputs their own ids.
 */
using System.Collections.Generic;
using System.Linq;

using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using OverrideTerminalId = NationalInstruments.Structures.SourceModel.OverrideTerminalIdUtil<NationalInstruments.SourceModel.NodeTerminal>;
using PropertySerializers = NationalInstruments.SourceModel.Persistence.PropertySerializers;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Search and Replace String node.
    /// </summary>
    public class SearchAndReplaceString : Primitive
    {
        /// <summary>
        /// Used both by the parser attribute on Create and by XmlElementName, so the factory and
        /// the reported element name stay the same.
        /// </summary>
        private const string ElementName = "SearchAndReplaceString";
        /// <summary>
        /// Owns all twelve terminals; the accessors below read it by position, from 0 to 11.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;
        /// <summary>
        /// Suffixes appended to SpecificKind in TerminalSpecificKind. Each is the label of one
        /// optional input with its parenthesised default dropped; for example "replace all (F)"
        /// becomes "replace all".
        /// </summary>
        private const string ReplaceAllOverrideString = "replace all";
        private const string IgnoreCaseOverrideString = "ignore case";
        private const string MultiLineOverrideString = "multiline?";
        private const string ReplaceStringOverrideString = "replace string";
        private const string OffsetOverrideString = "offset";
        private const string ErrorInOverrideString = "error in";

        /// <summary>
        /// Backing field for IsRegularExpression; it starts false.
        /// </summary>
        private bool _isRegularExpression;

        /// <summary>
        /// The Search and Replace String node's input terminal.
        /// </summary>
        public NodeTerminal StringInTerminal => (NodeTerminal)_terminals[0];

        /// <summary>
        /// The Search and Replace String node's Replace All terminal.
        /// </summary>
        public NodeTerminal ReplaceAllTerminal => (NodeTerminal)_terminals[1];

        /// <summary>
        /// The Search and Replace String node's Ignore Case terminal.
        /// </summary>
        public NodeTerminal IgnoreCaseTerminal => (NodeTerminal)_terminals[2];

        /// <summary>
        /// The Search And Replace String node's Use Multiline Match terminal.
        /// </summary>
        public NodeTerminal UseMultilineMatchTerminal => (NodeTerminal)_terminals[3];

        /// <summary>
        /// The Search and Replace String node's result string terminal.
        /// </summary>
        public NodeTerminal StringOutTerminal => (NodeTerminal)_terminals[4];

        /// <summary>
        /// The Search and Replace String node's Search String terminal.
        /// </summary>
        public NodeTerminal SearchStringTerminal => (NodeTerminal)_terminals[5];

        /// <summary>
        /// The Search and Replace String node's Replace String terminal.
        /// </summary>
        public NodeTerminal ReplacementStringTerminal => (NodeTerminal)_terminals[6];

        /// <summary>
        /// The Search and Replace String node's Number of Replacements terminal.
        /// </summary>
        public NodeTerminal NumberOfReplacementsTerminal => (NodeTerminal)_terminals[7];

        /// <summary>
        /// The Search and Replace String node's Offset In terminal.
        /// </summary>
        public NodeTerminal OffsetInTerminal => (NodeTerminal)_terminals[8];

        /// <summary>
        /// The Search and Replace String node's Offset Out terminal.
        /// </summary>
        public NodeTerminal OffsetOutTerminal => (NodeTerminal)_terminals[9];

        /// <summary>
        /// The Search and Replace String node's Error In terminal.
        /// </summary>
        public NodeTerminal ErrorInTerminal => (NodeTerminal)_terminals[10];

        /// <summary>
        /// The Search and Replace String node's Error Out terminal.
        /// </summary>
        public NodeTerminal ErrorOutTerminal => (NodeTerminal)_terminals[11];

        /// <inheritdoc/>
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Ties Create to ElementName in the VI namespace, which is the same name XmlElementName
        /// reports.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static SearchAndReplaceString
           Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor has already built the terminals and placed their hotspots;
            // Initialize then applies the creation info to that finished node.
            SearchAndReplaceString returnValue = new SearchAndReplaceString();
            returnValue.Initialize(elementCreateInfo);
            return returnValue;
        }

        /// <summary>
        /// Private, so within this code nodes come only through Create, which also runs Initialize.
        /// </summary>
        private SearchAndReplaceString()
        {
            _terminals = new OwnerComponentCollection(this);

            // The order of the Add calls fixes indices 0 to 11. Inputs and outputs are
            // interleaved, so inserting a terminal anywhere shifts every later accessor, the
            // hotspot table and the override lookups.
            _terminals.Add(
               new NodeTerminal(
               Direction.Input,
               SolvaNia.String,
               "input string"));
            _terminals.Add(
               new NodeTerminal(
               Direction.Input,
               SolvaNia.Boolean,
               "replace all (F)"));
            _terminals.Add(
               new NodeTerminal(
               Direction.Input,
               SolvaNia.Boolean,
               "ignore case (F)"));
            _terminals.Add(
               new NodeTerminal(
               Direction.Input,
               SolvaNia.Boolean,
               "multiline? (F)"));
            _terminals.Add(
               new NodeTerminal(
               Direction.Output,
               SolvaNia.String,
               "result string"));
            // Index 5: the search string is added after the result string output, not next to the
            // input string.
            _terminals.Add(
               new NodeTerminal(
               Direction.Input,
               SolvaNia.String,
               "search string"));
            _terminals.Add(
               new NodeTerminal(
               Direction.Input,
               SolvaNia.String,
               "replace string (\"\")"));
            _terminals.Add(
               new NodeTerminal(
               Direction.Output,
               SolvaNia.Int32,
               "number of replacements"));
            _terminals.Add(
               new NodeTerminal(
               Direction.Input,
               SolvaNia.Int32,
               "offset (0)"));
            _terminals.Add(
               new NodeTerminal(
               Direction.Output,
               SolvaNia.Int32,
               "offset past replacement"));
            // Indices 10 and 11 form the error pair; error in is one of the six terminals given an
            // override id.
            _terminals.Add(
               new NodeTerminal(
               Direction.Input,
               SolvaNia.Error,
               "error in (no error)"));
            _terminals.Add(
               new NodeTerminal(
               Direction.Output,
               SolvaNia.Error,
               "error out"));
            // Must run after all twelve Add calls, because it indexes terminals[0] to
            // terminals[11] and would throw on a shorter list.
            SetIconViewGeometry();
        }

        /// <inheritdoc/>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Visitors that implement the VI interface get the typed callback. Any other visitor
            // gives a null cast result and falls back to the base handling.
            var visitorSpecific = visitor as IVirtualInstrumentVisitor;
            if (visitorSpecific is object)
            {
                visitorSpecific.VisitSearchAndReplaceString(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Registers IsRegularExpression with a getter, a setter that casts the boxed value to
        /// bool, the Boolean serializer and false, which is also the field's starting value.
        /// </summary>
        public static readonly PropertySymbol IsRegularExpressionPropertySymbol =
            ExposeStaticProperty<SearchAndReplaceString>
           (nameof(IsRegularExpression),
               obj => obj.IsRegularExpression,
               (obj, value) => obj.IsRegularExpression = (bool)value,
               PropertySerializers.BooleanSerializer,
               false);

        public bool IsRegularExpression
        {
            get { return _isRegularExpression; }
            set
            {
                // Setting the current value again returns early, so it adds nothing to the
                // transaction.
                if (_isRegularExpression != value)
                {
                    bool oldValue = _isRegularExpression;
                    _isRegularExpression = value;
                    // Records the old and new values with the transaction. The restore lambda
                    // writes the field directly rather than going through the property, so
                    // restoring a value through it does not enlist a second item.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsRegularExpression),
                                                             oldValue, _isRegularExpression,
                                                             (c, _) => _isRegularExpression = c,
                                                             TransactionHints.Semantic);
                }
            }
        }

        /// <inheritdoc />
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // These six inputs carry a default in their label. This array and initialTerminalIds
            // must stay in the same order, one id per terminal.
            var terminals = new NodeTerminal[]
            {
                ReplaceAllTerminal,
                IgnoreCaseTerminal,
                UseMultilineMatchTerminal,
                ReplacementStringTerminal,
                OffsetInTerminal,
                ErrorInTerminal
            };

            // Each id is SpecificKind, a dot and the suffix; for example OffsetInTerminal pairs
            // with SpecificKind + ".offset".
            var initialTerminalIds = new string[]
            {
                SpecificKind + "." + ReplaceAllOverrideString,
                SpecificKind + "." + IgnoreCaseOverrideString,
                SpecificKind + "." + MultiLineOverrideString,
                SpecificKind + "." + ReplaceStringOverrideString,
                SpecificKind + "." + OffsetOverrideString,
                SpecificKind + "." + ErrorInOverrideString
            };

            // Both arrays are rebuilt on every call and passed together with
            // base.TerminalSpecificKind as a delegate.
            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, terminals, initialTerminalIds, base.TerminalSpecificKind);
        }

        public override void EnsureView(EnsureViewHints hints)
        {
            // The template hint is checked first, so when both hints are present the full layout
            // runs and the bounds branch is skipped. With neither hint, nothing changes.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    // The icon template restores the fixed 40 by 50 hotspot layout.
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only change re-arranges just the outputs.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // Keeps Left and Top and resizes the node to 40 wide by 50 high; the hotspots below
            // lie on the edges of that box.
            Bounds = new SMRect(Left, Top, 40, 50);
            // All twelve elements are NodeTerminal, so OfType keeps every one and the indices
            // match the accessor properties.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Inputs sit on the left edge (x 0) at y 5, 15, 25, 35 and 45: input string, search
            // string, replace string, offset and error in.
            terminals[0].Hotspot = new SMPoint(0, 5);
            // The three Boolean flags sit along the top edge (y 0) at x 10, 20 and 30.
            terminals[1].Hotspot = new SMPoint(10, 0);
            terminals[2].Hotspot = new SMPoint(20, 0);
            terminals[3].Hotspot = new SMPoint(30, 0);
            // Outputs sit on the right edge (x 40) at y 5, 25, 35 and 45, each level with an
            // input. Result string faces input string, number of replacements faces replace
            // string, offset past replacement faces offset, and error out faces error in.
            terminals[4].Hotspot = new SMPoint(40, 5);
            terminals[5].Hotspot = new SMPoint(0, 15);
            terminals[6].Hotspot = new SMPoint(0, 25);
            terminals[7].Hotspot = new SMPoint(40, 25);
            terminals[8].Hotspot = new SMPoint(0, 35);
            terminals[9].Hotspot = new SMPoint(40, 35);
            terminals[10].Hotspot = new SMPoint(0, 45);
            terminals[11].Hotspot = new SMPoint(40, 45);
        }
    }
}
