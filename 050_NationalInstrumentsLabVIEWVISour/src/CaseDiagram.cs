using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.LabVIEW.CoreRuntime;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.DataTypes;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// Represents a case in case structure.
    /// </summary>
    /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
    public class CaseDiagram : NestedDiagram
    {
        /// <summary>
        /// Text shown for, and parsed from, a true or false range when the selector is an Error
        /// cluster. ConvertStringToPattern and RangeToString must use the same strings or a pattern
        /// will not survive a round trip.
        /// </summary>
        static string _errorString = "Error";
        static string _noErrorString = "No Error";

        private ObservableCollection<DataRange> _ranges = new ObservableCollection<DataRange>();

        /// <summary>
        /// Constructs a CaseDiagram.
        /// </summary>
        /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
        public CaseDiagram()
            : base()
        {
        }

        /// <summary>
        /// The structure associated with this linkage.
        /// </summary>
        /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
        public new CaseStructure Structure
        {
            get
            {
                return base.Structure as CaseStructure;
            }
        }

        /// <summary>
        /// Duplicates this CaseDiagram.
        /// </summary>
        /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
        public CaseDiagram DuplicateCase()
        {
            // Captured before Insert so the copy lands straight after this case.
            int index = Structure.NestedDiagrams.IndexOf(this);

            // Clone returns the copied element together with the wire descriptions that rebuild
            // its wiring.
            var result = Clone();
            CaseDiagram resultDiagram = result.Element as CaseDiagram;

            // We need to add it to the structure diagram before fixing wire descriptions.
            Structure.NestedDiagrams.Insert(index + 1, resultDiagram);

            if (result.WireDescriptions != null)
            {
                // Each description is rebuilt against the copy, with its terminal ids pointing at
                // terminals that exist inside the copy.
                foreach (WireDescription wireDescription in result.WireDescriptions)
                {
                    // Two iterations are necessary - get tunnels first and only then add the wires with junctions and wire junctions
                    foreach (var operation in wireDescription.Operations.Where(a => a.Code == WireDescriptionOpcode.ConnectToWireableAt))
                    {
                        Wireable wireable = null;
                        if (resultDiagram.TryGetWireable(operation.WireableId, out wireable))
                        {
                            CaseTunnel ct = wireable as CaseTunnel;
                            // Only tunnels on this same structure get a new inner terminal. Other
                            // wireables keep the terminal ids the clone gave them.
                            if (ct != null && ct.Structure == Structure)
                            {
                                // Clone has created a new copy of the tunnel for us.
                                // However, cloning a tunnel doesn't preserve its inner terminal.
                                // (In all other cases, cloning an object cloned its terminals.)
                                // Therefore, for a cloned tunnel we explicitly add an inner terminal inside the cloned diagram.
                                var terminal = ct.AddInnerTerminal(resultDiagram);
                                // Re-points the operation at the new terminal so that
                                // ConnectWireWithoutLayout below attaches to the copy and not to
                                // the source case.
                                operation.TerminalId = terminal.Identifier;
                            }
                        }
                    }

                    // The wire may already be a child of the copy. Adding it twice would duplicate
                    // it in Children.
                    if (!resultDiagram.Children.Contains(wireDescription.Wire))
                    {
                        resultDiagram.Children.Add(wireDescription.Wire);
                    }

                    var range = new DiagramWireDescriptionContext(resultDiagram);
                    // Connection runs for every description before junction layout, so the layout
                    // sees the finished topology.
                    wireDescription.ConnectWireWithoutLayout(range);
                    wireDescription.LayoutWireJoints(range);
                }
            }

            return resultDiagram;
        }

        /// <summary>
        /// Gets or sets the pattern string of this case.
        /// </summary>
        /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
        public string Pattern
        {
            get
            {
                // Returns an empty string when the case is not yet in a structure, because the
                // selector type and default setting are unknown.
                string pattern = string.Empty;

                if (Structure != null)
                {
                    int i = 0;
                    foreach (var range in _ranges)
                    {                        
                        pattern += RangeToString(range);

                        // Joins ranges with ", " and no trailing separator; for example, ranges 1
                        // and 3..5 give "1, 3..5".
                        if (++i != _ranges.Count)
                        {
                            pattern += ", ";
                        }
                    }

                    // "Default" is added only when the structure shows it in patterns. It is never
                    // added for Boolean selectors, whose two cases already cover every value.
                    if (Structure.PutDefaultInPattern && this == Structure.DefaultCase
                        && Structure.SelectorType != BuiltinDataType.Boolean)
                    {
                        if (!string.IsNullOrEmpty(pattern))
                        {
                            pattern += ", ";
                        }

                        pattern += "Default";
                    }
                }

                return pattern;
            }
            set
            {
                // The old text is read before the change so the transaction can restore it on
                // undo.
                var oldValue = this.Pattern;
                // Enlists an undo item only when parsing changed the ranges or the default flag.
                // Setting the same text records nothing.
                if (InternalSetPattern(value))
                {
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "Pattern",
                        oldValue,
                        this.Pattern,
                        (string pattern, TransactionItemCallbackReason _) =>
                        {
                            // Undo and redo replay through InternalSetPattern, so they do not
                            // enlist a second transaction item.
                            this.InternalSetPattern(pattern);
                        },
                        TransactionHints.Preferred);
                }
            }
        }

        /// <summary>
        /// Add a range to the ranges collection
        /// </summary>
        /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
        public bool AddRange(DataRange range)
        {
            // Duplicates are ignored and reported by returning false. Ranges stays a set.
            if (!_ranges.Contains(range))
            {
                _ranges.Add(range);
                // The index is the slot just appended, so undo can remove it again.
                TransactionRecruiter.EnlistListItem(this, _ranges, ListChangeTypes.Add, null, range, _ranges.Count - 1);
                TransactionRecruiter.EnlistPropertyChanged(this, "Pattern");
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Keeps the range values for each case
        /// </summary>
        /// <remarks>This file was generated from the SourceModel CustomModelBuilder CodeGenerator tool.</remarks>
        [SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.Collections.Generic.List`1<NationalInstruments.SourceModel.Modeling.DataRange>", Justification = "TODO")]
        public IEnumerable<DataRange> Ranges
        {
            get
            {
                return _ranges;
            }
            set
            {
                // Walks a copy because the loop removes items from _ranges. Each removal is
                // enlisted with index 0, since the head item is removed every time.
                foreach (DataRange range in _ranges.ToArray())
                {
                    _ranges.Remove(range);
                    TransactionRecruiter.EnlistListItem(this, _ranges, ListChangeTypes.Remove, range, null, 0);
                }

                // Goes through AddRange, so duplicates in value are dropped.
                foreach (var range in value)
                {
                    AddRange(range);
                }

                TransactionRecruiter.EnlistPropertyChanged(this, "Pattern");
            }
        }

        /// <summary>
        /// Whether this case is the selected case.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                // Throws if the case has no structure. The same applies to IsDefault.
                return Structure.SelectedCase == this;
            }
        }

        /// <summary>
        /// Whether this case is the default case.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return Structure.DefaultCase == this;
            }
        }

        /// <summary>
        /// Splits the pattern string into an array of tokens.
        /// </summary>
        static public string[] TokenizePattern(string pattern)
        {
            var sets = new List<string>();
            var currTokens = new List<string>();
            // Splits on commas outside double quotes. Within one comma group, tokens are
            // concatenated, with ".." kept as a range marker. For example, `1..3, "a,b"` gives
            // "1..3" and "a,b".
            pattern = pattern.Trim();

            bool commaEncountered = false;
            bool quotesEncountered = false;
            bool newToken = false;
            bool tokenQuoted = false;
            bool reprocessPeriod = false;
            var currToken = new StringBuilder();
            using (var sr = new StringReader(pattern))
            {
                while (sr.Peek() != -1)
                {
                    char currentChar = (char)sr.Read();
                    // Peek is used to spot the final character, so the last group is flushed
                    // without a trailing comma.
                    bool lastChar = sr.Peek() == -1;
                    // A ".." seen earlier is emitted here, when the next non-period character
                    // arrives or at end of input. This way "1...5" still yields one range marker.
                    if (reprocessPeriod)
                    {
                        if (currentChar != '.' || lastChar)
                        {
                            currTokens.Add("..");
                            if (!lastChar)
                            {
                                reprocessPeriod = false;
                            }
                        }
                    }

                    if (currentChar == '"')
                    {
                        quotesEncountered = !quotesEncountered;
                        tokenQuoted = true;
                        newToken = true;
                    }
                    else if (!quotesEncountered && currentChar == ',')
                    {
                        newToken = true;
                        commaEncountered = true;
                    }
                    else if (!quotesEncountered && currentChar == '.' && (reprocessPeriod || sr.Peek() == '.'))
                    {
                        reprocessPeriod = true;
                        newToken = true;
                    }
                    else
                    {
                        currToken.Append(currentChar);
                    }

                    if (lastChar)
                    {
                        newToken = true;
                        commaEncountered = true;
                    }

                    if (newToken)
                    {
                        string token = currToken.ToString();
                        // Quoted text keeps its spaces once the closing quote is seen. Unquoted
                        // text is trimmed.
                        if (!tokenQuoted || quotesEncountered)
                        {
                            token = token.Trim();
                        }

                        // An empty quoted token such as "" is kept, so an empty string can be a
                        // case value. Empty unquoted tokens are dropped.
                        if ((tokenQuoted && !quotesEncountered) || !string.IsNullOrEmpty(token))
                        {
                            currTokens.Add(token);
                        }

                        tokenQuoted = false;
                        newToken = false;
                        currToken = new StringBuilder();
                    }

                    if (commaEncountered)
                    {
                        var range = new StringBuilder();
                        // A comma group with no tokens adds nothing, so ", ," produces no empty
                        // entries.
                        if (currTokens.Count() > 0)
                        {
                            foreach (string token in currTokens)
                            {
                                range.Append(token);
                            }

                            string s = range.ToString();
                            sets.Add(s);
                        }

                        commaEncountered = false;
                        currTokens = new List<string>();
                    }
                }
            }

            return sets.ToArray();
        }

        /// <summary>
        /// Converts a single string to it's equivalent data range.
        /// </summary>
        public DataRange ConvertStringToPattern(string pattern)
        {
            var selectorType = Structure.SelectorType;

            // Boolean
            if (selectorType == BuiltinDataType.Boolean)
            {
                bool result;
                if (Boolean.TryParse(pattern, out result))
                {
                    return DataRange.CreateSingleValueRange(result);
                }
            }
            else if (selectorType.IsInteger() || selectorType == BuiltinDataType.String)
            {
                // A leading ".." means no lower bound and a trailing ".." means no upper bound.
                // Both "..." and ".." are used as separators.
                bool preceedingPeriod = pattern.StartsWith("..", StringComparison.OrdinalIgnoreCase);
                bool trailingPeriod = pattern.EndsWith("..", StringComparison.OrdinalIgnoreCase);
                var split = pattern.Split(new string[] { "...", ".." }, StringSplitOptions.RemoveEmptyEntries);
                // Three or more parts, such as "1..2..3", fall through and are kept as the literal
                // pattern text.
                if (split.Count() >= 1 && split.Count() <= 2)
                {
                    var convertedValue1 = DataRange.ConvertValue(split[0], selectorType);
                    if (convertedValue1 != null)
                    {
                        if (split.Length == 1)
                        {
                            if (preceedingPeriod)
                            {
                                // For example, "..5" gives a range up to 5, and "5.." gives a
                                // range from 5 upward.
                                return DataRange.CreateNegativelyUnboundedRange(convertedValue1);
                            }
                            else if (trailingPeriod)
                            {
                                return DataRange.CreatePositivelyUnboundedRange(convertedValue1);
                            }
                            else
                            {
                                return DataRange.CreateSingleValueRange(convertedValue1);
                            }
                        }
                        else
                        {
                            var convertedValue2 = DataRange.ConvertValue(split[1], selectorType);
                            if (convertedValue2 != null)
                            {
                                return DataRange.CreateBoundedRange(convertedValue1, convertedValue2);
                            }
                        }
                    }
                }
            }
            else if (selectorType == BuiltinDataType.FromType(typeof(Error)))
            {
                // Error selectors store Boolean ranges: true for "Error" and false for "No Error".
                // Matching ignores case.
                if (pattern.Equals(_errorString, StringComparison.OrdinalIgnoreCase))
                {
                    return DataRange.CreateSingleValueRange(true);
                }
                else if (pattern.Equals(_noErrorString, StringComparison.OrdinalIgnoreCase))
                {
                    return DataRange.CreateSingleValueRange(false);
                } 
            }

            // fallback to default one.
            return DataRange.CreateSingleValueRange(pattern);
        }

        /// <summary>
        /// Accept Visitor. Calls visitor for a CaseDiagram or its VI-specific descendants.
        /// </summary>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            IVirtualInstrumentVisitor viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor != null)
            {
                // The visitor's BaseCalling decides whether the base visit runs before or after
                // VisitCaseDiagram, or not at all.
                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
                    base.AcceptVisitor(visitor);

                viVisitor.VisitCaseDiagram(this);

                if (viVisitor.BaseCalling == ElementVisitorBaseCalling.After)
                    base.AcceptVisitor(visitor);
            }
            else
                base.AcceptVisitor(visitor);
        }

        /// <summary>
        /// Invoked every time the Parent of an element has changed.
        /// </summary>
        protected override void OnEveryParentChanged(Element oldParent, ParentChangeReason reason)
        {
            // This method notices whenever the hosting diagram is removed from structure.
            // Usually, this method is the responsibility of the models, but currently we try to keep the public SM API
            // as close as possible to VIF's API and in VIF there is the same overridable event only in structures, not diagrams.
            // Therefore we just put the event in models as a temporary workaround.

            base.OnEveryParentChanged(oldParent, reason);
            CaseStructure os = oldParent as CaseStructure;
            // Only a removal from a CaseStructure is reported. A move between parents leaves
            // Parent non-null.
            if (this.Parent == null && os != null)
            {
                os.OnEveryDiagramRemoved(this);
            }
        }

        private bool InternalSetPattern(string value)
        {
            bool changed = false;
            bool bDefault = false;

            var tokens = TokenizePattern(value);
            // Ranges from before the change. Matching ones are removed from this list, so anything
            // left over was dropped by the new pattern.
            var list = new List<DataRange>(_ranges);

            _ranges.Clear();
            foreach (var token in tokens)
            {
                if (Structure.PutDefaultInPattern && token.Equals("Default", StringComparison.CurrentCultureIgnoreCase))
                {
                    bDefault = true;
                    continue;
                }

                var range = ConvertStringToPattern(token);
                _ranges.Add(range);

                if (list.Contains(range))
                {
                    list.Remove(range);
                }
                else
                {
                    changed = true;
                }
            }
            // Dropping a range counts as a change even when no new range was added.
            changed |= list.Count > 0;

            if (Structure.PutDefaultInPattern)
            {
                // The DefaultCase change is made only when a transaction can begin here. The
                // method still reports a change, so the caller's enlisted item covers it.
                if (bDefault && Structure.DefaultCase != this)
                {
                    // Set transaction after the tokens are parsed.
                    if (TransactionManager == null || TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Yes)
                    {
                        Structure.DefaultCase = this;
                    }      
                    changed = true;
                }
                else if (!bDefault && Structure.DefaultCase == this)
                {
                    // Set transaction after the tokens are parsed.
                    if (TransactionManager == null || TransactionManager.ShouldBeginTransaction() == BeginTransactionState.Yes)
                    {
                        Structure.DefaultCase = null;
                    }
                    changed = true;
                }
            }
            return changed;
        }

        /// <summary>
        /// Converts a DataRange to the string to display to the user.
        /// </summary>
        /// <param name="range">The DataRange to convert to a string.</param>
        /// <returns>A string which corresponds to the DataRange.</returns>
        public string RangeToString(DataRange range)
        {
            if (Structure != null)
            {
                // The Error case's Boolean ranges are shown as the same words that
                // ConvertStringToPattern accepts.
                if (Structure.SelectorType == BuiltinDataType.FromType(typeof(NationalInstruments.LabVIEW.CoreRuntime.Error)) &&
                    range.DataType == BuiltinDataType.Boolean)
                {
                    if ((bool)range.LowValue)
                        return _errorString;
                    else
                        return _noErrorString;
                }
                else
                {
                    return range.ToString();
                }
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
