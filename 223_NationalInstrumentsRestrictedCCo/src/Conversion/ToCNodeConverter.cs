/*
 * Converts the text of a source node into the script of a C node. The subclass supplies the text,
 * FormatScript adjusts it, one C variable is added per source terminal, and a DFIR node is built
 * and parsed to find the function names. Each function is renamed if needed and checked, and the
 * script is wrapped with warnings, a review header and a commented copy of the original.
 * ErrorReferenceNumber and WarningMessages are shared across all of these steps. Script reads and
 * writes the destination's text, so every step sees what the previous step stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.TextCode.Dfir;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.Restricted.CCode.Resources;

namespace NationalInstruments.Restricted.CCode.Conversion
{
    /// <summary>
    /// Subclasses must supply GetCgNodeScript and GetVariableName. They may also override
    /// FormatScript and the virtual function checks.
    /// </summary>
    internal abstract class ToCNodeConverter
    {
        private readonly Node _source;
        private readonly CCodeNode _destination;
        private readonly BasicObjectConversionContext _context;

        public Node Source => _source;

        public CCodeNode Destination => _destination;

        /// <summary>
        /// IsFunctionSupported tests names against this list. Any parsed function missing from it,
        /// such as "max", is logged as not supported.
        /// </summary>
        public string[] NgSupportedFunctions => _supportedFunctions;

        public int ErrorReferenceNumber { get; private set; }

        /// <summary>
        /// Remains null until the first message is logged. ConvertAsync treats null as meaning
        /// there is no warnings block to prepend.
        /// </summary>
        public List<string> WarningMessages { get; private set; }

        public string SourceNodeTypeName { get; protected set; }

        public string Script
        {
            // There is no local copy. Each get returns the destination document's current text,
            // and each set replaces it.
            get => Destination.TextCodeContent.DocumentText;
            private set => Destination.TextCodeContent.SetText(value);
        }

        #region Table of Functions

        private readonly string[] _supportedFunctions =
        {   "abs",
            "acos",
            "asin",
            "atan",
            "atan2",
            "ceil",
            "cos",
            "cosh",
            "exp",
            "floor",
            "log",
            "log10",
            "pow",
            "rand",
            "sin",
            "sinh",
            "sqrt",
            "tan",
            "tanh"
        };

        /// <summary>
        /// IsExpressionConstant uses this list only, so the variable name search can skip "pi".
        /// </summary>
        private readonly string[] _constantNames =
        {   "pi"
        };

        /// <summary>
        /// Names treated as functions in the source text. IsExpressionFunction uses them to exclude
        /// function names from the variable name search, not to decide whether a function is
        /// supported.
        /// </summary>
        private readonly string[] _currentGenFunctionNames =
        {   "abs",
            "acos",
            "acosh",
            "asin",
            "asinh",
            "atan",
            "atan2",
            "atanh",
            "ceil",
            "cos",
            "cosh",
            "cot",
            "csc",
            "exp",
            "expm1",
            "floor",
            "getexp",
            "getman",
            "int",
            "intrz",
            "ln",
            "lnp1",
            "log",
            "log2",
            "max",
            "min",
            "mod",
            "pow",
            "rand",
            "rem",
            "sec",
            "sign",
            "sin",
            "sinc",
            "sinh",
            "sizeOfDim",
            "sqrt",
            "tan",
            "tanh"
        };

        /// <summary>
        /// These names are checked after renaming. For example, "ln" becomes "log" and still
        /// receives the negative-input warning.
        /// </summary>
        private readonly string[] _functionsWithNegativeInputChange =
        {   "sqrt",
            "log",
            "log10"
        };

        /// <summary>
        /// The renames chain ("ln" to "log" to "log10"), so the order in which functions are
        /// processed in ConvertAsync matters.
        /// </summary>
        private readonly Dictionary<string, string> _functionsNeedingMutation = new Dictionary<string, string>
        {
            {"log", "log10"},
            {"ln", "log"}
        };
        #endregion

        internal ToCNodeConverter(BasicObjectConversionContext context, Node source, CCodeNode destination, int errorReferenceNumber)
        {
            _source = source;
            _destination = destination;
            _context = context;
            // The incoming number continues the caller's numbering. It rises by one for each
            // logged message.
            ErrorReferenceNumber = errorReferenceNumber;
        }

        /// <summary>
        /// Converts an expression node, saves its script in to a CNode and convets its variables.
        /// </summary>
        /// <returns>True if the conversion was sucessful, false otherwise.</returns>
        internal async Task<bool> ConvertAsync()
        {
            // Describes each C variable as a plugin terminal, with its data type, translated
            // direction and identifier as the name.
            Func<NationalInstruments.SourceModel.Terminal, CommonPluginNodeTerminalInfo> configureTerminal = t =>
                new CommonPluginNodeTerminalInfo
                {
                    DataType = t.DataType,
                    Direction = t.Direction.Translate(),
                    Name = t.TerminalIdentifier
                };

            // Formatting may already log warnings, such as the one for the "**" operator, before
            // any variables exist.
            Script = FormatScript(GetCgNodeScript(Source));

            // Variables have to exist first, because the terminal info passed to BuildDfirNode is
            // built from Destination.Variables.
            MapTerminalsAndConvertVariables(_context);

            var builder = Destination.BuildDfirNode(
                    new PluginNodeTerminalInfo(Destination.Variables.Select(configureTerminal).ToList()), null)
                as TextCodeDfirNode;

            // Returns false with Script holding only the formatted text, without warnings or the
            // review header.
            if (builder is null)
            {
                // Execution cannot continue if reached here because we can't parse the DFIR node
                return false;
            }

            var parseResult = await builder.ParseAsync(new NationalInstruments.Compiler.CompileCancellationToken());

            // Functions whose rename target is itself renamed are handled last. In "log(x)+ln(y)",
            // "log" is handled first and gives "log10(x)+ln(y)", then "ln" gives
            // "log10(x)+log(y)". In the other order, both would end up as log10. A name that
            // appears twice is processed twice.
            foreach (string function in GetFunctions(parseResult).OrderBy(f => _functionsNeedingMutation.ContainsKey(Mutate(f))))
            {
                var name = function;
                // The name is updated by ref, so the support and behavior checks see the renamed
                // function.
                Script = MutateIfNecessary(ref name, Script);
                CheckFunctionSupported(name);
                CheckFunctionBehaviorChanged(name);
            }

            // Each warning entry already ends with a line break, so concatenation places the
            // warnings as separate lines above the code.
            Script = WarningMessages is null
                ? Script
                : $"{WarningMessages.Aggregate(string.Empty, (current, warningMessage) => current + warningMessage)}\r\n{Script}";
            _context.ErrorLog.LogMessage(ConversionMessageFactory.ReplacedTextNodeWithCNode(SourceNodeTypeName));
            var comment = string.Format(
                "// Code in a {0} was converted to code in a C Node.\r\n" +
                "// Review the converted code to ensure it has the same behavior\r\n" +
                "// as the original code.",
                SourceNodeTypeName);

            // The original text is fetched again from Source rather than taken from Script, so the
            // commented copy shows the unformatted, unrenamed code.
            Script = "REVIEW\r\n\r\n" + comment + "\r\n\r\n\r\n" + "// ORIGINAL CODE:\r\n\r\n" +
                CommentOutEachLine(GetCgNodeScript(Source)) + "\r\n\r\n\r\n" + "// CONVERTED CODE:\r\n\r\n" + Script;

            return true;
        }

        protected virtual bool IsExpressionFunction(string expression)
        {
            return _currentGenFunctionNames.Contains(expression);
        }

        protected virtual bool IsExpressionConstant(string expression)
        {
            return _constantNames.Contains(expression);
        }

        /// <summary>
        /// Returns true with a formatted message only for names in the negative-input list. Every
        /// other name returns false with an empty message.
        /// </summary>
        protected virtual bool IsFunctionBehaviorChanged(string function, out string message)
        {
            message = string.Empty;
            if (_functionsWithNegativeInputChange.Contains(function))
            {
                message += string.Format(CultureInfo.CurrentCulture, 
                    CNodeStrings.FunctionReturnsZeroForNegativeInputs, 
                    function);
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Names in NgSupportedFunctions pass with an empty message. Any other name gets a
        /// not-supported message and returns false.
        /// </summary>
        protected virtual bool IsFunctionSupported(string function, out string message)
        {
            message = string.Empty;
            if (NgSupportedFunctions.Contains(function))
            {
                return true;
            }

            message += string.Format(CultureInfo.CurrentCulture,                
                CNodeStrings.ConversionOfFunctionNotSupported,
                function);
            return false;
        }

        protected virtual bool IsExpressionFunctionOrConstant(string expression)
        {
            return IsExpressionFunction(expression) || IsExpressionConstant(expression);
        }

        /// <summary>
        /// Names with no mapping come back unchanged, which MutateIfNecessary uses to detect that
        /// no rename is needed.
        /// </summary>
        protected virtual string Mutate(string function)
        {
            return _functionsNeedingMutation.ContainsKey(function)
                ? _functionsNeedingMutation[function]
                : function;
        }

        protected abstract string GetVariableName(Terminal terminal);

        protected abstract string GetCgNodeScript(Node node);

        /// <summary>
        /// Warns about "**" first and then rewrites int( calls. Subclasses that override this
        /// method should call it so these steps still run.
        /// </summary>
        protected virtual string FormatScript(string script)
        {
            SeekAndWarnStarStarFunction(script);
            SeekAndReplaceIntFunction(ref script);
            return script;
        }

        protected static string CommentOutEachLine(string s)
        {
            // Adds "// " at the start and after each "\n". With "\r\n" endings the prefix still
            // lands at the start of each line, so "a\nb" becomes "// a\n// b".
            return "// " + s.Replace("\n", "\n// ");
        }

        protected static bool StartsWithNumber(string s)
        {
            // True only when the first non-space character is an ASCII digit. The string must
            // contain at least one non-space character.
            return short.TryParse(s.Trim()[0].ToString(CultureInfo.InvariantCulture), out _);
        }

        protected void SeekAndReplaceIntFunction(ref string s)
        {
            // Collects each distinct spelling of "int" followed by optional whitespace and "(".
            // The leading and trailing word boundaries keep names such as "print(" and "integer("
            // from matching.
            var intFunctions = Regex.Matches(s, @"\bint\b" + @"\s*\(").OfType<Match>()
                                .Select(m => m.Groups[0].Value)
                                .Distinct();
            // Each spelling becomes "nint(", so "int (x)+int(y)" becomes "nint(x)+nint(y)". The
            // leading boundary stops an earlier "nint(" from being matched again.
            s = intFunctions.Aggregate(s, (current, match) => Regex.Replace(current, @"\b" + Regex.Escape(match), @"nint("));
        }

        protected void SeekAndWarnStarStarFunction(string s)
        {
            // Looks for two asterisks separated only by whitespace, such as "x**2" or "x * * 2".
            // Any number of occurrences yields a single message.
            if (Regex.Matches(s, @"[\s]*[*][\s]*[*][\s]*").OfType<Match>()
               .Select(m => m.Groups[0].Value)
               .Distinct()
               .Any())
            {
                LogMessageAndMarkDestinationNode(CNodeStrings.UsePowFunctionInsteadOfOperator);
            }
        }

        #region Private Helpers

        private void MapTerminalsAndConvertVariables(BasicObjectConversionContext context)
        {
            // Commits any pending changes before the first variable is added. Each added variable
            // is then committed separately inside the loop.
            _context.VirtualInstrument.CommitAndBeginNewTransaction();
            foreach (var t in Source.Terminals)
            {
                var typeConversionResult = ClassicConversionHelpers.TryConvertType(context, t.Controller.Type);
                ValriTor convertedType = typeConversionResult.ConvertedType;
                // Both a failed type conversion and a type that contains a cluster are logged, and
                // the variable falls back to SolvaNia.Object.
                if (!typeConversionResult.Success || ClassicConversionHelpers.ContainsType<ClusterType>(t.Controller.Type))
                {
                    _context.ErrorLog.LogMessage(ConversionMessageFactory.TypeOnNodeNotSupported(
                        typeConversionResult.FirstErrorString,
                        NationalInstruments.Conversion.Classic.Resources.ClassicNodeResources.CNode));
                    convertedType = SolvaNia.Object;
                }

                // Indicator-only terminals become output variables and all other terminals become
                // inputs. The variable name comes from the subclass.
                var variable = Destination.AddVariable(GetVariableName(t),
                    t.Controller.IndicatorOnly
                        ? NationalInstruments.SourceModel.Direction.Output
                        : NationalInstruments.SourceModel.Direction.Input, convertedType);
                // Records the source terminal against its new variable in the context's terminal
                // mapping.
                _context.TerminalMapping.CreateTerminalMapping(t, variable);
                _context.VirtualInstrument.CommitAndBeginNewTransaction();
            }
        }
        private void CheckFunctionBehaviorChanged(string function)
        {
            if (!IsFunctionBehaviorChanged(function, out var message))
            {
                return;
            }

            LogMessageAndMarkDestinationNode(message);
        }

        private void CheckFunctionSupported(string function)
        {
            if (IsFunctionSupported(function, out var message))
            {
                return;
            }

            LogMessageAndMarkDestinationNode(message);
        }

        private IEnumerable<string> GetFunctions(NationalInstruments.TextCode.Text.IParseResult parseResult)
        {
            // The script is captured before the loop in ConvertAsync rewrites Script, so the parse
            // offsets still index the text that was parsed.
            var scriptCopy = Script;
            return from NationalInstruments.TextCode.Text.TextCodeSemanticRange range in parseResult.SemanticRanges
                where range.TokenClassification.Key == "Function"
                select scriptCopy.Substring(range.StartOffset, range.Length);
        }

        private string MutateIfNecessary(ref string function, string script)
        {
            var mutatedName = string.Format(CultureInfo.CurrentCulture, Mutate(function));
            // When the rename leaves the name unchanged, the script is returned untouched and
            // nothing is logged.
            if (string.Format(CultureInfo.CurrentCulture, function) == mutatedName)
            {
                return script;
            }

            // Matches whole words only, so "log" does not touch "log10" or "catalog". The lambda
            // inserts the new name literally, without treating "$" as a substitution.
            script = Regex.Replace(script, $@"\b{Regex.Escape(function)}\b", m => mutatedName);
            LogMessageAndMarkDestinationNode(string.Format(CultureInfo.CurrentCulture,
                CNodeStrings.FunctionHasBeenConvertedToEquivalent, 
                function,
                mutatedName));
            function = mutatedName;
            return script;
        }

        private void LogMessageAndMarkDestinationNode(string message)
        {
            _context.ErrorLog.LogMessage(ConversionMessageFactory.MathScriptMessage(
                SourceNodeTypeName,
                message,
                ErrorReferenceNumber));

            if (WarningMessages is null)
            {
                // The header line is created lazily so that WarningMessages remains null when
                // nothing is logged.
                WarningMessages = new List<string> {string.Format(CultureInfo.CurrentCulture, "// Warnings:\r\n")};
            }
            // Uses the current number before incrementing it. With number 3 and message "x", the
            // entry is "//   #3: x", and the next message gets #4.
            WarningMessages.Add(string.Format(CultureInfo.CurrentCulture, "//   #{0}: {1}\r\n",
                ErrorReferenceNumber, message.Trim()));
            ErrorReferenceNumber++;
        }
        #endregion
    }
}
