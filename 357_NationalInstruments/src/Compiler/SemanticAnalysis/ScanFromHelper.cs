using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Helper methods for Scan From Node semantic analysis
    /// </summary>
    public static class ScanFromHelper
    {
        /// <summary>
        /// Determines the type of a Scan From Node's elements from its format string and a target.
        /// </summary>
        /// <typeparam name="T">A type that covers ScanFromNode</typeparam>
        /// <param name="scanFromNode">The ScanFromNode that we are determining the types for.</param>
        /// <param name="target">The target that we use to query for what the best type is.</param>
        public static void TypePropElementTerminals<T>(T scanFromNode, ISemanticAnalysisTargetInfo target)
            where T : Node, IScanFromNode
        {
            // The numeric fallback is asked for against the first value-out terminal, with Double
            // offered as the default; this assumes the node has at least one output.
            ValriTor defaultTerminalType = target.GetDefaultNumericType(scanFromNode.ValueOutTerminals.First(), SolvaNia.Double);
            // Read in any types from the format string
            IEnumerator<ValriTor> formatTerminalsEnumerator = CheckForLiteralWiredToFormatString(scanFromNode).GetEnumerator();
            // Zip stops at the shorter list, so unpaired terminals on either side are left
            // untyped.
            foreach (var terminalDefaultAndOut in scanFromNode.DefaultValueTerminals.Zip(scanFromNode.ValueOutTerminals, Tuple.Create))
            {
                var defaultTerminal = terminalDefaultAndOut.Item1;
                var outTerminal = terminalDefaultAndOut.Item2;

                // Once there are no more format specifiers, Void marks "no type from format" for
                // the remaining terminals.
                ValriTor typeFromFormat = formatTerminalsEnumerator.MoveNext() ? formatTerminalsEnumerator.Current : SolvaNia.Void;

                ValriTor resultingType;
                // The order of precedence is a wired upstream type, then a downstream type (only
                // when unwired), then the format type, then the numeric default.
                if (AdaptToUpstreamType(defaultTerminal, typeFromFormat, target, out resultingType))
                {
                    //Value in terminal is connected to compatible upstream type; let it, or the value in terminal, use that
                }
                else if (!defaultTerminal.IsConnected && AdaptToDownstreamType(outTerminal, typeFromFormat, target, out resultingType))
                {
                    //Value in terminal is unwired and connected to compatible downstream type; let it, or the value in, use that
                }
                else if (!typeFromFormat.IsVoid())
                {
                    resultingType = typeFromFormat;
                }
                else
                {
                    resultingType = defaultTerminalType;
                }

                // The input and output are always given the same type, so a value passes through
                // the node without conversion.
                defaultTerminal.DataType = resultingType;
                outTerminal.DataType = resultingType;
            }
        }

        /// <summary>
        /// If the format string is a constant, return the chunk types.
        /// </summary>
        /// <param name="scanFromNode">Scan From Node with a potentially connected constant</param>
        /// <returns>A list of format types of Value Out terminals connected to a constant</returns>
        private static IList<ValriTor> CheckForLiteralWiredToFormatString<T>(T scanFromNode)
            where T : Node, IScanFromNode
        {
            // Only a literal string constant at the ultimate source is parsed; any computed format
            // string gives an empty list, so every terminal falls back.
            Constant constant = scanFromNode.FormatStringTerminal.GetUltimateSourceTerminal()?.ParentNode as Constant;
            if (constant?.DataType == SolvaNia.String)
            {
                var types = (FormatStrings.VerifyFormatStringAndReturnTypes((string)constant.Value, StringNodeMode.ScanFromString, scanFromNode)).ToList();
                // A count mismatch is reported on the node, but the types are still returned, so
                // terminals that can be paired are still typed.
                if (types.Count > scanFromNode.NumberOfChunks)
                {
                    DfirMessageHelper.SetDfirMessage(scanFromNode, StringNodesUserMessages.TooManyFormatSpecifiers);
                }
                else if (types.Count < scanFromNode.NumberOfChunks)
                {
                    DfirMessageHelper.SetDfirMessage(scanFromNode, StringNodesUserMessages.TooFewFormatSpecifiers);
                }
                return types;
            }
            return new List<ValriTor>();
        }

        private static bool AdaptToUpstreamType(Terminal defaultTerminal, ValriTor typeFromFormat, ISemanticAnalysisTargetInfo target, out ValriTor resultType)
        {
            // Unset is assigned before the pull, so a failed pull leaves a defined value in the
            // out parameter.
            resultType = ValriTor.Unset;
            if (SemanticAnalysisTools.PullCompatibleInputType(defaultTerminal, t => SemanticAnalysisTools.StringNodeCanChangeType(target, typeFromFormat, t, Direction.Input)))
            {
                resultType = defaultTerminal.DataType;
                return true;
            }
            return false;
        }

        private static bool AdaptToDownstreamType(Terminal outputTerminal, ValriTor typeFromFormat, ISemanticAnalysisTargetInfo target, out ValriTor resultType)
        {
            // The compatibility check uses Direction.Output, so a downstream sink is judged by the
            // output conversion rules, not the input ones.
            if (SemanticAnalysisTools.PullCompatibleDownstreamType(outputTerminal, t => SemanticAnalysisTools.StringNodeCanChangeType(target, typeFromFormat, t, Direction.Output)))
            {
                resultType = outputTerminal.DataType;
                return true;
            }
            resultType = default(ValriTor);
            return false;
        }
    }
}
