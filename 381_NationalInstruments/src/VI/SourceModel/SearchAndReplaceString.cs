using System;
using System.Collections.Generic;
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
    /// Describes the primitive search/replace string element.
    /// </summary>
    public class SearchAndReplaceString : Primitive
    {
        #region Element Names

        /// <summary>
        /// The name of this element.
        /// </summary>
        public const string ElementName = "SearchAndReplaceString";

        #endregion

        /// <summary>
        /// The order of items added in the constructor is the terminal index order;
        /// SetIconViewGeometry and the private terminal accessors both rely on it, so inserting or
        /// reordering a terminal shifts every index-based lookup.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        protected SearchAndReplaceString()
        {
            _terminals = new OwnerComponentCollection(this);

            // Twelve terminals are added here, and SetIconViewGeometry writes hotspots for exactly
            // indices 0 through 11; adding a terminal without a hotspot line leaves it at its
            // default position, and removing one makes the array access throw.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, InputString));
            // These two labels carry the "(F)" default suffix, matching the public ReplaceAll
            // and IgnoreCase constants.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, ReplaceAll));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, IgnoreCase));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Boolean, MultiLine));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, ResultString));
            // The search string input sits at index 5, after the result string output at index 4,
            // so input and output indices are interleaved rather than grouped by direction.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, SearchString));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, ReplaceString));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Int32, NumberOfReplacements));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, Offset));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Int32, OffsetPastReplacement));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Error, ErrorIn));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Error, ErrorOut));

            // Called from the constructor so a freshly created node already has its icon bounds
            // and hotspots before Init applies saved state.
            SetIconViewGeometry();
        }

        #region XML Parsing

        /// <summary>
        /// Collection of components for this element.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the xml element name of a primitive.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Parser factory method for the node.
        /// </summary>
        /// <param name="elementCreateInfo">The create info for the node.</param>
        /// <returns>New node.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static SearchAndReplaceString Create(IElementCreateInfo elementCreateInfo)
        {
            // The node is built with default terminals first and then initialized from the create
            // info, so anything Init restores is applied on top of the constructor's layout.
            var searchAndReplaceString = new SearchAndReplaceString();
            ((Element) searchAndReplaceString).Init(elementCreateInfo);
            return searchAndReplaceString;
        }

        #endregion

        #region Behavior

        /// <summary>
        /// Gets the kind of primitive this node is.
        /// </summary>
        public override PrimitiveKind Kind => PrimitiveKind.SearchAndReplaceString;

        /// <summary>
        /// Checks to make sure the view exists.
        /// </summary>
        /// <param name="hints">Hints affecting how to bring the view up to date.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout for the new view, while a bounds-only
            // change just repositions outputs in the list view; any other hint leaves the geometry
            // untouched.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets default icon geometry for this node.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // The icon is 40 wide by 50 tall; left-edge hotspots (x = 0) are inputs and right-edge
            // ones (x = 40) are outputs, and three boolean inputs sit on the top edge at y = 0.
            Bounds = new SMRect(Left, Top, 40.0f, 50.0f);

            // OfType keeps only NodeTerminal items, so the array indices equal collection indices
            // only while every component is a NodeTerminal.
            var localTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Rows on each side step by 10 starting at 5, e.g. 5, 15, 25, 35, 45 on the left,
            // which fills the 50-unit height with five evenly spaced rows.
            localTerminals[0].Hotspot = new SMPoint(0.0f, 5.0f);
            localTerminals[1].Hotspot = new SMPoint(10.0f, 0.0f);
            localTerminals[2].Hotspot = new SMPoint(20.0f, 0.0f);
            localTerminals[3].Hotspot = new SMPoint(30.0f, 0.0f);
            localTerminals[4].Hotspot = new SMPoint(40.0f, 5.0f);
            localTerminals[5].Hotspot = new SMPoint(0.0f, 15.0f);
            localTerminals[6].Hotspot = new SMPoint(0.0f, 25.0f);
            localTerminals[7].Hotspot = new SMPoint(40.0f, 25.0f);
            localTerminals[8].Hotspot = new SMPoint(0.0f, 35.0f);
            localTerminals[9].Hotspot = new SMPoint(40.0f, 35.0f);
            localTerminals[10].Hotspot = new SMPoint(0.0f, 45.0f);
            localTerminals[11].Hotspot = new SMPoint(40.0f, 45.0f);
        }

        #endregion

        #region Terminal Identifiers

        /// <summary>
        /// Terminal label for InputString.
        /// </summary>
        public const string InputString = "input string";

        /// <summary>
        /// Terminal label for ReplaceAll.
        /// </summary>
        public const string ReplaceAll = "replace all (F)";

        /// <summary>
        /// Terminal label for IgnoreCase.
        /// </summary>
        public const string IgnoreCase = "ignore case (F)";

        /// <summary>
        /// Terminal label for MultiLine.
        /// </summary>
        public const string MultiLine = "multiline? (F)";

        /// <summary>
        /// Terminal label for ResultString.
        /// </summary>
        public const string ResultString = "result string";

        /// <summary>
        /// Terminal label for SearchString.
        /// </summary>
        public const string SearchString = "search string";

        /// <summary>
        /// Terminal label for ReplaceString.
        /// </summary>
        public const string ReplaceString = "replace string (\"\")";

        /// <summary>
        /// Terminal label for NumberOfReplacements.
        /// </summary>
        public const string NumberOfReplacements = "number of replacements";

        /// <summary>
        /// Terminal label for Offset.
        /// </summary>
        public const string Offset = "offset (0)";

        /// <summary>
        /// Terminal label for OffsetPastReplacement.
        /// </summary>
        public const string OffsetPastReplacement = "offset past replacement";

        /// <summary>
        /// Terminal label for ErrorIn.
        /// </summary>
        public const string ErrorIn = "error in (no error)";

        /// <summary>
        /// Terminal label for ErrorOut.
        /// </summary>
        public const string ErrorOut = "error out";

        /// <summary>
        /// These shortened names drop the "(F)", "(\"\")", "(0)" and "(no error)" suffixes from the
        /// display labels; they are combined with SpecificKind in TerminalSpecificKind to form the
        /// override terminal ids.
        /// </summary>
        private const string ReplaceAllOverrideString = "replace all";

        private const string IgnoreCaseOverrideString = "ignore case";

        private const string MultiLineOverrideString = "multiline?";

        private const string ReplaceStringOverrideString = "replace string";

        private const string OffsetOverrideString = "offset";

        private const string ErrorInOverrideString = "error in";

        /// <summary>
        /// These accessors hard-code indices into Terminals, so they must stay in step with the
        /// order used in the constructor: 1, 2, 3, 6, 8 and 10 are the replace-all, ignore-case,
        /// multiline, replace-string, offset and error-in inputs.
        /// </summary>
        private Terminal ReplaceAllTerminal => Terminals.ElementAt(1);

        private Terminal IgnoreCaseTerminal => Terminals.ElementAt(2);

        private Terminal MultiLineTerminal => Terminals.ElementAt(3);

        private Terminal ReplaceStringTerminal => Terminals.ElementAt(6);

        private Terminal OffsetTerminal => Terminals.ElementAt(8);

        private Terminal ErrorInTerminal => Terminals.ElementAt(10);

        #endregion

        #region Exposed Properties

        /// <summary>
        /// This value is exposed through IsRegularExpressionPropertySymbol with a default of false,
        /// so nodes loaded without the property behave as plain-text search.
        /// </summary>
        private bool _isRegularExpression;

        /// <summary>
        /// Symbol for the IsRegularExpression property.
        /// </summary>
        public static readonly PropertySymbol IsRegularExpressionPropertySymbol = ExposeStaticProperty<SearchAndReplaceString>(nameof(IsRegularExpression), obj => obj.IsRegularExpression, (obj, value) => obj.IsRegularExpression = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// Specifies whether or not the operator should use regular expressions.
        /// </summary>
        public bool IsRegularExpression
        {
            get { return _isRegularExpression; }
            set
            {
                // Setting the same value again is a no-op, so no transaction item is recorded for
                // an unchanged value.
                if (_isRegularExpression != value)
                {
                    var oldValue = _isRegularExpression;
                    _isRegularExpression = value;
                    // The old value is enlisted with a setter that writes the field directly, so
                    // undo and redo restore it without going through this setter again.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsRegularExpression), oldValue, _isRegularExpression, (c, _) => _isRegularExpression = c, TransactionHints.Semantic);
                }
            }
        }

        #endregion
       
        #region Source Properties

        /// <summary>
        /// Gets the specific kind of a given terminal.
        /// </summary>
        /// <param name="terminal">The terminal we're checking.</param>
        /// <returns>The kind of the terminal.</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Both arrays are matched by position, so each terminal here must line up with the id
            // at the same position in overrideTerminalIds.
            Terminal[] targetTerminals = { ReplaceAllTerminal, IgnoreCaseTerminal, MultiLineTerminal, ReplaceStringTerminal, OffsetTerminal, ErrorInTerminal };
            string[] overrideTerminalIds =
            {
            SpecificKind + "." + ReplaceAllOverrideString,
            SpecificKind + "." + IgnoreCaseOverrideString,
            SpecificKind + "." + MultiLineOverrideString,
            SpecificKind + "." + ReplaceStringOverrideString,
            SpecificKind + "." + OffsetOverrideString,
            SpecificKind + "." + ErrorInOverrideString
        };
            // Terminals not in targetTerminals fall through to the base implementation.
            return OverrideTerminalId.OverrideSpecificTerminalsId(terminal, targetTerminals, overrideTerminalIds, base.TerminalSpecificKind);
        }

        #endregion

        #region Visitor

        /// <summary>
        /// Accepts the VIBD specific extension visitor.
        /// </summary>
        /// <param name="visitor">The visitor to accept.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Only virtual-instrument visitors get the type-specific visit, and BaseCalling
            // decides whether the base visit runs before or after it; other visitors get only the
            // base visit.
            if (visitor is IVirtualInstrumentVisitor viVisitor)
            {
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.PriorToDerived)
                {
                    base.AcceptVisitor(visitor);
                }
                viVisitor.VisitSearchAndReplaceString(this);
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.AfterDerived)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #endregion
    }
}
