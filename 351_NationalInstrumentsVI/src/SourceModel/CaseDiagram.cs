using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A case of a case structure: the diagram that runs when the selector's value lies in one of the case's ranges, or
    /// when no case holds the value and this is the structure's default case. Its pattern is the text of its ranges
    /// ("1, 3..5", "\"abc\"", "Error", "Default"); setting a pattern parses it by the selector's type.
    /// Written new: declared in no part of this generation; the members are the ones 351's case structure, its editor,
    /// view model, pattern serializer and DFIR builder use (and 238's decompiler); the parsing follows the older
    /// generation's case diagram (050).
    /// </summary>
    public class CaseDiagram : StackedStructureDiagram
    {
        private const string ElementName = "CaseStructure.CaseDiagram";
        private const string DefaultString = "Default";
        private const string ErrorString = "Error";
        private const string NoErrorString = "No Error";

        private readonly List<DataRange> _ranges = new List<DataRange>();

        /// <summary>The pattern of the case, as a property (read back after the selector's type, see <see cref="CaseDiagramPatternSerializer"/>).</summary>
        public static readonly PropertySymbol PatternPropertySymbol = ExposeStaticProperty<CaseDiagram>(
            "Pattern",
            obj => obj.Pattern,
            (obj, value) => obj.SetAndNormalizePattern((string)value),
            VIPropertySerializers.CaseDiagramPatternSerializer,
            string.Empty);

        /// <summary>Initializes a new instance (see <see cref="Create"/>).</summary>
        protected CaseDiagram()
        {
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>Creates a case diagram.</summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>The case diagram.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CaseDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            var caseDiagram = new CaseDiagram();
            caseDiagram.Initialize(elementCreateInfo);
            return caseDiagram;
        }

        /// <summary>Gets the case structure of the case, or null.</summary>
        public new CaseStructure Structure => base.Structure as CaseStructure;

        /// <summary>Gets or sets whether the pattern is being read back from a file (its post-parse fixup).</summary>
        internal bool InPostParseFixup { get; set; }

        /// <summary>
        /// Gets or sets the ranges of the selector's values the case runs for (the compiler's type reflection sets the
        /// ranges its case selector took; the pattern's text stays as it is).
        /// </summary>
        public IEnumerable<DataRange> Ranges
        {
            get => _ranges;
            set
            {
                var newRanges = value?.ToList() ?? new List<DataRange>();
                _ranges.Clear();
                _ranges.AddRange(newRanges);
            }
        }

        /// <summary>Gets whether the case is its structure's default case.</summary>
        public bool IsDefault => Structure != null && Structure.DefaultCase == this;

        /// <summary>
        /// Gets the case's pattern: its ranges as the selector shows them, joined by ", ", and "Default" last for the default
        /// case where the structure puts it in the pattern (never for a Boolean selector, whose two cases cover every value).
        /// Empty while the case is in no structure.
        /// </summary>
        public string Pattern
        {
            get
            {
                if (Structure == null)
                {
                    return string.Empty;
                }
                var parts = _ranges.Select(RangeToString).ToList();
                if (Structure.PutDefaultInPattern && IsDefault && !Structure.SelectorType.IsBoolean())
                {
                    parts.Add(DefaultString);
                }
                return string.Join(", ", parts);
            }
        }

        /// <summary>Adds a range to the case (a range it holds already is not added again).</summary>
        /// <param name="range">The range.</param>
        /// <returns>Whether it was added.</returns>
        public bool AddRange(DataRange range)
        {
            if (_ranges.Contains(range))
            {
                return false;
            }
            var oldPattern = Pattern;
            _ranges.Add(range);
            EnlistPatternChange(oldPattern);
            return true;
        }

        /// <summary>
        /// Sets the case's pattern from text: each comma-separated token becomes a range of the selector's type (or the
        /// default mark); the change is one undoable step where the ranges or the default case change.
        /// </summary>
        /// <param name="pattern">The pattern text.</param>
        /// <returns>Whether the ranges or the default case changed (the case editor's finished edit reports it).</returns>
        public bool SetAndNormalizePattern(string pattern)
        {
            var oldPattern = Pattern;
            if (InternalSetPattern(pattern ?? string.Empty))
            {
                EnlistPatternChange(oldPattern);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Duplicates the case: a new case inserted right after it in its structure, with a copy of its contents merged in
        /// (the wires to the structure's border nodes kept), as the disable and event structures duplicate theirs. The copy's
        /// pattern is left empty for the caller to set.
        /// </summary>
        /// <returns>The new case.</returns>
        public CaseDiagram DuplicateCase()
        {
            CaseDiagram newCase = Create(ElementCreateInfo.ForNew);
            Structure.InsertCase(Structure.NestedDiagrams.ToList().IndexOf(this) + 1, newCase, false);
            var selection = new ElementSelection { ForceViewElementBoundsNonRoot = true };
            selection.SelectedElements.AddRange(Components.Where(x => !(x is BorderNodeTerminal)));
            using (var stream = new MemoryStream())
            {
                selection.Copy(stream, new Dictionary<string, string>(), Structure.BorderNodes.Select(x => new SelectedContentInfo(x, x.Bounds)), Host);
                var data = stream.ToArray();
                new MergeScriptResolver(MergeScript.FromString(Encoding.UTF8.GetString(data, 0, data.Length), File.Host), File.Host)
                    .Merge(newCase, new StackedStructureDiagramDuplicationWireDescriptionContent(this, newCase));
            }
            return newCase;
        }

        /// <summary>
        /// Gets the pattern's parts as the selector shows them, each with whether it is a value of the selector's type (the
        /// editor draws the others as errors).
        /// </summary>
        /// <returns>The parts and whether each is valid.</returns>
        public IEnumerable<Tuple<string, bool>> NormalizedPatterns()
        {
            var selectorType = Structure?.SelectorType ?? ValriTor.Unset;
            foreach (var range in _ranges)
            {
                yield return Tuple.Create(RangeToString(range), IsValidRange(range, selectorType));
            }
            if (Structure != null && Structure.PutDefaultInPattern && IsDefault && !selectorType.IsBoolean())
            {
                yield return Tuple.Create(DefaultString, true);
            }
        }

        /// <summary>Tells the case that it became or stopped being its structure's default case.</summary>
        internal void IsDefaultChanged()
        {
            TransactionRecruiter.EnlistPropertyChanged(this, nameof(IsDefault));
            TransactionRecruiter.EnlistPropertyChanged(this, nameof(Pattern));
        }

        /// <summary>
        /// Splits a pattern into its comma-separated tokens: commas inside double quotes don't split, the quotes are dropped,
        /// unquoted text is trimmed, ".." (or "...") is kept as the range mark, and an empty quoted token ("") is kept.
        /// </summary>
        /// <param name="pattern">The pattern text.</param>
        /// <returns>The tokens.</returns>
        public static string[] TokenizePattern(string pattern)
        {
            var sets = new List<string>();
            var currTokens = new List<string>();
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
                    bool lastChar = sr.Peek() == -1;
                    if (reprocessPeriod && (currentChar != '.' || lastChar))
                    {
                        currTokens.Add("..");
                        if (!lastChar)
                        {
                            reprocessPeriod = false;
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
                        if (!tokenQuoted || quotesEncountered)
                        {
                            token = token.Trim();
                        }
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
                        if (currTokens.Count > 0)
                        {
                            sets.Add(string.Concat(currTokens));
                        }
                        commaEncountered = false;
                        currTokens = new List<string>();
                    }
                }
            }
            return sets.ToArray();
        }

        /// <summary>
        /// Converts one token of a pattern to its range of the selector's type: "true"/"false" for a Boolean selector;
        /// "5", "1..5", "..5" or "5.." for an integer or string selector; "Error"/"No Error" for an error selector (as
        /// true/false). A token that doesn't convert stays a string value (shown as invalid).
        /// </summary>
        /// <param name="pattern">The token.</param>
        /// <returns>The range.</returns>
        public DataRange ConvertStringToPattern(string pattern)
        {
            var selectorType = Structure?.SelectorType ?? ValriTor.Unset;
            if (selectorType.IsBoolean())
            {
                if (bool.TryParse(pattern, out bool result))
                {
                    return DataRange.CreateSingleValueRange(result);
                }
            }
            else if (selectorType.IsInteger() || selectorType.IsString())
            {
                bool precedingPeriod = pattern.StartsWith("..", StringComparison.Ordinal);
                bool trailingPeriod = pattern.EndsWith("..", StringComparison.Ordinal);
                var split = pattern.Split(new[] { "...", ".." }, StringSplitOptions.RemoveEmptyEntries);
                if (split.Length >= 1 && split.Length <= 2)
                {
                    var value1 = DataRange.ConvertValue(split[0], SolvaNia.String, selectorType);
                    if (value1 != null)
                    {
                        if (split.Length == 1)
                        {
                            return precedingPeriod ? DataRange.CreateNegativelyUnboundedRange(value1)
                                : trailingPeriod ? DataRange.CreatePositivelyUnboundedRange(value1)
                                : DataRange.CreateSingleValueRange(value1);
                        }
                        var value2 = DataRange.ConvertValue(split[1], SolvaNia.String, selectorType);
                        if (value2 != null)
                        {
                            return DataRange.CreateBoundedRange(value1, value2);
                        }
                    }
                }
            }
            else if (selectorType.IsError())
            {
                if (pattern.Equals(ErrorString, StringComparison.OrdinalIgnoreCase))
                {
                    return DataRange.CreateSingleValueRange(true);
                }
                if (pattern.Equals(NoErrorString, StringComparison.OrdinalIgnoreCase))
                {
                    return DataRange.CreateSingleValueRange(false);
                }
            }
            return DataRange.CreateSingleValueRange(pattern);
        }

        /// <summary>Gets a range as the selector shows it ("Error"/"No Error" for an error selector).</summary>
        /// <param name="range">The range.</param>
        /// <returns>The text; empty while the case is in no structure.</returns>
        public string RangeToString(DataRange range)
        {
            if (Structure == null)
            {
                return string.Empty;
            }
            if (Structure.SelectorType.IsError() && range.LowValue is bool isError)
            {
                return isError ? ErrorString : NoErrorString;
            }
            return range.ToString();
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var viVisitor = visitor as IVirtualInstrumentVisitor;
            if (viVisitor == null)
            {
                base.AcceptVisitor(visitor);
                return;
            }
            if (viVisitor.BaseCalling == ElementVisitorBaseCalling.Before)
            {
                base.AcceptVisitor(visitor);
            }
            viVisitor.VisitCaseDiagram(this);
            if (viVisitor.BaseCalling == ElementVisitorBaseCalling.After)
            {
                base.AcceptVisitor(visitor);
            }
        }

        private static bool IsValidRange(DataRange range, ValriTor selectorType)
        {
            if (selectorType.IsError())
            {
                return range.LowValue is bool;
            }
            return selectorType.IsString() || !(range.LowValue is string || range.HighValue is string);
        }

        private void EnlistPatternChange(string oldPattern)
        {
            TransactionRecruiter.EnlistPropertyItem(
                this,
                nameof(Pattern),
                oldPattern,
                Pattern,
                (pattern, _) => InternalSetPattern(pattern),
                TransactionHints.Semantic);
        }

        // Parses the pattern into the ranges and the default mark; whether either changed. Outside a structure the text
        // can't be parsed (the selector's type is unknown) and the case keeps its ranges. Read back from a file, the
        // default case is the structure's own reference, not the mark.
        private bool InternalSetPattern(string value)
        {
            if (Structure == null)
            {
                return false;
            }
            bool isDefault = false;
            var oldRanges = new List<DataRange>(_ranges);
            var newRanges = new List<DataRange>();
            foreach (var token in TokenizePattern(value))
            {
                if (Structure.PutDefaultInPattern && token.Equals(DefaultString, StringComparison.CurrentCultureIgnoreCase))
                {
                    isDefault = true;
                    continue;
                }
                var range = ConvertStringToPattern(token);
                if (!newRanges.Contains(range))
                {
                    newRanges.Add(range);
                }
            }
            bool changed = !oldRanges.SequenceEqual(newRanges);
            _ranges.Clear();
            _ranges.AddRange(newRanges);

            if (Structure.PutDefaultInPattern && !InPostParseFixup)
            {
                if (isDefault && !IsDefault)
                {
                    Structure.DefaultCase = this;
                    changed = true;
                }
                else if (!isDefault && IsDefault)
                {
                    Structure.DefaultCase = null;
                    changed = true;
                }
            }
            return changed;
        }
    }
}
