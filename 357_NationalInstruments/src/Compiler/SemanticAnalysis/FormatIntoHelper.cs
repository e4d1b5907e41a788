using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Helper methods for Format Into String (and Format Into File) node semantic analysis.
    /// </summary>
    public static class FormatIntoHelper
    {
        /// <summary>
        /// Determines the types of a format node's value inputs: a wired type the format specifier can take (or any
        /// wired type the node can write when the format isn't known), else the type of the specifier in a constant
        /// format string, else the target's default numeric type.
        /// </summary>
        /// <typeparam name="T">A type that covers the format node.</typeparam>
        /// <param name="formatIntoNode">The node whose types are determined.</param>
        /// <param name="target">The target that we use to query for what the best type is.</param>
        public static void TypePropElementTerminals<T>(T formatIntoNode, ISemanticAnalysisTargetInfo target)
            where T : Node, IFormatIntoNode
        {
            var valueInTerminals = formatIntoNode.ValueInTerminals.ToList();
            if (valueInTerminals.Count == 0)
            {
                return;
            }
            ValriTor defaultTerminalType = target.GetDefaultNumericType(valueInTerminals[0], SolvaNia.Double);
            IEnumerator<ValriTor> formatTypes = CheckForLiteralWiredToFormatString(formatIntoNode).GetEnumerator();
            foreach (var valueInTerminal in valueInTerminals)
            {
                // Past the last format specifier, Void marks "no type from format".
                ValriTor typeFromFormat = formatTypes.MoveNext() ? formatTypes.Current : SolvaNia.Void;
                if (SemanticAnalysisTools.PullCompatibleInputType(
                        valueInTerminal,
                        t => SemanticAnalysisTools.StringNodeCanChangeType(target, typeFromFormat, t, Direction.Input)))
                {
                    // The wired type is written as it is.
                    continue;
                }
                valueInTerminal.DataType = !typeFromFormat.IsVoid() ? typeFromFormat : defaultTerminalType;
            }
        }

        /// <summary>
        /// If the format string is a constant, return the types its specifiers write (reporting too many or too few
        /// specifiers for the node's inputs on the node).
        /// </summary>
        private static IList<ValriTor> CheckForLiteralWiredToFormatString<T>(T formatIntoNode)
            where T : Node, IFormatIntoNode
        {
            Constant constant = formatIntoNode.FormatStringTerminal.GetUltimateSourceTerminal()?.ParentNode as Constant;
            if (constant?.DataType == SolvaNia.String)
            {
                var types = FormatStrings.VerifyFormatStringAndReturnTypes((string)constant.Value, StringNodeMode.FormatIntoString, formatIntoNode).ToList();
                if (types.Count > formatIntoNode.NumberOfChunks)
                {
                    DfirMessageHelper.SetDfirMessage(formatIntoNode, StringNodesUserMessages.TooManyFormatSpecifiers);
                }
                else if (types.Count < formatIntoNode.NumberOfChunks)
                {
                    DfirMessageHelper.SetDfirMessage(formatIntoNode, StringNodesUserMessages.TooFewFormatSpecifiers);
                }
                return types;
            }
            return new List<ValriTor>();
        }
    }
}
