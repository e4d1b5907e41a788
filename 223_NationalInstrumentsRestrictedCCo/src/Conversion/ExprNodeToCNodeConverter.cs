using System;
using System.Linq;
using System.Text.RegularExpressions;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.Restricted.CCode.Resources;

namespace NationalInstruments.Restricted.CCode.Conversion
{
    internal class ExprNodeToCNodeConverter : ToCNodeConverter
    {
        private readonly TextExpressionNode _node;

        public ExprNodeToCNodeConverter(BasicObjectConversionContext context, Node source, CCodeNode destination, int errorReferenceNumber)
            : base(context, source, destination, errorReferenceNumber)
        {
            _node = source as TextExpressionNode;
            SourceNodeTypeName = ClassicNodeResources.ExpressionNode;
        }
        #region Overrides of ToCNodeConverter

        /// <inheritdoc />
        protected override string GetVariableName(Terminal terminal)
        {
            // Every terminal gets the same name, taken from the script rather than from the
            // terminal.
            return GetVariableName();
        }

        /// <inheritdoc />
        protected override string GetCgNodeScript(Node node)
        {
            // The script is the node's label text. Any other node type yields an empty script.
            return (node is TextExpressionNode exprCNode) ? exprCNode.TextLabel.Text.Value : string.Empty;
        }

        /// <inheritdoc />
        protected override string FormatScript(string script)
        {
            // Order matters: base formatting first, then the assignment, then the semicolon after
            // the whole assignment. Example: "sin(y)+1" becomes "y = sin(y)+1;".
            script = base.FormatScript(script);
            script = AddOutputAssignment(script);
            script = AddLineTermination(script);
            return script;
        }
        #endregion

        private string GetVariableName()
        {
            return SeekUsedVariableName(GetCgNodeScript(_node));
        }

        #region Private Static Members

        /// <summary>
        /// Finds the first variableName from a script (will not match keywords that are supported
        /// by the CNode)
        /// </summary>
        /// <param name="script">CG Expression node script</param>
        /// <returns>String representing the first variableName found that is not a keyword</returns>
        private string SeekUsedVariableName(string script)
        {
            // Takes each run of word characters. Function names, constants and words starting with
            // a digit are skipped, and the first word left is returned.
            var r = new Regex(@"(^|\W*)(?<word>\w+)(\W*|$)", RegexOptions.Compiled);
            foreach (var word in r.Matches(script).Cast<Match>()
                .Select(match => match.Groups["word"].Value)
                .Where(word => !IsExpressionFunctionOrConstant(word) && !StartsWithNumber(word)))
            {
                return word;
            }

            // No match found, use arbitrary name instead
            return "x";
        }

        /// <summary>
        /// Add the output assignment to the script if its not already there.
        /// </summary>
        /// <param name="script">CG Expression node script</param>
        /// <returns>Script with an output assignment</returns>
        private string AddOutputAssignment(string script)
        {
            // Scripts shorter than two characters get no assignment; for example, "y" ends up as
            // "y;".
            if (script.Length < 2)
            {
                return script;
            }

            // Ordinal check: text starting with "if" is treated as already a statement and left
            // unassigned.
            return string.CompareOrdinal(script.Substring(0, 2), "if") == 0
                ? script
                : $"{GetVariableName()} = {script.TrimStart()}";
        }

        /// <summary>
        /// Adds the line termination if its not already there.
        /// </summary>
        /// <param name="script">CG Expression node script</param>
        /// <returns>Script terminated correctly</returns>
        private static string AddLineTermination(string script)
        {
            // An empty script stays empty rather than becoming a lone ";".
            return !script.IsEmpty() ? script + ";" : string.Empty;
        }
        #endregion
    }
}
