using System.Collections.Generic;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// The C parser's result: the semantic analyzer of one parse, whose context, errors and ranges the
    /// text editor reads. The semantic ranges of user types, enum values, labels and macros carry
    /// the C language's highlighting styles; variables, terminal variables, functions (which the
    /// node converters read) and excluded code carry the text editor's default styles.
    /// </summary>
    internal sealed class ParseResult : IParseResult
    {
        private TextCodeSemanticRangeCollection _semanticRanges;

        public ParseResult(ICSemanticAnalyzer analyzer)
        {
            Analyzer = analyzer;
        }

        public ICSemanticAnalyzer Analyzer { get; }

        public TextCodeParseContext ParseContext => Analyzer.ParseContext;

        public IEnumerable<IParserError> ParseErrors => Analyzer.ParseErrors;

        public TextCodeSemanticRangeCollection SemanticRanges
        {
            get
            {
                if (_semanticRanges == null)
                {
                    var ranges = new TextCodeSemanticRangeCollection();
                    AddRanges(ranges, CSemanticRangeType.TypeName, HighlightingStyles.UserTypeTokenStyle);
                    AddRanges(ranges, CSemanticRangeType.EnumValue, HighlightingStyles.EnumValueTokenStyle);
                    AddRanges(ranges, CSemanticRangeType.Label, HighlightingStyles.LabelTokenStyle);
                    AddRanges(ranges, CSemanticRangeType.Macro, HighlightingStyles.MacroTokenStyle);
                    var settings = DefaultTextStyleProvider.Instance;
                    AddRanges(ranges, CSemanticRangeType.Variable, settings.VariableStyle);
                    AddRanges(ranges, CSemanticRangeType.TerminalVariable, settings.TerminalVariableStyle);
                    AddRanges(ranges, CSemanticRangeType.FunctionName, settings.FunctionStyle);
                    AddRanges(ranges, CSemanticRangeType.Excluded, settings.ExcludedCodeStyle);
                    _semanticRanges = ranges;
                }
                return _semanticRanges;
            }
        }

        private void AddRanges(TextCodeSemanticRangeCollection ranges, CSemanticRangeType type, TextHighlightingStyle style)
        {
            foreach (var range in Analyzer.SemanticRanges.GetRanges(type))
            {
                ranges.Add(new TextCodeSemanticRange(range.StartOffset, range.EndOffset, style));
            }
        }
    }
}
